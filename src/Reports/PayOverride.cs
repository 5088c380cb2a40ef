/*
 * A dialog that fills a combo box with employees and, on View, uses Excel interop to build a
 * protected worksheet of override amounts for the chosen employee, followed by sections on that
 * employee's general advances. createReport2 runs printHeadings2, printBody2 and printFooter2 in
 * turn, and each returns the next free row for the one after it. printBody2 sets saveReport, and
 * both printBody2 and printFooter2 read and add to Total, so button1_Click must reset both before
 * each run. When saveReport is true the workbook is exported as a PDF into a folder per employee
 * and opened; otherwise the user may only view the sheet in Excel. A second chain, createReport
 * with printHeadings, printBody and printFooter, builds a monthly invoice from job commission and
 * marks job cards as invoiced in the database.
 */
using System.Windows.Forms;
using RaldeVik.Cache;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Linq;
using RaldeVik.Orders;
using RaldeVik.Objects;
using System.Diagnostics;
using System;
using Microsoft.Office.Core;

namespace RaldeVik.Reports
{
    public partial class PayOverride : Form
    {
        private string empName = "";
        /// <summary>
        /// Running sum of the amounts written as report rows; it lives across clicks, so
        /// button1_Click and printFooter set it back to zero, and printFooter2 reads it for TOTAL
        /// COM and GROSS COM.
        /// </summary>
        private double Total;
        private double TotalDeductions;
        private double salesRepTotal;
        private double petrolAmount;
        /// <summary>
        /// True only after printBody2 finds job cards with an unpaid override; createReport2 uses
        /// it to choose between exporting a PDF and only offering to view the sheet.
        /// </summary>
        private bool saveReport;
        public PayOverride()
        {
            InitializeComponent();
            // printBody, printBody2 and printFooter2 cast SelectedItem to ComboBoxItem, so the
            // items added here must be of that type.
            this.comboBox1.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getAllEmployeesCB());
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Form fields keep their values between clicks, so both are reset here; without it a
            // second View would add the previous run's total into the new report, and only
            // printBody2 can set saveReport back to true.
            this.saveReport = false;
            this.Total = 0;
            this.TotalDeductions = 0;
            createReport2();
        }

        private void createReport()
        {
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel._Workbook workbook = excel.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet workSheet = (Microsoft.Office.Interop.Excel._Worksheet)workbook.ActiveSheet;
            int row = 1;
            // The row number is passed along the chain: printHeadings returns 7, printBody writes
            // from row 8 and returns one past its last row, and printFooter leaves one blank row
            // before TOTAL.
            row = printHeadings(workSheet, row);
            row = printBody(workSheet, row);
            printFooter(workSheet, row);
            excel.Visible = false;
            excel.UserControl = true;
            try
            {
                // The bitmap is built from the embedded resource, but the picture placed on the
                // sheet is Logo.jpg from disk, and only if that file exists; the empty catch lets
                // the report go on without a logo if either step throws.
                Bitmap logo = new Bitmap(Properties.Resources.Logo);
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    // Places the picture 5 points from the top left corner at 60 by 60 points, not
                    // linked to the file and saved with the workbook.
                    workSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                }
            }
            catch { }
            // AutoFits every column from A to the 100th so that the widths match the text written
            // above.
            workSheet.get_Range(workSheet.Cells[1, 1], workSheet.Cells[100, 100]).EntireColumn.AutoFit();
            // The arguments in order are password, drawing objects (kept as they are), contents
            // true, scenarios (kept as they are) and user interface only true.
            workSheet.Protect("SHEET_PROTECTION_PASSWORD", workSheet.ProtectDrawingObjects, true,
    workSheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing,
    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
    Type.Missing, Type.Missing, Type.Missing);
            try
            {
                // Creates the parent folder first and then a subfolder named by the combo box
                // text, since the export will not create missing folders.
                if (!System.IO.Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\"))
                {
                    System.IO.Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices");
                }
                if (!System.IO.Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + this.comboBox1.Text))
                {
                    System.IO.Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + this.comboBox1.Text);
                }
                // The target path has no extension; the Process.Start call below adds .pdf to find
                // the file Excel wrote, and the yyyyMMdd stamp gives the same name to every run on
                // one day.
                workbook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + this.comboBox1.Text + "//MonthlyInvoice" + DateTime.Now.ToString("yyyyMMdd"));
                // The workbook is closed without saving and Excel is quit before the PDF is
                // opened, so only the exported file remains.
                workbook.Close(false, Type.Missing, Type.Missing);
                excel.Quit();
                System.Diagnostics.Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices\\" + this.comboBox1.Text + "//MonthlyInvoice" + DateTime.Now.ToString("yyyyMMdd") + ".pdf");
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Traced from row 1: the title goes in the merged cells E2:J2, the franchise name in
        /// E3:J3, the date in G4 and H4, then A1:J5 gets an outside border and bold text, and the
        /// method returns 7 for the bordered row A7:J7.
        /// </summary>
        private int printHeadings(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;
            int coloumn = 1;
            Range m = oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]);
            m.MergeCells = true;
            m.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "Monthly Invoice " + this.comboBox1.Text;
            row++;
            m = oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 10]);
            m.MergeCells = true;
            m.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            m.Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;
            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            row++;
            Range h = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 10]);
            h.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin,
                            XlColorIndex.xlColorIndexAutomatic, 1);
            h.Font.Bold = true;
            row++;
            row++;
            int column1 = coloumn;
            Range n = oSheet.get_Range(oSheet.Cells[row, column1], oSheet.Cells[row, 10]);
            n.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin,
                XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 10]).EntireColumn.AutoFit();
            n.Font.Bold = true;
            n.Select();
            n.HorizontalAlignment = Constants.xlLeft;
            n.Borders.Weight = 2;
            n.Borders.LineStyle = Constants.xlSolid;
            n.Cells.EntireColumn.AutoFit();
            // coloumn drops from 1 to 0 and is put back to 1, and column1++ hands over 1 before it
            // increments, so m is the single cell A7, which gets a medium bottom border.
            coloumn--;
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 10]).EntireColumn.AutoFit();
            if (coloumn == 0)
                coloumn = 1;
            m = oSheet.get_Range(oSheet.Cells[row, column1++], oSheet.Cells[row, coloumn]);
            m.Font.Bold = true;
            m.Font.Bold = true;
            m.Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
            m.Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlMedium;
            return row;
        }

        /// <summary>
        /// Lists each job card for the selected employee that is not deleted and not yet invoiced
        /// (matched on the escaped name text), writes commission rows from its jobs, and saves each
        /// card as invoiced; a null selection writes no rows and returns row + 1.
        /// </summary>
        private int printBody(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;
            ComboBoxItem cbi = (ComboBoxItem)comboBox1.SelectedItem;
            if (cbi != null)
            {
                ArrayList al = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND sales_rep_invoiced = 0 AND allocated_to = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(cbi.text ?? "") + "'");
                if (al.Count > 0)
                {
                    foreach (Jobcard j in al)
                    {

                        // Loads the jobs whose order field equals the job card id; each job can
                        // add up to two rows, one for commission and one for a share of the amount
                        // over.
                        RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobs(), "WHERE `order` = '" + j.id + "' AND deleted = 'no'")
                            .Cast<Jobs>()
                            .ToList()
                            .ForEach(x =>
                            {
                                // Commission with petrol is paid once per card: j.petrol_paid is
                                // set to 1 and saved here, so a later job on the same card that
                                // also has petrol matches neither this branch nor the next and
                                // gets no commission row.
                                if (x.petrol_amount > 0 && j.petrol_paid == 0)
                                {
                                    oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                                    oSheet.Cells[row, 2] = "R" + x.rands_commission;
                                    Total += x.rands_commission;
                                    row++;
                                    j.petrol_paid = 1;
                                    RaldeVikCache.getCache().connect.save(j);
                                }
                                else if (x.petrol_amount == 0 && x.rands_commission > 0)
                                {
                                    oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                                    oSheet.Cells[row, 2] = "R" + x.rands_commission;
                                    Total += x.rands_commission;
                                    row++;
                                }
                                // Only when the job has an amount over, a discount and the card
                                // has extra approved; the row shows a third of rands_over rounded
                                // down, so 100 gives R33 and adds 33 to Total.
                                if (x.rands_over > 0 && x.discount > 0 && j.extra_approved == 1)
                                {
                                    oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                                    oSheet.Cells[row, 2] = "R" + Math.Floor(x.rands_over / 3);
                                    Total += (int)Math.Floor(x.rands_over / 3);
                                    row++;
                                }
                            });
                        // Every card ends with a row for its over-quote commission, written even
                        // when that amount is zero.
                        oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                        oSheet.Cells[row, 2] = "R" + j.over_quote_com;
                        Total += j.over_quote_com;
                        row++;
                        // Marking the card as invoiced and saving it keeps it out of the query the
                        // next time the report runs.
                        j.sales_rep_invoiced = 1;
                        RaldeVikCache.getCache().connect.save(j);

                    }
                }
            }
            return row;
        }

        /// <summary>
        /// Writes TOTAL: one row below the body with the running Total, then sets Total back to
        /// zero, so it must run only after printBody has finished adding.
        /// </summary>
        private void printFooter(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";
            oSheet.Cells[row, 2] = "R" + Total;
            Total = 0;
            ((Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDouble;
            ((Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
            ((Range)oSheet.Cells[row, 1]).Font.Bold = true;
        }

        /// <summary>
        /// Builds the override sheet, then either exports it as a PDF (saveReport true) or asks
        /// whether to show it in Excel (saveReport false); in the second case the method returns
        /// before any file is written.
        /// </summary>
        private void createReport2()
        {
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel._Workbook workbook = excel.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet workSheet = (Microsoft.Office.Interop.Excel._Worksheet)workbook.ActiveSheet;
            try
            {
                // Excel applies FitToPagesWide and FitToPagesTall only when Zoom is false, which
                // fits the sheet to one page wide and at most 10 tall; a failure here is ignored
                // so the report still builds.
                workSheet.PageSetup.Zoom = false;
                workSheet.PageSetup.FitToPagesWide = 1;
                workSheet.PageSetup.FitToPagesTall = 10; 
            }
            catch (Exception)
            {
            }
 
            int row = 1;
            // Rows run in order: printHeadings2 returns 7, printBody2 writes its column titles on
            // that row, and printFooter2 begins one row after the bordered body.
            row = printHeadings2(workSheet, row);
            row = printBody2(workSheet, row);
            printFooter2(workSheet, row);
            excel.Visible = false;
            excel.UserControl = true;
            
            // saveReport is still false when printBody2 found no unpaid override and listed
            // incomplete job cards instead, so those figures are only offered for viewing and
            // never exported.
            if (!saveReport)
            {
                DialogResult result = MessageBox.Show("There are no outstanding payments for sales rep. Would you like to view Excel report?", "No payments outstanding", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No))
                {
                    // Answering No closes the workbook without saving and quits Excel, so no
                    // hidden Excel process is left running.
                    workbook.Close(false, Type.Missing, Type.Missing);
                    excel.Quit();
                    return;
                }
                else
                { 
                    try
                    {
                        Bitmap logo = new Bitmap(RaldeVik.Properties.Resources.Logo);
                        if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                        {
                            workSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                        }
                    }
                    catch { }
                    // Answering Yes puts the sheet on screen, protects it and returns, leaving
                    // Excel open for the user to close.
                    excel.Visible = true;
                    workSheet.get_Range(workSheet.Cells[1, 1], workSheet.Cells[100, 100]).EntireColumn.AutoFit();
                    workSheet.Protect("SHEET_PROTECTION_PASSWORD", workSheet.ProtectDrawingObjects, true,
            workSheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
            Type.Missing, Type.Missing, Type.Missing);
                    return; 
                }
            }
            else
            {
                // Same logo, column widths and protection as the viewing path, applied before the
                // export below so they appear in the PDF.
                try
                {
                    Bitmap logo = new Bitmap(Properties.Resources.Logo);
                    if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                    {
                        workSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                    }
                }
                catch { }
                workSheet.get_Range(workSheet.Cells[1, 1], workSheet.Cells[100, 100]).EntireColumn.AutoFit();
                workSheet.Protect("SHEET_PROTECTION_PASSWORD", workSheet.ProtectDrawingObjects, true,
        workSheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing,
        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
        Type.Missing, Type.Missing, Type.Missing); 
            }
            // Reached only when saveReport is true, since both branches of the viewing path return
            // earlier.
            try
            {
                if (!System.IO.Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid\\"))
                {
                    System.IO.Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid");
                }
                if (!System.IO.Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid\\" + this.comboBox1.Text))
                {
                    System.IO.Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid\\" + this.comboBox1.Text);
                }
                
                    // The yyyyMMddHHmm stamp gives each minute its own file under OverRidePaid and
                    // the employee's folder; the path has no extension, and .pdf is added when the
                    // file is opened.
                    string overridePath = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid\\" + this.comboBox1.Text + "//Monthly invoice override " + DateTime.Now.ToString("yyyyMMddHHmm");
                    workbook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, overridePath);
                    workbook.Close(false, Type.Missing, Type.Missing);
                    excel.Quit();
                    System.Diagnostics.Process.Start(overridePath + ".pdf");
                
               
            }
            catch (System.Exception ex)
            {
                // If a folder, the export or the opening fails, Excel is made visible so the built
                // workbook stays on screen.
                excel.Visible = true;
            } 
        }

        /// <summary>
        /// Traced from row 1: the title goes in the merged cells C2:D2, franchise name and location
        /// in C3:D3, Date: and today's date in C4 and D4, A1:D5 gets a border and bold text, and 7
        /// is returned.
        /// </summary>
        private int printHeadings2(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            row++;
            int coloumn = 1;
            Range m = oSheet.get_Range(oSheet.Cells[row, 3], oSheet.Cells[row, 4]);
            m.MergeCells = true;
            oSheet.Cells[row, 3] = "Monthly Override: " + this.comboBox1.Text;
            row++;
            m = oSheet.get_Range(oSheet.Cells[row, 3], oSheet.Cells[row, 4]);
            m.MergeCells = true;
            m.Font.Italic = true;
            oSheet.Cells[row, 3] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;
            row++;
            oSheet.Cells[row, 3] = "Date: ";
            oSheet.Cells[row, 4] = DateTime.Today.ToShortDateString();
            row++;
            Range h = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 4]);
            h.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlThin,
                            XlColorIndex.xlColorIndexAutomatic, 1);
            h.Font.Bold = true;
            row++;
            row++;
            return row;
        }

        /// <summary>
        /// Writes the column titles on the row it receives, with no gap, then one row per job card
        /// from row + 1; the row it returns is one past the last job card.
        /// </summary>
        private int printBody2(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            oSheet.Cells[row, 1] = "ORDER#";
            oSheet.Cells[row, 2] = "CLIENT";
            oSheet.Cells[row, 3] = "OVERRIDE";
            Range n = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 3]);
            n.Select();
            n.HorizontalAlignment = Constants.xlLeft;
            n.Borders.Weight = 2;
            n.Borders.LineStyle = Constants.xlSolid;
            n.Cells.EntireColumn.AutoFit();
            row++;
            int start = row;
            ComboBoxItem cbi = (ComboBoxItem)comboBox1.SelectedItem;

            if (cbi != null)
            {
                // First choice: job cards whose override is not yet paid; finding any is the only
                // place saveReport becomes true.
                ArrayList outstandingOrders = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND override_paid = 0 AND allocated_to_employee_id = '" + cbi.id + "'");
                if (outstandingOrders.Count > 0)
                {
                    saveReport = true;
                    foreach (Jobcard j in outstandingOrders)
                    {
                        oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                        // The client column joins title, first names and surname with commas.
                        oSheet.Cells[row, 2] = j.title + ", " + j.first_names + ", " + j.surname;
                        oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.override_amount.ToString());
                        Total += j.override_amount;
                        row++;
                    }
                }
                else //no currents
                {

                    // With no unpaid overrides, the job cards not yet complete are listed instead;
                    // saveReport stays false, so this list is only ever viewed.
                    outstandingOrders = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND allocated_to_employee_id = '" + cbi.id + "' AND complete = 0");
                    foreach (Jobcard j in outstandingOrders)
                    {
                        oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + j.id;
                        oSheet.Cells[row, 2] = j.title + ", " + j.first_names + ", " + j.surname;
                        oSheet.Cells[row, 3] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.override_amount.ToString());
                        Total += j.override_amount;
                        row++;
                    }
                }
            }
            // The border range runs from the first data row to the returned row, so it includes
            // one empty row; with two orders on rows 8 and 9 it covers A8:C10, and with none it
            // covers only row 8.
            Range m = oSheet.get_Range(oSheet.Cells[start, 1], oSheet.Cells[row, 3]);
            m.Select();
            m.HorizontalAlignment = Constants.xlLeft;
            m.Borders.Weight = 2;
            m.Borders.LineStyle = Constants.xlSolid;
            return row;
        }

        /// <summary>
        /// Writes the override total, then tables of general advances still owing and of the last
        /// three paid in full, then a five-row summary; a null selection gives empty tables and
        /// zero advance totals.
        /// </summary>
        private void printFooter2(Microsoft.Office.Interop.Excel._Worksheet oSheet, int row)
        {
            double totalGSoutstanding = 0;
            double totalGSpaid = 0;
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";
            Range m = oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 4]);
            m.Font.Bold = true;
            m.MergeCells = true;
            // The total is written into the merged cells B:D of the TOTAL row, using the Total
            // summed by printBody2.
            oSheet.Cells[row, 2] = "R" + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(Total.ToString());
            salesRepTotal = 0;
            ((Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlDouble;
            ((Range)oSheet.Cells[row, 2]).Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
            ((Range)oSheet.Cells[row, 1]).Font.Bold = true;
            row++;
            row++;
            // The viewing-only note is added only for the fallback list from printBody2; either
            // way the next section starts two rows below the total, so this row is left empty when
            // saving.
            if (!saveReport)
            {
                oSheet.Cells[row, 1] = "***Please note this amount includes petrol and is for viewing only***";
                Range n = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                n.Select();
                n.MergeCells = true;
            }
            row++;
            Range g = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            g.Select();
            g.HorizontalAlignment = Constants.xlLeft;
            g.Borders.Weight = 2;
            g.Borders.LineStyle = Constants.xlSolid;
            g.Interior.Color = Color.LightGray;
            oSheet.Cells[row, 1] = "GENERAL ADVANCE OUTSTANDING";
            row++;
            Range gr = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            gr.Select();
            gr.HorizontalAlignment = Constants.xlLeft;
            gr.Borders.Weight = 2;
            gr.Borders.LineStyle = Constants.xlSolid;
            oSheet.Cells[row, 1] = "DATE";
            oSheet.Cells[row, 3] = "AMOUNT";
            oSheet.Cells[row, 4] = "PAID BACK";
            row++;
            RaldeVik.Orders.ComboBoxItem cbi = (RaldeVik.Orders.ComboBoxItem)this.comboBox1.SelectedItem;
            // Advances where less has been returned than was lent; cbi.id is placed into the query
            // without quotes, so the employee column is compared as a number.
            ArrayList outstandingAdvances = cbi == null ? new ArrayList() : RaldeVikCache.getCache().connect.retrieveAll(new General_Advance(), "WHERE employee = " + cbi.id + " AND advance_returned < amount");
            double returned = 0;
            double comAmount = 0;
            foreach (General_Advance ga in outstandingAdvances)
            {
                Range h = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                h.Select();
                h.HorizontalAlignment = Constants.xlLeft;
                h.Borders.Weight = 2;
                h.Borders.LineStyle = Constants.xlSolid;
                oSheet.Cells[row, 1] = ga.date_paid;
                oSheet.Cells[row, 3] = ga.amount;
                oSheet.Cells[row, 4] = ga.advance_returned;
                // totalGSoutstanding and comAmount both add the same amounts, and totalGSpaid and
                // returned the same repayments, so the table totals and the summary figures always
                // agree.
                totalGSoutstanding += ga.amount;
                totalGSpaid += ga.advance_returned;
                comAmount += ga.amount;
                returned += ga.advance_returned;
                row++;
                // Payments are read from the history text split on ':'; rows are written only when
                // there is at least one colon, so "100:50:" gives rows for 100 and 50 and skips
                // the empty last piece, while "100" alone gives no row.
                String[] splitted = ga.history.Split(':');
                if (splitted.Length > 1)
                {
                    foreach (String gsh in splitted)
                    {
                        if (gsh.Length > 0)
                        {
                            Range n = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                            n.Select();
                            n.HorizontalAlignment = Constants.xlLeft;
                            n.Borders.Weight = 2;
                            n.Borders.LineStyle = Constants.xlSolid;
                            oSheet.Cells[row, 2] = "PAYMENT RECIEVED";
                            oSheet.Cells[row, 4] = "" + gsh;
                            row++;
                        }
                    }
                }

            }
            Range im = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            im.Select();
            im.HorizontalAlignment = Constants.xlLeft;
            im.Font.Bold = true;
            oSheet.Cells[row, 3] = "TOTAL";
            // TOTAL shows the sum of amounts lent and BALANCE that sum less what was returned;
            // advances of 500 with 200 returned and 300 with none give 800 and 600.
            oSheet.Cells[row, 4] = comAmount;
            row++;
            Range o = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            o.Select();
            o.HorizontalAlignment = Constants.xlLeft;
            o.Font.Bold = true;
            oSheet.Cells[row, 3] = "BALANCE";
            oSheet.Cells[row, 4] = comAmount - returned;
            row++;
            Range n2 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            n2.Select();
            n2.HorizontalAlignment = Constants.xlLeft;
            n2.Borders.Weight = 2;
            n2.Borders.LineStyle = Constants.xlSolid;
            n2.Interior.Color = Color.LightGray;
            oSheet.Cells[row, 1] = "GENERAL ADVANCE PAID IN FULL";
            row++;
            Range n3 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
            n3.Select();
            n3.HorizontalAlignment = Constants.xlLeft;
            n3.Borders.Weight = 2;
            n3.Borders.LineStyle = Constants.xlSolid;
            oSheet.Cells[row, 1] = "DATE";
            oSheet.Cells[row, 3] = "AMOUNT";
            oSheet.Cells[row, 4] = "PAID BACK";
            row++;
            // Lists the three highest ids among advances repaid in full, each followed by its
            // payment rows and one blank row; these do not add to any total.
            foreach (General_Advance ga in cbi == null ? new ArrayList() : RaldeVik.Cache.RaldeVikCache.getCache().connect.retrieveAll(new General_Advance(), "WHERE employee = " + cbi.id + " AND advance_returned >= amount order by id desc limit 3"))
            {
                Range n4 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                n4.Select();
                n4.HorizontalAlignment = Constants.xlLeft;
                n4.Borders.Weight = 2;
                n4.Borders.LineStyle = Constants.xlSolid;
                oSheet.Cells[row, 1] = ga.date_paid;
                oSheet.Cells[row, 3] = ga.amount;
                oSheet.Cells[row, 4] = ga.advance_returned;
                row++;
                String[] splitted = ga.history.Split(':');
                if (splitted.Length > 1)
                {
                    foreach (String gsh in splitted)
                    {
                        if (gsh.Length > 0)
                        {
                            Range n = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 4]);
                            n.Select();
                            n.HorizontalAlignment = Constants.xlLeft;
                            n.Borders.Weight = 2;
                            n.Borders.LineStyle = Constants.xlSolid;
                            oSheet.Cells[row, 2] = "PAYMENT RECIEVED";
                            oSheet.Cells[row, 4] = "" + gsh;
                            row++;
                        }
                    }
                }
                row++;
            }
            row++;
            // Bold text covers the five summary rows in A:B, while borders cover only the three
            // advance rows between TOTAL COM and GROSS COM.
            Range n5 = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row + 4, 2]);
            n5.Select();
            n5.HorizontalAlignment = Constants.xlLeft;
            n5.Font.Bold = true;
            Range n6 = oSheet.get_Range(oSheet.Cells[row + 1, 1], oSheet.Cells[row + 3, 2]);
            n6.Select();
            n6.Borders.Weight = 2;
            n6.Borders.LineStyle = Constants.xlSolid;
            oSheet.Cells[row, 1] = "TOTAL COM";
            oSheet.Cells[row, 2] = "R" + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(Total.ToString());
            row++;
            oSheet.Cells[row, 1] = "TOTAL GEN ADV";
            oSheet.Cells[row, 2] = "R" + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalGSoutstanding.ToString());
            row++;
            oSheet.Cells[row, 1] = "TOTAL PAID GEN ADV";
            oSheet.Cells[row, 2] = "R" + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalGSpaid.ToString());
            row++;
            oSheet.Cells[row, 1] = "OUTSTANDING GEN ADV";
            oSheet.Cells[row, 2] = "R" + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((totalGSoutstanding - totalGSpaid).ToString());
            row++;
            oSheet.Cells[row, 1] = "GROSS COM";
            // GROSS COM is Total less the advance still owing; Total 1500 with 800 lent and 200
            // returned gives 1500 - 600 = 900.
            oSheet.Cells[row, 2] = "R" + RaldeVik.Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Total - (totalGSoutstanding - totalGSpaid)).ToString());
            row++;
        }
        //Print to excel[END]-------------------------------------------------------------------------

        private void button2_Click(object sender, EventArgs e)
        {
            // The designer also gives this button a Cancel DialogResult, which closes the form on
            // its own when it is shown with ShowDialog.
            Close();
        }
    }
}
