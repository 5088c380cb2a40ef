/*
 * Builds a breakdown spreadsheet for one job card in a new, visible Excel instance and leaves it
 * open for the user. createReport loads the card's undeleted jobs, then calls printHeadings and
 * printBody in that order, passing the current row number from one to the next. printBody assumes
 * the layout printHeadings leaves, with headings on row 7 and data from row 8, and many of its
 * formulas are built from fixed offsets to the current row. Data comes from the shared
 * RaldeVikCache, both its database connection and its in-memory wrapper lookups.
 */
using System;
using Microsoft.Office.Interop.Excel;
using RaldeVik.MYSQL;
using System.Collections;
using System.Reflection;
using System.Drawing;
using RaldeVik.Cache;
using RaldeVik.Objects;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

using System.Data;
using System.Drawing.Imaging;

namespace RaldeVik.Reports
{
    /// <summary>
    /// Each call to createReport opens its own Excel application and workbook.
    /// </summary>
    class BreakDownReport
    {

        /// <summary>
        /// The card argument must be a Jobcard or the cast throws; its id selects the jobs, order
        /// stock, builder payments and sales rep payments that are read.
        /// </summary>
        public void createReport(object card)
        {

            Jobcard j = (Jobcard)card;
            ArrayList jobsCollection = RaldeVikCache.getCache().connect.retrieveAll(new Jobs(), "WHERE deleted ='no' AND `order` = " + j.id);
            
            Application excel = new Microsoft.Office.Interop.Excel.Application();
            Worksheet oSheet = (Worksheet)excel.Workbooks.Add(Missing.Value).ActiveSheet;
            


            // Any failure while setting the print layout is swallowed so the report is still
            // produced; the layout is one page wide and up to ten pages tall.
            try
            {
                oSheet.PageSetup.Zoom = false;
                oSheet.PageSetup.FitToPagesWide = 1;
                oSheet.PageSetup.FitToPagesTall = 10;
            }
            catch (Exception ex)
            { }

            // Rows are 1-based; printHeadings increments before writing, so the title lands on row
            // 2.
            int rowNum = 1;

            rowNum = printHeadings(oSheet, rowNum);
            rowNum = printBody(oSheet, rowNum, jobsCollection, card);

            // Excel is shown and handed to the user before the logo and column widths are applied,
            // so these still change the open sheet.
            excel.Visible = true;
            excel.UserControl = true;

            try
            {
                Bitmap bmp = new Bitmap(global::RaldeVik.Properties.Resources.Logo);

                // The logo is taken only from the configured files folder plus subdirectory and
                // placed at the top left, 60 by 60 points; a missing file skips it and any error
                // is ignored.
                if (File.Exists(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg"))
                {
                    oSheet.Shapes.AddPicture(RaldeVikCache.getCache().RaldeVikWrapper.FileLocations + RaldeVikCache.getCache().RaldeVikWrapper.subDirectory + "\\Logo.jpg",
                        Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 5, 5, 60, 60);
                }
            }
            catch { }

            // Autofits columns 1 to 100 after every value is written, so the widths match the
            // final content.
            oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[100, 100]).EntireColumn.AutoFit();

        }

        /// <summary>
        /// Writes the title block and the column header row, then returns the header row number (7
        /// when started at 1) for printBody to continue from.
        /// </summary>
        private int printHeadings(Excel._Worksheet oSheet, int row)
        {
            row++;
            int col = 1;

            // The title and the franchise name are each merged and centred across columns E to K.
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 5] = "Breakdown";
            row++;

            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).MergeCells = true;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.get_Range(oSheet.Cells[row, 5], oSheet.Cells[row, 11]).Font.Italic = true;
            oSheet.Cells[row, 5] = RaldeVikCache.getCache().RaldeVikWrapper.FranchiseName;
            row++;

            oSheet.Cells[row, 7] = "Date: ";
            oSheet.Cells[row, 8] = System.DateTime.Today.ToShortDateString();
            row++;

            // The border and bold cover rows 1 to 5, the title block together with one empty row
            // below it.
            Microsoft.Office.Interop.Excel.Range range_all = oSheet.get_Range(oSheet.Cells[1, 1], oSheet.Cells[row, 11]);
            range_all.BorderAround(Excel.XlLineStyle.xlContinuous,Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic,1);
            range_all.Font.Bold = true;
            // Two increments leave row 6 blank and put the headings on row 7, which printBody's
            // hard-coded SUM start row of 8 depends on.
            row++;
            row++;

            int firstColPosition = col;
            Excel.Range headings = oSheet.get_Range(oSheet.Cells[row, firstColPosition], oSheet.Cells[row, 11]);
            headings.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic, 1);
            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 11]).EntireColumn.AutoFit();

            headings.Font.Bold = true;
            headings.Select();
            headings.HorizontalAlignment = Excel.Constants.xlLeft;
            headings.Borders.Weight = 2;
            headings.Borders.LineStyle = Excel.Constants.xlSolid;
            headings.Cells.EntireColumn.AutoFit();

            // These eleven headings fix the meaning of columns A to K that printBody writes into
            // by number.
            oSheet.Cells[row, col++] = "ORDER#";
            oSheet.Cells[row, col++] = "STOCK CODE";
            oSheet.Cells[row, col++] = "RANDS BRICK";
            oSheet.Cells[row, col++] = "RANDS WASTAGE";
            oSheet.Cells[row, col++] = "CONSTRUCTION";
            oSheet.Cells[row, col++] = "FUNDS";
            oSheet.Cells[row, col++] = "LABOUR";
            oSheet.Cells[row, col++] = "CARTAGE";
            oSheet.Cells[row, col++] = "COMM";
            oSheet.Cells[row, col++] = "OVERRIDE";
            oSheet.Cells[row, col++] = "PROFIT";
            
            // After the last heading col is 12; stepping back gives 11, the last heading column,
            // used as the right edge of the coloured range.
            col--;

            oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[1, 11]).EntireColumn.AutoFit();

            if (col == 0)
            {
                col = 1;
            }

            // Columns A to K of the header row get the configured Colour1 fill and a thick bottom
            // edge.
            Microsoft.Office.Interop.Excel.Range range_headings = oSheet.get_Range(oSheet.Cells[row, firstColPosition++], oSheet.Cells[row, col]);
            range_headings.Font.Bold = true;
            range_headings.Font.Bold = true;
            range_headings.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            range_headings.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle = Excel.XlLineStyle.xlContinuous;
            range_headings.Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].Weight = Excel.XlBorderWeight.xlThick;

            return row;
        }

        /// <summary>
        /// Writes one row per job, then the extra approved, totals, labels, paid and remaining rows
        /// and the contract summary, returning the last row written.
        /// </summary>
        private int printBody(Excel._Worksheet oSheet, int row, ArrayList list, object card)
        {

            Jobcard j = (Jobcard)card;
            // The order wrapper is looked up in the cached Orders by the card's id and supplies
            // the per-job stock entries used for the brick column.
            OrderWrapper orderW = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[j.id];

            // With the headings on row 7, the first job row is row 8.
            row++;
            double total = 0;
            double profit = 0, override_amount = 0;
            double total_fu = j.total_fu, total_wrap = 0;

            foreach (Jobs job in list)
            {

                //cartage for rubble
                foreach (Order_Stock orderStock in RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + job.id + " AND is_rubble = 1")) {
                    if ((double)orderStock.rubble_order - orderStock.quantity > 0) {
                        double actualCarAmount = (double)(orderStock.cartage + orderStock.price) / orderStock.quantity;
                        double vat = ((double)(((orderStock.cartage + orderStock.price) / orderStock.quantity)) / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(j);
                        vat = (double)Math.Round((decimal)vat, 2, MidpointRounding.AwayFromZero);
                        actualCarAmount += vat;
                        total_wrap += (actualCarAmount) * ((double)orderStock.rubble_order - orderStock.quantity);
                    }
                }


                double profitT = 0;
                double commT = 0, overrideT = 0;
                double rands_brick = 0;
                stock_as_is orderStock2 = (stock_as_is)orderW.stock[job.id];

                // The brick amount is the stock entry's per-unit rands_brick times the job
                // quantity, shown only when an entry exists, it is not profit-only and the job is
                // not FU; otherwise column C shows 0.
                if (orderStock2 != null && orderStock2.profit_only == 0 && job.fu == 0)
                {
                    rands_brick += (double)orderStock2.rands_brick * job.quantity;
                }

                // FU jobs get an " FU" suffix on the order number and their commission replaced by
                // the negative of the job's rands_brick, which the commission column then shows
                // because it is non-zero.
                if (job.fu == 1)
                {
                    total_fu += j.total_fu;

                    overrideT += (double)j.total_fu;

                    job.actual_comm = (double)(0 - job.rands_brick);

                    oSheet.Cells[row, 1] = job.order + " FU";
                }
                else
                {
                    oSheet.Cells[row, 1] = job.order;
                }

                oSheet.Cells[row, 2] = job.stock_code;
                oSheet.Cells[row, 3] = rands_brick;
                oSheet.Cells[row, 4] = job.rands_wastage_amount_in_rands;
                oSheet.Cells[row, 5] = job.rands_construction;
                oSheet.Cells[row, 6] = job.rands_funds;
                oSheet.Cells[row, 7] = job.rands_labour;
                oSheet.Cells[row, 8] = job.rands_cartage;

                // A non-zero actual commission takes precedence over the quoted rands_commission.
                if (job.actual_comm != 0)
                {
                    oSheet.Cells[row, 9] = job.actual_comm;
                    commT += (double)job.actual_comm;
                }
                else
                {
                    oSheet.Cells[row, 9] = job.rands_commission;
                    commT += (double)job.rands_commission;
                }

                oSheet.Cells[row, 10] = job.actual_override;
                override_amount += (double)job.actual_override;

                // Likewise a non-zero actual profit is shown in place of the quoted rands_profit.
                if ((double)job.actual_profit != 0)
                {
                    oSheet.Cells[row, 11] = job.actual_profit;

                    profitT += (double)job.actual_profit;

                }
                else
                {
                    oSheet.Cells[row, 11] = job.rands_profit;

                    profit += (double)job.rands_profit;

                    profitT += (double)job.rands_profit;
                }

                profit += (double)job.actual_profit;

                total += rands_brick + (double)job.rands_wastage_amount_in_rands + (double)job.rands_construction + (double)job.rands_funds + (double)job.rands_labour + (double)job.rands_cartage + commT + (double)job.actual_override + profitT;

                row++;
            }


            Microsoft.Office.Interop.Excel.Range range_subTotals = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 11]);

            range_subTotals.HorizontalAlignment = Excel.Constants.xlRight;
            range_subTotals.Font.Bold = true;
            oSheet.Cells[row, 2] = "EXTRA APPROVED";
            oSheet.Cells[row , 6] = j.balanced_remaining;

            oSheet.Cells[row, 9] = j.extra_approved == 1 ? j.approved_extra_amount : 0;
            oSheet.Cells[row, 10] = j.extra_approved == 1 ? j.override_amount - override_amount : 0;
            oSheet.Cells[row, 11] = j.extra_approved == 1 ? j.approved_extra_amount : 0;

            row++;

            // Totals sum from row 8 down through the extra approved row; with 3 jobs, the extra
            // row is 11 and this row is 12, giving =SUM(C8:C11).
            oSheet.Cells[row, 3] = "=SUM(C8:C" + (row-1) + ")";
            oSheet.Cells[row, 4] = "=SUM(D8:D" + (row - 1) + ")";
            oSheet.Cells[row, 5] = "=SUM(E8:E" + (row-1) + ")";
            oSheet.Cells[row, 6] = "=SUM(F8:F" + (row - 1) + ")";
            oSheet.Cells[row, 7] = "=SUM(G8:G" + (row - 1) + ")";
            oSheet.Cells[row, 8] = "=SUM(H8:H" + (row - 1) + ")";
            oSheet.Cells[row, 9] = "=SUM(I8:I" + (row - 1) + ")";
            oSheet.Cells[row, 10] = "=SUM(J8:J" + (row - 1) + ")";
            oSheet.Cells[row, 11] = "=SUM(K8:K" + (row - 1) + ")";

            row++;

            // The label row below the totals marks column C as ordered and columns D to K as paid.
            Microsoft.Office.Interop.Excel.Range range_totalsRow = oSheet.get_Range(oSheet.Cells[row, 3], oSheet.Cells[row, 11]);
            range_totalsRow.HorizontalAlignment = Excel.Constants.xlLeft;
            range_totalsRow.Borders.Weight = 2;
            range_totalsRow.Interior.Color = RaldeVikCache.getCache().RaldeVikWrapper.Colour1;
            range_totalsRow.Borders.LineStyle = Excel.Constants.xlSolid;

            int colum = 1;
            oSheet.Cells[row, colum++] = "";
            oSheet.Cells[row, colum++] = "";
            oSheet.Cells[row, colum++] = "ORDERED";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";
            oSheet.Cells[row, colum++] = "PAID";

            row++;

            // The paid figures come from every undeleted stock line on the order plus the card's
            // payment flags.
            ArrayList stockCollection = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE deleted = 'no' AND order_id = " + j.id);
            //STOCK SUPPLIERS

            double stock_supp = 0;

            double chequeFunds = 0;
            double chequeComm = 0;
            double chequeLabour = 0;
            double chequeOver = 0;
            double chequeCart = 0;

            // Each stock line's job is looked up in the cached Jobs by job_id, so it must be
            // present there.
            foreach (Order_Stock stock in stockCollection)
            {
                JobsWrapper jw = (JobsWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Jobs[stock.job_id];
                // Ordered non-rubble stock, or any non-rubble stock on an FU job, counts its
                // price, or the extra new price when both the extra price and the extra quantity
                // are positive.
                if ((stock.is_rubble == 0 && stock.ordered == 1) || (jw.job.fu == 1 && stock.is_rubble == 0))
                {
                    stock_supp += stock.extra_new_price > 0 && stock.extra_new_quantity > 0 ? stock.extra_new_price : stock.price;
                }
                else if (stock.is_rubble == 1)
                {
                    // Rubble counts the unit price times the rubble ordered; price 300 over
                    // quantity 10 with rubble_order 4 gives 120.
                    stock_supp += ((double)stock.price / stock.quantity) * stock.rubble_order;
                }
                // Cartage is added for every stock line, whichever branch applied.
                chequeCart += (double)stock.cartage;
            }

            if (j.override_paid == 1)
            {
                // When part of the override is paid the two subtractions reduce to the paid
                // amount: 1000 owed with 600 paid gives 400, then 1000 - 400 = 600.
                if (j.override_amount != j.override_paid_amount && j.override_paid_amount > 0)
                {
                    chequeOver = j.override_amount - j.override_paid_amount;
                    chequeOver = j.override_amount - chequeOver;
                }
                else
                {
                    chequeOver = j.override_amount;
                }
            }
            if (j.construction_paid == 1)
            {
                chequeFunds = j.total_construction;
            }

            //Sales Rep
            ArrayList salesRepPayments = RaldeVikCache.getCache().connect.retrieveAll(new Sales_Rep_Payments(),
                "WHERE deleted = '' AND sr_id = " + j.salesrepid + " AND jobcard = " + j.id);

            // Before the sales rep is invoiced, only advance payments with no recorded amount
            // count as paid commission; after invoicing, the card's total commission is used.
            if (j.sales_rep_invoiced == 0)
            {
                foreach (Sales_Rep_Payments payment in salesRepPayments)
                {
                    if (payment.advanced.Length > 0 && payment.amount.Length == 0 && j.sales_rep_invoiced == 0)
                    {
                        chequeComm += Convert.ToDouble(payment.advanced);
                    }
                }
            }
            else
            {
                chequeComm = j.total_com;
            }

            //labour
            ArrayList builderPaymentsCollection = RaldeVikCache.getCache().connect.retrieveAll(new Builder_Payments(), 
                "WHERE deleted = 'no' AND `order` = " + j.id);

            // Before the builder is invoiced, labour paid is the sum of builder payments;
            // afterwards it is read from the labour cell of the totals row, two rows above the
            // paid row.
            if (j.builder_invoiced == 0)
            {
                foreach (Builder_Payments payment in builderPaymentsCollection)
                {
                    chequeLabour += payment.payment;
                }
            }
            else {
                object resultLab = (oSheet.Cells[row - 2, 7] as Excel.Range).Value;

                chequeLabour += Convert.ToDouble(resultLab);
            }

            oSheet.Cells[row, 2] = "PAID";
            oSheet.Cells[row, 3] = stock_supp;
            oSheet.Cells[row, 5] = chequeFunds;
            // Funds paid is the card's total funds when funds_paid is set, otherwise 0.
            oSheet.Cells[row, 6] = j.funds_paid == 1 ? j.total_funds : 0;
            oSheet.Cells[row, 7] = chequeLabour;
            oSheet.Cells[row, 8] = chequeCart;
            oSheet.Cells[row, 9] = chequeComm;
            oSheet.Cells[row, 10] = j.override_paid == 1 ? chequeOver : 0;
            // Profit paid points at the totals row profit, so paid always equals the total there.
            oSheet.Cells[row, 11] = "=K" + (row - 2);
            
            row++;

            oSheet.Cells[row, 2] = "REMAINING";
            // Remaining formulas subtract from the totals row three rows up; numbers are written
            // with the invariant culture so decimals always use a period inside the formula text.
            oSheet.Cells[row, 3] = "=C" + (row - 3) + "+D" + (row - 3) + "-" + stock_supp.ToString(System.Globalization.CultureInfo.InvariantCulture);
            oSheet.Cells[row, 5] = "=E" + (row - 3) + "-" + chequeFunds.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Funds remaining repeat the total while unpaid and are 0 once paid.
            oSheet.Cells[row, 6] = j.funds_paid == 0 ? "=F" + (row - 3) : "0";

            oSheet.Cells[row, 7] = "=G" + (row - 3) + "-" + chequeLabour.ToString(System.Globalization.CultureInfo.InvariantCulture);
            oSheet.Cells[row, 8] = "=H" + (row - 3) + "-" + chequeCart.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Commission remaining adds the card's over-quote commission before subtracting
            // commission paid.
            oSheet.Cells[row, 9] = "=I" + (row - 3) + "+" + j.over_quote_com.ToString(System.Globalization.CultureInfo.InvariantCulture) + "-" + chequeComm.ToString(System.Globalization.CultureInfo.InvariantCulture);

            oSheet.Cells[row, 10] = j.override_paid == 0 ? j.override_amount : 0;
            oSheet.Cells[row, 11] = "0";

            Microsoft.Office.Interop.Excel.Range rangeRemRow = oSheet.get_Range(oSheet.Cells[row - 1, 2], oSheet.Cells[row, 2]);
            rangeRemRow.HorizontalAlignment = Excel.Constants.xlRight;
            rangeRemRow.Font.Bold = true;

            // Grid lines run from the first data row 8 down to the remaining row.
            Microsoft.Office.Interop.Excel.Range totalsPlusOff = oSheet.get_Range(oSheet.Cells[8, 1], oSheet.Cells[row, 11]);
            totalsPlusOff.Borders.Weight = 2;
            totalsPlusOff.Borders.LineStyle = Excel.Constants.xlSolid;

            // One blank row separates the table from the contract summary.
            row++;
            row++;

            oSheet.Cells[row, 3] = "TOTAL CONTRACT";
            oSheet.Cells[row, 4] = j.sale_price;

            row++;

            oSheet.Cells[row, 3] = "TOTAL COSTS";
            // TOTAL COSTS sums columns C to K of the totals row, six rows above; with 3 jobs this
            // is row 18 summing C12:K12.
            oSheet.Cells[row, 4] = "=ROUND(SUM(C" + (row - 6) + ":K" + (row - 6) + "), 2)";

            // The difference, contract price minus total costs, sits beside the contract row in
            // columns E and F.
            oSheet.Cells[row - 1, 5] = "DIFFERENCE";
            oSheet.Cells[row - 1, 6] = "=SUM(D" + (row - 1) + " - D" + row + ")";

            row++;

            oSheet.Cells[row, 3] = "TOTAL PAID";
            // TOTAL PAID sums columns C to K of the paid row, five rows above.
            oSheet.Cells[row, 4] = "=ROUND(SUM(C" + (row - 5) + ":K" + (row - 5) + "), 2)";

            row++;

            oSheet.Cells[row, 3] = "TOTAL PROFIT";
            // TOTAL PROFIT is contract minus total paid plus the profit cell of the paid row; with
            // 3 jobs that is D17 - D19 + K14.
            oSheet.Cells[row, 4] = "=ROUND(SUM(D" + (row - 3) + " - D" + (row - 1) + " + K" + (row - 6) + "), 2)";

            return row;
        }
    }
}
