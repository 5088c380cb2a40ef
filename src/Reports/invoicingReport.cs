/*
 * Builds an Invoicing History sheet in a new Excel workbook that is shown to the user and not
 * saved. The sheet holds a title block, five column headings, one row per payment and a closing
 * total. createReport stores the date range and its flag in fields, printHeadings returns the
 * heading row, and printBody fills in the payments below it. printBody takes either the given job
 * card's payments or, when the date range is in use, every payment dated within that range.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Reports
{
    class invoicingReport
    {
        /// <summary>
        /// createReport sets these before printBody runs, and printBody reads them to build its
        /// date filter.
        /// </summary>
        DateTime from, to;
        bool useDateRange;

        /// <summary>
        /// card must be a Jobcard or null, since the cast throws for any other type. Excel is made
        /// visible and handed to the user, and nothing is exported, saved or closed.
        /// </summary>
        public void createReport(object card, DateTime from, DateTime to, bool useDateRange)
        {
            Jobcard job = (Jobcard)card;
            this.from = from;
            this.to = to;
            this.useDateRange = useDateRange;

            // Open Excel and make an instance object of it
            Microsoft.Office.Interop.Excel.Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();

            Workbook oBook = (Workbook)(excel.Workbooks.Add(Missing.Value));

            // Get worksheet
            Worksheet oSheet = (Worksheet)oBook.ActiveSheet;
            // Fits the print to one page across and at most ten pages down; any failure is
            // ignored.
            try
            {
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception ex) { }

            // Print the column headings
            int row = 1;
            row = printHeadings(oSheet, row);
            row = printBody(oSheet, row, job);

            excel.Visible = true;
            excel.UserControl = true;
            // A failure loading the cached logo or adding the picture is ignored, and the sheet is
            // left without the logo.
            try
            {
                System.Drawing.Bitmap img = new System.Drawing.Bitmap(RaldeVikCache.getCache().RaldeVikWrapper.logo);

                if (System.IO.File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, 5, 5, 60, 60);
            }
            catch { }
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();

        }

        /// <summary>
        /// Uses the same title block as the construction report, with the box around A1:H5 and
        /// headings on row 7, which is returned. Here the heading border and fill span only columns
        /// A to E, for five headings.
        /// </summary>
        private int printHeadings(Worksheet oSheet, int row)
        {
            // Print the column headings
            row++;
            int col = 1;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Constants.xlCenter;
            oSheet.Cells[row, 5] = "Invoicing History";
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = Constants.xlCenter;
            
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;

            row++;

            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            row++;

            Range formatRange = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);
            formatRange.BorderAround(Constants.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            formatRange.Font.Bold = true;

            // Print the column headings
            row++;

            row++;
            int ogCol = col;
            // Print the column headings

            formatRange = oSheet.get_Range(oSheet.Cells[row, ogCol], oSheet.Cells[row, 5]);
            formatRange.BorderAround(Constants.xlContinuous, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 5]).EntireColumn.AutoFit();

            formatRange.Font.Bold = true;          // Make Text Bold

            formatRange.Select();

            formatRange.HorizontalAlignment = -4131;
            formatRange.Borders.Weight = 2;
            formatRange.Borders.LineStyle = 1;         // Make Borders a Continuous Line 
            formatRange.Cells.EntireColumn.AutoFit();

            // The order of these labels fixes the column of each value printBody writes for a
            // payment.
            oSheet.Cells[row, col++] = "ORDER#";

            oSheet.Cells[row, col++] = "CUSTOMER";
            oSheet.Cells[row, col++] = "DATE";
            oSheet.Cells[row, col++] = "MADE BY";
            oSheet.Cells[row, col++] = "PAYMENT";

            // col steps back from 6 to 5, the last heading column.
            col--;
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 5]).EntireColumn.AutoFit();
        
            if (col == 0)
                col = 1;

            formatRange = oSheet.get_Range(oSheet.Cells[row, ogCol++], oSheet.Cells[row, col]);
            formatRange.Font.Bold = true;

            Microsoft.Office.Interop.Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, col]);
            // Set the font boldness, color and background.
            range.Font.Bold = true;
            range.Font.Bold = true;
            range.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;

            // Add a border to the heading row.
            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            range.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Microsoft.Office.Interop.Excel.XlBorderWeight.xlThin;

            return row;
        }

        /// <summary>
        /// Returns the row of the TOTAL line.
        /// </summary>
        private int printBody(Worksheet oSheet, int row, object card)
        {
            row++;
            Jobcard job = (Jobcard)card;
            ArrayList payments = new ArrayList();
            // With a job, its own payments are fetched. With no job and no date range the list
            // stays empty, and only a zero total is printed.
            if (job != null)
                payments = RaldeVikCache.getCache().connect.retrieveAll(new Payments(), "WHERE jobcard = " + job.id.ToString());
            // The filter runs from midnight on the from date to 23:59:59 on the to date. It sorts
            // by job card, so one job's payments sit together.
            string SQL = "WHERE `date` >= '" + from.ToString("yyyy-MM-dd 00:00:00") + "' AND `date` <= '" + to.ToString("yyyy-MM-dd 23:59:59") + "' order by jobcard";
            // When the date range is used, its result replaces any payments already fetched for
            // the job.
            if (useDateRange)
                payments = RaldeVikCache.getCache().connect.retrieveAll(new Payments(), SQL);
            
            double total = 0;
            foreach (Payments pay in payments)
            {
                int col = 1;
                oSheet.Cells[row, col++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + pay.jobcard.ToString();
                // The job card is fetched once per payment to get the customer name; if none is
                // found the cell stays empty.
                ArrayList jobs = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + pay.jobcard.ToString());
                Jobcard aJob = jobs != null && jobs.Count > 0 ? (Jobcard)jobs[0] : null;
                oSheet.Cells[row, col++] = aJob != null ? aJob.title + " " + aJob.surname + ", " + aJob.first_names : "";
                // Date, employee and amount are written as raw values, and total sums the same
                // amounts.
                oSheet.Cells[row, col++] = pay.date;
                oSheet.Cells[row, col++] = pay.employee;
                oSheet.Cells[row, col++] = pay.amount;
                total += pay.amount;
                row++;
            }

            // The two increments leave two blank rows after the last payment. For example,
            // payments on rows 8 and 9 put TOTAL on row 12.
            row++;
            row++;
            oSheet.Cells[row, 1] = "TOTAL";
            oSheet.Cells[row, 2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(total.ToString());

            return row;
        }
    }
}
