/*
 * Builds an "Outstanding Petrol" report in a hidden Excel workbook through Interop, exports it to
 * PDF and opens the PDF. createReport drives the work: it runs printHeadings, printBody and
 * printFooter in that order, and each takes the next free row number and returns the one after its
 * own output, so the sections stack down the sheet. printBody adds every petrol amount it prints
 * to the PetrolTotal field, and printFooter reads that field and then resets it, so the body must
 * be printed before the footer. After that the logo is added, the columns are fitted, the sheet is
 * protected and the workbook is exported to FileLocations\OutstandingPetrol.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using Excel = Microsoft.Office.Interop.Excel;

namespace RaldeVik.Reports
{
    class OutstandingPetrol
    {
        /// <summary>
        /// Grand total across all allocatee groups. It is reset to 0 in printFooter, so a reused
        /// instance starts each report from zero.
        /// </summary>
        private double PetrolTotal = 0;

        public void createReport()
        {
            Excel.Application xlApp = new Excel.Application();
            Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(Type.Missing);
            Excel._Worksheet workSheet = xlWorkBook.ActiveSheet as Excel._Worksheet;
            // Zoom has to be false for FitToPagesWide and FitToPagesTall to apply, giving one page
            // wide and up to ten tall. If page setup fails, the report is still built.
            try
            {
                workSheet.PageSetup.Zoom = false;
                workSheet.PageSetup.FitToPagesWide = 1;
                workSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception ex) { }
            // Worked trace: printHeadings takes row 1 and returns 7, the column-header row, so
            // printBody writes its first data row at 8.
            int row = 1;
            row = printHeadings(workSheet, row);
            row = printBody(workSheet, row);
            printFooter(workSheet, row);

            xlApp.Visible = false;
            xlApp.UserControl = true;

            try
            {
                System.Drawing.Bitmap Image = new System.Drawing.Bitmap(Properties.Resources.Logo);
                // The logo is placed only if Logo.jpg exists under FileLocations plus
                // subDirectory. It goes at (5,5) at 60 by 60 points and is embedded rather than
                // linked, because LinkToFile is false and SaveWithDocument is true. Any error here
                // is ignored.
                if (System.IO.File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    workSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + @RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg",
           Microsoft.Office.Core.MsoTriState.msoFalse,
               Microsoft.Office.Core.MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch { }
            // Columns are fitted after all text has been written, so the widths match the final
            // content of columns 1 to 100.
            workSheet.get_Range(workSheet.Cells[1, 1], workSheet.Cells[100, 100]).EntireColumn.AutoFit();
            workSheet.Protect("SHEET_PASSWORD_PLACEHOLDER", workSheet.ProtectDrawingObjects, true, workSheet.ProtectScenarios,
    true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            try
            {
                // The folder path is built by plain concatenation, so FileLocations must already
                // end with a path separator.
                if (!Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingPetrol\\"))
                {
                    Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingPetrol");
                }

                // The name carries a timestamp down to the minute, so a second run within the same
                // minute targets the same file name. Export and open use the one timestamp.
                string stamp = DateTime.Now.ToString("yyyy-MM-ddHHmm");
                xlWorkBook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF,
                           RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingPetrol\\OP" + stamp);
                // The workbook is closed without saving, since it exists only to produce the PDF.
                xlWorkBook.Close(false, Type.Missing, Type.Missing);
                xlApp.Quit();

                // Starting a process on a file path opens the PDF in the default viewer.
                Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingPetrol\\OP" + stamp + ".pdf");
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Writes the title, franchise name and date in merged, centred cells from columns E to H.
        /// It boxes rows 1 to 5 in bold, skips a row, then writes the eight column captions, and
        /// returns the caption row.
        /// </summary>
        private int printHeadings(Excel._Worksheet oSheet, int row)
        {
            row++;
            int column = 1;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "Outstanding Petrol";
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;
            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            row++;
            // The box starts at row 1 rather than at the incoming row, so it assumes the heading
            // begins at the top of the sheet.
            Excel.Range myRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);

            myRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);

            myRange.Font.Bold = true;
            row++;

            row++;
            int myColumn = column;
            Excel.Range headerStandards = oSheet.get_Range(oSheet.Cells[row, myColumn], oSheet.Cells[row, 8]);
            headerStandards.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();
            headerStandards.Font.Bold = true;
            headerStandards.Select();
            headerStandards.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            headerStandards.Borders.Weight = 2;
            headerStandards.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

            headerStandards.Cells.EntireColumn.AutoFit();

            // Eight captions fill columns A to H, which leaves column at 9. Subtracting 1 gives 8,
            // the last caption column, and that is used for the shaded range.
            oSheet.Cells[row, column++] = "ORDER#";
            oSheet.Cells[row, column++] = "ALLOCATED TO";
            oSheet.Cells[row, column++] = "CUSTOMER";
            oSheet.Cells[row, column++] = "PETROL R";
            oSheet.Cells[row, column++] = "CONTRACT PRICE";
            oSheet.Cells[row, column++] = "DEPOSIT PAID";
            oSheet.Cells[row, column++] = "TOTAL PAID R";
            oSheet.Cells[row, column++] = "TOTAL DUE R";
            column -= 1;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();
            if (column == 0)
            {
                column = 1;
            }
            // Because myColumn++ is a post-increment, the shaded range still starts at column 1.
            Excel.Range aR = oSheet.get_Range(oSheet.Cells[row, myColumn++], oSheet.Cells[row, column]);
            aR.Font.Bold = true;
            aR.Font.Bold = true;
            aR.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            aR.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle =
            Excel.XlLineStyle.xlContinuous;
            aR.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight =
            Excel.XlBorderWeight.xlMedium;

            return row;
        }

        /// <summary>
        /// Writes one row per petrol line. Rows are grouped by allocated_to, and each group ends
        /// with a subtotal row. The method returns the row after the last subtotal, or the incoming
        /// row plus one when there are no job cards.
        /// </summary>
        private int printBody(Excel._Worksheet oSheet, int row)
        {
            row++;
            int body = row;

            ArrayList jobC = RaldeVikCache.getCache().connect.retrieveAll(new Objects.Jobcard(), "WHERE deleted = 'no' AND petrol_paid = 0 ORDER BY allocated_to");

            if (jobC.Count > 0)
            {
                string allocatedTo = "";
                Double total = 0;
                foreach (RaldeVik.Objects.Jobcard job in jobC)
                {
                    // Runs one query per job card. A card with no petrol lines writes nothing, and
                    // a card with several lines repeats its card values on each row.
                    ArrayList jDes = RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Jobs(), "WHERE `order` = '" + job.id + "' AND deleted = 'no' AND petrol_amount != 0");
                    foreach (RaldeVik.Objects.Jobs jD in jDes)
                    {
                        // When the allocatee changes, the layout is a blank row, the previous
                        // group's subtotal, another blank row, the repeated captions, and then the
                        // first data row of the new group. The group total is reset before the new
                        // group starts.
                        if (allocatedTo != "" && allocatedTo != job.allocated_to)
                        {
                            row++;
                            oSheet.Cells[row, 1] = "TOTAL  DUE:";
                            oSheet.Cells[row, 2] = total;
                            oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 2]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]).Font.Bold = true;
                            row++;
                            total = 0;
                            allocatedTo = job.allocated_to;

                            row++;
                            int column = 1;
                            oSheet.Cells[row, column++] = "ORDER#";
                            oSheet.Cells[row, column++] = "ALLOCATED TO";
                            oSheet.Cells[row, column++] = "CUSTOMER";
                            oSheet.Cells[row, column++] = "PETROL R";
                            oSheet.Cells[row, column++] = "CONTRACT PRICE";
                            oSheet.Cells[row, column++] = "DEPOSIT PAID";
                            oSheet.Cells[row, column++] = "TOTAL PAID R";
                            oSheet.Cells[row, column++] = "TOTAL DUE R";
                            column -= 1;

                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();
                            if (column == 0)
                            {
                                column = 1;
                            }
                            Excel.Range aR = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, column]);
                            aR.Font.Bold = true;
                            aR.Font.Bold = true;
                            aR.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
                            aR.Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle =
                            Excel.XlLineStyle.xlContinuous;
                            aR.Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight =
                            Excel.XlBorderWeight.xlMedium;

                            row++;
                        }
                        // Only the first printed line takes this branch, and it seeds the current
                        // allocatee.
                        if (allocatedTo == "")
                        {
                            allocatedTo = job.allocated_to;
                        }

                        // The order number is prefixed with the region code. Money cells are
                        // written as "R"-prefixed text, so Excel does not treat them as numbers.
                        oSheet.Cells[row, 1] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + job.id;
                        oSheet.Cells[row, 2] = job.allocated_to;
                        oSheet.Cells[row, 3] = job.title + ", " + job.first_names + ", " + job.surname;
                        oSheet.Cells[row, 4] = "R" + jD.petrol_amount;
                        oSheet.Cells[row, 5] = "R" + job.contract_price;
                        oSheet.Cells[row, 6] = "R" + job.deposit;
                        oSheet.Cells[row, 7] = "R" + job.payment_made;
                        oSheet.Cells[row, 8] = "R" + job.payment_due;

                        // Only the petrol amount is added up, both into the group subtotal and
                        // into the grand total. The contract and payment columns are not summed.
                        total += jD.petrol_amount;
                        PetrolTotal += jD.petrol_amount;
                        row++;
                    }
                }

                // No allocatee change follows the last group, so its subtotal is written here. If
                // no card had a petrol line, this writes "R0".
                row++;
                oSheet.Cells[row, 1] = "TOTAL DUE:";
                oSheet.Cells[row, 2] = "R" + total;
                oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 2]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]).Font.Bold = true;

                // Grid lines cover columns A to H, from the first data row through the final
                // subtotal.
                Excel.Range myRange0 = oSheet.get_Range(oSheet.Cells[body, 1], oSheet.Cells[row, 8]);
                myRange0.Select();
                myRange0.HorizontalAlignment = Excel.Constants.xlLeft;
                myRange0.Borders.Weight = 2;
                myRange0.Borders.LineStyle = Excel.Constants.xlContinuous;
                row++;
            }
            return row;
        }

        /// <summary>
        /// Writes the grand total one row below the body and then resets PetrolTotal. This runs
        /// even when the body printed nothing, and in that case shows "R0".
        /// </summary>
        private void printFooter(Excel._Worksheet oSheet, int row)
        {
            row++;
            oSheet.Cells[row, 1] = "TOTAL Outstanding:";
            oSheet.Cells[row, 2] = ("R" + PetrolTotal);
            PetrolTotal = 0;

            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle =
            Excel.XlLineStyle.xlDouble;
            ((Excel.Range)oSheet.Cells[row, 2]).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight =
            Excel.XlBorderWeight.xlThin;

            ((Excel.Range)oSheet.Cells[row, 1]).Font.Bold = true;
        }
    }
}
