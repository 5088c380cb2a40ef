/*
 * Builds a sales rep's monthly commission statement as an Excel workbook through COM interop, for
 * the rep picked in the combo box. The View button resets the running totals and calls
 * createReport2, which runs printHeadings2, printBody2 and printFooter2 in that order. Each of
 * those takes the next free row and returns the row after its own output. printBody2 adds to the
 * instance totals and printFooter2 reads them; saveReport, set in printBody2, decides whether
 * createReport2 exports a PDF or only shows the workbook. A second chain, createReport with
 * printHeadings, printBody and printFooter, builds a per-job layout, marks job cards' petrol as
 * paid in the database and exports to PDF.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Dialog with a sales rep picker, a View button and a Close button. All report state lives in
    /// the fields below and persists for as long as the form instance does, so every run must start
    /// by resetting it.
    /// </summary>
    public class InvoiceSalesRep : Form
    {
        /// <summary>
        /// Running commission total for the current report. printBody and printBody2 add to it.
        /// printFooter writes it and then zeroes it; printFooter2 reads it without zeroing.
        /// </summary>
        private double Total = 0;
        /// <summary>
        /// Subtracted from Total and TotalAdv in printFooter2's net figure, and reset to zero
        /// before each run.
        /// </summary>
        private double TotalDeductions = 0;
        /// <summary>
        /// Sum of the per-card commission shown in printBody2's COMM totals row. It is public, so
        /// other code can read it after a run.
        /// </summary>
        public double TotalCom = 0;
        /// <summary>
        /// Sum of every listed card's advanced amount. printBody2 writes it in the ADVANCE totals
        /// row and printFooter2 subtracts it when working out net commission.
        /// </summary>
        public double TotalAdv = 0;
        private double salesRepTotal = 0;
        private double petrolAmount = 0;



        /// <summary>
        /// True only when printBody2 found job cards that have not yet been invoiced to the rep.
        /// createReport2 then exports a PDF instead of offering a view-only workbook, and
        /// printFooter2 then leaves out the note that the figures include petrol.
        /// </summary>
        private bool saveReport = false;


        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Builds the controls, then fills the picker from the cache's employee list. The report
        /// methods cast the selected item to ComboBoxItem and use its text and id, so the entries
        /// must be of that type or the cast throws.
        /// </summary>
        public InvoiceSalesRep()
        {
            InitializeComponent();
            comboBox1.Items.AddRange(Cache.RaldeVikCache.getCache().RaldeVikWrapper.getAllEmployeesCB());
        }

        /// <summary>
        /// Clears the totals and the saveReport flag before building. Without this, a second View
        /// on the same form would add new amounts onto the last run's totals and could keep the
        /// previous export decision.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            saveReport = false;
            TotalCom = 0;
            TotalAdv = 0;
            Total = 0;
            TotalDeductions = 0;
            TotalAdv = 0;
            // Only the second report chain is started from the UI here.
            createReport2();
        }

        /// <summary>
        /// Starts a hidden Excel instance with a single new workbook and writes the heading, body
        /// and footer into its active sheet. It then adds the logo, autofits and protects the
        /// sheet, and exports it as a PDF into a per-rep folder before opening that PDF with the
        /// shell. Every failure in the export step is swallowed, so the user sees nothing if the
        /// export fails.
        /// </summary>
        private void createReport()
        {
            //Create Excel
            Microsoft.Office.Interop.Excel.Application oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();
            //Create Book
            Microsoft.Office.Interop.Excel._Workbook oWB = oXL.Workbooks.Add(System.Reflection.Missing.Value);
            //Create Sheet
            Microsoft.Office.Interop.Excel._Worksheet oSheet = (Microsoft.Office.Interop.Excel._Worksheet)oWB.ActiveSheet;

            // The row counter is handed from step to step. Each print method returns the row it
            // stopped at, so the sections stack without overlapping.
            int row = 1;
            row = printHeadings(oSheet, row);
            row = printBody(oSheet, row);
            printFooter(oSheet, row);

            // Excel stays hidden while the report is built; UserControl hands the instance's
            // lifetime to the user rather than to this code.
            oXL.Visible = (false);
            oXL.UserControl = true;
            // The logo is optional. If the image file is missing, or adding it fails, the report
            // carries on without it. The picture is placed 5 points from the top-left corner at 60
            // by 60 points.
            try
            {
                Bitmap logo = new Bitmap(RaldeVik.Properties.Resources.Logo);
                if (System.IO.File.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                }
            }
            catch { }
            // Autofits every column touched within A1:CV100 so long text and amounts are readable.
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
            // Locks the finished sheet against edits before it is exported.
            oSheet.Protect("SHEET_PROTECTION_PASSWORD", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);

            try
            {
                // The parent invoices folder is created first and then a subfolder named after the
                // rep's combo text, because the PDF export needs the target folder to exist.
                if (!System.IO.Directory.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\"))
                {
                    System.IO.Directory.CreateDirectory(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices");
                }
                if (!System.IO.Directory.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text))
                {
                    System.IO.Directory.CreateDirectory(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text);
                }

                // The Process.Start call below opens this same base path with .pdf appended, so
                // the two names must change together. The date stamp gives one file per rep per
                // day, and a second run on the same day targets the same name.
                oWB.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF, Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text + "//" + "MonthlyInvoice" + DateTime.Now.ToString("yyyyMMdd"));
                // Closes without saving and quits Excel, so only the PDF is left behind.
                oWB.Close(false, System.Type.Missing, System.Type.Missing);
                oXL.Quit();
                System.Diagnostics.Process.Start(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text + "//" + "MonthlyInvoice" + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Writes the invoice title block and a bordered header row across columns A to J, and
        /// returns the header row's index. Starting from row 1: the title goes in row 2 (merged
        /// E:J), the franchise name in row 3, the date in row 4, and the border is drawn around
        /// A1:J5. The two blank-row steps then put the header row at 7, which is returned.
        /// </summary>
        private int printHeadings(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;

            int col = 1;
            // The title and franchise rows are merged across E:J and centred, so the text sits
            // over the middle of the ten-column area.
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "Monthly Invoice " + comboBox1.Text;
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]).Font.Italic = true;
            oSheet.Cells[row, 5] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;
            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = System.DateTime.Today.ToShortDateString();
            row++;

            // titleRange always starts at A1, so the top blank row is inside the border as well.
            Microsoft.Office.Interop.Excel.Range titleRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 10]);
            titleRange.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            titleRange.Font.Bold = true;
            row++;
            row++;
            int colInc = col;
            Microsoft.Office.Interop.Excel.Range rangeH = oSheet.get_Range(oSheet.Cells[row, colInc], oSheet.Cells[row, 10]);
            rangeH.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 10]).EntireColumn.AutoFit();
            rangeH.Font.Bold = true;
            rangeH.Select();
            rangeH.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeH.Borders.Weight = 2;
            rangeH.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            rangeH.Cells.EntireColumn.AutoFit();
            // col starts at 1, so this makes it 0 and the check below puts it back to 1. The range
            // then built spans only column A of the header row.
            col--;
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 10]).EntireColumn.AutoFit();
            if (col == 0)
            {
                col = 1;
            }
            // colInc++ is a post-increment, so the range uses the value 1 and colInc becomes 2
            // afterwards.
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, colInc++], oSheet.Cells[row, col]);
            range.Font.Bold = true;
            // format the order list headings to be bold
            range.Font.Bold = true;
            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;

            return row;
        }

        /// <summary>
        /// Lists the rep's uninvoiced, non-deleted job cards one amount per line and adds the
        /// commission lines to Total. Cards are matched by the rep's display text, and each card's
        /// non-deleted jobs are looked up by the card id. If nothing is selected, no rows are
        /// written and the row it was given plus one is returned.
        /// </summary>
        private int printBody(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;

            ComboBoxItem item = (ComboBoxItem)comboBox1.SelectedItem;
            if (item != null)
            {
                // The rep's name is escaped before being placed inside the quoted SQL literal.
                ArrayList jcs = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobcard(), "WHERE deleted = 'no' AND sales_rep_invoiced = 0 AND allocated_to = '" + escapeSql(item.text) + "'");
                if (jcs.Count > 0)
                {
                    foreach (Objects.Jobcard jc in jcs)
                    {
                        ArrayList jobs = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobs(), "WHERE `order` = '" + jc.id + "' AND deleted = 'no'");
                        foreach (Objects.Jobs job in jobs)
                        {
                            // The first job with petrol on a card whose petrol is not yet paid
                            // writes its commission and marks the card paid, then saves it
                            // straight away. Because jc.petrol_paid is now 1, later petrol jobs on
                            // the same card skip this branch. A job with petrol on an already-paid
                            // card writes no commission line at all.
                            if (job.petrol_amount > 0 && jc.petrol_paid == 0)
                            {
                                oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jc.id;
                                oSheet.Cells[row, 2] = "R" + job.rands_commission;
                                Total += job.rands_commission;
                                row++;
                                jc.petrol_paid = 1;
                                // This save changes the database while the report is being built,
                                // so a later run will no longer see that card's petrol as unpaid.
                                Cache.RaldeVikCache.getCache().connect.save(jc);
                            }
                            else if (job.petrol_amount == 0 && job.rands_commission > 0)
                            {
                                oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jc.id;
                                oSheet.Cells[row, 2] = "R" + job.rands_commission;
                                Total += job.rands_commission;
                                row++;
                            }
                            // The over-quote share is a third of rands_over rounded down. For
                            // example, 100 gives Math.Floor(33.33) = 33, shown as "R33". It is
                            // only written when a discount applies and the card's extra is
                            // approved, and it is not added to Total.
                            if (job.rands_over > 0 && job.discount > 0 && jc.extra_approved == 1)
                            {
                                oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jc.id;
                                oSheet.Cells[row, 2] = "R" + Math.Floor(job.rands_over / 3);
                                row++;
                            }
                        }
                        // Every card gets a closing over-quote commission line, added to Total,
                        // even when that amount is zero.
                        oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jc.id;
                        oSheet.Cells[row, 2] = "R" + jc.over_quote_com;
                        Total += jc.over_quote_com;
                        row++;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// Writes the TOTAL line one blank row below the body, with a double bottom border under
        /// the amount. Total is zeroed afterwards, so a later createReport starts from nothing.
        /// </summary>
        private void printFooter(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;

            oSheet.Cells[row, 1] = "TOTAL:";
            oSheet.Cells[row, 2] = "R" + Total;
            Total = 0.0;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlDouble;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;
        }

        /// <summary>
        /// Builds the statement in a hidden Excel instance and then takes one of two paths. If no
        /// uninvoiced cards were found, it asks whether to show the workbook: No closes it without
        /// saving and quits Excel, and Yes leaves a visible, protected workbook open for the user.
        /// Otherwise it protects the sheet, exports it as a timestamped PDF into the rep's folder,
        /// closes Excel and opens the PDF.
        /// </summary>
        private void createReport2()
        {
            //Create Excel
            Microsoft.Office.Interop.Excel.Application oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();
            //Create Book
            Microsoft.Office.Interop.Excel._Workbook oWB = oXL.Workbooks.Add(System.Reflection.Missing.Value);
            //Create Sheet
            Microsoft.Office.Interop.Excel._Worksheet oSheet = (Microsoft.Office.Interop.Excel._Worksheet)oWB.ActiveSheet;
            // Turning Zoom off lets FitToPagesWide take effect, so the page is scaled to one sheet
            // wide. Any page-setup failure is ignored and the report is still built.
            try
            {
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
            }
            catch (Exception e)
            { }
            // The three print steps must run in this order. printFooter2 uses Total, TotalAdv and
            // saveReport as left by printBody2.
            int row = 1;
            row = printHeadings2(oSheet, row);
            row = printBody2(oSheet, row);
            printFooter2(oSheet, row);

            oXL.Visible = (false);
            oXL.UserControl = true;

            if (!saveReport)
            {
                // Answering No ends the run before anything is shown or saved, and the Excel
                // process is shut down.
                if (MessageBox.Show("There are no outstanding payments for sales rep. Would you like to view Excel report?", "No payments outstanding", MessageBoxButtons.YesNo,MessageBoxIcon.Question).Equals(DialogResult.No))
                {
                    oWB.Close(false, System.Type.Missing, System.Type.Missing);
                    oXL.Quit();
                    return;
                }
                try
                {
                    Bitmap logo = new Bitmap(RaldeVik.Properties.Resources.Logo);
                    if (System.IO.File.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                    {
                        oSheet.Shapes.AddPicture(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                    }
                }
                catch { }
                // The workbook is shown before the sheet is protected and is left open, so the
                // user closes Excel.
                oXL.Visible = true;
                oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
                oSheet.Protect("SHEET_PROTECTION_PASSWORD", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
            }
            else
            {
                try
                {
                    Bitmap logo = new Bitmap(RaldeVik.Properties.Resources.Logo);
                    if (System.IO.File.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                    {
                        oSheet.Shapes.AddPicture(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + Cache.RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                    }
                }
                catch { }
                oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
                oSheet.Protect("SHEET_PROTECTION_PASSWORD", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);

                try
                {
                    if (!System.IO.Directory.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\"))
                    {
                        System.IO.Directory.CreateDirectory(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices");
                    }
                    if (!System.IO.Directory.Exists(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" +
                        DateTime.Now.ToString("yyyyMMddHHmm")))
                    {
                        System.IO.Directory.CreateDirectory(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text);
                    }

                    // The stamp is taken once and used for both the export and the open. Computing
                    // it twice could straddle a minute change and open a file name that was never
                    // written.
                    string stamp = DateTime.Now.ToString("yyyyMMddHHmm");
                    // The stamp runs to the minute, so repeated runs within the same minute write
                    // to the same name.
                    oWB.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF, Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text + "//" + "Monthly invoice "+ stamp);
                    oWB.Close(false, System.Type.Missing, System.Type.Missing);
                    oXL.Quit();
                    System.Diagnostics.Process.Start(Cache.RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + comboBox1.Text + "//" + "Monthly invoice " + stamp + ".pdf");
                }
                catch (Exception error)
                {
                    // If the export or open fails, the already built workbook is made visible so
                    // the user can still see the figures.
                    oXL.Visible = true;
                }
            }
        }

        /// <summary>
        /// Writes a compact title block over columns A to D and returns the row where the table
        /// should start. Starting from row 1: the title is in row 2 (merged C:D), the franchise
        /// name and location in row 3, the date in row 4, and the border goes around A1:D5. After
        /// two skipped rows, 7 is returned.
        /// </summary>
        private int printHeadings2(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;

            int col = 1;
            oSheet.get_Range(oSheet.Cells[row, 3], oSheet.Cells[row, 4]).MergeCells = true;
            oSheet.Cells[row, 3] = "Monthly Sales Rep: " + comboBox1.Text;
            row++;
            oSheet.get_Range(oSheet.Cells[row, 3], oSheet.Cells[row, 4]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 3], oSheet.Cells[row, 4]).Font.Italic = true;
            oSheet.Cells[row, 3] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + Cache.RaldeVikCache.getCache().RaldeVikWrapper.location;
            row++;
            oSheet.Cells[row, 3] = "Date: ";
            oSheet.Cells[row, 4] = System.DateTime.Today.ToShortDateString();
            row++;

            Microsoft.Office.Interop.Excel.Range titleRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 4]);
            titleRange.BorderAround(Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous, Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin, Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            titleRange.Font.Bold = true;
            row++;
            row++;

            return row;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted MySQL literal. A null input comes back as null,
        /// and string concatenation in C# turns that into an empty string in the query.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Writes the ORDER#, CLIENT, COMM and ADVANCE header on the row it is given, one row per
        /// job card, and then an unlabelled totals row. It returns the row after the totals. With a
        /// header on row 7 and two cards, data fills rows 8 and 9, totals go on row 10, and 11 is
        /// returned.
        /// </summary>
        private int printBody2(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            oSheet.Cells[row, 1] = "ORDER#";
            oSheet.Cells[row, 2] = "CLIENT";
            oSheet.Cells[row, 3] = "COMM";
            oSheet.Cells[row, 4] = "ADVANCE";
            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            range.Select();
            range.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            range.Borders.Weight = 2;
            range.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            range.Cells.EntireColumn.AutoFit();
            row++;
            // Remembered so the border at the end can cover all data rows, however many there are.
            int firstDataRow = row;

            ComboBoxItem item = (ComboBoxItem)comboBox1.SelectedItem;
            if (item != null)
            {
                ArrayList jcs = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobcard(), "WHERE deleted = 'no' AND sales_rep_invoiced = 0 AND allocated_to = '" + escapeSql(item.text) + "'");
                // When uninvoiced cards exist, the statement is payable, so saveReport is set and
                // the caller exports a PDF.
                if (jcs.Count > 0)
                {
                        saveReport = true;
                        foreach (Objects.Jobcard jc in jcs)
                        {
                            // Commission on each card is net of petrol: total_com minus the sum of
                            // petrol_amount over the card's non-deleted jobs. For example, a
                            // total_com of 500 with jobs carrying petrol of 80 and 20 shows and
                            // adds 400.
                            double petrol = 0;
                            ArrayList jobs = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobs(), "WHERE `order` = '" + jc.id + "' AND deleted = 'no'");
                            foreach (Objects.Jobs job in jobs)
                            {
                                petrol += job.petrol_amount;
                            }
                            Total += jc.total_com - petrol;
                            oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jc.id;
                            oSheet.Cells[row, 2] = jc.title + ", " + jc.first_names + ", " + jc.surname;
                            oSheet.Cells[row, 3] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((jc.total_com - petrol).ToString());
                            oSheet.Cells[row, 4] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(jc.advanced.ToString());
                            TotalAdv += jc.advanced;
                            TotalCom += jc.total_com - petrol;
                            row++;
                        }
                    }
                    else
                    {
                        // With no uninvoiced cards, the body falls back to every incomplete card
                        // for the rep, whether invoiced or not, with no petrol deducted.
                        // saveReport stays false, so the result is view-only and the footer notes
                        // that petrol is included.
                        jcs = Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobcard(), "WHERE deleted = 'no' AND allocated_to = '" + escapeSql(item.text) + "' AND complete = 0");
                        if (jcs.Count > 0)
                        {
                            foreach (Objects.Jobcard jc in jcs)
                            {
                                oSheet.Cells[row, 1] = Cache.RaldeVikCache.getCache().RaldeVikWrapper.glob.region + jc.id;
                                oSheet.Cells[row, 2] = jc.title + ", " + jc.first_names + ", " + jc.surname;
                                oSheet.Cells[row, 3] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(jc.total_com.ToString());
                                oSheet.Cells[row, 4] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(jc.advanced.ToString());
                                TotalAdv += jc.advanced;
                                TotalCom += jc.total_com;
                                Total += jc.total_com;
                                row++;
                            }
                        }
                    }
            }

            // The totals row is written into columns C and D only, with no label, and made bold.
            oSheet.Cells[row, 3] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((TotalCom).ToString());
            oSheet.Cells[row, 4] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((TotalAdv).ToString());
            Microsoft.Office.Interop.Excel.Range rangeTotal = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangeTotal.Select();
            rangeTotal.Font.Bold = true;
            row++;
            // Because row has already been advanced past the totals, this border runs from the
            // first data row to one row below the totals.
            Microsoft.Office.Interop.Excel.Range rangeJobs = oSheet.get_Range(oSheet.Cells[firstDataRow, 1], oSheet.Cells[row, 4]);
            rangeJobs.Select();
            rangeJobs.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeJobs.Borders.Weight = 2;
            rangeJobs.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            

            return row;
        }

        /// <summary>
        /// Writes the net TOTAL, the optional petrol note, and the outstanding and fully repaid
        /// general-advance tables, then a five-line commission summary. Net commission is Total −
        /// TotalDeductions − TotalAdv. For example, 400 in commission with 150 advanced gives 250.
        /// Only the outstanding advances feed the summary totals.
        /// </summary>
        private void printFooter2(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            // netCom is captured here because the same expression is written in the TOTAL line and
            // reused in the summary block at the end.
            double netCom = Total - TotalDeductions - TotalAdv;
            double totalGenAdvPaid = 0;
            double totalGenAdvOut = 0;
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";
            Microsoft.Office.Interop.Excel.Range totalRange = oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 4]);
            totalRange.Font.Bold = true;
            // B:D is merged so the net amount spans the three value columns next to the TOTAL
            // label.
            totalRange.MergeCells = true;
            oSheet.Cells[row, 2] = "R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Total - TotalDeductions - TotalAdv).ToString());
            salesRepTotal = 0.0;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlDouble;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            ((Microsoft.Office.Interop.Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;
            row++;
            row++;
            // Shown only for view-only runs, where printBody2 did not subtract petrol.
            if (!saveReport)
            {
                oSheet.Cells[row, 1] = "***Please note this amount includes petrol and is for viewing only***";
                Microsoft.Office.Interop.Excel.Range petrolRange = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                petrolRange.Select();
                petrolRange.MergeCells = true;
            }
            row++;
            // Print General Advance
            Microsoft.Office.Interop.Excel.Range rangeGenAdvOutTitle = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangeGenAdvOutTitle.Select();
            rangeGenAdvOutTitle.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeGenAdvOutTitle.Borders.Weight = 2;
            rangeGenAdvOutTitle.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            rangeGenAdvOutTitle.Interior.Color = Color.LightGray;
            oSheet.Cells[row, 1] = "GENERAL ADVANCE OUTSTANDING";
            row++;
            Microsoft.Office.Interop.Excel.Range rangeGenAdvOut = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangeGenAdvOut.Select();
            rangeGenAdvOut.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeGenAdvOut.Borders.Weight = 2;
            rangeGenAdvOut.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            oSheet.Cells[row, 1] = "DATE";
            oSheet.Cells[row, 3] = "AMOUNT";
            oSheet.Cells[row, 4] = "PAID BACK";
            row++;
            ComboBoxItem item = (ComboBoxItem)comboBox1.SelectedItem;
            // Advances still owed are those where advance_returned is below amount, matched on the
            // employee id. With nothing selected, an empty list is used, so the tables print with
            // headings only and all totals stay zero.
            ArrayList genAdvs = item == null ? new ArrayList() : Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.General_Advance(), "WHERE employee = " + item.id + " AND advance_returned < amount");
            double totalAmountOutGR = 0;
            double totalAmountPaidOutGR = 0;
            foreach (Objects.General_Advance ga in genAdvs)
            {
                Microsoft.Office.Interop.Excel.Range rangeGenAdvOutGR = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                rangeGenAdvOutGR.Select();
                rangeGenAdvOutGR.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                rangeGenAdvOutGR.Borders.Weight = 2;
                rangeGenAdvOutGR.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                oSheet.Cells[row, 1] = ga.date_paid;
                oSheet.Cells[row, 3] = ga.amount;
                oSheet.Cells[row, 4] = ga.advance_returned;
                totalAmountOutGR += ga.amount;
                totalAmountPaidOutGR += ga.advance_returned;
                totalGenAdvOut += ga.amount;
                totalGenAdvPaid += ga.advance_returned;
                row++;
                // The repayment history is a colon-separated list. It is only expanded when it
                // splits into more than one piece, and each non-empty piece gets its own PAYMENT
                // row in column D. For example, "100:50:" splits into "100", "50" and "" and gives
                // two rows, while "100" alone gives none.
                String[] history = ga.history.Split(new Char[] { ':' });
                if (history.Length > 1)
                {
                    foreach (String historyEntry in history)
                    {
                        if (historyEntry.Length > 0)
                        {
                            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                            range.Select();
                            range.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                            range.Borders.Weight = 2;
                            range.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                            oSheet.Cells[row, 2] = "PAYMENT RECIEVED";
                            oSheet.Cells[row, 4] = historyEntry;
                            row++;
                        }
                    }
                }

            }
            // TOTAL shows the sum of the outstanding advances' amounts, not what was paid back.
            Microsoft.Office.Interop.Excel.Range rangeGenAdvOutTOTAL = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangeGenAdvOutTOTAL.Select();
            rangeGenAdvOutTOTAL.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeGenAdvOutTOTAL.Font.Bold = true;
            oSheet.Cells[row, 3] = "TOTAL";
            oSheet.Cells[row, 4] = totalAmountOutGR;
            row++;
            Microsoft.Office.Interop.Excel.Range rangeGenAdvOutTOTALBALANCE = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangeGenAdvOutTOTALBALANCE.Select();
            rangeGenAdvOutTOTALBALANCE.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeGenAdvOutTOTALBALANCE.Font.Bold = true;
            oSheet.Cells[row, 3] = "BALANCE";
            // BALANCE is amount minus returned over the outstanding advances. For example, 1000
            // advanced with 300 returned shows 700.
            oSheet.Cells[row, 4] = totalAmountOutGR - totalAmountPaidOutGR;
            row++;
            Microsoft.Office.Interop.Excel.Range rangeGenAdvPaid = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangeGenAdvPaid.Select();
            rangeGenAdvPaid.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeGenAdvPaid.Borders.Weight = 2;
            rangeGenAdvPaid.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            rangeGenAdvPaid.Interior.Color = Color.LightGray;
            oSheet.Cells[row, 1] = "GENERAL ADVANCE PAID IN FULL";

            row++;
            Microsoft.Office.Interop.Excel.Range rangePaidGen = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            rangePaidGen.Select();
            rangePaidGen.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangePaidGen.Borders.Weight = 2;
            rangePaidGen.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
            oSheet.Cells[row, 1] = "DATE";
            oSheet.Cells[row, 3] = "AMOUNT";
            oSheet.Cells[row, 4] = "PAID BACK";
            row++;
            // Lists at most the three most recent fully repaid advances, newest id first. They are
            // shown for reference and are not added to any summary total.
            ArrayList genAdvsFIN = item == null ? new ArrayList() : Cache.RaldeVikCache.getCache().connect.retrieveAll(new Objects.General_Advance(), "WHERE employee = " + item.id + " AND advance_returned >= amount order by id desc limit 3");
            foreach (Objects.General_Advance ga in genAdvsFIN)
            {
                double amount = 0, advanceReturned = 0;

                Microsoft.Office.Interop.Excel.Range rangePaidGenFIN = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                rangePaidGenFIN.Select();
                rangePaidGenFIN.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                rangePaidGenFIN.Borders.Weight = 2;
                rangePaidGenFIN.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                oSheet.Cells[row, 1] = ga.date_paid;
                oSheet.Cells[row, 3] = ga.amount;
                oSheet.Cells[row, 4] = ga.advance_returned;
                amount += ga.amount;
                advanceReturned += ga.advance_returned;
                row++;
                String[] history = ga.history.Split(new Char[] { ':' });
                if (history.Length > 1)
                {
                    foreach (String historyEntry in history)
                    {
                        if (historyEntry.Length > 0)
                        {
                            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                            range.Select();
                            range.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
                            range.Borders.Weight = 2;
                            range.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;
                            oSheet.Cells[row, 2] = "PAYMENT RECIEVED";
                            oSheet.Cells[row, 4] = historyEntry;
                            row++;
                        }
                    }
                }
                // An extra blank row separates each repaid advance and its history from the next.
                row++;
            }
            row++;
            // The summary block covers five rows from here. Columns A and B are bold across all
            // five, and only the middle three rows get cell borders.
            Microsoft.Office.Interop.Excel.Range rangeComm1 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row+4, 2]);
            rangeComm1.Select();
            rangeComm1.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            rangeComm1.Font.Bold = true;
            Microsoft.Office.Interop.Excel.Range rangeComm2 = oSheet.get_Range(oSheet.Cells[row + 1, 1], oSheet.Cells[row + 3, 2]);
            rangeComm2.Select();
            rangeComm2.Borders.Weight = 2;
            rangeComm2.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlContinuous;

            oSheet.Cells[row, 1] = "TOTAL COM";
            oSheet.Cells[row, 2] = ("R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((netCom).ToString()));
            row++;
            oSheet.Cells[row, 1] = "TOTAL GEN ADV";
            oSheet.Cells[row, 2] = ("R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((totalGenAdvOut).ToString()));
            row++;
            oSheet.Cells[row, 1] = "TOTAL PAID GEN ADV";
            oSheet.Cells[row, 2] = ("R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((totalGenAdvPaid).ToString()));
            row++;
            // Outstanding is the outstanding advances' amounts minus what has been returned on
            // them.
            oSheet.Cells[row, 1] = "OUTSTANDING GEN ADV";
            oSheet.Cells[row, 2] = ("R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((totalGenAdvOut - totalGenAdvPaid).ToString()));
            row++;
            // Gross commission is net commission minus the outstanding general advance, and it can
            // go negative. For example, a netCom of 250 with 1000 out and 300 paid back gives 250
            // − 700 = −450.
            oSheet.Cells[row, 1] = "GROSS COM";
            oSheet.Cells[row, 2] = ("R" + Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((netCom - (totalGenAdvOut - totalGenAdvPaid)).ToString()));
            row++;
        }

        /// <summary>
        /// Releases the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Only View has a click handler. Close returns DialogResult.Cancel and is
        /// also the form's CancelButton, so both it and Escape dismiss the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceSalesRep));
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(334, 36);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(253, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "View";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(154, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(255, 21);
            this.comboBox1.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Select sales rep:";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = RaldeVik.Properties.Resources.invoice;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(34, 30);
            this.panel1.TabIndex = 5;
            // 
            // InvoiceSalesRep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(422, 77);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "InvoiceSalesRep";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Sales Rep";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
