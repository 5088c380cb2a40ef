/*
 * Builds a builder schedule workbook in Excel through COM interop, using a date range and a
 * completed-jobs option taken from a small form, then exports it to PDF and opens that file.
 * createReport starts Excel and applies page setup. It then passes a running row number through
 * printHeadings and printBody, each of which writes from the row it receives and returns the next
 * free row. printBody groups jobs under banner rows written by printheadings, keeps per-group
 * running totals in shared locals, and writes a bold totals line each time a group ends. The
 * cached glob.use_builder_schedule value picks the layout: 100 lists Builder_Schedule entries, and
 * any other value lists jobcards by builder followed by three extra sections. After the body, a
 * logo is placed, columns are fitted, the sheet is protected and exported, and Excel is left open
 * for the user.
 */
namespace RaldeVik.Reports
{
    using RaldeVik.Cache;
    using RaldeVik.MYSQL;
    using RaldeVik.Objects;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The form only collects inputs. All report work happens in createReport, which reads dtpFrom,
    /// dtpTo and cbIncludeComplete at the moment it runs, so changing a control afterwards has no
    /// effect on a report already built.
    /// </summary>
    public class BuilderSCheduleReport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds designer components for Dispose; InitializeComponent does not assign it, so
        /// Dispose finds it null and skips that step.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// dtpFrom and dtpTo bound the report. printHeadings prints them as plain dates, while
        /// printBody widens them to the start of the From day and the end of the To day for its
        /// queries. A From later than To makes the date-filtered queries return nothing, but the NO
        /// STARTING DATE section is unaffected.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnReport;
        /// <summary>
        /// Read only in the non-100 layout. When unchecked, jobcards with a non-empty
        /// completion_date are skipped, which also keeps them out of the PENDING section. The 100
        /// layout and the NO STARTING DATE section ignore it.
        /// </summary>
        private System.Windows.Forms.CheckBox cbIncludeComplete;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuilderSCheduleReport"/> class.
        /// </summary>
        public BuilderSCheduleReport()
        {
            // Only builds the controls; nothing is queried until the Report button is pressed.
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes the form without building a report; a report already open in Excel stays open
        /// because createReport hands Excel over to the user.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Creates the report.
        /// </summary>
        public void createReport()
        {
            // Runs synchronously on the caller's thread, so when called from the click handler the
            // form does not respond until Excel has built and exported the workbook. The numbered
            // Debug.WriteLine calls mark progress through the steps and are the only trace when
            // one of the catch blocks below absorbs an exception.
            System.Diagnostics.Debug.WriteLine("start createReport BUILDER SCHEDULE");
            //Start Excel and get Application object.
            Microsoft.Office.Interop.Excel.Application oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();
            // Passing Missing.Value to Workbooks.Add creates a new workbook from the default
            // template; only its active sheet is written to.
            Microsoft.Office.Interop.Excel._Workbook oWB = oXL.Workbooks.Add(System.Reflection.Missing.Value);
            Microsoft.Office.Interop.Excel._Worksheet oSheet = (Microsoft.Office.Interop.Excel._Worksheet)oWB.ActiveSheet;
            //Page Setup
            System.Diagnostics.Debug.WriteLine("createreport 1");
            // Page setup failures are caught and only logged, so the report is still produced with
            // Excel's default page settings.
            try
            {
                // Zoom has to be false for FitToPagesWide and FitToPagesTall to apply; with these
                // values the sheet prints one page wide and at most ten pages tall.
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
                System.Diagnostics.Debug.WriteLine("createreport 2");
                // Landscape A4 gives the sixteen report columns room across the single page width
                // set above.
                oSheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                oSheet.PageSetup.PaperSize = Microsoft.Office.Interop.Excel.XlPaperSize.xlPaperA4;
            }
            catch (System.Exception e1)
            {
                System.Diagnostics.Debug.WriteLine("createreport 3");
            }

            System.Diagnostics.Debug.WriteLine("createreport 4");
            // Row numbers are 1-based, as in Excel. Each print method takes the next free row and
            // returns the row after its output, so the two calls must run in this order. Starting
            // from 1, printHeadings returns 7 and printBody places its first banner on row 8.
            int row = 1;
            row = this.printHeadings(oSheet, row);
            row = this.printBody(oSheet, row);

            System.Diagnostics.Debug.WriteLine("createreport 5");
            // The logo step has its own try, so a missing or unreadable image does not stop the
            // protection and export that follow.
            try
            {
                Bitmap logo = new System.Drawing.Bitmap(RaldeVik.Properties.Resources.Logo);
                System.Diagnostics.Debug.WriteLine("createreport 6");
                // The picture is placed only when Logo.jpg exists under FileLocations plus
                // subDirectory; otherwise the sheet simply has no logo and no error is raised.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations
                    + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    // The image is embedded (not linked, saved with the document) at 5,5 points
                    // with a 60 by 60 size. The title text starts in column D, which leaves the
                    // top-left corner free for it.
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg",
                        Microsoft.Office.Core.MsoTriState.msoFalse,
                        Microsoft.Office.Core.MsoTriState.msoTrue, 5, 5, 60, 60);
                }

            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("createreport 7");
            }
            System.Diagnostics.Debug.WriteLine("createreport 8");
            // This final AutoFit over the first 100 columns runs after every row has been written.
            // The widths therefore reflect the full content of each column, not the partial
            // content seen by the per-row AutoFit calls in printBody.
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();

            // Protection is applied after all content and the logo are in place. Contents are
            // locked with userInterfaceOnly set to true, and the drawing-object and scenario
            // settings keep the sheet's current values.
            oSheet.Protect("SHEET_PROTECTION_PASSWORD", oSheet.ProtectDrawingObjects, true,
                oSheet.ProtectScenarios, true, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

            // Creating the folder, exporting and opening share one try, so a failure at any of
            // these is only logged and Excel is still made visible below.
            try
            {
                // The existence check uses a trailing backslash and the create call does not; both
                // name the same BuilderSchedule folder under FileLocations.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderSchedule\\"))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderSchedule");
                }
                System.Diagnostics.Debug.WriteLine("createreport 10");
                // Excel adds the .pdf extension on export, so the path opened below adds it
                // explicitly. Both paths use the one timestamp, so they name the same file.
                string stamp = System.DateTime.Now.ToString("yyyy-MM-ddHHmm");
                // ExportAsFixedFormat writes the workbook as a PDF named "Builder Schedule " plus
                // the stamp. The stamp holds hours and minutes but no seconds, so two reports made
                // in the same minute use the same path.
                oWB.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF,
                    RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderSchedule\\" + "Builder Schedule "
                    + stamp, Missing.Value,
                    Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                System.Diagnostics.Debug.WriteLine("createreport 11");
                // Process.Start on a .pdf path opens it in whatever program Windows associates
                // with PDF files.
                System.Diagnostics.Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderSchedule\\" + "Builder Schedule "
                    + stamp + ".pdf");
                System.Diagnostics.Debug.WriteLine("createreport 12");
            }
            catch (System.Exception e1)
            {
                System.Diagnostics.Debug.WriteLine("createreport 13");
            }
            System.Diagnostics.Debug.WriteLine("createreport 14");
            // The automation instance stays hidden until this point. Making it visible and setting
            // UserControl hands the workbook to the user, so Excel stays open after this method
            // returns and the code does not close it.
            oXL.Visible = true;
            oXL.UserControl = true;
        }

        /// <summary>
        /// Writes the three-line title block in columns D to M. Starting from row 1: the title goes
        /// on 2, the franchise name on 3 and the date range on 4, then A1:M5 is bordered and
        /// bolded. Two more increments return 7, and printBody's own increment leaves rows 5 to 7
        /// blank.
        /// </summary>
        private int printHeadings(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).MergeCells = true;
            // Alignment is set on D through K, which includes D, the cell whose format the merged
            // D-to-M area displays.
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 11]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
            oSheet.Cells[row, 4] = "Builder Schedule";
            row++;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).Font.Italic = true;
            // FranchiseName is read from the cache each time the heading is printed.
            oSheet.Cells[row, 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;
            // These strings are day-only and used just for display; printBody builds its own
            // time-bounded strings from the same pickers.
            String fromDate = dtpFrom.Value.ToString("yyyy-MM-dd");
            String toDate = dtpTo.Value.ToString("yyyy-MM-dd");
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
            oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 13]).Font.Italic = true;
            oSheet.Cells[row, 4] = "Date: " + fromDate + " - " + toDate;
            row++;
            // The border and bold span columns A to M from row 1, so they also cover the corner
            // left for the logo and the blank row below the date line.
            Microsoft.Office.Interop.Excel.Range head = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 13]);
            head.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            head.Font.Bold = true;
            // Two increments add spacing before the body; printBody increments once more before
            // its first banner.
            row++;
            row++;
            return (row);
        }

        /// <summary>
        /// Writes every data section and returns the next free row. Totals are kept in locals
        /// shared by all sections and are reset at each group change and between sections, so each
        /// totals line covers only the rows back to the previous banner. The 100 branch writes one
        /// section grouped by schedule builder. The other branch writes the builder groups first,
        /// then the unassigned, no-starting-date and pending sections, in that order.
        /// </summary>
        private int printBody(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            // Leaves one row after the heading block; with printHeadings returning 7, the first
            // banner lands on row 8.
            row++;
            // From is widened to 00:00:00 and To to 23:59:59 so whole days are covered. The
            // queries compare with strict > and <, so a value exactly equal to either bound is
            // left out.
            String fromDate = dtpFrom.Value.ToString("yyyy-MM-dd 00:00:00");
            String toDate = dtpTo.Value.ToString("yyyy-MM-dd 23:59:59");

            // builderID holds the key of the group currently being written. Its starting value of
            // 0 means no group yet, so the first change prints a banner but no totals line.
            int builderID = 0;
            double actual_mtrs = 0;
            double salvage_mtrs = 0;
            double vat = 0;
            double sale_price = 0;
            double job_price = 0;
            int noOfJobs = 0;
            // The main jobcard loop fills this with in-range jobcards that have a
            // pending_until_date; they are listed again under the PENDING banner at the end.
            ArrayList pendingUntilDateJobs = new ArrayList();
            // use_builder_schedule picks the data source: 100 reads Builder_Schedule entries, and
            // any other value reads jobcards directly.
            if (RaldeVikCache.getCache().RaldeVikWrapper.glob.use_builder_schedule == 100)
            {
                #region 100

                // Schedules are ordered by builder_id, so each builder's entries are contiguous
                // and the change test below opens one group per builder.
                ArrayList schedules = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Builder_Schedule(), "WHERE start_time > '" + fromDate + "' AND start_time < '" + toDate + "' AND deleted = 'no' ORDER by builder_id");
                foreach (RaldeVik.Objects.Builder_Schedule schedule in schedules)
                {
                    int col = 1;
                    // A change of builder_id closes the previous group: its totals line is written
                    // first, then the new banner and column header, and then the sums are zeroed.
                    // Entries with a builder_id of 0 at the start match the initial builderID, so
                    // they get no banner of their own.
                    if (builderID != schedule.builder_id)
                    {
                        if (builderID != 0)
                        {
                            // The totals line is one bold text cell merged across A to P. For
                            // example, two jobs with 10 and 15 actual metres give "Total Jobs: 2
                            // Actual MTRS: 25" followed by the other sums.
                            oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                            row++;
                        }
                        // printheadings returns the first row below its banner and header rows, so
                        // the group's first job is written there.
                        row = this.printheadings(oSheet, row, schedule.builder_id);
                        builderID = schedule.builder_id;
                        actual_mtrs = 0;
                        salvage_mtrs = 0;
                        noOfJobs = 0;
                        job_price = 0;
                        sale_price = 0;
                        vat = 0;
                    }

                    string order = "";
                    string name = "";
                    string address = "";
                    string suburb = "";
                    string am = "";
                    string sm = "";
                    string apd = "";
                    string bd = "";
                    // In this layout, column B shows the schedule's start_time rather than the
                    // jobcard's starting date.
                    string st = schedule.start_time;
                    string sd = "";
                    string pend = "";
                    string pu = "";
                    string jcp = "";
                    double jmp = 0;
                    double jvat = 0;
                    double jsp = 0;

                    // The schedule links to its jobcard through order_id. If the lookup returns
                    // nothing, the row is still written with blank text and zero amounts and still
                    // counts toward noOfJobs.
                    ArrayList foundJobs = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobcard(), "WHERE id = " + schedule.order_id);
                    Jobcard job = foundJobs.Count > 0 ? (Jobcard)foundJobs[0] : null;
                    if (job != null)
                    {
                        // The order label joins glob.region with the jobcard id; every section
                        // builds it the same way.
                        order = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + job.id;
                        // Name comes out as "title,surname, first names", with no space after the
                        // first comma; address joins the street number and street name with no
                        // separator.
                        name = job.title + "," + job.surname + ", " + job.first_names;
                        address = job.street_number + job.street_name;
                        suburb = job.town + " " + job.suburb;
                        am = "" + job.actual_metres;
                        sm = "" + job.salvage_metres;
                        apd = job.approval_date;
                        bd = job.bricks_on_site_date;
                        sd = job.starting_date;
                        pend = job.pending_until_date;
                        pu = "";
                        // Metres and prices are added to the group sums only when the jobcard was
                        // found, so the totals match the amounts shown in the rows.
                        actual_mtrs += job.actual_metres;
                        salvage_mtrs += job.salvage_metres;
                        jmp = job.contract_price;
                        jvat = job.vat;
                        jsp = job.sale_price;
                        job_price += jmp;
                        sale_price += jsp;
                        vat += jvat;
                    }
                    noOfJobs++;
                    // The sixteen writes must stay in the same order as the header row from
                    // printheadings: order, date, client, address, suburb, two metre columns,
                    // approval and bricks-on-site dates, request date, starting date, pending,
                    // stock type, sale price, VAT and contract price. In this layout jcp and pu
                    // stay empty.
                    oSheet.Cells[row, col++] = order;
                    oSheet.Cells[row, col++] = st;
                    oSheet.Cells[row, col++] = name;
                    oSheet.Cells[row, col++] = address;
                    oSheet.Cells[row, col++] = suburb;
                    oSheet.Cells[row, col++] = am;
                    oSheet.Cells[row, col++] = sm;
                    oSheet.Cells[row, col++] = apd;
                    oSheet.Cells[row, col++] = bd;
                    oSheet.Cells[row, col++] = jcp;
                    oSheet.Cells[row, col++] = sd;
                    oSheet.Cells[row, col++] = pend;
                    oSheet.Cells[row, col++] = pu;
                    oSheet.Cells[row, col++] = jsp;
                    oSheet.Cells[row, col++] = jvat;
                    oSheet.Cells[row, col++] = jmp;
                    // The border range spans this row and the one below, so the next job row or
                    // the totals line is already boxed. Each row also refits its columns, and the
                    // final AutoFit in createReport repeats this over the whole sheet.
                    Microsoft.Office.Interop.Excel.Range last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 1, 16]);
                    last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                    last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                    last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                    last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                    last.Cells.EntireColumn.AutoFit();
                    row++;
                }
                // Closes the last group after the loop. With no schedules at all, it still writes
                // a totals line of zeros directly under the heading block.
                oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                row++;
                #endregion
            }
            else
            {
                #region not 100
                // Collects in-range jobcards whose builders field resolves to no known employee;
                // they are listed later under the banner for employee 0.
                ArrayList validJobs = new ArrayList();

                // Jobcards are selected by starting_date inside the range and ordered by the raw
                // builders text, so jobcards with identical builder strings sit together.
                ArrayList unfinishedOrders = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobcard(), "WHERE starting_date > '" + fromDate + "' AND starting_date < '" + toDate + "' AND deleted = 'no' ORDER by builders");
                foreach (RaldeVik.Objects.Jobcard jobcard in unfinishedOrders)
                {
                    // Completed jobcards are skipped unless the checkbox is ticked; an empty
                    // completion_date is what marks a jobcard as open here.
                    if (jobcard.completion_date == "" || this.cbIncludeComplete.Checked)
                    {

                        // A jobcard with a pending_until_date is listed twice: in its builder
                        // group here and again in the PENDING section.
                        if (jobcard.pending_until_date != "")
                        {
                            pendingUntilDateJobs.Add(jobcard);
                        }
                        int col = 1;
                        RaldeVik.Objects.Employee builder = null;
                        // builders holds semicolon-separated employee numbers. Each part that
                        // parses to a positive number is looked up, and the last one found wins.
                        // For "12;7" with both known, employee 7 is used; for an empty string or
                        // "x;0", no builder is found and biID stays 0.
                        IEnumerator builders = jobcard.builders.Split(new char[] { ';' }).GetEnumerator();

                        while (builders.MoveNext())
                        {
                            string builderNo = (String)builders.Current;
                            int builder_no = 0;
                            // TryParse leaves builder_no at 0 for text that is not a number, so
                            // the positive test below skips such parts.
                            int.TryParse(builderNo, out builder_no);
                            if (builder_no > 0)
                            {
                                EmployeeWrapper wrap = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builder_no];
                                if (wrap != null)
                                {
                                    builder = wrap.employee;
                                }
                            }
                        }
                        int biID = 0;
                        if (builder != null)
                        {
                            biID = builder.id;
                        }
                        // Groups follow the resolved employee id, not the builders text. Two
                        // different builder strings that resolve to the same employee but are not
                        // adjacent in the ordering therefore produce two separate groups.
                        if (builderID != biID)
                        {
                            if (builderID != 0)
                            {
                                oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                                row++;
                            }
                            row = this.printheadings(oSheet, row, biID);
                            builderID = biID;
                            actual_mtrs = 0;
                            salvage_mtrs = 0;
                            noOfJobs = 0;
                            job_price = 0;
                            sale_price = 0;
                            vat = 0;
                        }

                        string order = "";
                        string name = "";
                        string address = "";
                        string suburb = "";
                        string am = "";
                        string sm = "";
                        string apd = "";
                        string bd = "";
                        string sd = jobcard.starting_date;
                        string pend = "";
                        string pu = "";
                        string jcp = "";
                        double jmp = 0;
                        double jvat = 0;
                        double jsp = 0;

                        if (jobcard != null)
                        {
                            order = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id;
                            name = jobcard.title + "," + jobcard.surname + ", " + jobcard.first_names;
                            address = jobcard.street_number + jobcard.street_name;
                            suburb = jobcard.town + " " + jobcard.suburb;
                            am = "" + jobcard.actual_metres;
                            sm = "" + jobcard.salvage_metres;
                            apd = jobcard.approval_date;
                            bd = jobcard.bricks_on_site_date;
                            // In this section, column J (REQUEST DATE) shows due_date, and the
                            // cell is filled tomato below whenever that value is not empty.
                            jcp = jobcard.due_date;
                            pend = jobcard.pending_until_date;
                            pu = "";
                            // The sums are updated for every included jobcard, with or without a
                            // builder, while noOfJobs counts only the rows actually written for a
                            // builder.
                            actual_mtrs += jobcard.actual_metres;
                            salvage_mtrs += jobcard.salvage_metres;
                            jmp = jobcard.contract_price;
                            jvat = jobcard.vat;
                            jsp = jobcard.sale_price;
                            job_price += jmp;
                            sale_price += jsp;
                            vat += jvat;

                            // Stock lines for the jobcard are matched on the `order` column; the
                            // backquotes are needed because ORDER is a reserved word in MySQL.
                            ArrayList jobs = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobs(), "WHERE deleted = 'no' AND `order` = " + jobcard.id);
                            // added holds the stock_type ids already named, so each type appears
                            // once in the STOCK TYPE cell however many lines use it. For lines of
                            // types 3, 3 and 5, pu gets the name of type 3 and then the name of
                            // type 5, each followed by a newline.
                            ArrayList added = new ArrayList();
                            foreach (RaldeVik.Objects.Jobs job in jobs)
                            {
                                // A stock line whose stock id is missing from the cached Stock
                                // collection, or whose type is missing from StockTypes, adds no
                                // name and is not recorded in added.
                                StockWrapper wrap = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                                if (wrap != null)
                                {
                                    if (added.Count > 0)
                                    {
                                        bool newType = true;
                                        foreach (int add in added)
                                        {
                                            if (add == wrap.stock.stock_type)
                                            {
                                                newType = false;
                                                break;
                                            }
                                        }
                                        StockTypeWrapper type = (StockTypeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.StockTypes[wrap.stock.stock_type];
                                        if (newType && type != null)
                                        {
                                            pu = pu + type.stockType.name + "\n";
                                        }
                                        if (type != null)
                                        {
                                            added.Add(wrap.stock.stock_type);
                                        }
                                    }
                                    else
                                    {
                                        StockTypeWrapper type = (StockTypeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.StockTypes[wrap.stock.stock_type];
                                        if (type != null)
                                        {
                                            pu = pu + type.stockType.name + "\n";
                                            added.Add(wrap.stock.stock_type);
                                        }
                                    }
                                }
                            }
                        }
                        // Only jobcards with a resolved builder are written in this section; the
                        // others wait in validJobs for the unassigned section.
                        if (biID != 0)
                        {
                            noOfJobs++;
                            oSheet.Cells[row, col++] = order;
                            oSheet.Cells[row, col++] = sd;
                            oSheet.Cells[row, col++] = name;
                            oSheet.Cells[row, col++] = address;
                            oSheet.Cells[row, col++] = suburb;
                            oSheet.Cells[row, col++] = am;
                            oSheet.Cells[row, col++] = sm;
                            oSheet.Cells[row, col++] = apd;
                            oSheet.Cells[row, col++] = bd;
                            // The fill is applied to column J before its value is written; col is
                            // 10 at this point, after nine increments.
                            if (jcp != "")
                            {
                                oSheet.get_Range(oSheet.Cells[row, col], oSheet.Cells[row, col]).Interior.Color = System.Drawing.Color.Tomato;
                            }
                            oSheet.Cells[row, col++] = jcp;
                            oSheet.Cells[row, col++] = sd;
                            oSheet.Cells[row, col++] = pend;
                            oSheet.Cells[row, col++] = pu;
                            oSheet.Cells[row, col++] = jsp;
                            oSheet.Cells[row, col++] = jvat;
                            // The last write does not increment col, so the data row ends at
                            // column P, matching the 16 columns of the header.
                            oSheet.Cells[row, col] = jmp;
                            Microsoft.Office.Interop.Excel.Range last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 1, 16]);
                            last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                            last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                            // Vertical centring is set only in this section, where the STOCK TYPE
                            // cell can hold several lines.
                            last.VerticalAlignment = Microsoft.Office.Interop.Excel.Constants.xlCenter;
                            last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                            last.Cells.EntireColumn.AutoFit();
                            row++;
                        }
                        else
                        {
                            validJobs.Add(jobcard);
                        }
                    }
                }
                // Closes the last builder group; this line is written even when no jobcard matched
                // the range.
                oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                row++;
                // The sums are reset so the unassigned section starts from zero.
                actual_mtrs = 0;
                salvage_mtrs = 0;
                noOfJobs = 0;
                job_price = 0;
                sale_price = 0;
                vat = 0;

                if (RaldeVikCache.getCache().RaldeVikWrapper.glob.use_builder_schedule != 100)
                {
                    // The unassigned section, banner included, is skipped entirely when every
                    // included jobcard resolved to a builder.
                    if (validJobs.Count > 0)
                    {
                        // A blank row separates each extra section from the totals line above it.
                        row++;
                        row = this.printheadings(oSheet, row, 0);
                        foreach (RaldeVik.Objects.Jobcard jobcard in validJobs)
                        {

                            int col = 1;
                            string order = "";
                            string name = "";
                            string address = "";
                            string suburb = "";
                            string am = "";
                            string sm = "";
                            string apd = "";
                            string bd = "";
                            string sd = jobcard.starting_date;
                            string pend = "";
                            string pu = "";
                            string jcp = "";
                            double jmp = 0;
                            double jvat = 0;
                            double jsp = 0;

                            if (jobcard != null)
                            {
                                // Rows here carry the same columns as the builder groups, except
                                // that jcp stays empty, so column J has no request date and no
                                // fill.
                                order = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id;
                                name = jobcard.title + "," + jobcard.surname + ", " + jobcard.first_names;
                                address = jobcard.street_number + jobcard.street_name;
                                suburb = jobcard.town + " " + jobcard.suburb;
                                am = "" + jobcard.actual_metres;
                                sm = "" + jobcard.salvage_metres;
                                apd = jobcard.approval_date;
                                bd = jobcard.bricks_on_site_date;
                                pend = jobcard.pending_until_date;
                                pu = "";
                                actual_mtrs += jobcard.actual_metres;
                                salvage_mtrs += jobcard.salvage_metres;
                                jmp = jobcard.contract_price;
                                jvat = jobcard.vat;
                                jsp = jobcard.sale_price;
                                job_price += jmp;
                                sale_price += jsp;
                                vat += jvat;
                            }
                            noOfJobs++;
                            oSheet.Cells[row, col++] = order;
                            // Column B and column K both show starting_date in this section.
                            oSheet.Cells[row, col++] = sd;
                            oSheet.Cells[row, col++] = name;
                            oSheet.Cells[row, col++] = address;
                            oSheet.Cells[row, col++] = suburb;
                            oSheet.Cells[row, col++] = am;
                            oSheet.Cells[row, col++] = sm;
                            oSheet.Cells[row, col++] = apd;
                            oSheet.Cells[row, col++] = bd;
                            if (jcp != "")
                            {
                                oSheet.get_Range(oSheet.Cells[row, col], oSheet.Cells[row, col]).Interior.Color = System.Drawing.Color.Tomato;
                            }
                            oSheet.Cells[row, col++] = jcp;
                            oSheet.Cells[row, col++] = sd;
                            oSheet.Cells[row, col++] = pend;
                            oSheet.Cells[row, col++] = pu;
                            oSheet.Cells[row, col++] = jsp;
                            oSheet.Cells[row, col++] = jvat;
                            oSheet.Cells[row, col] = jmp;
                            Microsoft.Office.Interop.Excel.Range last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 1, 16]);
                            last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                            last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                            last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                            last.Cells.EntireColumn.AutoFit();
                            row++;
                        }
                        oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                        oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                        oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                        oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                        row++;
                    }
                }
                actual_mtrs = 0;
                salvage_mtrs = 0;
                noOfJobs = 0;
                job_price = 0;
                sale_price = 0;
                vat = 0;

                if (RaldeVikCache.getCache().RaldeVikWrapper.glob.use_builder_schedule != 100)
                {

                    // A blank row, then the banner for sentinel -1, which printheadings titles NO
                    // STARTING DATE with a black fill.
                    row++;
                    row = this.printheadings(oSheet, row, -1);

                    // This section reads every order in the cache's Orders collection rather than
                    // the date-filtered query, and keeps those with an empty starting_date. The
                    // date range and the completed checkbox do not apply, and rows follow the
                    // collection's own enumeration order.
                    foreach (object o in RaldeVikCache.getCache().RaldeVikWrapper.Orders.Values)
                    {
                        Jobcard jobcard = ((OrderWrapper)o).order;

                        if (jobcard.starting_date == "")
                        {
                            int col = 1;
                            RaldeVik.Objects.Employee builder = null;
                            // The builder is resolved the same way as in the main loop, with the
                            // last known employee in the list winning; only the name is shown, and
                            // an unresolved builder leaves column B empty.
                            IEnumerator builders = jobcard.builders.Split(new char[] { ';' }).GetEnumerator();

                            while (builders.MoveNext())
                            {
                                string builderNo = (String)builders.Current;
                                int builder_no = 0;
                                int.TryParse(builderNo, out builder_no);
                                if (builder_no > 0)
                                {
                                    EmployeeWrapper wrap = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builder_no];
                                    if (wrap != null)
                                    {
                                        builder = wrap.employee;
                                    }
                                }
                            }
                            string order = "";
                            string name = "";
                            string address = "";
                            string suburb = "";
                            string am = "";
                            string sm = "";
                            string apd = "";
                            string bd = "";
                            string sd = jobcard.starting_date;
                            string pend = "";
                            string pu = "";
                            string jcp = "";
                            double jmp = 0;
                            double jvat = 0;
                            double jsp = 0;
                            string builder_name = (builder != null) ? builder.employee_name : "";

                            if (jobcard != null)
                            {
                                order = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id;
                                name = jobcard.title + "," + jobcard.surname + ", " + jobcard.first_names;
                                address = jobcard.street_number + jobcard.street_name;
                                suburb = jobcard.town + " " + jobcard.suburb;
                                am = "" + jobcard.actual_metres;
                                sm = "" + jobcard.salvage_metres;
                                apd = jobcard.approval_date;
                                bd = jobcard.bricks_on_site_date;
                                pend = jobcard.pending_until_date;
                                pu = "";
                                actual_mtrs += jobcard.actual_metres;
                                salvage_mtrs += jobcard.salvage_metres;
                                jmp = jobcard.contract_price;
                                jvat = jobcard.vat;
                                jsp = jobcard.sale_price;
                                job_price += jmp;
                                sale_price += jsp;
                                vat += jvat;
                            }
                            noOfJobs++;
                            oSheet.Cells[row, col++] = order;
                            // Column B holds the builder's name here, because these rows are not
                            // grouped under builder banners.
                            oSheet.Cells[row, col++] = builder_name;
                            oSheet.Cells[row, col++] = name;
                            oSheet.Cells[row, col++] = address;
                            oSheet.Cells[row, col++] = suburb;
                            oSheet.Cells[row, col++] = am;
                            oSheet.Cells[row, col++] = sm;
                            oSheet.Cells[row, col++] = apd;
                            oSheet.Cells[row, col++] = bd;
                            if (jcp != "")
                            {
                                oSheet.get_Range(oSheet.Cells[row, col], oSheet.Cells[row, col]).Interior.Color = System.Drawing.Color.Tomato;
                            }
                            oSheet.Cells[row, col++] = jcp;
                            oSheet.Cells[row, col++] = sd;
                            oSheet.Cells[row, col++] = pend;
                            oSheet.Cells[row, col++] = pu;
                            oSheet.Cells[row, col++] = jsp;
                            oSheet.Cells[row, col++] = jvat;
                            oSheet.Cells[row, col] = jmp;
                            Microsoft.Office.Interop.Excel.Range last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 1, 16]);
                            last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                            last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                            last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                            last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                            last.Cells.EntireColumn.AutoFit();
                            row++;
                        }
                    }
                    // A totals line is written even when no order lacks a starting date, which
                    // leaves a line of zeros under the banner.
                    oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                    oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                    oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                    row++;
                }

                actual_mtrs = 0;
                salvage_mtrs = 0;
                noOfJobs = 0;
                job_price = 0;
                sale_price = 0;
                vat = 0;
                if (RaldeVikCache.getCache().RaldeVikWrapper.glob.use_builder_schedule != 100)
                {
                    row++;
                    // The PENDING section lists the jobcards collected in the main loop, in the
                    // order they were met, with the builder's name in column B.
                    row = this.printheadings(oSheet, row, -2);
                    foreach (RaldeVik.Objects.Jobcard jobcard in pendingUntilDateJobs)
                    {
                        int col = 1;
                        RaldeVik.Objects.Employee builder = null;
                        IEnumerator builders = jobcard.builders.Split(new char[] { ';' }).GetEnumerator();

                        while (builders.MoveNext())
                        {
                            string builderNo = (String)builders.Current;
                            int builder_no = 0;
                            int.TryParse(builderNo, out builder_no);
                            if (builder_no > 0)
                            {
                                EmployeeWrapper wrap = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builder_no];
                                if (wrap != null)
                                {
                                    builder = wrap.employee;
                                }
                            }
                        }
                        string order = "";
                        string name = "";
                        string address = "";
                        string suburb = "";
                        string am = "";
                        string sm = "";
                        string apd = "";
                        string bd = "";
                        string sd = jobcard.starting_date;
                        string pend = "";
                        string pu = "";
                        string jcp = "";
                        double jmp = 0;
                        double jvat = 0;
                        double jsp = 0;
                        string builder_name = (builder != null) ? builder.employee_name : "";

                        if (jobcard != null)
                        {
                            order = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jobcard.id;
                            name = jobcard.title + "," + jobcard.surname + ", " + jobcard.first_names;
                            address = jobcard.street_number + jobcard.street_name;
                            suburb = jobcard.town + " " + jobcard.suburb;
                            am = "" + jobcard.actual_metres;
                            sm = "" + jobcard.salvage_metres;
                            apd = jobcard.approval_date;
                            bd = jobcard.bricks_on_site_date;
                            pend = jobcard.pending_until_date;
                            pu = "";
                            actual_mtrs += jobcard.actual_metres;
                            salvage_mtrs += jobcard.salvage_metres;
                            jmp = jobcard.contract_price;
                            jvat = jobcard.vat;
                            jsp = jobcard.sale_price;



                            job_price += jmp;
                            sale_price += jsp;
                            vat += jvat;
                        }
                        noOfJobs++;
                        oSheet.Cells[row, col++] = order;
                        oSheet.Cells[row, col++] = builder_name;
                        oSheet.Cells[row, col++] = name;
                        oSheet.Cells[row, col++] = address;
                        oSheet.Cells[row, col++] = suburb;
                        oSheet.Cells[row, col++] = am;
                        oSheet.Cells[row, col++] = sm;
                        oSheet.Cells[row, col++] = apd;
                        oSheet.Cells[row, col++] = bd;
                        if (jcp != "")
                        {
                            oSheet.get_Range(oSheet.Cells[row, col], oSheet.Cells[row, col]).Interior.Color = System.Drawing.Color.Tomato;
                        }
                        oSheet.Cells[row, col++] = jcp;
                        oSheet.Cells[row, col++] = sd;
                        oSheet.Cells[row, col++] = pend;
                        oSheet.Cells[row, col++] = pu;
                        oSheet.Cells[row, col++] = jsp;
                        oSheet.Cells[row, col++] = jvat;
                        oSheet.Cells[row, col] = jmp;
                        Microsoft.Office.Interop.Excel.Range last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 1, 16]);
                        last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
                        last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                        last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
                        last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                        last.Cells.EntireColumn.AutoFit();
                        row++;
                    }
                    // Closes the PENDING section; it is written even when the list is empty.
                    oSheet.Cells[row, 1] = "Total Jobs: " + noOfJobs + " Actual MTRS: " + actual_mtrs + " Salvage MTRS:" + salvage_mtrs + " SALE PRICE: " + sale_price + " VAT: " + vat + " CONTRACT PRICE: " + job_price;
                    oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).MergeCells = true;
                    oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                    oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]).Font.Bold = true;
                    row++;
                }
                #endregion
            }
            return (row);
        }

        /// <summary>
        /// Writes a group banner and the column header row, and returns the row below them.
        /// employee is either an employee id or one of the sentinel values 0, -1 and -2, which
        /// title the unassigned, no-starting-date and pending sections. Called with row 8, it
        /// writes the banner on 8 and the headers on 9, and returns 10.
        /// </summary>
        private int printheadings(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row, int employee)
        {
            int col = 1;
            string builderName = "";
            // The employee lookup runs before the sentinel checks, so the section titles appear
            // only when the lookup yields null.
            EmployeeWrapper wrap = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[employee];
            if (wrap != null)
            {
                builderName = wrap.employee.employee_name;
            }
            else if (employee == 0)
            {
                builderName = "STARTING DATE NOT ALLOCATED TO BUILDER";
            }
            else if (employee == -1)
            {
                builderName = "NO STARTING DATE";
            }
            else if (employee == -2)
            {
                builderName = "PENDING";
            }
            // The banner is one cell merged across A to P, with bold white text on a fill chosen
            // below.
            oSheet.Cells[row, 1] = builderName;
            Microsoft.Office.Interop.Excel.Range last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 16]);
            last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            last.Font.Bold = true;
            last.MergeCells = true;
            // Gray is the fallback fill. It remains for an id that is not positive and not one of
            // the sentinels, and for id 0 when the lookup found an employee.
            last.Interior.Color = Color.Gray;
            last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            last.Cells.EntireColumn.AutoFit();

            // The unassigned section is recognised by its title text, and the rest by the id. Any
            // positive id gets the dark red fill, even when the employee was not found and the
            // banner text is empty.
            if (builderName == "STARTING DATE NOT ALLOCATED TO BUILDER")
            {
                last.Interior.Color = Color.Orange;
            }
            else if (employee > 0)
            {
                last.Interior.Color = System.Drawing.Color.FromArgb(219, 37, 0);
            }
            else if (employee == -1)
            {
                last.Interior.Color = System.Drawing.Color.Black;
            }
            else if (employee == -2)
            {
                last.Interior.Color = System.Drawing.Color.Tomato;
            }
            last.Font.Color = Color.White;

            // The header row must list the same sixteen columns, in the same order, as every data
            // row written in printBody.
            row++;
            oSheet.Cells[row, col++] = "ORDER#";
            oSheet.Cells[row, col++] = "BUILDER ON SITE";
            oSheet.Cells[row, col++] = "CLIENT";
            oSheet.Cells[row, col++] = "ADRRESS";
            oSheet.Cells[row, col++] = "SUBURB";
            oSheet.Cells[row, col++] = "A MTRS";
            oSheet.Cells[row, col++] = "S MTRS";
            oSheet.Cells[row, col++] = "APPR DATE";
            oSheet.Cells[row, col++] = "BOS DATE";
            oSheet.Cells[row, col++] = "REQUEST DATE";
            oSheet.Cells[row, col++] = "STARTING DATE";
            oSheet.Cells[row, col++] = "PENDING";
            oSheet.Cells[row, col++] = "STOCK TYPE";
            oSheet.Cells[row, col++] = "SALE PRICE";
            oSheet.Cells[row, col++] = "VAT";
            oSheet.Cells[row, col] = "CONTRACT PRICE";
            // col is 16 after the last header, so this range covers A to P of the header row.
            last = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, col]);
            last.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            last.Font.Bold = true;
            last.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            last.Borders.Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            last.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            last.Cells.EntireColumn.AutoFit();
            // Colour1 from the cache sets the header fill, with white text over it.
            last.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            last.Font.Color = Color.White;
            row++;

            return (row);
        }

        /// <summary>
        /// Handles the Click event of the btnReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnReport_Click(object sender, System.EventArgs e)
        {
            // Builds, exports and opens the report for the current picker and checkbox values; the
            // form stays open afterwards, so another range can be run.
            this.createReport();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; base.Dispose then releases the
            // form and its controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.cbIncludeComplete = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "To:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "From:";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(54, 38);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(145, 20);
            this.dtpTo.TabIndex = 9;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(53, 12);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(146, 20);
            this.dtpFrom.TabIndex = 8;
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(133, 94);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(66, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReport
            // 
            this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReport.Location = new System.Drawing.Point(61, 94);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(66, 23);
            this.btnReport.TabIndex = 6;
            this.btnReport.Text = "Report";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // cbIncludeComplete
            // 
            this.cbIncludeComplete.AutoSize = true;
            this.cbIncludeComplete.Location = new System.Drawing.Point(86, 64);
            this.cbIncludeComplete.Name = "cbIncludeComplete";
            this.cbIncludeComplete.Size = new System.Drawing.Size(113, 17);
            this.cbIncludeComplete.TabIndex = 12;
            this.cbIncludeComplete.Text = "Include completed";
            this.cbIncludeComplete.UseVisualStyleBackColor = true;
            // 
            // BuilderSCheduleReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(218, 129);
            this.Controls.Add(this.cbIncludeComplete);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BuilderSCheduleReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Builder Schedule Report";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
