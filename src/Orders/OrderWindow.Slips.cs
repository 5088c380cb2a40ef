/*
 * Builds three one-page A4 payment slips for the current order in Excel and exports each as a PDF:
 * a builder labour slip, a sales rep commission slip and an override slip. Each createReport
 * method follows the same sequence: it creates an Excel instance and sets up the page, writes
 * headings, then body, then footer, adds the logo, autofits, protects the sheet, exports the PDF,
 * quits Excel and opens the file. The row counter is passed from headings to body to footer, and
 * each step returns the row it stopped on. The form fields builderTotal and petrolAmount carry
 * amounts from a body method to its footer, so the body must run before the footer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;
using RaldeVik.Objects;
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Properties;
using System.Diagnostics;
using office = Microsoft.Office.Core;
using System.Reflection;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        /// <summary>
        /// Produces the builder labour slip as a PDF in the BuilderInvoices folder under
        /// FileLocations, named after the order id, and then tries to open it. A failure during
        /// export shows a message box after closing Excel.
        /// </summary>
        private void createReport()
        {
            //// Create a Excel Object
            Microsoft.Office.Interop.Excel.Application excelApp = new Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet excelWorksheet = (Excel._Worksheet)excelWorkbook.ActiveSheet;

            // Zoom must be false for FitToPagesWide to take effect, so the sheet scales to one
            // page width on portrait A4. A failure in page setup is ignored and the report is
            // still built.
            try
            {
                // Setup the print info
                excelWorksheet.PageSetup.Zoom = false;
                excelWorksheet.PageSetup.FitToPagesWide = 1;
                excelWorksheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlPortrait;
                excelWorksheet.PageSetup.PaperSize = Microsoft.Office.Interop.Excel.XlPaperSize.xlPaperA4;
            }
            catch (Exception exc)
            {

            }

            // Setup the start row
            int rowVal = 1; 

            // Print the headings
            rowVal = printHeadings(excelWorksheet, rowVal);

            // Print the jobs
            rowVal = printBody(excelWorksheet, rowVal);


            // printFooter prints builderTotal and resets it to zero, so it has to come after
            // printBody, which builds that total.
            printFooter(excelWorksheet, rowVal);

            excelApp.Visible = false; // Prevents EXCEL from opening on creation
            excelApp.UserControl = true; // Allows the user to access EXCEL if they want it.

            try
            {
                Bitmap bmp = new Bitmap(RaldeVik.Properties.Resources.Logo);
                // The logo is added only when Logo.jpg exists in the subDirectory under
                // FileLocations. It is placed 5 points from the top left at 60 by 60 points, and
                // any error here is ignored, so the logo is optional.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    excelWorksheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", office.MsoTriState.msoFalse, office.MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }
            
            // Autofit runs after all cells are written, so column widths fit the final text across
            // the first 100 columns.
            excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[100, 100]).EntireColumn.AutoFit();

            // Protection comes after every write. The third argument locks cell contents, and the
            // final true is UserInterfaceOnly, which blocks edits from the user but not from code.
            excelWorksheet.Protect("REPORT_PROTECTION_PASSWORD", excelWorksheet.ProtectDrawingObjects, true, excelWorksheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            try
            {
                // Creates the BuilderInvoices folder the first time a slip is exported.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +"BuilderInvoices" + "\\"))
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations +"BuilderInvoices");

                // The export name has no extension, and Excel adds .pdf to it, which is the path
                // the later Process.Start opens.
                excelWorkbook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices" + "\\Order Number " + order.id.ToString(), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);


                // The workbook is closed without saving, so the PDF is the only output. Quit then
                // ends the Excel process this method started.
                excelWorkbook.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();

                // If the PDF cannot be opened, for example because no viewer is registered, the
                // error is ignored and the file stays on disk.
                try
                {
                    Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "BuilderInvoices" + "\\Order Number " + order.id.ToString() + ".pdf");
                }
                catch
                {
                }
            }
            catch (Exception exc)
            {
                // Cleanup is attempted before the message so that no hidden Excel process is left
                // running. Errors from the cleanup itself are ignored.
                try
                {
                    excelWorkbook.Close(false, Type.Missing, Type.Missing);
                    excelApp.Quit();
                }
                catch
                {
                }
                MessageBox.Show("Could not create the PDF: " + exc.Message);
            }
        }

        /// <summary>
        /// Writes the heading block and returns the first free row after a gap. Trace from row 1:
        /// row 2 holds the title merged over columns 5 to 10, row 3 holds the franchise name in
        /// italics, and row 4 holds "Date:" in column 7 with today's date in column 8. It returns
        /// 7.
        /// </summary>
        private int printHeadings(Excel._Worksheet oSheet, int row)
        {
            row++;

            int col = 1;

            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 9]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 9]).HorizontalAlignment = (Excel.XlHAlign.xlHAlignCenter);
            oSheet.Cells[row, col + 4] = "Print Builder excl VAT";

            row++;
            
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 9]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 9]).HorizontalAlignment = (Excel.XlHAlign.xlHAlignCenter);
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 9]).Font.Italic = true;
            oSheet.Cells[row, col + 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;

            row++;
           
            oSheet.Cells[row, col + 6] = ("Date: ");
            oSheet.Cells[row, col + 7] = System.DateTime.Today.ToShortDateString();
            row++;

            // The border and bold font cover A1 through column J up to the row after the date
            // line, so the box includes one empty row.
            Excel.Range range2 = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, col + 9]);
            range2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            range2.Font.Bold = true;
            row++;
            row++;
            return row;
        }

        
        /// <summary>
        /// Writes the builder name, an Order/Quantity/Labour table, and a sand deduction line. It
        /// adds qualifying labour to builderTotal, subtracts the sand cost from it, and returns the
        /// row of the sand line.
        /// </summary>
        private int printBody(Excel._Worksheet oSheet, int row)
        {
            // Set up used variable
            int mergedRow = row;

            // order.builders is a semicolon-separated list of employee ids. An empty or
            // non-numeric entry parses to 0 and is skipped.
            IEnumerator builders = order.builders.Split(';').GetEnumerator();

            while (builders.MoveNext())
            {
                string bid = (string)builders.Current;
                int builderId = 0;
                // When TryParse fails, builderId is 0, which the following check filters out.
                int.TryParse(bid, out builderId);
                if (builderId > 0)
                {
                    EmployeeWrapper employee = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[builderId];
                    if (employee != null)
                    {
                        // Each matching builder is written to the same cell, so only the last
                        // matching builder in the list remains visible.
                        oSheet.Cells[row, 1] = "Builder:" + employee.employee.employee_name;
                    }
                }
            }

            // The table starts one row below the builder line. mergedRow marks the header row so
            // the border later starts there.
            row++;
            mergedRow = row;
            oSheet.Cells[row, 1] = "Order#:" + order.id;
            oSheet.Cells[row, 2] = "Quantity";
            oSheet.Cells[row, 3] = "Labour";
            row++;
            if (order != null)
            {
                // Only jobs with a positive labour amount and a positive id are listed, and each
                // one takes its own row.
                foreach (Jobs job in jobs)
                {
                    if (job.rands_labour > 0 && job.id > 0)
                    {

                        StockWrapper stocks = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                        // A job is listed when its stock entry is not in the cache or when that
                        // entry's seal value is anything other than 1.
                        if (stocks == null || stocks.stock.seal != 1)
                        {
                            oSheet.Cells[row, 1] = job.stock_code;
                            oSheet.Cells[row, 2] = job.quantity;
                            oSheet.Cells[row, 3] = "R" + job.rands_labour;
                            // builderTotal is a form field that keeps its value between calls
                            // until printFooter resets it.
                            builderTotal += job.rands_labour;
                            row++;
                        }
                    }
                }
            }
            // Now Sand
            ArrayList sandrows = RaldeVikCache.getCache().connect.retrieveAll(new Sand(), "WHERE deleted = 'no' AND jobcard = " + order.id);

            // Example: sand rows with price 150 and load 2, plus price 100 and load 1, give a
            // total quantity of 3 and an amount of 400. If labour totalled 500, builderTotal ends
            // at 100.
            double totalamount = 0;
            double totalqty = 0;

            foreach (Sand s in sandrows)
            {
                totalamount += s.price * s.load;
                totalqty += s.load;
            }

            // The sand line is always written, even when no sand rows exist, in which case it
            // shows 0 and "-R0". The row is not advanced after it.
            oSheet.Cells[row, 1] = "SAND";
            oSheet.Cells[row, 2] = totalqty;
            oSheet.Cells[row, 3] = "-R" + totalamount;
            builderTotal -= totalamount; // Take off the sand as it is not put in the jobs

            //overall
            Excel.Range range = oSheet.get_Range(oSheet.Cells[mergedRow, 1], oSheet.Cells[row, 3]);
            // Left-aligns and borders the table from the header row down to the sand line.
            range.Select();
            range.HorizontalAlignment = Excel.Constants.xlLeft;
            range.Borders.Weight = 2d;
            range.Borders.LineStyle = Excel.Constants.xlSolid;
            
            return row;
        }


        /// <summary>
        /// Writes the total one row below the sand line, in column 3 with a double bottom border,
        /// with the "TOTAL:" label in column 2.
        /// </summary>
        private void printFooter(Excel._Worksheet oSheet, int row)
        {
            row++;
            oSheet.Cells[row, 2] = "TOTAL:";
            oSheet.Cells[row, 3] = "R" + builderTotal.ToString();
            // Resetting the field keeps the next builder slip from starting with this order's
            // total.
            builderTotal = 0;
            ((Excel.Range)oSheet.Cells[row, 3]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;
            ((Excel.Range)oSheet.Cells[row, 3]).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
            ((Excel.Range)oSheet.Cells[row, 2]).Font.Bold = true;

        }

        /// <summary>
        /// Produces the sales rep commission slip in the salesRepInvoices folder under
        /// FileLocations. The sequence is the same as createReport, but Process.Start is not in its
        /// own try here, and any error makes Excel visible.
        /// </summary>
        private void createReport2()
        {
            //// Create a Excel Object
            Microsoft.Office.Interop.Excel.Application excelApp = new Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet excelWorksheet = (Excel._Worksheet)excelWorkbook.ActiveSheet;

            try
            {
                // Setup the print info
                excelWorksheet.PageSetup.Zoom = false;
                excelWorksheet.PageSetup.FitToPagesWide = 1;
                excelWorksheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlPortrait;
                excelWorksheet.PageSetup.PaperSize = Microsoft.Office.Interop.Excel.XlPaperSize.xlPaperA4;
            }
            catch (Exception exc)
            {

            }

            // Setup the start row
            int rowVal = 1;

            // Print the headings
            rowVal = printHeadings2(excelWorksheet, rowVal);

            // Print the jobs
            rowVal = printBody2(excelWorksheet, rowVal);


            printFooter2(excelWorksheet, rowVal);

            excelApp.Visible = false; // Prevents EXCEL from opening on creation
            excelApp.UserControl = true; // Allows the user to access EXCEL if they want it.

            try
            {
                Bitmap bmp = new Bitmap(RaldeVik.Properties.Resources.Logo);
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    excelWorksheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", office.MsoTriState.msoFalse, office.MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }

            excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[100, 100]).EntireColumn.AutoFit();

            excelWorksheet.Protect("REPORT_PROTECTION_PASSWORD", excelWorksheet.ProtectDrawingObjects, true, excelWorksheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            try
            {
                // Ensures the salesRepInvoices folder exists, along with a subfolder named from
                // order.allocated_to.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices" + "\\"))
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices");
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices" + "\\" + order.allocated_to))
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices" + "\\" + order.allocated_to);
                // The name has no extension. Excel appends .pdf on export, which is why
                // Process.Start adds it.
                String filename = RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "salesRepInvoices" + "\\" + "Order Number " + order.id.ToString();
                excelWorkbook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, filename, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                excelWorkbook.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();

                Process.Start(filename + ".pdf");
            }
            catch (Exception exc)
            {
                // On any failure in this block, including opening the PDF, Excel is shown instead
                // of a message so the user can see the workbook.
                excelApp.Visible = true;
            }
        }

        /// <summary>
        /// Has the same layout as printHeadings but spans columns 5 to 9. The title includes
        /// order.allocated_to and the second row adds the location to the franchise name. Starting
        /// at row 1, it returns 7.
        /// </summary>
        private int printHeadings2(Excel._Worksheet oSheet, int row)
        {
            row++;

            int col = 1;

            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).HorizontalAlignment = (Excel.XlHAlign.xlHAlignCenter);
            oSheet.Cells[row, col + 4] = "Pay Sales Rep: " + order.allocated_to;

            row++;

            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).HorizontalAlignment = (Excel.XlHAlign.xlHAlignCenter);
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).Font.Italic = true;
            oSheet.Cells[row, col + 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;

            row++;

            oSheet.Cells[row, col + 6] = ("Date: ");
            oSheet.Cells[row, col + 7] = System.DateTime.Today.ToShortDateString();
            row++;

            Excel.Range range2 = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, col + 8]);
            range2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            range2.Font.Bold = true;
            row++;
            row++;
            return row;
        }

        /// <summary>
        /// Writes an ORDER#/COMM header box, then one row with the region-prefixed order id and the
        /// commission amount. It returns the row of that commission line.
        /// </summary>
        private int printBody2(Excel._Worksheet oSheet, int row)
        {
            // Set up used variable
            int mergedRow = row;
            oSheet.Cells[row, 1] = "ORDER#:" + order.id.ToString();
            oSheet.Cells[row, 2] = "COMM";
            // The header pair is bordered and its columns are autofitted on its own, before the
            // sheet-wide autofit in createReport2.
            Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]);
            range.Select();
            range.HorizontalAlignment = Excel.Constants.xlLeft;
            range.Borders.Weight = 2d;
            range.Borders.LineStyle = Excel.Constants.xlSolid;
            range.Cells.EntireColumn.AutoFit();
            
            row++;
            mergedRow = row;
            if (order != null)
            {
                ArrayList orderjobs = jobs;

                if (order.petrol_paid == 0)
                {
                    oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + order.id.ToString();
                    // Example: lblTotalComm "1500" and lblDeductions "200" give 1300 when
                    // petrol_paid is 0.
                    oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(lblTotalComm.Text) - Convert.ToDouble(lblDeductions.Text)).ToString());
                }
                else
                {
                    // Adds every positive petrol_amount into the petrolAmount field. With petrol
                    // amounts of 100 and 50, the example above becomes 1500 − 200 − 150 = 1150.
                    foreach (Jobs job in orderjobs)
                    {
                        if (job.petrol_amount > 0)
                        {
                            petrolAmount += job.petrol_amount;
                        }

                    }
                    oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + order.id.ToString();
                    oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(lblTotalComm.Text) - Convert.ToDouble(lblDeductions.Text) - petrolAmount).ToString());


                }
            }
            //overall
            Excel.Range range2 = oSheet.get_Range(oSheet.Cells[mergedRow, 1], oSheet.Cells[row, 2]);
            range2.Select();
            range2.HorizontalAlignment = Excel.Constants.xlLeft;
            range2.Borders.Weight = 2d;
            range2.Borders.LineStyle = Excel.Constants.xlSolid;
            return row;
        }


        /// <summary>
        /// Writes "TOTAL:" in column 1 and the amount in B, merged and bold across columns 2 to 10,
        /// one row below the commission line.
        /// </summary>
        private void printFooter2(Excel._Worksheet oSheet, int row)
        {
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";

            Excel.Range rangeCell = oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 10]);
            rangeCell.Font.Bold = true;
            rangeCell.MergeCells = true;

            // The footer reuses the body's formula, including the petrolAmount accumulated in
            // printBody2, so the total matches the commission line.
            oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(lblTotalComm.Text) - Convert.ToDouble(lblDeductions.Text) - petrolAmount).ToString());
            // Clears the salesRepTotal field; petrolAmount keeps its value.
            salesRepTotal = 0;
            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;
            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
            ((Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;

        }

        /// <summary>
        /// Produces the override payment slip as "Override Order Number &lt;id&gt;" in the
        /// OverRidePaid folder under FileLocations. Errors during export are reported in a message
        /// box.
        /// </summary>
        private void createReport3()
        {
            //// Create a Excel Object
            Microsoft.Office.Interop.Excel.Application excelApp = new Excel.ApplicationClass();
            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Add(Type.Missing);
            Microsoft.Office.Interop.Excel._Worksheet excelWorksheet = (Excel._Worksheet)excelWorkbook.ActiveSheet;

            try
            {
                // Setup the print info
                excelWorksheet.PageSetup.Zoom = false;
                excelWorksheet.PageSetup.FitToPagesWide = 1;
                excelWorksheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlPortrait;
                excelWorksheet.PageSetup.PaperSize = Microsoft.Office.Interop.Excel.XlPaperSize.xlPaperA4;
            }
            catch (Exception exc)
            {

            }

            // Setup the start row
            int rowVal = 1;

            // Print the headings
            rowVal = printHeadings3(excelWorksheet, rowVal);

            // Print the jobs
            rowVal = printBody3(excelWorksheet, rowVal);


            printFooter3(excelWorksheet, rowVal);

            excelApp.Visible = false; // Prevents EXCEL from opening on creation
            excelApp.UserControl = true; // Allows the user to access EXCEL if they want it.

            try
            {
                Bitmap bmp = new Bitmap(RaldeVik.Properties.Resources.Logo);
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    excelWorksheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", office.MsoTriState.msoFalse, office.MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }
            excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[100, 100]).EntireColumn.AutoFit();

            excelWorksheet.Protect("REPORT_PROTECTION_PASSWORD", excelWorksheet.ProtectDrawingObjects, true, excelWorksheet.ProtectScenarios, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            try
            {
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid" + "\\"))
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid");

                // Excel appends .pdf to this extensionless name, and the open call below depends
                // on that.
                excelWorkbook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid" + "\\Override Order Number " + order.id.ToString(), Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);


                excelWorkbook.Close(false, Type.Missing, Type.Missing);
                excelApp.Quit();

                try
                {
                    Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OverRidePaid" + "\\Override Order Number " + order.id.ToString() + ".pdf");
                }
                catch
                {
                }
            }
            catch (Exception exc)
            {
                // Excel is not closed on this path.
                MessageBox.Show("Could not create the PDF: " + exc.Message);
            }
        }

        /// <summary>
        /// Has the same layout as printHeadings2, but the title names the employee found by
        /// order.allocated_to_employee_id. Starting at row 1, it returns 7.
        /// </summary>
        private int printHeadings3(Excel._Worksheet oSheet, int row)
        {
            row++;

            int col = 1;

            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).HorizontalAlignment = (Excel.XlHAlign.xlHAlignCenter);
            String surname = "";
            // When the id has no cached employee, the lookup gives null and the title reads "Pay
            // Override: " with an empty name.
            EmployeeWrapper recordStaff = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[order.allocated_to_employee_id];
            if(recordStaff != null)
            {
                surname = recordStaff.employee.employee_name;
            }
            oSheet.Cells[row, col + 4] = "Pay Override: " + surname;

            row++;

            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).HorizontalAlignment = (Excel.XlHAlign.xlHAlignCenter);
            oSheet.get_Range(oSheet.Cells[row, col + 4], oSheet.Cells[row, col + 8]).Font.Italic = true;
            oSheet.Cells[row, col + 4] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName + " " + RaldeVikCache.getCache().RaldeVikWrapper.location;

            row++;

            oSheet.Cells[row, col + 6] = ("Date: ");
            oSheet.Cells[row, col + 7] = System.DateTime.Today.ToShortDateString();
            row++;

            Excel.Range range2 = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, col + 8]);
            range2.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            range2.Font.Bold = true;
            row++;
            row++;
            return row;
        }

        /// <summary>
        /// Has the same structure as printBody2, with an OVERRIDE header and one amount row. It
        /// returns that row.
        /// </summary>
        private int printBody3(Excel._Worksheet oSheet, int row)
        {
            // Set up used variable
            int mergedRow = row;
            oSheet.Cells[row, 1] = "ORDER#:" + order.id.ToString();
            oSheet.Cells[row, 2] = "OVERRIDE";
            Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]);
            range.Select();
            range.HorizontalAlignment = Excel.Constants.xlLeft;
            range.Borders.Weight = 2d;
            range.Borders.LineStyle = Excel.Constants.xlSolid;
            range.Cells.EntireColumn.AutoFit();
            row++;
            mergedRow = row;
            if (order != null)
            {

                oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + order.id.ToString();
                // The amount is lblTotalOverride minus lblDeductions. For example, "900" and "200"
                // give 700. Petrol is not deducted here.
                oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(lblTotalOverride.Text) - Convert.ToDouble(lblDeductions.Text)).ToString());
            }
            //overall
            Excel.Range range2 = oSheet.get_Range(oSheet.Cells[mergedRow, 1], oSheet.Cells[row, 2]);
            range2.Select();
            range2.HorizontalAlignment = Excel.Constants.xlLeft;
            range2.Borders.Weight = 2d;
            range2.Borders.LineStyle = Excel.Constants.xlSolid;
            return row;
        }


        /// <summary>
        /// Writes the total one row below the amount line, using the same formula as printBody3, so
        /// both show the same figure.
        /// </summary>
        private void printFooter3(Excel._Worksheet oSheet, int row)
        {
            row++;
            oSheet.Cells[row, 1] = "TOTAL:";

            Excel.Range rangeCell = oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 10]);
            rangeCell.Font.Bold = true;
            rangeCell.MergeCells = true;

            oSheet.Cells[row, 2] = "R" + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(lblTotalOverride.Text) - Convert.ToDouble(lblDeductions.Text)).ToString());
            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlDouble;
            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThin;
            ((Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;

        }
    }
}
