/*
 * Builds an Excel sheet that lists open job cards in an allocated section and an unallocated
 * section, each ending in a metres total. createReport starts a new workbook through Office
 * interop and passes a running row index through printHeadings and then printBody, each of which
 * returns the last row it wrote. Job cards and metre sums come from the database connection held
 * by RaldeVikCache, and employee names come from its cached Employees collection. Excel is made
 * visible before the logo is added and the columns are autofitted.
 */
using RaldeVik.Cache;
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using System.Drawing;
using RaldeVik.Objects;
using System.Collections;
using RaldeVik.MYSQL;
using System.IO;
using _Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using Microsoft.Office.Core;

namespace RaldeVik.Reports
{
    /// <summary>
    /// Each call to createReport starts a separate Excel instance and workbook.
    /// </summary>
    class AllocatedWorkReport
    {
        public void createReport(){
            // Each call opens a separate Excel process, and the sheet is taken from a fresh
            // workbook's active sheet.
            Microsoft.Office.Interop.Excel.Application excelapp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            _Excel._Worksheet oSheet = (_Excel._Worksheet)excelapp.Workbooks.Add(System.Reflection.Missing.Value).ActiveSheet;
            try
            {
                // Zoom must be turned off for the FitToPages settings to apply, so printing is one
                // page wide and at most 10 pages tall. Failures here are ignored so the report
                // still builds.
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception ex)
            {
            }

            int row = 1; // Always from the 1, 

            // Each helper takes the last row used and returns the last row it wrote, so this order
            // fixes the layout.
            row = printHeadings(oSheet, row);
            row = printBody(oSheet, row);
            // UserControl hands the workbook to the user, so Excel stays open after this method
            // returns.
            excelapp.Visible = true;
            excelapp.UserControl = true;
            try
            {
                System.Drawing.Bitmap img = new System.Drawing.Bitmap(RaldeVik.Properties.Resources.Logo);
                // The picture is added only if Logo.jpg exists under FileLocations plus
                // subDirectory, at 5,5 with a size of 60 by 60 points. Rows 1 to 4 are left empty
                // for it, and any error is swallowed so a missing logo never stops the report.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\" + "Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\" + "Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }
            // Autofit runs after all data is written, so every filled column up to 100 is sized to
            // its content.
            oSheet.get_Range(
                               oSheet.Cells[1, 1],
                               oSheet.Cells[100, 100]).EntireColumn.AutoFit();
        }
        
        /// <summary>
        /// Writes the title block and the column headings for the allocated section. Starting from
        /// row 1 it writes the title on row 5, the franchise name on row 6, and the date on row 7.
        /// It then boxes A1:I8 in bold, writes ALLOCATED on row 10, and puts the nine headings on
        /// row 11, which it returns.
        /// </summary>
        private int printHeadings(_Excel._Worksheet oSheet, int row)
        {
            row = row + 1;
            int count = 1;

            // Three more increments skip rows 2 to 4, so the first text lands on row 5, below the
            // logo area.
            row = row + 1;
            row = row + 1;
            row = row + 1;
            // The merged span is columns 4 to 6, while the text for this row is written in column
            // 3.
            oSheet.get_Range(
                     oSheet.Cells[row, 6],
                     oSheet.Cells[row, 4]).MergeCells = true;
            oSheet.get_Range(
                               oSheet.Cells[row, 6],
                               oSheet.Cells[row, 4]).HorizontalAlignment =
                                       Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 3] = "Allocated MTRS";

            row++;
            oSheet.get_Range(
                     oSheet.Cells[row, 6],
                     oSheet.Cells[row, 4]).MergeCells = true;
            oSheet.get_Range(
                               oSheet.Cells[row, 6],
                               oSheet.Cells[row, 4]).HorizontalAlignment =
                                       Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(
                               oSheet.Cells[row, 6],
                               oSheet.Cells[row, 4]).Font.Italic = true;
            oSheet.Cells[row, 3] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;

            oSheet.Cells[row, 3] = "Date: ";
            oSheet.Cells[row, 4] = DateTime.Today.ToShortDateString();
            row++;
            
            //create a border around headings
            Microsoft.Office.Interop.Excel.Range headerRow;
            // Row is 8 at this point, so the border encloses A1:I8, including one blank row below
            // the date.
            headerRow = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 9]);

            headerRow.BorderAround(
                Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
                Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);

            headerRow.Font.Bold = true;

            //leave space and start column Headings
            row++;
            row++;
            int colBS = count;
            Microsoft.Office.Interop.Excel.Range colRow;
            // This is row 10, and the range covers columns 1 to 9, the same width as the nine
            // headings.
            colRow = oSheet.get_Range(oSheet.Cells[row, colBS], oSheet.Cells[row, 9]);
            colRow.BorderAround(
                Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous,
                Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin,
                Microsoft.Office.Interop.Excel.XlColorIndex.xlColorIndexAutomatic, 1);

            // The range spans from row 10 up to row 1, so columns 1 to 4 are autofitted.
            oSheet.get_Range(
                              oSheet.Cells[row, 1],
                              oSheet.Cells[1, 4]).EntireColumn.AutoFit();

            colRow.Font.Bold = true;
            colRow.Select();
            colRow.HorizontalAlignment = Microsoft.Office.Interop.Excel.Constants.xlLeft;
            colRow.Borders.Weight = 2;
            colRow.Borders.LineStyle = Microsoft.Office.Interop.Excel.Constants.xlSolid;
            colRow.Cells.EntireColumn.AutoFit();
            // The section label sits inside the bordered row 10, and the headings go on the next
            // row.
            oSheet.Cells[row, 1] = "ALLOCATED";
            row++;
            // After nine post-increments count is 10, and the decrement below brings it back to 9,
            // the last heading column.
            oSheet.Cells[row, count++] = "ORDER#";
            oSheet.Cells[row, count++] = "NAME";
            oSheet.Cells[row, count++] = "LAST NAME";
            oSheet.Cells[row, count++] = "BUILDER";
            oSheet.Cells[row, count++] = "CONSTRUCTION";
            oSheet.Cells[row, count++] = "START DATE";
            oSheet.Cells[row, count++] = "APPROVAL DATE";
            oSheet.Cells[row, count++] = "MTRS";
            oSheet.Cells[row, count++] = "S MTRS";
            count--;

            oSheet.get_Range(
                              oSheet.Cells[row, 1],
                              oSheet.Cells[1, 8]).EntireColumn.AutoFit();

            if (count == 0)
            {
                count = 1;
            }
            Microsoft.Office.Interop.Excel.Range caR;
            // colBS is read as 1 before it is incremented, so the fill covers columns 1 to 9 of
            // the heading row.
            caR = oSheet.get_Range(oSheet.Cells[row, colBS++], oSheet.Cells[row, count]);
            caR.Font.Bold = true;
            caR.Font.Bold = true;
            caR.Interior.Color = System.Drawing.Color.FromArgb(146, 182, 86);
            caR.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            caR.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;
            
            return row;
        }
        
        /// <summary>
        /// Starts one row below the headings and writes one row per allocated job card, then a
        /// TOTAL row. It then writes the unallocated label, headings and rows, followed by their
        /// TOTAL row. The totals come from separate sum queries that use the same filters as the
        /// listing queries, rather than from adding up the cells.
        /// </summary>
        private int printBody(_Excel._Worksheet oSheet, int row)
        {
            //select allocated section
            row++;
            // Allocated means not deleted, not completed, approved, started and with builders set.
            // The sum call with last argument 1 feeds column 9 (S MTRS), and the call with 1000
            // feeds column 8 (MTRS).
            double totalSalvageMTRS = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), "WHERE deleted = 'no' AND completion_date = '' AND approval_date != '' AND starting_date != '' AND builders != ''", 1);

            double totalActualMTRS = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), "WHERE deleted = 'no' AND completion_date = '' AND approval_date != '' AND starting_date != '' AND builders != ''", 1000);

            //Select unallocated section
            double totalUNSalvageMTRS = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), "WHERE deleted = 'no'  AND builders = '' AND completion_date = '' and approval_date != ''", 1);

            double totalUNActualMTRS = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), "WHERE deleted = 'no'  AND builders = '' AND completion_date = '' and approval_date != ''", 1000);

            double totalAllSalvageMTRS = RaldeVikCache.getCache().connect.getSumOfMetres(new Jobcard(), "WHERE deleted = 'no'  AND builders = '' AND completion_date = '' and approval_date = ''", 1);
            
            ArrayList allocatedJobBooks = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no' AND completion_date = '' AND approval_date != '' AND starting_date != '' AND builders != ''");

            // Both lists are loaded before any rows are written, so the sheet reflects one read of
            // each filter.
            ArrayList unallocatedJobBooks = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE deleted = 'no'  AND builders = '' AND completion_date = '' and approval_date != ''");

            foreach (Jobcard jobCard in allocatedJobBooks)
            {
                int count = 1;
                oSheet.Cells[row, count++] = jobCard.id; 
                oSheet.Cells[row, count++] = jobCard.first_names; 
                oSheet.Cells[row, count++] = jobCard.surname;
                string builder = "";
                foreach (EmployeeWrapper wr in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                {
                    // A match needs the builders field to equal exactly one id followed by ";",
                    // such as "12;". A field holding several ids, like "12;15;", never matches
                    // here and goes to the lookup below.
                    if (wr.employee.id + ";" == jobCard.builders)
                    {
                        builder = wr.employee.employee_name;
                        break;
                    }
                }
                // If the builder is not in the cached Employees, it is fetched by the first id.
                // "12;" becomes 12, a failed parse leaves 0, and an empty result shows the raw
                // field.
                if (builder == "")
                {
                    int builderId;
                    int.TryParse(jobCard.builders.Split(';')[0], out builderId);
                    ArrayList found = RaldeVikCache.getCache().connect.retrieveAll(new Employee(), "WHERE id = " + builderId);
                    builder = found.Count > 0 ? ((Employee)found[0]).employee_name : jobCard.builders;
                }
                // The construction employee is looked up by the construction_allocated_to key, and
                // the null check leaves the cell blank when no wrapper is found.
                EmployeeWrapper co = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[jobCard.construction_allocated_to];
                oSheet.Cells[row, count++] = builder; 
                oSheet.Cells[row, count++] = co != null ? co.employee.employee_name : ""; 
                oSheet.Cells[row, count++] = jobCard.starting_date; 
                oSheet.Cells[row, count++] = jobCard.approval_date; 
                oSheet.Cells[row, count++] = jobCard.actual_metres; 
                oSheet.Cells[row, count++] = jobCard.salvage_metres;
                row++;
            }
            
            // The TOTAL row falls directly under the last job card row, or under the headings when
            // the list is empty.
            oSheet.Cells[row, 1] = "TOTAL";
            oSheet.Cells[row, 8] = totalActualMTRS;
            oSheet.Cells[row, 9] = totalSalvageMTRS;

            // Two increments leave one blank row between the sections.
            row++;
            row++;
            
            oSheet.Cells[row, 1] = "UN ALLOCATED";

            //select sub heading - unallocatted
            row++;
            int col = 1;
            
                // The same nine headings as the allocated section are repeated, ending with col at
                // 9 after the decrement.
                oSheet.Cells[row, col++] = "ORDER#";
                oSheet.Cells[row, col++] = "NAME";
                oSheet.Cells[row, col++] = "LAST NAME";
                oSheet.Cells[row, col++] = "BUILDER";
                oSheet.Cells[row, col++] = "CONSTRUCTION";
                oSheet.Cells[row, col++] = "START DATE";
                oSheet.Cells[row, col++] = "APPROVAL DATE";
                oSheet.Cells[row, col++] = "MTRS";
                oSheet.Cells[row, col++] = "S MTRS";
                col--;

            oSheet.get_Range(
                              oSheet.Cells[row, 1],
                              oSheet.Cells[1, 8]).EntireColumn.AutoFit();

            if (col == 0)
            {
                col = 1;
            }
            Microsoft.Office.Interop.Excel.Range caR;
            // Unlike the heading row in printHeadings, this row gets the green fill and bottom
            // border but no surrounding box.
            caR = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, col]);
            caR.Font.Bold = true;
            caR.Font.Bold = true;
            caR.Interior.Color = System.Drawing.Color.FromArgb(146, 182, 86);
            caR.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            caR.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlMedium;


            row++;
            
            foreach (Jobcard jobCard in unallocatedJobBooks)
            {
                int index = 1;
                oSheet.Cells[row, index++] = jobCard.id;
                oSheet.Cells[row, index++] = jobCard.first_names;
                oSheet.Cells[row, index++] = jobCard.surname; 
                // The query requires builders to be empty, so this column shows that raw field and
                // no name lookup is done.
                oSheet.Cells[row, index++] = jobCard.builders; 
                EmployeeWrapper cons = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[jobCard.construction_allocated_to];
                oSheet.Cells[row, index++] = cons != null ? cons.employee.employee_name : ""; 
                oSheet.Cells[row, index++] = jobCard.starting_date; 
                oSheet.Cells[row, index++] = jobCard.approval_date; 
                oSheet.Cells[row, index++] = jobCard.actual_metres; 
                oSheet.Cells[row, index++] = jobCard.salvage_metres;
                row++;
            }
            
            // The returned row is this TOTAL row, the last one written to the sheet.
            oSheet.Cells[row, 1] = "TOTAL";
            oSheet.Cells[row, 8] = totalUNActualMTRS;
            oSheet.Cells[row, 9] = totalUNSalvageMTRS;
            return row;
        }

    }
}
