/*
 * Recalculates how an order's sale price is split between commission, override, profit,
 * construction, labour, funds, paver cost and cartage, then writes the results to the window's
 * labels, the jobs and the order. Saved orders that match the older rules are passed to the older
 * balancing routines before any figures change. Otherwise the method soft-deletes queued job
 * removals, makes sure stock snapshots exist, sums the job figures and deducts stock-to-order
 * costs. It then takes the remainder of the sale price after all allocations and moves discounted
 * paving jobs between discount tiers until the remainder is used up. What is left is split into
 * commission and profit or absorbed into profit, save() is called, and checks on builder payments,
 * outstanding balance and deposit follow. It depends on form state set up beforehand: order, jobs,
 * jobsToRemove, orderWrapperPreCached, priceCalculator, autobalance, and label texts that parse as
 * numbers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using RaldeVik.Cache;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        /// <summary>
        /// Balances the order shown in the window. showBox only controls the informational pop-ups
        /// ("Attempting to balance", the negative-value warning and "Done"). The confirmation
        /// prompt and the Error dialog depend on autobalance instead. The method reads its inputs
        /// from labels and text boxes as well as from the order and job objects, so those controls
        /// must already hold current numeric text.
        /// </summary>
        public void dothebalance(bool showBox)
        {
            // An order counts as completed when the sales rep and builder are invoiced and
            // override and petrol are paid. Outside autobalance the user must confirm before a
            // completed order is rebalanced, and answering No leaves everything untouched.
            if (order.sales_rep_invoiced == 1 && order.override_paid == 1 && order.petrol_paid == 1 && order.builder_invoiced == 1 && !autobalance)
            {
                DialogResult d = MessageBox.Show("Order has been completed, rebalance?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d.Equals(DialogResult.No))
                {
                    return;
                }
            }
            // Saved orders go to one of the older routines and return at once. Those with
            // new_order 0 outside region "JHB" use OldBalanceButton, and those with new_order 1
            // use dothebalanceOld. The code below therefore runs for unsaved orders (id 0) and for
            // saved orders that match neither case.
            if (order.new_order == 0 && RaldeVikCache.getCache().RaldeVikWrapper.glob.region != "JHB" && order.id>0)
            {
                OldBalanceButton();
               
                return;
            }
            if (order.new_order == 1 && order.id > 0)
            {
                dothebalanceOld(showBox);

                return;
            }

            // Copies the commission text from the vo1 control so the variation-order commission
            // label matches it before any totals are worked out.
            lblVOComm.Text = vo1.lblComm.Text;
            timer1.Stop();
            bool savedExtraPercent = cbApproveExtraPercent.Checked;
            // The extra-percent checkbox is re-enabled on every run because a negative remainder
            // further down forces it checked and disables it. Without this step it would stay
            // locked from an earlier balance.
            cbApproveExtraPercent.Enabled = true;
            btnbalance.BackColor = Color.Transparent;

            // Only follow-up jobs (fu == 1) count here. totalFu reduces the quoted total in the
            // check just below, and generalPricef is their labour, which is added to the builder's
            // allowed total in the overpayment check near the end.
            double generalPricef = 0d;
            double totalFu = 0d;
            foreach (Objects.Jobs j in jobs)
            {
                if (j.fu == 1)
                {
                    totalFu += j.actual_sold_at;
                    generalPricef += j.rands_labour;
                }
            }

            // This only shows a notice when the contract price is below the quoted total less
            // follow-up sales. The balance goes ahead the same way whether or not the box appears.
            if(Convert.ToDouble(lblContractPrice.Text) < Convert.ToDouble(tb_ovTotalIncl.Text) - totalFu && !autobalance)
            {
                if (showBox)
                {
                    MessageBox.Show("Attempting to balance");
                }
            }
            
            order.contract_price = Convert.ToDouble(lblContractPrice.Text);
            order.sale_price = Convert.ToDouble(lblDSalePrice.Text);
            order.vat = Convert.ToDouble(lblVAT.Text);

            // An unsaved order, or one with no override percent, takes the default from the cached
            // profit settings. That percentage is used later when a remainder is shared out with
            // override.
            if (order.id == 0 || order.overide_percent == 0)
            {
       
                order.overide_percent = RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_percent_zero;
            }
            
            double priceToBaseOver = order.vo_price;
            double quant = order.vo_quantity;
            // Only saved orders have database rows to remove. Each queued job is soft-deleted by
            // stamping deleted with the current time, and each of its live Order_Stock rows is
            // stamped the same way. The job is then dropped from the global job cache and from the
            // cached order's job list, so later lookups no longer see it.
            if (order.id > 0)
            {
                foreach (Objects.Jobs j in jobsToRemove)
                {
                    j.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RaldeVikCache.getCache().connect.save(j);
                    ArrayList jobOrderStock = RaldeVikCache.getCache().connect.retrieveAll(new Objects.Order_Stock(), "WHERE job_id = " + j.id + " AND deleted = 'no'");
                    foreach (Objects.Order_Stock os in jobOrderStock)
                    {
                        os.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        RaldeVikCache.getCache().connect.save(os);
                    }
                    RaldeVikCache.getCache().RaldeVikWrapper.Jobs.Remove(j.id);
                    OrderWrapper orderForJob = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[order.id];
                    if (orderForJob != null)
                    {
                        orderForJob.Jobs.Remove(j.id);
                    }
                }
            }
            // Re-enables the invoicing and payment buttons and mirrors the paving and extra totals
            // into their summary labels before the figures are rebuilt.
            btnInvoiceBuilder.Enabled = true;
            lblPavingTotal.Text = tb_ovM2SoldAt.Text;
            lblExtraTotal.Text = tb_ovExtraR.Text;
            btnInvoiceSalesRep.Enabled = true;
            btnPayOverride.Enabled = true;
            // Running totals for the first pass. checkbool collects costs that belong to follow-up
            // work and later feeds the follow-up amount. totalPaverPlus holds the paver value at
            // snapshot brick prices, and paverCost holds what was actually bought on
            // stock-to-order rows.
            double totalpetrol = 0d, totalall = 0d, totaloverride = 0d, totalcomm = 0d, totalfunds = 0d, totalconstruction = 0d, totallabour = 0d, totalprofit = 0d, totaldis = 0d, totalsel = 0d, totalmetres = 0d, cartagecost = 0d, checkbool = 0d, paverCost = 0d, totalPaverPlus = 0d, cartageIncome = 0d;
            int totalcount = 0;
            bool has_extra = false;
            // arrJob collects the follow-up jobs so that their stock-to-order rows can be told
            // apart from normal rows further down.
            ArrayList arrJob = new ArrayList();
            if (order.id > 0)
            {
                // For saved orders an OrderStock is built from this window, the jobs and the
                // order. Only its constructor's work is wanted, because the instance is not kept.
                new OrderStock(this, jobs, order);
            }
            foreach (Objects.Jobs j in jobs)
            {
                // Every saved job whose stock is in the cache gets a stock_as_is snapshot, created
                // at most once per job: if no row exists for job_id, returnstockasis builds one
                // from the current stock and it is saved. Later price lookups through
                // orderWrapperPreCached.stock are keyed by these job ids.
                if (j.id > 0)
                {
                    StockWrapper stockCheckAsis = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[j.stock];
                    if (stockCheckAsis != null)
                    {
                        if (RaldeVikCache.getCache().connect.retrieveAll(new Objects.stock_as_is(), "WHERE job_id = " + j.id).Count == 0)
                        {
                            Objects.stock_as_is stockAsisobJ = RaldeVikCache.getCache().RaldeVikWrapper.returnstockasis(stockCheckAsis.stock);
                            stockAsisobJ.job_id = j.id;
                            RaldeVikCache.getCache().connect.save(stockAsisobJ);
                        }
                    }
                }
                // Follow-up jobs are left out of the commission, profit and paver sums and only go
                // into arrJob. All other jobs add their rand figures to the running totals.
                if (j.fu == 0)
                {
                    // A job added to a saved order is stored first so it receives an id. Copying
                    // that id back into j lets the snapshot and stock lookups below, and the later
                    // save calls, treat it as an existing job.
                    if (order.id > 0 && j.id==0)
                    {
                        Objects.Jobs savedJob = (Objects.Jobs)RaldeVikCache.getCache().connect.save(j);
                        savedJob.order = order.id;
                        savedJob.deleted = "no";
                        j.id = savedJob.id;
                    }
                    cartageIncome += j.rands_cartage;
                    totalcomm += j.rands_commission;
                    totalfunds += j.rands_funds;
                    totaloverride += j.rands_override;
                    totalconstruction += j.rands_construction;
                    totallabour += j.rands_labour;
                    totalprofit += j.rands_profit;
                   

                    // stock_type 1 marks paving stock. Only these jobs add to metres, the
                    // stock-to-order total and the count. They also start their balanced percent
                    // from the truncated discount, so a discount of 10.0 gives 10.
                    if (j.stock_type == 1)
                    {
                        totalmetres += j.quantity;
                        totalall += j.stock_to_order_price;
                        totalcount++;
                        j.balanced_to_percent = (int)j.discount;
                    }
                    // Paver value is rands_brick times quantity plus wastage. For example, 50 ×
                    // (20 + 2) gives 1100. Unsaved jobs use the current cached stock, while saved
                    // jobs use their snapshot, so a later price change to the stock does not move
                    // an existing job. Items marked profit_only add nothing.
                    if (j.id == 0)
                    {
                        StockWrapper stockCheck = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[j.stock];
                        if (stockCheck!=null && stockCheck.stock.profit_only == 0)
                        {
                            totalPaverPlus += stockCheck.stock.rands_brick * (j.quantity+j.wastage_quantity);
                        }
                    }
                    else
                    {
                        // If the pre-cached order wrapper cannot be read, the user is told to
                        // reopen the window and the method returns. Jobs saved and snapshots
                        // created earlier in this loop stay saved.
                        try
                        {
                            Objects.stock_as_is s = (Objects.stock_as_is)orderWrapperPreCached.stock[j.id];
                            if (s != null)
                            {
                                if (s.profit_only == 0)
                                {
                                    totalPaverPlus += s.rands_brick * (j.quantity+j.wastage_quantity);
                                }
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Failed. Please cose and open from order screen");
                            return;
                        }
                        
                    }
                    
                }
                else
                {
                    arrJob.Add(j);
                }
            }
            double extraRCheck = 0d;
            // Loads the order's live stock-to-order rows. These give the real purchase and cartage
            // costs that are compared with the quoted paver and cartage income.
            ArrayList jobStock = RaldeVikCache.getCache().connect.retrieveAll(new Objects.Order_Stock(), "WHERE deleted = 'no' AND order_id = " + order.id);
            // Without stock-to-order rows, paverCost and cartagecost stay at zero. The message
            // tells the user whether they need to set up stock or only need to save the order
            // first.
            if (jobStock.Count == 0)
            {
                if (order.id > 0)
                {
                    MessageBox.Show("Please setup Stock to Order to balance correct");
                }
                else
                {
                    MessageBox.Show("Order Stock will be setup when you balance the saved order\n******Figures will show higher because Order has not been saved******");
                }
            }
            else
            {
                foreach (Objects.Order_Stock os in jobStock)
                {
                    // Rows flagged remove_from_stock_to_order are ignored entirely. isEx stays
                    // true when the row belongs to a normal job, and becomes false when its job_id
                    // matches one of the follow-up jobs in arrJob.
                    if (os.remove_from_stock_to_order == 0)
                    {
                        bool isEx = true;
                        foreach (object o in arrJob)
                        {
                            if (((Objects.Jobs)o).id == os.job_id)
                            {
                                isEx = false;
                            }
                        }
                        if (isEx)
                        {
                            // The job's snapshot decides the row type. Stock that is neither
                            // cartage nor rubble and has not yet been ordered adds its bought
                            // price to extraRCheck, which later raises the stock-to-order total. A
                            // rubble value of 1 marks the row as rubble, whatever the field's
                            // type.
                            Objects.stock_as_is stockItem = (Objects.stock_as_is)orderWrapperPreCached.stock[os.job_id];
                            int isRubble = 0;
                            if (stockItem != null)
                            {
                                if (stockItem.is_cartage != 1)
                                {
                                    if (os.ordered == 0 && stockItem.rubble.ToString() == "0")
                                    {
                                        extraRCheck += os.bought_price;
                                    }
                                }
                                if (Convert.ToString(stockItem.rubble) == "1")
                                {
                                    isRubble = 1;
                                }
                            }
                            // Normal, non-rubble rows count their full bought price and cartage as
                            // cost.
                            if (os.is_rubble == 0 && isRubble != 1)
                            {
                                paverCost += os.bought_price;
                                cartagecost += os.cartage;
                            }
                            else
                            {
                                // For rubble, rr is the ordered amount and quantity is the amount
                                // the job uses. When more was ordered than used (rr 10, quantity
                                // 8, cartage 500, bought 1000), cartage is prorated to 500 / 10 ×
                                // 8 = 400. The unused part, 500 + 1000 × 2 = 2500, goes to
                                // checkbool.
                                double rr = os.rubble_order;
                                if (rr - os.quantity > 0)
                                {
                                    paverCost += os.bought_price;
                                    cartagecost += os.cartage / rr * os.quantity;

                                    checkbool += os.cartage + (os.bought_price * (rr - os.quantity)) ;
                                    double chechGst = Math.Round((((os.cartage) + (os.bought_price * (rr - os.quantity))) / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order), 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    // When no more than the job's quantity was ordered, price and
                                    // cartage are scaled to the ordered part. For example, bought
                                    // 1000, quantity 10 and rr 8 give 1000 − 100 × 2 = 800.
                                    paverCost += os.bought_price - ((os.bought_price / os.quantity) * (os.quantity - rr));
                                    cartagecost += os.cartage - ((os.cartage / os.quantity) * (os.quantity - rr));
                                }
                            }
                        }
                        else
                        {
                            // Rows belonging to follow-up jobs are not treated as paver cost.
                            // Their cartage and bought price go to checkbool and end up in the
                            // follow-up amount shown in lblFu.
                            checkbool += (os.cartage + os.bought_price);
                            double checkGst = Math.Round(((os.price + os.cartage) / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order), 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    
                }
                
            }

            // extraR starts at zero and is not raised anywhere in this method, so it only enters
            // the profit total later as zero.
            double extraR = 0d;
            
            double cartageIncomeReal = 0d;        
            // Cartage profit is the cartage charged on jobs less the cartage on stock rows. The
            // stock-to-order total becomes the paver value less what was actually bought, plus the
            // not-yet-ordered stock value.
            cartageIncomeReal = cartageIncome - cartagecost;
            totalall = totalPaverPlus - paverCost + extraRCheck;
            // An unsaved order has no stock rows to compare against, so the quoted figures stand
            // in for costs. Cartage profit becomes zero, paver cost equals the paver value, and
            // cartage cost equals cartage income.
            if (order.id == 0)
            {
                cartageIncomeReal = 0;
                paverCost = totalPaverPlus;
     
                order.sale_price = Convert.ToDouble(lblDSalePrice.Text);
                extraR = 0;
                cartagecost = cartageIncome;
                
            }

            double cartageIncomed = 0;
            
            // A positive cartage margin is recorded on the order and added to profit. For example,
            // income 3000 and cost 2200 give 800. cartageIncomed keeps the 800 so the remainder
            // below does not count it twice, and cartagecost is set back to the income.
            if (cartageIncomeReal > 0)
            {
                cartagecost = cartageIncome;
                order.cartage_profit = cartageIncomeReal;
                cartageIncomed = cartageIncomeReal;
                totalprofit += cartageIncomeReal;
            }
            else
            {
                cartageIncomeReal = 0;
            }
           

            // Because extraR is zero here, this branch runs and paverCost is replaced by the paver
            // value at snapshot prices. Bought costs therefore only affect the totals through the
            // stock-to-order figure.
            if (extraR >= 0)
            {
                paverCost = totalPaverPlus;
            }
            else
            {
                extraR = 0;
            }
            
            if (paverCost == 0 && order.id == 0)
            {
                order.sale_price = Convert.ToDouble(lblDSalePrice.Text);

            }

            // The remainder is the sale price after every allocation. For example, sale 100000
            // less comm 10000, funds 2000, override 3000, construction 5000, labour 20000, profit
            // 15000, paver 40000 and cartage income 3000, plus cartage profit 800, gives 2800. A
            // positive value takes the branch that reduces discounts, and a negative value takes
            // the branch that increases them.
            double theRemainder = order.sale_price - totalcomm - totalfunds - totaloverride - totalconstruction - totallabour - totalprofit - paverCost - cartageIncome + cartageIncomed;
            if (theRemainder > 0  )
            {
                ArrayList jvs = new ArrayList();
                foreach (Objects.Jobs i in jobs)
                {
                    if (i.stock_type == 1 && i.discount>0 && i.fu == 0)
                    {
                        jvs.Add(i);
                        break;
                    }
                }
                if (jvs.Count == 0)
                {
                    foreach (Objects.Jobs i in jobs)
                    {
                        i.actual_comm = i.rands_commission;
                        i.actual_override = i.rands_override;
                        i.actual_profit = i.rands_profit;
                    }
                }

                // Every job starts again from its quoted figures: actual commission, override and
                // profit from the rand values, balanced percent from the discount, and balanced
                // price from the total price. This keeps tier changes from one run from building
                // on those of an earlier run.
                foreach (Objects.Jobs i in jobs)
                {
                    i.actual_comm = i.rands_commission;
                    Console.WriteLine(i.actual_comm.ToString() +"|"+ i.rands_commission.ToString());
                    i.actual_override = i.rands_override;
                    i.actual_profit = i.rands_profit;
                    i.balanced_to_percent = (int)i.discount;
                    i.balanced_to_new_job_price = i.total_price;
                    // Stock from supplier id 1, or from a supplier whose code starts with "EXT",
                    // is turned into stock_type 2. That takes it out of tier balancing here and
                    // out of the paving totals later. If the cached supplier is missing, the
                    // access throws and the supplier is read from the database instead.
                    StockWrapper stockCheckForStock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[i.stock];
                    if (stockCheckForStock != null)
                    {
                        SupplierWrapper sw = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[stockCheckForStock.stock.supplier];
                        try
                        {
                            if (sw.supplier.supplier_id == 1 || sw.supplier.supplier_code.StartsWith("EXT"))
                            {
                                i.stock_type = 2;
                            }
                        }
                        catch
                        {
                            Objects.Supplier s = (Objects.Supplier)RaldeVikCache.getCache().connect.retrieveAll(
                                new Objects.Supplier(), 
                                "WHERE id = " + stockCheckForStock.stock.supplier)[0];
                            if (s.supplier_id == 1 || s.supplier_code.StartsWith("EXT"))
                            {
                                i.stock_type = 2;
                            }
                        }
                    }
                    // The discount chooses the starting price row: 5 gives 0, 10 gives 1 and 15
                    // gives 2. Any other positive discount also starts at 0. Rows are ordered by
                    // increasing discount, so index 0 is the undiscounted price, as the percent
                    // assignments below show.
                    if (i.stock_type == 1 && i.fu == 0)
                    {
                        int block_and_paver_change = 0;
                        if (i.balanced_to_percent > 0 ) 
                        {
                            if (i.balanced_to_percent == 5)
                            {
                                block_and_paver_change = 0;
                            }
                            else if (i.balanced_to_percent == 10)
                            {
                                block_and_paver_change = 1;
                            }
                            else if (i.balanced_to_percent == 15)
                            {
                                block_and_paver_change = 2;
                            }
                            StockWrapper sw = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[i.stock];
                            Objects.stock_as_is asisItem = null;
                            if (orderWrapperPreCached != null)
                            {
                                asisItem = (Objects.stock_as_is)orderWrapperPreCached.stock[i.id];
                            }
                            if (sw != null)
                            {
                                // Tier prices are only applied to residential streets. The price
                                // rows come from the job's snapshot when there is one, otherwise
                                // from the current stock.
                                if (cb_street_type.Text == "Residential" )
                                {
                                    ArrayList secondsRow = new ArrayList();
                                    if (asisItem == null)
                                    {
                                        secondsRow = priceCalculator.returnObjectsToGridForStock(sw.stock);
                                    }
                                    else
                                    {
                                        secondsRow = priceCalculator.returnObjectsToGridForStockOrderWindow(asisItem);
                                    }
                                    // As the code uses each row, item[0] is its percent label,
                                    // item[1] the unit price, and items 8, 9 and 10 the per-unit
                                    // commission, override and profit. Each is multiplied by the
                                    // job's quantity.
                                    ArrayList thirdsRow = (ArrayList)secondsRow[1]; //Block and paver
                                    decimal oldDifference = 0;
                                    // The loop walks down toward the undiscounted row, accepting
                                    // each cheaper discount while the new price still fits within
                                    // the current price plus the remainder. For example, quantity
                                    // 100, discount 10, price 9000 and remainder 2800: the 5% row
                                    // at 95 gives 9500, leaving 2300; the 0% row at 100 gives
                                    // 10000, leaving 1800, and the loop stops.
                                    for (int j = block_and_paver_change; j > -1; j--)
                                    {
                                        string[] item = (string[])thirdsRow[j];
                                        double attemptToBalance = Convert.ToDouble(item[1]) * i.quantity;

                                        if (attemptToBalance <= i.balanced_to_new_job_price + theRemainder)
                                        {
                                            // If the row's label matches the job's own discount,
                                            // the job is already at that tier and the loop stops
                                            // without changing it.
                                            if ((((int)i.discount == 5 && item[0] == "5%") ||
                                               ((int)i.discount == 10 && item[0] == "10%") ||
                                               ((int)i.discount == 15 && item[0] == "15%")))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                // oldDifference is the price increase for this step.
                                                // Subtracting it from the remainder keeps later jobs
                                                // from spending money that has already been used on
                                                // this one.
                                                oldDifference = (decimal)attemptToBalance - (decimal)i.balanced_to_new_job_price;
                                                i.balanced_to_new_job_price = attemptToBalance;
                                                i.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[10]) * i.quantity).ToString()));
                                                i.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[8]) * i.quantity).ToString()));
                                                i.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[9]) * i.quantity).ToString()));
                                                
                                                if (j == 0)
                                                {
                                                    theRemainder -= (double)(oldDifference);
                                                    i.balanced_to_percent = 0;
                                                    break;
                                                }
                                                else if (j == 1)
                                                {
                                                    theRemainder -= (double)(oldDifference);
                                                    
                                                    i.balanced_to_percent = 5;
                                                }
                                                else if (j == 2)
                                                {
                                                    theRemainder -= (double)(oldDifference);
                                                    i.balanced_to_percent = 10;
                                                    block_and_paver_change = j;
                                                }
                                                // Every tier change marks the job live, and saved
                                                // jobs are written straight away. Unsaved jobs only
                                                // keep the change in memory until the order is
                                                // saved.
                                                i.deleted = "no";
                                                if (i.id > 0)
                                                {
                                                    RaldeVikCache.getCache().connect.save(i);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (theRemainder < 0 )
            {

                ArrayList jvs = new ArrayList();
                foreach (Objects.Jobs i in jobs)
                {
                    // As in the positive branch, jvs only decides whether the actual figures are
                    // reset before the loop that follows, which resets every job anyway.
                    if (i.stock_type == 1 && i.fu == 0 && i.discount < 15 && i.fu == 0)
                    {
                        jvs.Add(i);
                        break;
                    }
                }
                if (jvs.Count == 0)
                {
                    foreach (Objects.Jobs i in jobs)
                    {
                        i.actual_comm = i.rands_commission;
                        i.actual_override = i.rands_override;
                        i.actual_profit = i.rands_profit;
                    }
                }
                // Resets every job to its quoted figures before discounts are raised, so each
                // balance starts from the same base.
                foreach (Objects.Jobs i in jobs)
                {
                    i.actual_comm = i.rands_commission;
                    i.actual_override = i.rands_override;
                    i.actual_profit = i.rands_profit;
                    i.balanced_to_percent = (int)i.discount;
                    i.balanced_to_new_job_price = i.total_price;
                }
                int count = 0;
                // Each pass raises at most one tier per job and adds 3 to count. Passes stop once
                // count exceeds 20 times the job count, so with 3 jobs at most 21 passes run
                // (count 0 to 60) even when the remainder never turns positive.
                while ((theRemainder) < 0)
                {
                    if (count > jobs.Count * 20)
                    {
                        break;
                    }
                    foreach (Objects.Jobs i in jobs)
                    {
                        // A job whose deleted field is null is marked "no" so that the saves below
                        // store it as live.
                        if (i.deleted == null)
                        {
                            i.deleted = "no";
                        }
                        if (theRemainder > 0)
                        {
                            break;
                        }
                        StockWrapper stockCheckForStock = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[i.stock];
                        if (stockCheckForStock != null)
                        {
                            // The supplier is read from the database when it is not cached. Stock
                            // from supplier id 1, or with an "EXT" code, becomes stock_type 2 and
                            // is skipped by the tier logic.
                            SupplierWrapper sw = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[stockCheckForStock.stock.supplier];
                            if (sw == null)
                            {
                                ArrayList sup = RaldeVikCache.getCache().connect.retrieveAll(new Objects.Supplier(), "WHERE id = " + stockCheckForStock.stock.supplier);
                                if (sup.Count > 0)
                                {
                                    sw = new SupplierWrapper((Objects.Supplier)sup[0]);
                                }
                            }

                            if (sw.supplier.supplier_id == 1 || sw.supplier.supplier_code.StartsWith("EXT"))
                            {
                                i.stock_type = 2;
                                
                            }
                        }
                        if (i.stock_type == 1 && i.fu == 0)
                        {
                            int block_and_paver_change = 0;
                            // Jobs already at 15% are left as they are. The current percent picks
                            // the next row up: 0 gives 1 (5%), 5 gives 2 (10%) and 10 gives 3
                            // (15%). Any other value below 15 starts at row 0.
                            if (i.balanced_to_percent < 15)
                            {
                                if (i.balanced_to_percent == 0 )
                                {
                                    block_and_paver_change = 1;
                                }
                                else if (i.balanced_to_percent == 5)
                                {
                                    block_and_paver_change = 2;
                                }
                                else if (i.balanced_to_percent == 10)
                                {
                                    block_and_paver_change = 3;
                                }
                                StockWrapper sw = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[i.stock];
                                Objects.stock_as_is asisItem = null;
                                if (orderWrapperPreCached != null)
                                {
                                    asisItem = (Objects.stock_as_is)orderWrapperPreCached.stock[i.id];
                                }
                                if (sw != null)
                                {
                                    if (cb_street_type.Text == "Residential" )
                                    {
                                        ArrayList secondsRow = new ArrayList();
                                        if (asisItem == null)
                                        {
                                            secondsRow = priceCalculator.returnObjectsToGridForStock(sw.stock);
                                        }
                                        else
                                        {
                                            secondsRow = priceCalculator.returnObjectsToGridForStockOrderWindow(asisItem);
                                        }
                                        ArrayList thirdsRow = (ArrayList)secondsRow[1]; //Block and paver
                                        decimal oldDifference = 0;
                                        // Moves the job up one discount tier per pass. For j above
                                        // 1, checkDifference cancels the part already counted, so
                                        // the remainder grows by the previous row's total less
                                        // this row's. For example, quantity 100 from 0%: 10000 to
                                        // 9500 adds 500, the next pass 9500 to 9000 adds 500, and
                                        // the pass after that 9000 to 8500 adds 500.
                                        for (int j = block_and_paver_change; j < 4; j++)
                                        {
                                            if (theRemainder > 0)
                                            {
                                                break;
                                            }
                                            string[] item = (string[])thirdsRow[j];
                                            double attemptToBalance = Convert.ToDouble(item[1]) * i.quantity;

                                            if (theRemainder < 0)
                                            {
                                                decimal checkDifference = 0m;
                                                if (j > 1)
                                                {
                                                    double secondCalc = Convert.ToDouble(((string[])thirdsRow[j - 1])[1]) * i.quantity;
                                                    checkDifference = (decimal)i.actual_sold_at - (decimal)(secondCalc);
                                                }
                                                oldDifference += (decimal)i.actual_sold_at - (decimal)attemptToBalance - checkDifference;

                                                i.balanced_to_new_job_price = attemptToBalance;
                                                i.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[10]) * i.quantity).ToString()));
                                                i.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[8]) * i.quantity).ToString()));
                                                i.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[9]) * i.quantity).ToString()));
                                                // Reaching row 1, 2 or 3 sets the matching percent
                                                // (5, 10 or 15), saves the job if it is stored and
                                                // ends this job's step. Any further tier waits for
                                                // the next pass of the outer loop. Row 0 only
                                                // applies its prices and moves on to row 1.
                                                if (j == 1)
                                                {
                                                    theRemainder += (double)oldDifference;
                                                    i.balanced_to_percent = 5;
                                                    if (i.id > 0)
                                                    {
                                                        RaldeVikCache.getCache().connect.save(i);
                                                    }
                                                    break;
                                                }
                                                if (j == 2)
                                                {
                                                    theRemainder += (double)oldDifference;
                                                    i.balanced_to_percent = 10;
                                                    if (i.id > 0)
                                                    {
                                                        RaldeVikCache.getCache().connect.save(i);
                                                    }
                                                    break;
                                                }
                                                if (j == 3)
                                                {
                                                    theRemainder += (double)oldDifference;
                                                    i.balanced_to_percent = 15;
                                                    if (i.id > 0)
                                                    {
                                                        RaldeVikCache.getCache().connect.save(i);
                                                    }
                                                    break;
                                                }
                                                if (i.id > 0)
                                                {
                                                    RaldeVikCache.getCache().connect.save(i);
                                                }
                                            }
                                            else if (j == 3 && theRemainder < 0 && j == 3)
                                            {
                                                i.balanced_to_new_job_price = attemptToBalance;
                                                i.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[10]) * i.quantity).ToString()));
                                                i.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[8]) * i.quantity).ToString()));
                                                i.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[9]) * i.quantity).ToString()));
                                                theRemainder += (double)oldDifference;
                                                i.balanced_to_percent = 15;
                                                if (i.id > 0)
                                                {
                                                    RaldeVikCache.getCache().connect.save(i);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // On non-residential streets, stock from other suppliers
                                        // is set to the first price row of the first group, with
                                        // balanced percent 0. oldDifference is zero at this point,
                                        // so the remainder does not change.
                                        StockWrapper swCheck = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[i.stock];
                                        if (swCheck != null)
                                        {
                                            SupplierWrapper sw1 = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[swCheck.stock.supplier];
                                            if (sw1 == null)
                                            {
                                                ArrayList sup1 = RaldeVikCache.getCache().connect.retrieveAll(new Objects.Supplier(), "WHERE id = " + swCheck.stock.supplier);
                                                if (sup1.Count > 0)
                                                {
                                                    sw1 = new SupplierWrapper((Objects.Supplier)sup1[0]);
                                                }
                                            }
                                            if (sw1.supplier.supplier_id != 1 && !sw1.supplier.supplier_code.StartsWith("EXT"))
                                            {
                                                ArrayList secondsRow = new ArrayList();
                                                if (asisItem == null)
                                                {
                                                    secondsRow = priceCalculator.returnObjectsToGridForStock(sw.stock);
                                                }
                                                else
                                                {
                                                    secondsRow = priceCalculator.returnObjectsToGridForStockOrderWindow(asisItem);
                                                }
                                                ArrayList thirdsRow = (ArrayList)secondsRow[0]; //Block and paver
                                                decimal oldDifference = 0;
                                                for (int j = 0; j < 1; j++)
                                                {
                                                    string[] item = (string[])thirdsRow[j];
                                                    double attemptToBalance = Convert.ToDouble(item[1]) * i.quantity;

                                                    i.balanced_to_new_job_price = attemptToBalance;
                                                    i.actual_profit = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[10]) * i.quantity).ToString()));
                                                    i.actual_comm = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[8]) * i.quantity).ToString()));
                                                    i.actual_override = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((Convert.ToDouble(item[9]) * i.quantity).ToString()));
                                                    theRemainder -= (double)oldDifference;
                                                    i.balanced_to_percent = 0;
                                                    if (i.id > 0)
                                                    {
                                                        RaldeVikCache.getCache().connect.save(i);
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                  
                    count += 3;
                }
            }
            // The totals are rebuilt from the actual figures chosen above. Paving jobs add their
            // balanced price, and other jobs add their total price. Commission is kept separately
            // for paving and for extras so the two can be shown in their own labels.
            totalcomm = 0;
            totalfunds = 0;
            totaloverride = 0;
            totalconstruction = 0;
            totallabour = 0;
            totalprofit = 0;
            double mStockOrder = 0;
            double commStock = 0;
            double totalmetresnew = 0;
            double stockAllReal = 0;
            double commExtra = 0;
            foreach (Objects.Jobs j in jobs)
            {
                if (j.fu == 0)
                {
                    totalcomm += j.actual_comm;
                    totalfunds += j.rands_funds;
                    totaloverride += j.actual_override;
                    totalconstruction += j.rands_construction;
                    totallabour += j.rands_labour;
                    totalprofit += j.actual_profit;
                    if (j.stock_type == 1)
                    {
                        totalmetresnew += j.balanced_to_new_job_price;
                        commStock += j.actual_comm;
                        mStockOrder += j.balanced_to_new_job_price;
                        stockAllReal += (j.stock_to_order_price * j.quantity);
                    }
                    else
                    {
                        commExtra += j.actual_comm;
                        mStockOrder += j.total_price;
                    }
                    // totalall grows by each amount not yet paid out: petrol, builder labour,
                    // override, construction and funds. Commission is only added for jobs without
                    // petrol and only while the sales rep is not invoiced.
                    if (order.petrol_paid == 0 && j.petrol_amount > 0)
                    {
                        totalall += j.petrol_amount;
                    }
                    if (order.builder_invoiced == 0)
                    {
                        totalall += j.rands_labour;
                    }
                    if (order.override_paid == 0)
                    {
                        totalall += j.actual_override;
                    }
                    if (order.sales_rep_invoiced == 0 && j.petrol_amount == 0)
                    {
                        totalall += j.actual_comm;
                    }
                    if (order.construction_paid == 0)
                    {
                        totalall += j.rands_construction;
                    }
                    if (order.funds_paid == 0)
                    {
                        totalall += j.rands_funds;
                    }
                }
            }
            // If the override was paid but the amount paid differs from the amount due, the
            // difference is still owed and is added to totalall. This only applies when some
            // payment has been made.
            if (order.override_paid == 1 && order.override_paid_amount != order.override_amount && order.override_paid_amount != 0)
            {
                totalall += order.override_amount - order.override_paid_amount;
            }
            if (order.id > 0)
            {
                // Money already advanced to the sales rep (advance set, amount empty) and builder
                // payments are taken off what is still owed. Each is only taken off while that
                // party has not been invoiced. Rep payment rows use an empty deleted field for
                // live rows, while builder rows use "no".
                foreach (Objects.Sales_Rep_Payments srp in RaldeVikCache.getCache().connect.retrieveAll(new Objects.Sales_Rep_Payments(), "WHERE deleted = '' AND sr_id = " + order.salesrepid + " AND jobcard = " + order.id))
                {
                    if (srp.advanced.Length > 0 && srp.amount.Length == 0 && order.sales_rep_invoiced == 0)
                    {
                        totalall -= Convert.ToDouble(srp.advanced);
                    }
                }
                foreach (Objects.Builder_Payments srp in RaldeVikCache.getCache().connect.retrieveAll(new Objects.Builder_Payments(), "WHERE deleted = 'no' AND `order` = " + order.id))
                {
                    if (order.builder_invoiced == 0)
                    {
                        totalall -= srp.payment;
                    }
                }
            }

            theRemainder = 0;
            totalprofit += extraR + cartageIncomed;
            // The remainder is recomputed with the adjusted commission, override and profit. This
            // is the amount that still has to be shared out after the tier changes.
            theRemainder = order.sale_price - totalcomm - totalfunds - totaloverride - totalconstruction - totallabour - totalprofit - paverCost - cartageIncome + cartageIncomed;

            // The remainder can go straight to commission and profit only when no paving job kept
            // a discount and the street is not Commercial.
            bool moveable = true;
            foreach (Objects.Jobs j in jobs)
            {
                if (j.balanced_to_percent > 0 && j.fu == 0)
                {
                    moveable = false;
                    break;
                }
            }
            if (order.street_type == "Commercial")
            {
                moveable = false;
            }
            try
            {
                mStockOrder = stockAllReal / Convert.ToDouble(lblDSalePrice.Text) * 100;
            }
            catch { }
            mStockOrder = 100 - mStockOrder;
            // The remainder is split in two with Math.Floor. For example, 1801 gives 900 to
            // commission and 900 to profit, while −1801 gives −901 to each. The commission half
            // also counts as still owed while the rep is not invoiced.
            if (moveable)
            {
                double PavingMovedtotal = 0;
                totalcomm += Math.Floor((theRemainder - PavingMovedtotal) / 2);
                totalprofit += Math.Floor((theRemainder - PavingMovedtotal) / 2);
                if (order.sales_rep_invoiced == 0)
                {
                    totalall += Math.Floor((theRemainder - PavingMovedtotal) / 2);
                }

                lblOverQuote.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(Math.Floor((theRemainder - PavingMovedtotal) / 2).ToString());
                lblExtraPercent.Text = "0";
            }
            else
            {
                // With discounts still in place, a negative remainder forces extra-percent
                // approval on and locks the checkbox, so the shortfall is always taken from
                // commission, profit and override.
                lblOverQuote.Text = "0.00";
                if (theRemainder < 0)
                {
                    cbApproveExtraPercent.Checked = true;
                    cbApproveExtraPercent.Enabled = false;
                    if (showBox && !autobalance)
                    {
                        MessageBox.Show("There is a negative value\nAll stock has been balanced to 15% discount\nDeductions will come out of\nProfit\nOverride\nCommission","WARNING");
                    }
                }
                if (cbApproveExtraPercent.Checked)
                {
                    // A positive remainder on a residential street first gives the override
                    // percent to override. For example, 2000 at 10% gives 200 to override, and
                    // floor(1800 / 2) = 900 each to commission and profit. Other street types give
                    // override nothing.
                    if (theRemainder > 0)
                    {
                        double perc = order.street_type == "Residential" ? (theRemainder / 100) * order.overide_percent : 0;
                        totalcomm += Math.Floor((theRemainder - perc) / 2);
                        totalprofit += Math.Floor((theRemainder - perc) / 2);
                        if (order.sales_rep_invoiced == 0)
                        {
                            totalall += Math.Floor((theRemainder - perc) / 2);
                        }
                        if (order.override_paid == 0)
                        {
                            totalall += perc;
                        }
                        lblExtraPercent.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(Math.Floor((theRemainder - perc) / 2).ToString());
                        totaloverride += perc;
                    }
                    else
                    {
                        // A negative remainder always takes the override share, whatever the
                        // street type. For example, −2000 at 10% gives −200 to override and −900
                        // each to commission and profit.
                        double perc = (theRemainder / 100) * order.overide_percent;
                        double share = Math.Floor((theRemainder - perc) / 2);
                        totalcomm += share;
                        totalprofit += share;
                        if (order.sales_rep_invoiced == 0)
                        {
                            totalall += share;
                        }
                        if (order.override_paid == 0)
                        {
                            totalall += perc;
                        }
                        lblExtraPercent.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(share.ToString());
                        totaloverride += perc;
                    }
                }
                else
                {
                    // Without approval the whole floored remainder goes to profit. The label still
                    // shows what the half share would have been, without currency formatting.
                    double perc = (theRemainder / 100) * order.overide_percent;
                    totalprofit += Math.Floor(theRemainder);
                    lblExtraPercent.Text = (Math.Floor((theRemainder - perc) / 2)).ToString();
                }
            }

            // Ticking the manual box sets manual_fu, and the stored fu_amount is then used.
            // Otherwise the follow-up amount is the labour of follow-up jobs plus checkbool.
            // manual_fu is not cleared here when the box is unticked, but the computed value is
            // still used in that case.
            double totalfuLab = 0;
            if (cbManualFU.Checked)
            {
                order.manual_fu = 1;
            }
            if (order.manual_fu == 0 || (order.manual_fu == 1 && !cbManualFU.Checked))
            {
                foreach (Objects.Jobs j in jobs)
                {
                    if (j.fu == 1)
                    {
                        totalfuLab += j.rands_labour;
                    }
                }
                totalfuLab += checkbool;
            }
            else
            {
                totalfuLab = order.fu_amount;
            }

            // Any remaining balance still counts as owed while funds are unpaid.
            if (order.funds_paid == 0)
            {
                totalall += order.balanced_remaining;
            }
            
            // The follow-up amount comes out of commission. Profit then absorbs everything still
            // owed plus the net cartage, which is why lblActProf shows profit less totalall.
            totalcomm -= totalfuLab;
            totalprofit += totalall;

            totalprofit += cartageIncome - cartagecost;

            lblFu.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalfuLab.ToString());
            lblPavingComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commStock.ToString());
            lblExtraComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(commExtra.ToString());
            lblTotalProfit.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalprofit.ToString());
            lblTotalComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalcomm.ToString());
            lblTotalOverride.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totaloverride.ToString());
            LblTotalConstruction.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalconstruction.ToString());
            lblTbo.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalall.ToString());
            lblActProf.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((totalprofit-totalall).ToString());
            lblActualMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalmetres.ToString());
            // Salvage divides total profit by the residential zero percent from the profit
            // settings. The difference label shows that value less the paving metres.
            double salvage = totalprofit / RaldeVikCache.getCache().RaldeVikWrapper.profit.residential_percent_zero;
            double salvageMetres = salvage - totalmetres;
            lblSalvageMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(salvage.ToString());
            lblDifference.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(salvageMetres.ToString());

            // Discount given is the percentage gap between the quoted total and the contract
            // price. For example, 120000 and 108000 give 10. The catch only covers parse errors: a
            // quoted total of zero makes the double division give Infinity or NaN rather than
            // throwing.
            mStockOrder = 0;
            try
            {
                double tocomp = Convert.ToDouble(tb_ovTotalIncl.Text);
                mStockOrder = tocomp - Convert.ToDouble(lblContractPrice.Text);
                mStockOrder *= 100;
                mStockOrder /= tocomp;
            }
            catch { }
            lblDiscountGiven.Text = Math.Round(mStockOrder,2).ToString();

            theRemainder = order.sale_price - totalcomm - totalfunds - totaloverride - totalconstruction - totallabour - (totalprofit - (cartageIncome - cartagecost) - totalall) - paverCost - cartagecost;
            // Copies the final funds and construction totals into the form's fields before saving.
            funds = totalfunds;
            construction = totalconstruction;

            
            // save() is called after every job field and total has been set, so those final values
            // are what it works with. The "Done" message only appears for interactive runs that
            // ask for it.
            save();
            if (!autobalance)
            {
                if (showBox)
                {
                    MessageBox.Show("Done");
                }
            }
            btn_save.Enabled = true;
            // The balanced-to total is read from the cached order's jobs rather than the local
            // list, and only paving jobs are included. If the order has no cache entry the box
            // shows 0.
            OrderWrapper owr = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[order.id];
            double balanceto = 0;
            if (owr != null)
            {
                foreach(JobsWrapper jw in owr.Jobs.Values)
                {
                    if (jw.job.stock_type == 1)
                    {
                        balanceto += jw.job.balanced_to_new_job_price;
                    }
                }
            }
            tbBalancedTo.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(balanceto.ToString());
           
            // Zero or negative profit or commission shows the Error dialog for interactive runs.
            // In every case it sets negativevalue and appends a timestamped note with the
            // employee's name to the comments box.
            if ( totalprofit <= 0 || totalcomm <= 0)
            {
                if (!autobalance)
                {
                    Error error = new Error();
                    error.ShowDialog();
                }
                negativevalue = true;
                tb_comments.Text = tb_comments.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" +  RaldeVikCache.getCache().employee.employee_name + " ) :  ERROR ON MINUS OR 0 VALUE DISPLAYED \n";
            }
            // The job-completed checkbox appears only when nothing is due, sign-off has been
            // received and a completion date is entered.
            if (order.payment_due <= 0 && cbSignOffRecieved.Checked && tbCompletionDate.Text != "")
            {
                cbJobCompleted.Visible = true;
            }
            workOutRepMetres();

            // For an invoiced builder, payments plus sand bought are compared with labour on
            // normal jobs, follow-up jobs and variation-order jobs. If the builder received more,
            // the invoiced flag is cleared and the order is saved immediately. Interactive runs
            // show a message, and autobalance sets negativevalue instead.
            if (order.builder_invoiced == 1)
            {
                double tot = 0;
                foreach (Objects.Builder_Payments sp in RaldeVikCache.getCache().connect.retrieveAll(new Objects.Builder_Payments(), "WHERE deleted = 'no' AND `order` = " + order.id))
                {
                    tot += sp.payment;
                }
                double totsand = 0;
                foreach (Objects.Sand s in RaldeVikCache.getCache().connect.retrieveAll(new Objects.Sand(), "WHERE deleted = 'no' AND jobcard = " + order.id))
                {
                    totsand += s.price;
                }
                double extraPaving = 0;
                foreach (Objects.Vo_Job vj in Vo_JobList)
                {
                    extraPaving += vj.rands_labour;
                }
                if (totallabour + generalPricef + extraPaving < tot + totsand)
                {
                    if (!autobalance)
                    {
                        MessageBox.Show("Builder overpaid for sand ordered after payment,\nSetting builder invoiced to NO");
                    }
                    else
                    {
                        negativevalue = true;
                    }
                    cbBuilderInvoiced.Checked = false;
                    order.builder_invoiced = 0;
                    RaldeVikCache.getCache().connect.save(order);
                }

            }
            // Outstanding is contract price plus variation-order price less total paid and credit,
            // all read from labels except the credit.
            double checkbal = Convert.ToDouble(lblContractPrice.Text) + (Convert.ToDouble(lblVOPrc.Text)) - Convert.ToDouble(lblTotalPaid.Text) - order.credit_amount;
            lblTotalOPutstanding.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(checkbal.ToString());
            listView4.Items.Clear();
            // Lists every payment for the order with its amount and date in "dd MMM yy" form, and
            // sums the amounts in iD. A credit is shown as a separate row highlighted in tomato.
            ArrayList pay = RaldeVikCache.getCache().connect.retrieveAll(new Objects.Payments(), "WHERE jobcard = " + order.id);
            double iD = 0;
            foreach (Objects.Payments p in pay)
            {
                listView4.Items.Add(new ListViewItem("R " + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(p.amount.ToString())))
                    .SubItems.Add(Convert.ToDateTime(p.date).ToString("dd MMM yy"));
                iD += p.amount;
            }
            if (order.credit_amount > 0)
            {
                ListViewItem lvi = new ListViewItem("CR R" + order.credit_amount.ToString());
                lvi.BackColor = Color.Tomato;
                listView4.Items.Add(lvi);

            }
            // The deposit panel turns green once payments reach half the contract price less
            // credit. For example, a contract of 100000 with a 5000 credit needs 45000. Nothing
            // here sets another colour when the threshold is not met.
            if (iD >= order.contract_price / 2 - order.credit_amount)
            {
                pnlDeposit.BackColor = Color.LimeGreen;
            }

            richTextBox1.Text = order.credit_note_comment;
        }
    }
}
