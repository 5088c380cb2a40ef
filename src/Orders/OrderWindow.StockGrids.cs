/*
 * Sets up the columns of two grids in the order window and handles adding stock to the order. One
 * grid lists residential stock lines and the other lists extra stock lines, and both show `Jobs`
 * objects. Columns appear in the order they are added. Several columns are included only when the
 * cached employee permission flags are 1 at the moment the grid is initialised. The add button
 * checks the selected item's special expiry and opens a modal `AddStock` dialog. It then copies
 * the window's running totals into the overview text boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RaldeVik.DAO.reportDAO;
using RaldeVik.DAO.stockDAO;
using RaldeVik.Dialog.Client;
using RaldeVik.Dialog.Quotes;
using RaldeVik.Objects;
using SELTEZA.Grid;
using RaldeVik.DAO.jobDAO;
using RaldeVik.Cache;
using RaldeVik.Dialog;
using RaldeVik.DAO.customerDAO;
using RaldeVik.DAO.jobcardDAO;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {

        #region Initializers
        /// <summary>
        /// Each cell casts the wrapped object to `Jobs`, so any other row type would throw an
        /// `InvalidCastException` when drawn. Permission flags are read once here, so changing them
        /// later leaves the columns as they were built.
        /// </summary>
        public void initialiseStockinOrderGrid()
        {
            stockInOrderGrid.initialize("ResidentialStock");
            SELTEZAColumnStyle colStg = stockInOrderGrid.addColumn("FU", 24);
            colStg.fixedWidth = true;
            // Draws a small square with empty text. It is tomato when `fu` is 1 and transparent
            // for any other value, including 0.
            colStg.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                Jobs j = (Jobs)wrap.getObject();
                Brush c = Brushes.Transparent;
                if (j.fu == 1)
                    c = Brushes.Tomato;

                SELTEZAColumnStyle.paintSquareText(g, bounds, 6, c, "", backBrush, foreBrush);
            };

            colStg = stockInOrderGrid.addColumn("CODE", 250);
            colStg.fixedWidth = true;
            // Every row gets the same empty sort key, so this column gives sorting nothing to tell
            // rows apart. The M2, Wastage and Discount columns below do the same.
            colStg.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                return "";
            };
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                return ((Jobs)wrap.getObject()).stock_code.ToString();
            };
            
            colStg = stockInOrderGrid.addColumn("M2", 60);
            colStg.fixedWidth = true;
            colStg.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                return "";
            };
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                // A quantity of 12 shows as "12m2". The unit is appended with no space.
                return ((Jobs)wrap.getObject()).quantity.ToString() + "m2";
            };

            colStg = stockInOrderGrid.addColumn("Wastage", 60);
            colStg.fixedWidth = true;
            colStg.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                return "";
            };
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                return ((Jobs)wrap.getObject()).wastage_quantity.ToString() + "m2";
            };

            colStg = stockInOrderGrid.addColumn("Discount %", 70);
            colStg.fixedWidth = true;
            colStg.DelegateToSortingString = delegate(ObjectWrapper wrap)
            {
                return "";
            };
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                // The `fu` flag overrides the discount. For example, a discount of 10 with `fu` 0
                // shows "10%", while the same row with `fu` 1 shows "NA". The two columns after
                // this apply the same rule.
                string extra = "";
                Jobs j = (Jobs)wrap.getObject();
                extra = j.discount + "%";
                if (j.fu == 1)
                    extra = "NA";

                return extra;
            };

            colStg = stockInOrderGrid.addColumn("Bal DC%", 60);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();
                string extra = j.balanced_to_percent + "%";
                if (j.fu == 1)
                    extra = "NA";

                return extra;
            };

            colStg = stockInOrderGrid.addColumn("Balanced Price", 70);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();
                // Shows "R" followed by the raw value with no rand formatting. A price of 1500.5
                // shows as "R1500.5".
                string extra = "R" + j.balanced_to_new_job_price;
                if (j.fu == 1)
                    extra = "NA";

                return extra;
            };

            colStg = stockInOrderGrid.addColumn("Per M2 R", 100);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();

                // Unlike the "R"-prefixed columns, this value is sent through `returnPriceInRands`
                // as a string. The two styles can therefore show the same amount differently.
                return Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.stock_to_order_price.ToString()).ToString();
            };

            colStg = stockInOrderGrid.addColumn("Selling Price R", 70);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();

                return "R" +  j.total_price;
            };

            // The cost-breakdown columns from here to Override each check `can_view_order_info`
            // separately. Only the value 1 adds a column. For any other value the column is left
            // out and the later columns shift left, so column positions depend on the employee.
            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Labour R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.rands_labour;
                };
            }

                // Brick R is added for every employee, whatever the permission flags.
                colStg = stockInOrderGrid.addColumn("Brick R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.rands_brick;
                };

            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Wastage R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.rands_wastage_amount_in_rands;
                };
            }

            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Cartage R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.rands_cartage;
                };
            }

            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Funds R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.rands_funds;
                };
            }

            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Const R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.rands_construction;
                };
            }


            // Commission here comes from `actual_comm`. The extra stock grid uses
            // `rands_commission` and a different permission flag.
            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Comm R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.actual_comm;
                };
            }

            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = stockInOrderGrid.addColumn("Override R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.actual_override;
                };
            }

            // Profit is gated by `can_view_profit`, not `can_view_order_info`, so an employee may
            // see profit without the cost breakdown, or the reverse.
            if (Cache.RaldeVikCache.getCache().employee.can_view_profit == 1)
            {
                colStg = stockInOrderGrid.addColumn("Prof R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return "R" + j.actual_profit;
                };
            }

            // A trailing column with zero width and empty text for every row.
            colStg = stockInOrderGrid.addColumn("", 0);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();

                return "";
            };
        }

        

        /// <summary>
        /// Sets up the extra stock grid in the same way, with fewer columns. Here the selling price
        /// comes from `rands_brick` through `returnPriceInRands`, and labour is shown raw with no
        /// "R". Commission uses `can_view_comm` instead of `can_view_order_info`.
        /// </summary>
        private void initialiseExtraStockGrid()
        {
            ExtraStockInOrder_grid.initialize("ExtraStock");
            SELTEZAColumnStyle colStg = ExtraStockInOrder_grid.addColumn("FU", 24);
            colStg.fixedWidth = true;
            colStg.DelegatePaint = delegate(ObjectWrapper wrap, Graphics g, Rectangle bounds, Brush backBrush, Brush foreBrush)
            {
                Jobs j = (Jobs)wrap.getObject();
                Brush c = Brushes.Transparent;
                if (j.fu == 1)
                    c = Brushes.Tomato;

                SELTEZAColumnStyle.paintSquareText(g, bounds, 6, c, "", backBrush, foreBrush);
            };
            colStg = ExtraStockInOrder_grid.addColumn("Code", 200);
            colStg.fixedWidth = true;
            // `stock_code` is returned as it is. If it is null, the cell gets a null display
            // string.
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap) { Jobs j = (Jobs)wrap.getObject(); return j.stock_code; };

            colStg = ExtraStockInOrder_grid.addColumn("Quantity", 50);
            colStg.fixedWidth = true;
            // The quantity carries no unit suffix here, unlike the residential grid's "m2".
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap) { Jobs j = (Jobs)wrap.getObject(); return j.quantity.ToString(); };

            colStg = ExtraStockInOrder_grid.addColumn("Per M2 R", 100);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();

                return Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.stock_to_order_price.ToString()).ToString();
            };

            colStg = ExtraStockInOrder_grid.addColumn("Selling Price R", 100);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                Jobs j = (Jobs)wrap.getObject();

                return Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.rands_brick.ToString()).ToString();
            };

            if (Cache.RaldeVikCache.getCache().employee.can_view_order_info == 1)
            {
                colStg = ExtraStockInOrder_grid.addColumn("Labour R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return j.rands_labour.ToString();
                };
            }
            // Commission and profit below use `returnPriceInRands` on `rands_commission` and
            // `rands_profit`. The residential grid instead uses `actual_comm` and `actual_profit`
            // with an "R" prefix.
            if (Cache.RaldeVikCache.getCache().employee.can_view_comm == 1)
            {
                colStg = ExtraStockInOrder_grid.addColumn("Comm R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.rands_commission.ToString());
                };
            }
            if (Cache.RaldeVikCache.getCache().employee.can_view_profit == 1)
            {
                colStg = ExtraStockInOrder_grid.addColumn("Prof R", 60);
                colStg.fixedWidth = true;
                colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
                {
                    Jobs j = (Jobs)wrap.getObject();

                    return Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(j.rands_profit.ToString());
                };
            }

            // A trailing blank column, 60 wide, with empty text on every row.
            colStg = ExtraStockInOrder_grid.addColumn("", 60);
            colStg.fixedWidth = true;
            colStg.DelegateToDisplayString = delegate(ObjectWrapper wrap)
            {
                return "";
            };
            
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing if no stock item is selected. Otherwise it may open the add dialog and then
        /// refreshes the overview totals.
        /// </summary>
        private void btn_add_Click(object sender, EventArgs e)
        {
            if (stockSelected == null)
                return;

            #region Check special expiry

            // `un` is 2 when the street type text is exactly "Residential" and 1 for any other
            // text, including empty. The value is passed on to `AddStock`.
            int un = 1;
            if (cb_street_type.Text == "Residential")
                    un = 2;

            // Either special flag triggers the expiry check. The comparison is strictly less than
            // today, so an item expiring today can still be added. A null `special_expires`
            // converts to `DateTime.MinValue` and counts as expired. A string that cannot be
            // parsed throws a `FormatException`.
            if (stockSelected.special == 1 || stockSelected.brick_only_special == 1)
            {
                    if (Convert.ToDateTime(stockSelected.special_expires) < DateTime.Today)
                    {
                        MessageBox.Show("This Item is on special and special has expired. Please change either expiry date or mark as not special anymore");
                        return;
                    }
            }

            #endregion
            // `ShowDialog` blocks until the dialog closes, so the refresh below sees whatever the
            // dialog left in the totals fields. The window itself is passed to the dialog, giving
            // it a reference back to this form.
            AddStock newStock = new AddStock(stockSelected, this, stockType, un);
            newStock.ShowDialog();
          

            // The boxes are refreshed every time the dialog closes, even if nothing was added. M2
            // to pave is shown raw. The other values, including the extra quantity, go through
            // `returnPriceInRands`.
            tb_ovTotalExcl.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalRtotalExl.ToString());
            tb_ovTotalIncl.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalRtotalInc.ToString());
            tb_ovExtraR.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalextraPrice.ToString());
            tb_ovM2SoldAt.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalmPrice.ToString());
            tb_ovM2toPave.Text = TotalmtoPave.ToString();
            tb_ovQuantityExtra.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(TotalextraQ.ToString());
        }
        
        /// <summary>
        /// Stores the variation-order quantity and price on the current order, so `order` must not
        /// be null. Only the price is shown, on the label. The quantity is stored but not displayed
        /// here.
        /// </summary>
        public void setVOandPrice(double VO, double VOPrice)
        {
            order.vo_price = VOPrice;
            order.vo_quantity = VO;

            lblVOPrc.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(VOPrice.ToString());
        }
        #endregion
    }
}
