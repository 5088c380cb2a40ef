/*
 * Builds an Excel worksheet for one job card, listing its FU jobs and rubble stock with their rand
 * amounts. createReport casts the card to Jobcard, sets up the page, then chains printHeadings and
 * printBody through a returned row number. printBody queries order stock per job through the
 * cached connection and adds VAT using the card's rate. Excel is made visible before the logo and
 * column widths are applied.
 */
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
namespace RaldeVik.Reports
{
    class FUReport
    {
        public void createReport(object card, ArrayList jobs)
        {
            // The cast throws if card is not a Jobcard, before any Excel instance is created.
            Jobcard jobCard = (Jobcard)card;
            _Application excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
            _Workbook workbook = excel.Workbooks.Add(Type.Missing);
            _Worksheet oSheet = (_Worksheet)workbook.ActiveSheet;
            try
            {
                // Zoom must be false for Excel to honour the fit-to-page settings; any error
                // raised while setting them is ignored.
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception)
            {
            }
            int offset = 1;
            offset = printHeadings(oSheet, offset);
            // printHeadings returns the column-head row (7 when starting at 1), and printBody
            // fills the rows below it.
            offset = printBody(oSheet, offset, jobs, jobCard);


            // Make Excel visible and give the user control
            // of Microsoft Excel's lifetime.
            excel.Visible = true;
            excel.UserControl = true;

            try
            {
                Bitmap bImg = new System.Drawing.Bitmap(RaldeVik.Properties.Resources.Logo);
                // The logo is placed only if Logo.jpg exists in the configured folder; any failure
                // is swallowed.
                if (System.IO.File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + @"\Logo.jpg", MsoTriState.msoFalse, MsoTriState.msoCTrue, 5, 5, 60, 60);
                }
            }
            catch
            {
            }
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();
        }

        /// <summary>
        /// Trace from row 1: the title on row 2 and the franchise on row 3 are merged across
        /// columns 5 to 8, and the date sits on row 4 in columns 7 and 8. The border spans rows 1
        /// to 5 and columns 1 to 8, and the heads go on row 7, which is returned.
        /// </summary>
        private int printHeadings(_Worksheet oSheet, int row)
        {
            row++;

            int index = 1;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "FU JOBS";
            row++;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).HorizontalAlignment = XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 8]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;
            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = DateTime.Today.ToShortDateString();
            row++;
            Range r = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 8]);
            r.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, 1);
            r.Font.Bold = true;
            row++;
            row++;
            int all = index;
            Range dataRange = oSheet.get_Range(oSheet.Cells[row, all], oSheet.Cells[row,5]);
            dataRange.BorderAround(XlLineStyle.xlContinuous, XlBorderWeight.xlMedium, XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 5]).EntireColumn.AutoFit();
            // Column Heads
            dataRange.Font.Bold = true;
            dataRange.Select();
            dataRange.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            dataRange.Borders.Weight = 2;
            dataRange.Borders.LineStyle = XlLineStyle.xlContinuous;
            dataRange.Cells.EntireColumn.AutoFit();

            oSheet.Cells[row, index++] = "ORDER#";
            oSheet.Cells[row, index++] = "ALLOCATED TO";
            oSheet.Cells[row, index++] = "CUSTOMER"; 
            oSheet.Cells[row, index++] = "FU JOB";

            oSheet.Cells[row, index++] = "FU TOTAL";
            // Five headings leave index at 6, and stepping it back gives 5, the last column the
            // colour fill must cover.
            index--;
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 5]).EntireColumn.AutoFit();

            if (index == 0) {
                index = 1;
            }
            Range column = oSheet.get_Range(oSheet.Cells[row, all++], oSheet.Cells[row, index]);
            column.Font.Bold = true;
            column.Font.Bold = true;
            column.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            column.Borders[XlBordersIndex.xlInsideVertical].LineStyle = XlLineStyle.xlContinuous;
            column.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlHairline;

            return row;

        }

        private int printBody(_Worksheet oSheet, int row, ArrayList list, object card)
        {
            row++;
            Jobcard jobCard = (Jobcard)card;
            
            // Each FU job (fu == 1) yields one row; any other job yields one row per
            // rubble-flagged order stock line, or none if it has no such line.
            foreach (Jobs job in list)
            {
                int offset = 1;
                if (job.fu == 1)
                {

                    ArrayList order_stock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id);
                    double cost = 0;
                    foreach (Order_Stock os in order_stock)
                    {
                        // Adds VAT as a percentage of price plus cartage: price 100, cartage 20
                        // and VAT 15 give 120 + 18 = 138 per line, summed over all the job's
                        // stock.
                        cost += ((((((os.price + os.cartage) / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(jobCard))) + os.price + os.cartage));
                    }
                    // The order number is the region prefix joined directly to the card id.
                    oSheet.Cells[row, offset++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region  + jobCard.id;
                    oSheet.Cells[row, offset++] = jobCard.allocated_to;
                    oSheet.Cells[row, offset++] = jobCard.title + ", " + jobCard.first_names + ", " + jobCard.surname;
                    oSheet.Cells[row, offset++] = job.stock_code;
                    // The FU total is the VAT-inclusive stock cost plus the job's labour in rands;
                    // with no stock lines it is the labour alone.
                    oSheet.Cells[row, offset++] = cost + job.rands_labour;
                    row++;
                }
                else 
                {
                    ArrayList order_stock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id +" AND is_rubble = 1");
                   
                    foreach (Order_Stock os in order_stock)
                    {
                        offset = 1;
                        oSheet.Cells[row, offset++] = RaldeVikCache.getCache().RaldeVikWrapper.glob.region  + jobCard.id;
                        oSheet.Cells[row, offset++] = jobCard.allocated_to;
                        oSheet.Cells[row, offset++] = jobCard.title + ", " + jobCard.first_names + ", " + jobCard.surname;
                        oSheet.Cells[row, offset++] = job.stock_code;
                        // Unit cost times the extra units: price 90, cartage 10 and quantity 4
                        // give 25 per unit, and a rubble order of 6 gives 2 units, so 50, or 57.5
                        // once 15% VAT is added below.
                        double s_rands = ((os.price + os.cartage) / os.quantity) * ( os.rubble_order - os.quantity);
                        oSheet.Cells[row, offset++] = s_rands + s_rands / 100 * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(jobCard);
                        row++;
                    }
                }
            }

            // Leaves two empty rows after the last data row before the total line.
            row++;
            row++;
            oSheet.Cells[row, 1] = "TOTAL";
            // The total comes from the card's stored total_fu, formatted by returnPriceInRands,
            // and is not summed from the rows printed above.
            oSheet.Cells[row, 2] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(jobCard.total_fu.ToString());
            return row;
        }


    }
}
