/*
 * Builds an Outstanding Construction report in a new hidden Excel workbook, saves it as a PDF and
 * opens that file. The report lists job cards whose deleted flag is 'no' and whose
 * construction_paid is 0, grouped by the employee the construction is allocated to. createReport
 * drives the work: printHeadings writes the title block and column headings and returns the
 * heading row. printBody continues below that row and returns the next free row, and printFooter
 * writes the grand total there. printBody adds each job's construction amount to the PetrolTotal
 * field, which printFooter prints and then resets, so the footer must come after the body.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Reports
{
    /// <summary>
    /// Its only state is PetrolTotal, which printFooter clears at the end of each report.
    /// </summary>
    class OutstandingConstruction
    {

        /// <summary>
        /// Running sum of the CONSTRUCTION R amounts across all groups. printBody adds to it and
        /// printFooter reads and clears it.
        /// </summary>
        double PetrolTotal = 0;
        /// <summary>
        /// Fills, formats and protects the sheet while Excel stays hidden. It then exports the
        /// sheet as a PDF named OC plus a timestamp under FileLocations\OutstandingConstruction,
        /// closes the workbook without saving, and opens the PDF with the program registered for
        /// it.
        /// </summary>
        public void createReport()
        {

            // Open Excel and make an instance object of it

            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            
            Workbook oBook = (Workbook)(excel.Workbooks.Add(Missing.Value));            



            // Get worksheet
            Worksheet oSheet = (Worksheet)oBook.ActiveSheet;

            // A failure here is ignored, so Excel's default page setup is kept and the report
            // still builds.
            try
            {
                // Zoom must be off for the FitToPages settings to apply: the print is scaled to
                // one page across and at most ten pages down.
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception ex) { }



            // Print the column headings


            int row = 1;
            // Each print step is given the row it starts after and returns the row the next step
            // builds on. In a worked case the headings end on row 7, so the body starts on row 8.
            row = printHeadings(oSheet, row);
            row = printBody(oSheet, row);

            // This call must follow printBody, since it prints PetrolTotal as printBody left it.
            printFooter(oSheet, row);
            // Excel stays hidden because the workbook is only exported and closed, never shown.
            excel.Visible = false;
            excel.UserControl = true;
            try
            {
                // If the cached logo can't be loaded into a Bitmap, the throw also skips
                // AddPicture, since both share this try.
                System.Drawing.Bitmap img = new System.Drawing.Bitmap(RaldeVikCache.getCache().RaldeVikWrapper.logo);

                // The picture comes from FileLocations plus subDirectory plus Logo.jpg. It is
                // embedded rather than linked, saved with the sheet, and placed 5 points from the
                // top left at 60 by 60 points.
                if (System.IO.File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
                
            }
            catch { }
            // Autofit runs after every cell is written, so the first 100 columns are sized to
            // their final content.
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();

            // Protection is applied after all writing and formatting, and the PDF is exported from
            // this protected sheet.
            oSheet.Protect("<sheet-protection-password>", oSheet.ProtectDrawingObjects, true, oSheet.ProtectScenarios, true, true, true, true, true, true, true, true, true, true, true, true);

            try
            {
                // The Exists check names the folder with a trailing backslash and the create call
                // names it without one; both refer to the same folder.
                if (!System.IO.Directory.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingConstruction\\"))
                    System.IO.Directory.CreateDirectory(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingConstruction");

                // The file name carries the date and time to the minute. Export and open use the
                // one timestamp.
                string stamp = DateTime.Now.ToString("yyyy-MM-ddHHmm");
                // No extension is passed here; the open call below appends .pdf to the same path.
                oBook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingConstruction\\OC" + stamp);

                // Passing false closes the workbook without saving, so only the PDF is kept. Quit
                // then ends Excel before the PDF is opened.
                oBook.Close(false, Type.Missing, Type.Missing);

                excel.Quit();

                // Any failure in this block is swallowed silently.
                Process.Start(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + "OutstandingConstruction\\OC" + stamp + ".pdf");
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Traced from row 1: the title is merged over E2:H2 and the franchise name is in italics
        /// over E3:H3. The Date label and today's date go in G4 and H4, and a bold box is drawn
        /// around A1:H5. The eight headings go on row 7, and that row is returned.
        /// </summary>
        private int printHeadings(Worksheet oSheet, int row)
        {
            // Print the column headings
            row++;
            int col = 1;
            // The merge and centring span columns E to H, the last four heading columns.
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Constants.xlCenter;
            oSheet.Cells[row, 5] = "Outstanding Construction";
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Constants.xlCenter;
            
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;

            row++;

            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            row++;
            
            // row is 5 here, so the box encloses rows 1 to 5 across columns A to H, including one
            // blank row below the date.
            Range formatRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);
            formatRange.BorderAround(Constants.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            formatRange.Font.Bold = true;

            // Print the column headings
            row++;
            
            // The two increments leave row 6 blank between the title box and the headings on row
            // 7.
            row++;
            int ogCol = col;
            // Print the column headings
            
            formatRange = oSheet.get_Range(oSheet.Cells[row, ogCol], oSheet.Cells[row, 8]);
            formatRange.BorderAround(Constants.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();

            formatRange.Font.Bold = true;          // Make Text Bold
            
            formatRange.Select();

            formatRange.HorizontalAlignment = -4131;
            formatRange.Borders.Weight = 2;
            formatRange.Borders.LineStyle = 1;         // Make Borders a Continuous Line 
            formatRange.Cells.EntireColumn.AutoFit();

            // The order of these eight labels fixes the column of each value printBody writes.
            // printBody repeats the same labels for each new group, so a change here must be made
            // there too.
            oSheet.Cells[row, col++] = "ORDER#";
            oSheet.Cells[row, col++] = "ALLOCATED TO";
            oSheet.Cells[row, col++] = "CUSTOMER";
            oSheet.Cells[row, col++] = "CONSTRUCTION R";
            oSheet.Cells[row, col++] = "CONTRACT PRICE";
            oSheet.Cells[row, col++] = "DEPOSIT PAID";
            oSheet.Cells[row, col++] = "TOTAL PAID R";
            oSheet.Cells[row, col++] = "TOTAL DUE R";

            // col ends one past the last heading, so it steps back to 8 to bound the coloured
            // range.
            col--;
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();
        
            if (col == 0)
                col = 1;

            formatRange = oSheet.get_Range(oSheet.Cells[row, ogCol++], oSheet.Cells[row, col]);
            formatRange.Font.Bold = true;

            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, col]);
            // Set the font boldness, color and background.
            range.Font.Bold = true;
            range.Font.Bold = true;
            // The fill comes from Colour1 in the cache; printBody uses the same colour for its
            // repeated group headings.
            range.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;

            // Add a border to the heading row.
            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

            return row;
        }

        /// <summary>
        /// Writes one row per job and returns the row after the closing total. Between groups it
        /// writes a subtotal and repeats the heading row. Grouping depends on the ORDER BY in the
        /// query: jobs with the same allocation must arrive together, or one employee would get
        /// several groups. With no jobs nothing is written and the row after the headings is
        /// returned.
        /// </summary>
        private int printBody(Worksheet oSheet, int row)
        {
            row++;
            int startRow = row;
            ArrayList jobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND construction_paid = 0 ORDER BY construction_allocated_to");

            if (jobs.Count > 0)
            {
                // prev holds the current group's allocation as text, and empty means no job has
                // been seen yet. An allocation whose text is empty keeps prev empty, so no break
                // follows that job.
                string prev = "";
                double Total = 0;
                foreach (Jobcard job in jobs)
                {
                    if (prev != "")
                    {
                        // Worked trace from row 8 with jobs for A, A, B: A's jobs fill rows 8 and
                        // 9, and B arrives with row at 10. The subtotal goes on row 11, row 12
                        // stays blank, the heading goes on row 13 and B's job on row 14.
                        if (prev != job.construction_allocated_to.ToString())
                        {
                            row++;
                            oSheet.Cells[row, 1] = "TOTAL  DUE:";
                            // The group subtotal is written as a number, unlike the R-prefixed
                            // text of the job rows and the closing total.
                            oSheet.Cells[row, 2] = Total;
                            oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 2]).HorizontalAlignment = Constants.xlCenter;
                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]).Font.Bold = true;
                            row++;
                            // Total restarts for the new group, while PetrolTotal keeps running
                            // across all groups.
                            Total = 0;
                            prev = job.construction_allocated_to.ToString();
                            //Heading
                            row++;
                            int col = 1;
                            oSheet.Cells[row, col++] = "ORDER#";
                            oSheet.Cells[row, col++] = "ALLOCATED TO";
                            oSheet.Cells[row, col++] = "CUSTOMER";
                            oSheet.Cells[row, col++] = "CONSTRUCTION R";
                            oSheet.Cells[row, col++] = "CONTRACT PRICE";
                            oSheet.Cells[row, col++] = "DEPOSIT PAID";
                            oSheet.Cells[row, col++] = "TOTAL PAID R";
                            oSheet.Cells[row, col++] = "TOTAL DUE R";
                            col--;
                            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 8]).EntireColumn.AutoFit();

                            if (col == 0)
                                col = 1;

                            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, col]);
                            // Set the font boldness, color and background.
                            range.Font.Bold = true;
                            range.Font.Bold = true;
                            range.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;

                            // Add a border to the heading row.
                            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

                            row++;
                        }
                    }
                    if (prev == "")
                        prev = job.construction_allocated_to.ToString();

                    // A null lookup result leaves the ALLOCATED TO cell empty.
                    Cache.EmployeeWrapper employeeWrapper = (Cache.EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[job.construction_allocated_to];
                    // The order number is the region prefix from the cache followed by the job id.
                    oSheet.Cells[row, 1] = (RaldeVikCache.getCache().RaldeVikWrapper.glob.region + job.id.ToString());
                    oSheet.Cells[row, 2] = (employeeWrapper != null ? employeeWrapper.employee.employee_name : "");
                    oSheet.Cells[row, 3] = (job.title + ", " + job.first_names + ", " + job.surname);
                    // The money values are written as text with an R prefix, so in the sheet they
                    // are not numbers.
                    oSheet.Cells[row, 4] = ("R" + job.total_construction.ToString());
                    oSheet.Cells[row, 5] = ("R" + job.contract_price.ToString());
                    oSheet.Cells[row, 6] = ("R" + job.deposit.ToString());
                    oSheet.Cells[row, 7] = ("R" + job.payment_made.ToString());
                    oSheet.Cells[row, 8] = ("R" + job.payment_due.ToString());
                    // Both totals add only total_construction, the CONSTRUCTION R column, and not
                    // the TOTAL DUE column.
                    Total += job.total_construction;
                    PetrolTotal += job.total_construction;
                    row++;
                }
                // One blank row, then the last group's total. A single group gets only this
                // closing total.
                row++;
                oSheet.Cells[row, 1] = "TOTAL DUE:";
                oSheet.Cells[row, 2] = ("R" + Total.ToString());
                oSheet.get_Range(oSheet.Cells[row, 2], oSheet.Cells[row, 2]).HorizontalAlignment = Constants.xlCenter;
                oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]).Font.Bold = true;

                // The borders and left alignment cover every row from the first job to the closing
                // total, including the repeated headings and subtotals.
                Microsoft.Office.Interop.Excel.Range formatRange = oSheet.get_Range(oSheet.Cells[startRow, 1], oSheet.Cells[row, 8]);
                formatRange.Select();

                formatRange.HorizontalAlignment = -4131;
                formatRange.Borders.Weight = 2;
                formatRange.Borders.LineStyle = 1;         // Make Borders a Continuous Line 
                // One past the closing total. In the trace above the total lands on row 16 and 17
                // is returned, so the footer goes on row 18.
                row++;
            }
            return row;
        }

        /// <summary>
        /// Writes the grand total one row below the row it is given. It then clears PetrolTotal, so
        /// a later report on this instance starts from zero.
        /// </summary>
        private void printFooter(Worksheet oSheet, int row)
        {
            row++;
           
            oSheet.Cells[row, 1] = "TOTAL Outstanding:";
            oSheet.Cells[row, 2] = "R" + PetrolTotal.ToString();
            PetrolTotal = 0;
            ((Range)oSheet.Cells[row, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlDouble;
            ((Range)oSheet.Cells[row, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;
            ((Range)oSheet.Cells[row, 1]).Font.Bold = true;
            
        }
    }
}
