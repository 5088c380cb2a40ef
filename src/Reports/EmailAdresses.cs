/*
 * Builds an Excel worksheet listing clients created between two dates, with one row per distinct
 * email address. createReport stores the date bounds in fields, lays out the page, then calls
 * printHeadings and printBody in turn. Each of these takes the current row and returns the row it
 * stopped on, so the heading block fixes where the data starts. Excel is then shown to the user,
 * and the logo and column widths are set afterwards.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Cache;

namespace RaldeVik.Reports
{
    class EmailAdresses
    {
        /// <summary>
        /// Date bounds saved by createReport so that printBody can build its query from them; they
        /// hold nothing until createReport runs.
        /// </summary>
        private string from = "";
        private string to = "";
        public void createReport(string from, string to)
        {
          
            this.from = from;
            this.to = to;
            _Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            _Workbook workbook = excel.Workbooks.Add(Type.Missing);
            _Worksheet oSheet = (_Worksheet)workbook.ActiveSheet;
            try
            {
                // Zoom has to be false before Excel uses FitToPagesWide/Tall: the print is one
                // page wide and up to ten pages tall; any failure here, such as a missing printer,
                // is ignored.
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception)
            {
            }
            int offset = 1;
            // Headings return the column-head row (10 when starting at 1), and printBody writes
            // from the row below it.
            offset = printHeadings(oSheet, offset);
            offset = printBody(oSheet, offset);


            // Make Excel visible and give the user control
            // of Microsoft Excel's lifetime.
            excel.Visible = true;
            excel.UserControl = true;

            try
            {
                Bitmap bImg = new System.Drawing.Bitmap(RaldeVik.Properties.Resources.Logo);
                // The logo is added only when Logo.jpg exists under the configured file location
                // and subdirectory; any error while loading it is swallowed, so the report still
                // opens.
                if (System.IO.File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", MsoTriState.msoFalse,MsoTriState.msoCTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }
            // Auto-fitting over columns 1 to 100 comes last so the widths reflect the data rows as
            // well as the headings.
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
        }

        /// <summary>
        /// Trace from row 1: the title lands on row 5, the franchise name on 6 and the date on 7.
        /// The bordered bold block covers rows 1 to 8 in columns 1 to 4, and the column heads sit
        /// on row 10, which is returned.
        /// </summary>
        private int printHeadings(_Worksheet oSheet, int row)
        {
            row++;
            int index = 1;
            row++;
            row++;
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 4]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 4]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 3] = "Email Address's";
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 4]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 4]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 4]).Font.Italic = true;
            oSheet.Cells[row, 3] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;
            oSheet.Cells[row, 3] = "Date: ";
            oSheet.Cells[row, 4] = DateTime.Today.ToShortDateString();
            row++;
            Range r = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 4]);
            r.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, 1);
            r.Font.Bold = true;
            row++;
            row++;
            int all = index;
            Range dataRange = oSheet.get_Range(oSheet.Cells[row, all], oSheet.Cells[row, 4]);
            dataRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 4]).EntireColumn.AutoFit();
            // Column Heads
            dataRange.Font.Bold = true;
            dataRange.Select();
            dataRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            dataRange.Borders.Weight = 2;
            dataRange.Borders.LineStyle = XlLineStyle.xlContinuous;
            dataRange.Cells.EntireColumn.AutoFit();

            oSheet.Cells[row, index++] = "SALUTATION";
            oSheet.Cells[row, index++] = "NAME";
            oSheet.Cells[row, index++] = "LAST NAME";
            oSheet.Cells[row, index++] = "EMAIL";
            // After four headings index is 5, and stepping it back to 4 makes it the last heading
            // column; the zero check only matters when no heading was written.
            index--;
            oSheet.get_Range(oSheet.Cells[row,1], oSheet.Cells[1,4]).EntireColumn.AutoFit();

            if (index==0)
            {
                index = 1;
            }
            // Colours the heading cells, columns 1 to 4, with the configured colour and draws
            // hairline dividers between them.
            Range column = oSheet.get_Range(oSheet.Cells[row, all++], oSheet.Cells[row, index]);
            column.Font.Bold = true;
            column.Font.Bold = true;
            column.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            column.Borders[XlBordersIndex.xlInsideVertical].LineStyle = XlLineStyle.xlContinuous;
            column.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlHairline;
            return row;
        }

        private int printBody(_Worksheet oSheet, int row)
        {

            row++;

           
          // Both date bounds are exclusive, deleted rows are skipped and sorting by surname
          // decides which client wins a shared email.
          ArrayList list = RaldeVikCache.getCache().connect.retrieveAll(new Client(),"WHERE deleted = '' AND created > '"+escape(from)+"' AND created < '"+escape(to)+"' order by surname");

            ArrayList emails = new ArrayList();

            foreach (Client client in list)
            {
                // ArrayList.Contains compares strings by value, so only the first client in
                // surname order is written for each email; clients with a null email collapse to
                // one row in the same way.
                if (!emails.Contains(client.email))
                {
                    emails.Add(client.email);
                    oSheet.Cells[row, 1] = client.title;
                    oSheet.Cells[row, 2] = client.name;
                    oSheet.Cells[row, 3] = client.surname;
                    oSheet.Cells[row, 4] = client.email;
                    row++;
                }

            }
            return row;
        }

        private static string escape(string value)
        {
            // Doubles each backslash and single quote so the value stays inside the quoted SQL
            // literal it is pasted into; null is returned unchanged.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
