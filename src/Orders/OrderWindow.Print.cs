/*
 * Writes an order's details into an Excel worksheet as a printable sheet, starting below the row
 * the caller passes in. A summary block of dates, metres, contract figures and commission comes
 * first, copied from the window's text boxes and labels into four labelled column pairs. A table
 * of ordered stock and a table of extra stock follow, each read from its grid. Cell formatting is
 * applied through Excel interop ranges as each part is written, and the method returns the next
 * free row so the caller can keep writing beneath it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using SELTEZA.Grid;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    public partial class OrderWindow
    {
        #region Order Print
        /// <summary>
        /// Takes the last row already used and returns the row after the final extra-stock line.
        /// For example, entering at 7 with three stock lines and two extra lines puts the headings
        /// on row 8, summary rows on 9 to 16, the stock heading on 19, stock rows on 20 to 22, the
        /// extra heading on 25 and extra rows on 26 and 27, and returns 28.
        /// </summary>
        private int printBodyPRINT(Excel._Worksheet oSheet, int row)
        {
            // Moves past the caller's last row so the section headings land on a fresh row.
            row++;

            // Each heading spans a column pair, and its text goes in the left cell because a
            // merged range shows only its top-left value. Columns 3, 6 and 9 stay empty as gaps
            // between the four groups.
            Excel.Range range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, 2]);
            range.Font.Bold = true;
            range.Font.Bold = true;
            range.MergeCells = true;
            range.Interior.Color = Color.LightGray;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 1] = "DATES";

            range = oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 5]);
            range.Font.Bold = true;
            range.Font.Bold = true;
            range.MergeCells = true;
            range.Interior.Color = Color.LightGray;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 4] = "SALVAGE METRES";

            range = oSheet.get_Range(oSheet.Cells[row, 7], oSheet.Cells[row, 8]);
            range.Font.Bold = true;
            range.Font.Bold = true;
            range.MergeCells = true;
            range.Interior.Color = Color.LightGray;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 7] = "CONTRACT/PROFITS";

            range = oSheet.get_Range(oSheet.Cells[row, 10], oSheet.Cells[row, 11]);
            range.Font.Bold = true;
            range.Font.Bold = true;
            range.MergeCells = true;
            range.Interior.Color = Color.LightGray;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 10] = "COMMISSION";

            // Uses fixed sheet rows 9 to 17 in the commission value column, not the current row,
            // so it lines up with the summary only when the headings sit on row 8.
            oSheet.get_Range(oSheet.Cells[9, 11], oSheet.Cells[17, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;

            // Each following row fills up to four label/value pairs, with the label in the left
            // column of a group and the form's current text in the right.
            row++;

            oSheet.Cells[row, 1] = "Contract date: ";
            oSheet.Cells[row, 2] = tbContractDate.Text;
            oSheet.Cells[row, 4] = "Actual Metres: ";
            oSheet.Cells[row, 5] = lblActualMetres.Text;
            oSheet.Cells[row, 7] = "Paving Total: ";
            oSheet.Cells[row, 8] = lblPavingTotal.Text;
            oSheet.Cells[row, 10] = "Paving: ";
            oSheet.Cells[row, 11] = lblPavingComm.Text;

            row++;

            oSheet.Cells[row, 1] = "Approval date: ";
            oSheet.Cells[row, 2] = tbApprovalDate.Text;
            oSheet.Cells[row, 4] = "Rep S Metres: ";
            oSheet.Cells[row, 5] = lblRepSMetres.Text;
            oSheet.Cells[row, 7] = "Extra Total: ";
            oSheet.Cells[row, 8] = lblExtraTotal.Text;
            oSheet.Cells[row, 10] = "Extra: ";
            oSheet.Cells[row, 11] = lblExtraComm.Text;

            row++;

            oSheet.Cells[row, 1] = "Bricks on site: ";
            oSheet.Cells[row, 2] = tbBricksOnSite.Text;
            oSheet.Cells[row, 4] = "Discount Given: ";
            oSheet.Cells[row, 5] = lblDiscountGiven.Text;
            oSheet.Cells[row, 7] = "Sale Price: ";
            oSheet.Cells[row, 8] = lblDSalePrice.Text;
            oSheet.Cells[row, 10] = "Over Quote: ";
            oSheet.Cells[row, 11] = lblOverQuote.Text;

            row++;

            oSheet.Cells[row, 1] = "Starting date: ";
            oSheet.Cells[row, 2] = tbStartingDate.Text;
            oSheet.Cells[row, 7] = "VAT: ";
            oSheet.Cells[row, 8] = lblVAT.Text;
            oSheet.Cells[row, 10] = "Extra %: ";
            // The extra percentage is printed only when its approval box is ticked; otherwise the
            // sheet shows 0 whatever the label holds.
            if (cbApproveExtraPercent.Checked)
            {
                oSheet.Cells[row, 11] = lblExtraPercent.Text;
            } //if
            else
            {
                oSheet.Cells[row, 11] = "0";
            }

            row++;

            oSheet.Cells[row, 1] = "Complete date: ";
            oSheet.Cells[row, 2] = tbCompletionDate.Text;
            // The SALES REP heading sits under the metres group, and the allocated rep's name is
            // merged and centred on the next row.
            range = oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 5]);
            range.Font.Bold = true;
            range.Font.Bold = true;
            range.MergeCells = true;
            range.Interior.Color = Color.LightGray;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 4] = "SALES REP";
            oSheet.Cells[row, 7] = "Contract Price: ";
            oSheet.Cells[row, 8] = lblContractPrice.Text;
            oSheet.Cells[row, 10] = "Total: ";
            oSheet.Cells[row, 11] = lblTotalComm.Text;

            row++;

            oSheet.Cells[row, 1] = "Pending until: ";
            oSheet.Cells[row, 2] = tbPendingUntil.Text;
            range = oSheet.get_Range(oSheet.Cells[row, 4], oSheet.Cells[row, 5]);
            range.MergeCells = true;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            oSheet.Cells[row, 4] = cbAllocatedToSalesRep.Text;
            oSheet.Cells[row, 7] = "Total Paid: ";
            oSheet.Cells[row, 8] = lblTotalPaid.Text;
            oSheet.Cells[row, 10] = "FU: ";
            oSheet.Cells[row, 11] = lblFu.Text;

            row++;

            oSheet.Cells[row, 1] = "Request date: ";
            oSheet.Cells[row, 2] = tbDueDate.Text;
            oSheet.Cells[row, 7] = "Total Outstanding: ";
            oSheet.Cells[row, 8] = lblTotalOPutstanding.Text;
            oSheet.Cells[row, 10] = "Total Override: ";
            oSheet.Cells[row, 11] = lblTotalOverride.Text;

            row++;

            // This is the last summary row; with headings on row 8 it is row 16, the bottom edge
            // that the fixed borders near the end assume.
            oSheet.Cells[row, 10] = "Total Construction: ";
            oSheet.Cells[row, 11] = LblTotalConstruction.Text;
            oSheet.Cells[row, 7] = "Deposit Paid: ";
            oSheet.Cells[row, 8] = lblDepositPaid.Text;

            // Three steps leave two blank rows between the summary and the stock table.
            row++;
            row++;
            row++;

            int i = 1;

            oSheet.Cells[row, i++] = "CODE";
            oSheet.Cells[row, i++] = "M2";
            oSheet.Cells[row, i++] = "WAST";
            oSheet.Cells[row, i++] = "DISC%";
            oSheet.Cells[row, i++] = "BAl DC %";
            oSheet.Cells[row, i++] = "BAL R";
            oSheet.Cells[row, i++] = "PER M2 R";
            oSheet.Cells[row, i++] = "SALE PRICE";

            // i ends one past the last heading written, so i - 1 is column 8 and the grey bold box
            // covers exactly the eight headings.
            range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, i - 1]);
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            range.Font.Bold = true;
            range.Borders.Weight = 2;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range.Interior.Color = Color.LightGray;

            row++;

            // The foreach casts each element to Jobs, so an element of another type throws
            // InvalidCastException.
            ArrayList ords = this.stockInOrderGrid.getObjectsForPrintAllDetails();
            int startRow = row;

            int j = 1;

            foreach (Jobs o in ords)
            {
                oSheet.Cells[row, j++] = o.stock_code;
                // Appending units turns quantities, percentages and prices into text cells, so
                // Excel will not add them up.
                oSheet.Cells[row, j++] = o.quantity + "m2";
                oSheet.Cells[row, j++] = o.wastage_quantity + "m2";
                oSheet.Cells[row, j++] = o.discount + "%";
                oSheet.Cells[row, j++] = o.balanced_to_percent + "%";
                oSheet.Cells[row, j++] = "R" + o.balanced_to_new_job_price;
                // The unit price goes through the cache's wrapper as a string rather than getting
                // an "R" prefix like the neighbouring rand columns.
                oSheet.Cells[row, j++] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(o.stock_to_order_price.ToString());
                oSheet.Cells[row, j++] = "R" + o.total_price;

                // The column counter resets so every order line starts in column 1.
                j = 1;
                row++;
            }

            // row - 1 is the last line written. With no lines it is the heading row, so the range
            // spans the heading and the blank row beneath it, and both get the thin border and
            // left alignment.
            range = oSheet.get_Range(oSheet.Cells[startRow, 1], oSheet.Cells[row - 1, 8]);
            range.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

            row++;
            row++;

            i = 1;

            oSheet.Cells[row, i++] = "CODE";
            oSheet.Cells[row, i++] = "QUANT";
            oSheet.Cells[row, i++] = "PER M2 R";
            oSheet.Cells[row, i++] = "SALE PRICE";

            range = oSheet.get_Range(oSheet.Cells[row, 1], oSheet.Cells[row, i - 1]);
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
            range.Font.Bold = true;
            range.Borders.Weight = 2;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range.Interior.Color = Color.LightGray;

            row++;

            ArrayList extraJobs = this.ExtraStockInOrder_grid.getObjectsForPrintAllDetails();
            startRow = row;

            j = 1;

            // Extra stock uses four columns, and its sale price column shows rands_brick rather
            // than total_price as in the table above.
            foreach (Jobs o in extraJobs)
            {
                oSheet.Cells[row, j++] = o.stock_code;
                oSheet.Cells[row, j++] = o.quantity.ToString();
                oSheet.Cells[row, j++] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(o.stock_to_order_price.ToString());
                oSheet.Cells[row, j++] = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(o.rands_brick.ToString());

                j = 1;
                row++;
            }
            // The same corner rule as the stock table applies: an empty extra grid frames the
            // heading and the blank row below it.
            range = oSheet.get_Range(oSheet.Cells[startRow, 1], oSheet.Cells[row - 1, 4]);
            range.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

            // This runs after every heading is written, so any heading on row 9 or below loses the
            // centring set earlier, including the SALES REP heading and both table headings.
            oSheet.get_Range(oSheet.Cells[9, 1], oSheet.Cells[row, 11]).HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
            // These boxes frame the dates, metres, contract and commission groups on fixed rows 8
            // to 16, matching the written block only when it began on row 8.
            range = oSheet.get_Range(oSheet.Cells[8, 1], oSheet.Cells[15, 2]);
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range = oSheet.get_Range(oSheet.Cells[8, 1], oSheet.Cells[16, 2]);
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range = oSheet.get_Range(oSheet.Cells[8, 4], oSheet.Cells[16, 5]);
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range = oSheet.get_Range(oSheet.Cells[8, 7], oSheet.Cells[16, 8]);
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range = oSheet.get_Range(oSheet.Cells[8, 10], oSheet.Cells[16, 11]);
            range.Borders.Weight = 1;
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

            // The caller continues writing from this row, which is one past the last extra line,
            // or one past the extra heading when that grid is empty.
            return row;
        }
        #endregion
    }
}
