/*
 * Works out how a paving order's sale price is split between commission, override, profit, funds
 * and construction, and moves discounted stock jobs between discount tiers so the split comes out
 * even. It runs in sequence on the form's jobs list: it first removes any queued jobs, then totals
 * what each job was priced with, and then compares that with the real cost of the order's
 * stock-to-order rows to get a surplus or a shortfall called track. A positive track moves stock
 * jobs to a lower discount tier and a negative one moves them to a higher tier. The totals are
 * then rebuilt from each job's actual figures, and the leftover track is shared between
 * commission, override and profit. Labels are filled, the remainder goes to funds, save() is
 * called, and the cached order is read back for the balanced total.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RaldeVik;
using RaldeVik.Objects;
using RaldeVik.Construction;
using RaldeVik.Cache;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {

        #region Stock Balance


        #region OldBalanceMethod
        /// <summary>
        /// Runs the whole balance on button press; it reads and writes form fields, the jobs list
        /// and the cache, and saves jobs and stock rows as it goes.
        /// </summary>
        private void OldBalanceButton()
        {

            // The approval box is enabled here, but a negative final track disables it again
            // further down and forces it on.
            timer1.Stop();
            cbApproveExtraPercent.Enabled = true;
            btnbalance.BackColor = Color.Transparent;

            // Follow-up jobs (fu == 1) are left out of the balance; their sold-at amounts are only
            // used for this early price warning.
            double fundsTotal = 0;
            #region Fee
            foreach(Jobs job in jobs)
            {
                if(job.fu == 1)
                {
                    fundsTotal += job.actual_sold_at;
                }
            }


            if(Convert.ToDouble(lblContractPrice.Text) < Convert.ToDouble(tb_ovTotalIncl.Text) - fundsTotal)
            {
                MessageBox.Show("Contract price is less than Stock to be ordered. Attempting to balance");
            }

            // Queued removals are soft-deleted in the database only for a saved order; an unsaved
            // order (id 0) has no rows to mark.
            if(order.id > 0)
            {
                foreach(Jobs j in jobsToRemove)
                {
                    // Deletion is marked with a timestamp string; the queries below treat rows
                    // with deleted = 'no' as live.
                    j.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RaldeVikCache.getCache().connect.save(j);

                    // The job's live stock-to-order rows are soft-deleted as well, so they no
                    // longer count in the order-stock totals below.
                    foreach(Order_Stock stockItem in RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + j.id + " AND deleted = 'no'"))
                    {
                        stockItem.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        RaldeVikCache.getCache().connect.save(stockItem);
                    }

                    // The job is also dropped from the cached job map and from the cached order's
                    // job map, so later cache reads (such as the balanced total at the end) no
                    // longer see it.
                    RaldeVikCache.getCache().RaldeVikWrapper.Jobs.Remove(j.id);

                    OrderWrapper orderWrapper = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[this.order.id];
                    if (orderWrapper != null)
                    {
                        orderWrapper.Jobs.Remove(j.id);
                    }
                }
            }
            btnInvoiceBuilder.Enabled = true;
            lblPavingTotal.Text = tb_ovM2SoldAt.Text;
            lblExtraTotal.Text = tb_ovExtraR.Text;
            
            #endregion

            btnInvoiceSalesRep.Enabled = true;
            btnPayOverride.Enabled = true;
            // Running totals for the first pass; they are taken from the figures each job was
            // priced with and are later rebuilt from the balanced figures.
            double commissionTotal = 0;
            double fundsTotal2 = 0;
            double overrideTotal = 0;
            double constructionTotal = 0;
            double labourTotal = 0;
            double profitTotal = 0;
            double deliveryCost = 0;
            double stockOrderTotal = 0;
            double stockOrderLabour = 0;
            double stockPriceTotal = 0;
            double stockToOrderTotal = 0;
            double salvageMetres = 0;
            double feeExtra = 0;
            double cartage = 0;
            // Collects the follow-up jobs so their stock-to-order rows can be told apart from
            // those of normal jobs.
            ArrayList fu = new ArrayList();
            int stocktype = 0;

            foreach (Jobs job in jobs)
            {
                if (job.fu == 0)
                {

                    // On a saved order, a job without an id is saved first and its new id copied
                    // back, so the job_id lookups and saves below can find it.
                    if (order.id > 0 && job.id == 0)
                    {
                        Jobs j = (Jobs)RaldeVikCache.getCache().connect.save(job);
                        j.order = order.id;
                        j.deleted = "no";
                        job.id = j.id;
                    }

                    cartage += job.rands_cartage;
                    commissionTotal += job.rands_commission;
                    fundsTotal2 += job.rands_funds;
                    overrideTotal += job.rands_override;
                    constructionTotal += job.rands_construction;
                    labourTotal += job.rands_labour;
                    profitTotal += job.rands_profit;
                    // Stock type 1 jobs are the discountable stock; their discount is copied into
                    // balanced_to_percent as the starting tier. If track later comes out at
                    // exactly zero, this value is the one that stays.
                    if (job.stock_type == 1)
                    {
                        salvageMetres += job.quantity;
                        stockPriceTotal += job.stock_to_order_price;
                        stocktype += 1;
                        job.balanced_to_percent = (int)job.discount;
                    }

                    // feeExtra is what the jobs charge for stock: the per-unit rands_brick times
                    // quantity plus wastage, for example 12 × (40 + 2) = 504.
                    StockWrapper stock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                    if (stock != null)
                    {
                        feeExtra += (stock.stock.rands_brick*(job.quantity + job.wastage_quantity));
                    }

                }
                else
                {
                    fu.Add(job);
                }

                // Every saved job, follow-up or not, gets one stock_as_is snapshot of its stock
                // record; the count check stops a second one being written on a later balance.
                if (job.id > 0)
                {
                    StockWrapper stock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                    if (stock != null)
                    {
                        if (RaldeVikCache.getCache().connect.retrieveAll(new stock_as_is(), "WHERE job_id = " + job.id).Count == 0)
                        {
                            stock_as_is sa = RaldeVikCache.getCache().RaldeVikWrapper.returnstockasis(stock.stock);
                            sa.job_id = job.id;
                            RaldeVikCache.getCache().connect.save(sa);
                        }
                    }
                }
            }

            // These rows hold what the stock really costs to order; for an unsaved order the id is
            // 0 and the query is expected to return nothing.
            ArrayList orderStock = RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE deleted = 'no' AND order_id = " + order.id);


            // With no stock rows the balance still runs, so stock cost and cartage fall back to
            // what the jobs charged (see the unsaved-order branch below).
            if (orderStock.Count == 0)
            {
                if (order.id > 0)
                {
                    MessageBox.Show("Please setup Stock to Order to balance correct");
                }
                else
                {
                    MessageBox.Show("Please setup Stock to Order after save to balance correct\n******Figures will show higher because Order has not been saved******");
                }
            }
            else
            {
                foreach (Order_Stock os in orderStock)
                {
                    // Rows flagged for removal from stock to order are skipped completely.
                    if (os.remove_from_stock_to_order == 0)
                    {

                        // A row whose job_id belongs to a follow-up job is not a normal stock
                        // cost; it goes to deliveryCost in the else branch.
                        bool stockProcessed = true;
                        foreach (Jobs j in fu)
                        {
                            if (j.id == os.job_id)
                            {
                                stockProcessed = false;
                            }
                        }
                        if (stockProcessed)
                        {
                            StockWrapper stock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[os.stock_id];
                            int rubble = 0;
                            if (stock != null && stock.stock.rubble == 1)
                            {
                                rubble = 1;
                            }
                            // A row counts as rubble if either its own flag or its stock record's
                            // rubble flag is set; plain rows add their full price and cartage.
                            if (os.is_rubble == 0 && rubble == 0)
                            {
                                stockOrderLabour += os.price;
                                stockOrderTotal += os.cartage;
                            }
                            else
                            {
                                double stockToOrder = os.rubble_order;
                                // For rubble, rubble_order is the amount ordered and quantity the
                                // amount needed. If more was ordered, cartage is prorated to the
                                // quantity needed, and the per-unit cost plus VAT goes to
                                // deliveryCost. A zero quantity or rubble_order gives infinity or
                                // NaN here, not an exception.
                                if (stockToOrder - os.quantity > 0)
                                {
                                    stockOrderLabour += os.price;
                                    stockOrderTotal += (os.cartage / stockToOrder) * os.quantity;

                                    deliveryCost += (os.cartage + os.price) / os.quantity;
                                    // VAT is the per-unit cost times the percentage from
                                    // returnVAT, rounded to cents through decimal with midpoints
                                    // rounded away from zero.
                                    double vat = ((os.cartage + os.price) / os.quantity) / 100 * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order);
                                    vat = (double)Math.Round((decimal)vat, 2, MidpointRounding.AwayFromZero);
                                    deliveryCost += vat;
                                }
                                else
                                {
                                    // When less is ordered than needed, price and cartage are
                                    // scaled down to the ordered share: price 600, quantity 10,
                                    // rubble_order 4 gives 600 − 60 × 6 = 240.
                                    stockOrderLabour += os.price - (os.price / os.quantity) * (os.quantity - stockToOrder);
                                    stockOrderTotal += os.cartage - (os.cartage / os.quantity) * (os.quantity - stockToOrder);
                                }

                            }
                        }
                        else
                        {
                            // Follow-up stock is charged in full, with VAT at the returnVAT
                            // percentage (price 800 plus cartage 200 at 15 gives 150), and later
                            // taken off commission through fuExtra.
                            deliveryCost += (os.cartage + os.price);
                            double vat = ((os.price + os.cartage) / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order);
                            vat = (double)Math.Round((decimal)vat, 2, MidpointRounding.AwayFromZero);
                            deliveryCost += vat;
                        }
                    }
                }
            }

            // Profit on cartage is cartage charged minus cartage cost; profit on stock is what the
            // jobs charged for stock (feeExtra) minus what ordering it costs.
            double cartageProfit = cartage - stockOrderTotal;
            double stockToOrderProfit = feeExtra - stockOrderLabour;
            // An unsaved order has no stock rows, so both profits are zeroed and the costs set
            // equal to what was charged; the sale price comes from the display label.
            if (order.id == 0)
            {
                stockToOrderProfit = 0;
                stockOrderLabour = feeExtra;
                order.sale_price = Convert.ToDouble(lblDSalePrice.Text);
                cartageProfit = 0;
                stockOrderTotal = cartage;
            }



            double totalProfit = 0;
            // A positive profit is added to both profitTotal and totalProfit, and the cost is
            // reset to the charged amount. In track these cancel, so track always takes off the
            // larger of charged and real cost. For example, cartage 500 against a cost of 300
            // takes off 500 + 200 − 200 = 500.
            if (cartageProfit > 0)
            {
                stockOrderTotal = cartage;
                order.cartage_profit = cartageProfit;
                totalProfit = cartageProfit;
                profitTotal += cartageProfit;
            }
            else
            {
                cartageProfit = 0;
            }

            if (stockToOrderProfit > 0)
            {
                stockOrderLabour = feeExtra;
                totalProfit += stockToOrderProfit;
                profitTotal += stockToOrderProfit;
            }
            else
            {
                stockToOrderProfit = 0;
            }
            // Reads the label's sale price again when no stock labour is left on an unsaved order.
            if (stockOrderLabour == 0 && order.id == 0)
            {
                order.sale_price = Convert.ToDouble(lblDSalePrice.Text);
            }
            // track is what remains of the sale price after every share and cost is taken off;
            // positive means a surplus and negative means a shortfall.
            double track = order.sale_price - commissionTotal - fundsTotal2 - overrideTotal - constructionTotal - labourTotal - profitTotal - stockOrderLabour - stockOrderTotal + totalProfit;

            // A surplus is given back by moving discounted stock jobs to lower discount tiers,
            // which raises their price.
            if (track > 0)
            {
                ArrayList _jobs = new ArrayList();

                foreach (Jobs j in jobs)
                {
                    if (j.stock_type == 1 && j.discount > 0 && j.fu == 0)
                    {
                        _jobs.Add(j);
                        break;
                    }
                }
                if (_jobs.Count == 0)
                {
                    foreach (Jobs j in jobs)
                    {
                        j.actual_comm = j.rands_commission;
                        j.actual_override = j.rands_override;
                        j.actual_profit = j.rands_profit;
                    }
                }

                // Every job is reset to its priced shares and total price before tier changes, so
                // each balance starts from the same base rather than from a previous balance.
                foreach (Jobs job in jobs)
                {
                    job.actual_comm = job.rands_commission;
                    job.actual_override = job.rands_override;
                    job.actual_profit = job.rands_profit;
                    job.balanced_to_percent = (int)job.discount;
                    job.balanced_to_new_job_price = job.total_price;
                    if (job.stock_type == 1 && job.fu == 0)
                    {
                        // count picks the pricing row one tier below the job's discount. Row i is
                        // the 5 × i percent tier (row 0 is 0%), so 5% starts at row 0, 10% at row
                        // 1 and 15% at row 2.
                        int count = 0;
                        if (job.balanced_to_percent > 0)
                        {
                            if (job.balanced_to_percent == 5)
                            {
                                count = 0;
                            }
                            else if (job.balanced_to_percent == 10)
                            {
                                count = 1;
                            }
                            else if (job.balanced_to_percent == 15)
                            {
                                count = 2;
                            }

                            StockWrapper stock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                            if (stock != null)
                            {

                                SupplierWrapper supplier = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[stock.stock.supplier];
                                // Tiers are changed only for residential orders whose stock
                                // supplier is neither id 1 nor coded with an EXT prefix; other
                                // jobs keep their discount.
                                if (supplier.supplier.supplier_id != 1 && !supplier.supplier.supplier_code.StartsWith("EXT") && cb_street_type.Text == "Residential")
                                {


                                    // The second element returned by the price calculator is the
                                    // list of tier rows. Each row is a string array whose column 1
                                    // is the per-unit price, and columns 8, 9 and 10 feed
                                    // commission, override and profit.
                                    ArrayList Pricing = (ArrayList)priceCalculator.returnObjectsToGridForStock(stock.stock)[1];

                                    decimal ob_station;
                                    ob_station = 0;
                                    // Rows are tried from the nearest lower tier downwards, each
                                    // one dearer than the last.
                                    for (int i = count; i > -1; i--)
                                    {
                                        string[] Price = (string[])Pricing[i];

                                        double cost_with_discount = Convert.ToDouble(Price[1]) * job.quantity;

                                        // A row is taken only if its price fits within the current
                                        // price plus the remaining surplus. For example, a 10% job
                                        // at 9000 with track 800 takes the 5% row at 9500 (track
                                        // falls to 300) and then rejects the 0% row at 10000,
                                        // since 10000 > 9800.
                                        if (cost_with_discount <= job.balanced_to_new_job_price + track)
                                        {
                                            // Reaching the row whose label matches the job's own
                                            // discount stops the walk, leaving the job at the last
                                            // tier taken.
                                            if ((((int)job.discount == 5) && Price[0] == "5%") || ((int)job.discount == 10 && Price[0] == "10%") || ((int)job.discount == 15 && Price[0] == "15%"))
                                            {
                                                break;
                                            }

                                            // ob_station is the price step from the previous tier,
                                            // and track drops by that step.
                                            ob_station = ((decimal)cost_with_discount - (decimal)job.balanced_to_new_job_price);
                                            job.balanced_to_new_job_price = cost_with_discount;
                                            // Shares are per-unit column values times quantity,
                                            // passed through returnPriceInRands and parsed back to
                                            // a number.
                                            job.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[10]) * job.quantity).ToString()));
                                            job.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[8]) * job.quantity).ToString()));
                                            job.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[9]) * job.quantity).ToString()));
                                            // Row 0 is the lowest tier, so reaching it ends the
                                            // walk at 0%.
                                            if (i == 0)
                                            {
                                                track -= (double)ob_station;
                                                job.balanced_to_percent = 0;
                                                break;
                                            }

                                            if (i == 1)
                                            {
                                                track -= (double)ob_station;
                                                job.balanced_to_percent = 5;
                                            }

                                            if (i == 2)
                                            {
                                                track -= (double)ob_station;
                                                job.balanced_to_percent = 10;
                                                count = i;
                                            }
                                            // Only jobs that already have an id are saved; unsaved
                                            // jobs keep the new tier in memory.
                                            if (job.id > 0)
                                            {
                                                RaldeVikCache.getCache().connect.save(job);
                                            }
                                        }
                                    }

                                }

                                }
                        }
                    }
                }
            }
            else if (track < 0)
            {


                // A shortfall is covered by moving discounted stock jobs to higher discount tiers,
                // which lowers their price. The steps mirror the surplus pass.
                ArrayList _jobs = new ArrayList();

                foreach (Jobs j in jobs)
                {
                    if (j.stock_type == 1 && j.fu == 0 && j.discount < 15 && j.fu == 0)
                    {
                        _jobs.Add(j);
                        break;
                    }
                }
                if (_jobs.Count == 0)
                {
                    foreach (Jobs j in jobs)
                    {
                        j.actual_comm = j.rands_commission;
                        j.actual_override = j.rands_override;
                        j.actual_profit = j.rands_profit;
                    }
                }



                foreach (Jobs job in jobs)
                {
                    job.actual_comm = job.rands_commission;
                    job.actual_override = job.rands_override;
                    job.actual_profit = job.rands_profit;
                    job.balanced_to_percent = (int)job.discount;
                    job.balanced_to_new_job_price = job.total_price;
                    if (job.stock_type == 1 && job.fu == 0)
                    {
                        int count = 0;
                        // Jobs already at 15% cannot go higher. count picks the next tier up: 0%
                        // starts at row 1, 5% at row 2 and 10% at row 3.
                        if (job.balanced_to_percent < 15)
                        {
                            if (job.balanced_to_percent == 0)
                            {
                                count = 1;
                            }
                            else if (job.balanced_to_percent == 5)
                            {
                                count = 2;
                            }
                            else if (job.balanced_to_percent == 10)
                            {
                                count = 3;
                            }

                            StockWrapper stock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                            if (stock != null)
                            {

                                SupplierWrapper supplier = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[stock.stock.supplier];
                                if (supplier.supplier.supplier_id != 1 && !supplier.supplier.supplier_code.StartsWith("EXT") && cb_street_type.Text == "Residential")
                                {

                                    ArrayList Pricing = (ArrayList)priceCalculator.returnObjectsToGridForStock(stock.stock)[1];

                                    decimal ob_station;
                                    ob_station = 0;
                                    // Rows are tried upwards towards row 3 (15%), each one cheaper
                                    // than the last.
                                    for (int i = count; i <= 3; i++)
                                    {
                                        string[] Price = (string[])Pricing[i];

                                        double cost_with_discount = Convert.ToDouble(Price[1]) * job.quantity;

                                        // Because track is negative, a row is taken only if its
                                        // price drop covers the whole remaining shortfall. For
                                        // example, a 0% job at 10000 with track −400 takes row 1
                                        // at 9500: ob_station is −500 and track becomes 100. Once
                                        // track stops being negative, the remaining rows are
                                        // skipped.
                                        if (cost_with_discount <= job.balanced_to_new_job_price + track && track < 0)
                                        {
                                            // As in the upward pass, the difference is taken from
                                            // the job's price at the previous tier, so each tier
                                            // only takes its own step off track.
                                            ob_station = ((decimal)cost_with_discount - (decimal)job.balanced_to_new_job_price);
                                            job.balanced_to_new_job_price = cost_with_discount;


                                            job.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[10]) * job.quantity).ToString()));
                                            job.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[8]) * job.quantity).ToString()));
                                            job.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[9]) * job.quantity).ToString()));

                                            if (i == 1)
                                            {
                                                track -= (double)ob_station;
                                                job.balanced_to_percent = 5;
                                            }

                                            if (i == 2)
                                            {
                                                track -= (double)ob_station;
                                                job.balanced_to_percent = 10;
                                            }

                                            if (i == 3)
                                            {
                                                track -= (double)ob_station;
                                                job.balanced_to_percent = 15;
                                            }
                                            if (job.id > 0)
                                            {
                                                RaldeVikCache.getCache().connect.save(job);
                                            }
                                        }
                                        else if (i == 3 && track < 0 && i == 3)
                                        {
                                            // When row 3 is reached and no row has covered the
                                            // shortfall, the job is put on the 15% row's price and
                                            // shares without the fit check. Track is moved by
                                            // ob_station, which still holds the last step taken,
                                            // or zero if none was taken.
                                            job.balanced_to_new_job_price = cost_with_discount;
                                            job.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[10]) * job.quantity).ToString()));
                                            job.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[8]) * job.quantity).ToString()));
                                            job.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(Price[9]) * job.quantity).ToString()));
                                            track -= (double)ob_station;
                                            job.balanced_to_percent = 15;
                                        }
                                    }


                                }

                                }
                        }
                    }
                }
            }



            // Totals are rebuilt from the balanced actual_* shares. When track was exactly zero,
            // neither pass ran, so these are whatever the jobs already held.
            commissionTotal = 0;
            fundsTotal2 = 0;
            overrideTotal = 0;
            constructionTotal = 0;
            labourTotal = 0;
            profitTotal = 0;
            stockPriceTotal = 0;
            stockToOrderTotal = 0;
            double paving = 0;
            double extra = 0;

            // paving and extra split commission between stock and non-stock jobs.
            // stockToOrderTotal becomes the order value of the stock at its stock-to-order price.
            foreach (Jobs job in jobs)
            {
                if (job.fu == 0)
                {
                    commissionTotal += job.actual_comm;
                    fundsTotal2 += job.rands_funds;
                    overrideTotal += job.actual_override;
                    constructionTotal += job.rands_construction;
                    labourTotal += job.rands_labour;
                    profitTotal += job.actual_profit;
                    if (job.stock_type == 1)
                    {
                        paving += job.actual_comm;
                        stockPriceTotal += job.total_price;
                        stockToOrderTotal += job.stock_to_order_price * job.quantity;
                    }
                    else
                    {
                        extra += job.actual_comm;
                    }
                }
            }
            track = 0;
            // The two stock profits are added back into profitTotal, and the + totalProfit term in
            // the new track cancels them as before.
            profitTotal += cartageProfit + stockToOrderProfit;
            track = order.sale_price - commissionTotal - fundsTotal2 - overrideTotal - constructionTotal - labourTotal - profitTotal - stockOrderLabour - stockOrderTotal + totalProfit;

            // Leftover track is split two ways only when no normal job is on a discount tier and
            // the order is not commercial; otherwise it is split three ways.
            bool extraPercentStock = true;

            foreach (Jobs j in jobs)
            {
                if (j.balanced_to_percent > 0 && j.fu == 0)
                {
                    extraPercentStock = false;
                    break;
                }
            }

            // This check reads the order's saved street type, while the tier passes read the combo
            // box text.
            if (order.street_type == "Commercial")
            {
                extraPercentStock = false;
            }

            if (extraPercentStock)
            {
                // The surplus is halved with Math.Floor between commission and profit: a track of
                // 1001 gives 500 to each, and the odd unit is left out.
                commissionTotal += Math.Floor(track / 2);
                profitTotal += Math.Floor(track / 2);
                lblOverQuote.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Math.Floor(track / 2)).ToString());
                lblExtraPercent.Text = "0";
            }
            else
            {
                lblOverQuote.Text = "0";
                // In the three-way split, Math.Floor rounds negative values down, so a track of
                // −100 gives −34 to each share.
                lblExtraPercent.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Math.Floor(track / 3)).ToString());
                // A shortfall left after balancing forces approval on and locks the box, so the
                // loss is always taken from commission, override and profit.
                if (track < 0)
                {
                    cbApproveExtraPercent.Checked = true;
                    cbApproveExtraPercent.Enabled = false;
                    MessageBox.Show("There is a negative value\nAll stock has been balanced to 15% discount\nDeductions will come out of\nProfit\nOverride\nCommission", "WARNING");
                }
                if (cbApproveExtraPercent.Checked)
                {
                    commissionTotal += Math.Floor(track / 3);
                    overrideTotal += Math.Floor(track / 3);
                    profitTotal += Math.Floor(track / 3);
                }
                else
                {
                    // Without approval, the whole floored track goes to profit alone.
                    profitTotal += Math.Floor(track);
                }
            }

            // Labour on follow-up jobs and the delivery costs gathered from follow-up and
            // over-ordered rubble rows are taken off commission.
            double fuExtra = 0;
            foreach (Jobs job in jobs)
            {
                if (job.fu == 1)
                {
                    fuExtra += job.rands_labour;
                }
            }

            fuExtra += deliveryCost;
            commissionTotal -= fuExtra;
            lblFu.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((fuExtra).ToString());
            lblPavingComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((paving).ToString());
            lblExtraComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((extra).ToString());
            lblTotalProfit.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((profitTotal).ToString());
            lblTotalComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((commissionTotal).ToString());
            lblTotalOverride.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((overrideTotal).ToString());
            LblTotalConstruction.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((constructionTotal).ToString());

            // The metres label shows the summed quantity of stock jobs, formatted through
            // returnPriceInRands like the money labels.
            lblActualMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(salvageMetres.ToString());

            // stockToOrderTotal is reused as a percentage: (order value − sale value) / sale value
            // × 100, so 9000 against 10000 shows −10. With no stock jobs the division by zero
            // gives NaN.
            stockToOrderTotal = (stockToOrderTotal - stockPriceTotal) / stockPriceTotal * 100;
            // Profit is divided by the profit setting's residential_percent_zero and compared with
            // the stock metres.
            double profitThing = profitTotal / RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_zero;
            double profitDifference = profitThing - salvageMetres;
            lblSalvageMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(profitThing.ToString());
            lblDifference.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(profitDifference.ToString());
            lblDiscountGiven.Text = Math.Round(stockToOrderTotal,2).ToString();


            // This final track leaves out the + totalProfit term and is added to funds, so funds
            // takes whatever sale price is not assigned elsewhere.
            track = order.sale_price - commissionTotal - fundsTotal2 - overrideTotal - constructionTotal - labourTotal - profitTotal - stockOrderLabour - stockOrderTotal;
            funds = fundsTotal2 + track;

            construction = constructionTotal;
            save();

            MessageBox.Show("Done");
            btn_save.Enabled = true;

            // The balanced total is read back from the cached order's jobs, not from the form's
            // list, and adds balanced_to_new_job_price over stock jobs only.
            OrderWrapper order2 = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[this.order.id];
            double balanced_order_total = 0;
            if (order2 != null)
            {
                foreach (JobsWrapper job in order2.Jobs.Values)
                {
                    if (job.job.stock_type == 1)
                    {
                        balanced_order_total += job.job.balanced_to_new_job_price;
                    }
                }
            }
            tbBalancedTo.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(balanced_order_total.ToString());

            // A profit or commission of zero or less opens the error dialog modally and appends a
            // timestamped note to the comments, with the employee name and the selected stock
            // code.
            if (profitTotal <= 0 || commissionTotal <= 0)
            {
                Error er = new Error();
                er.ShowDialog();
                tb_comments.Text = tb_comments.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" +
                                   RaldeVikCache.getCache().employee.employee_name +
                                   " ) :  ERROR ON MINUS OR 0 VALUE DISPLAYED " + stockSelected.stock_code + "\n";
            }
            // The job-completed box is shown only when nothing is due, sign-off is ticked and a
            // completion date is filled in.
            if (order.payment_due <= 0 && cbSignOffRecieved.Checked && tbCompletionDate.Text != "")
            {
                cbJobCompleted.Visible = true;
            }

        }
        #endregion

        #endregion

    }

}
