/*
 * Adds stock lines to an order form and handles the form's search, builder, comment, payment and
 * save buttons. setTheQuantityAndAddStock is the main path. It checks for a duplicate line and
 * raises the running totals. It then builds a Jobs record priced from the price calculator's
 * breakdown rows and rebuilds the matching grid; for a variation order it builds a Vo_Job and
 * passes the list to vo1 instead. undoPavingTotals takes back the totals when a stockType 1 line
 * is refused after they were raised. stockSelected, set by the tree and search handlers, must hold
 * a stock before a line is added, and the payment and save handlers read their figures back from
 * the form's labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Office.Interop.Excel;

using SELTEZA.Grid;
using SELTEZA.Grid.Data;

using RaldeVik.Objects;
using RaldeVik.Cache;
using RaldeVik.Construction;
using RaldeVik.Logic;
using RaldeVik.Common;
using Excel = Microsoft.Office.Interop.Excel;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        /// <summary>
        /// Adds the given quantity of stockSelected as a new line. stockType 1 lines take their
        /// cost split from the price calculator, and stockType 2 lines take it from fields on the
        /// stock record. When vo is true, a variation line is built instead. price is the line
        /// total, not a unit price. An fu of 1 skips filling several commission, profit and related
        /// fields on the new line.
        /// </summary>
        public void setTheQuantityAndAddStock(double quantity, int stockType, double price, int fu, bool vo, bool exlVat, string description)
        {
            // Resets buttonToflash and restarts timer1 on a 500 ms interval; stopping it first
            // makes the new interval count from now.
            this.buttonToflash = 0;
            this.timer1.Stop();
            this.timer1.Interval = 500;
            this.timer1.Start();

            // objToGrid collects every line of one stock type to hand to a grid; totalfoOrder
            // holds this line's VAT-inclusive amount for the outstanding balance.
            ArrayList objToGrid = new ArrayList();
            double tempQ = quantity;
            double tempP = (double)price;
            int discount = 0;
            double totalfoOrder = 0;
            
            // A match needs the same stock id and the same quantity. Only the first match prompts:
            // Yes adds a note to the comments and stops looking, while No abandons the add before
            // any total changes.
            foreach (Jobs j in jobs)
            {
                if (j.stock == this.stockSelected.id && j.quantity == quantity)
                {
                    DialogResult dr = MessageBox.Show("There is already a stock item added for stock selected that has the same quantity\n\nAdd stock item?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }

                    this.tb_comments.Text = tb_comments.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" + RaldeVikCache.getCache().employee.employee_name + " ) :  WARNING ON DUPLICATE STOCK ITEM DISPLAYED WITH A YES " + this.stockSelected.stock_code + "\n";                           
                    break;
                }
            }
            if (!vo)
            {
                if (stockType == 1)
                {
                    if (fu == 0) {
                        // These running totals are raised before pricing, so every refusal below
                        // must call undoPavingTotals with the same price, quantity and fu to take
                        // them back.
                        TotalmPrice += tempP;
                    }
                    TotalmtoPave += tempQ;

                    this.TotalRtotalExl += tempP;
                    // The VAT-inclusive amount is price plus price times returnVAT over 100; with
                    // a rate of 15, a line of 1000 adds 1150.
                    this.TotalRtotalInc += (tempP / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order) + tempP;

                    totalfoOrder += (tempP / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order) + tempP;

                    Jobs job = new Jobs();
                        if (fu == 1) { job.fu = 1; } else { job.fu = 0; }
                        job.stock = stockSelected.id;
                        job.stock_code = stockSelected.stock_code + "(" + stockSelected.type + " " + stockSelected.colour + " " + stockSelected.size + ")";
                        job.completed = 0;
                        job.stock_to_order_price = stockSelected.price_at_0;

                    ArrayList objToGridForStock = priceCalculator.returnObjectsToGridForStock(this.stockSelected);

                    // Units sold is the line price over the 0% unit price, with wastage then added
                    // as a percentage. For example, 2000 / 100 gives 20 units, and 5% wastage
                    // makes squares_sold 21.
                    decimal totalNumberOfBricks = Convert.ToDecimal(tempP / stockSelected.price_at_0);
                    job.squares_sold = Convert.ToDouble(totalNumberOfBricks) + ((double)totalNumberOfBricks / 100 * stockSelected.wastage);
                    job.sold_at = stockSelected.rands_brick;            

                    // Residential orders are priced against the discount tiers; any other street
                    // type takes the first row of the calculator's first list at discount 0.
                    if (this.cb_street_type.Text == "Residential")
                    {
                        double addedPrice = tempP;
                        try
                        {
                            //we need to get the best discount , then add it to the grid.In the job.discount property
                            double Quantity = tempQ;
                            double TotalPrice = tempP;

                            // tempP is reparsed through returnPriceInRands, and from here the
                            // converted value is what gets compared and stored. TotalPrice and
                            // addedPrice keep the amount that was already added to the totals.
                            tempP = Convert.ToDouble(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(tempP.ToString()));
                           
                            if (stockType == 1)
                            {
                                // The four tier checks run in order, and each one that holds
                                // overwrites discount, so the last tier whose total is at or above
                                // the line price wins. Landing exactly on a tier's total gives
                                // that tier; falling below it gives the next. With quantity 10 and
                                // unit prices 100, 95, 90 and 85, a price of 950 is below 1000 (5)
                                // and equals 950 (5), so discount stays 5.
                                if (tempP <= (Math.Round((double)this.stockSelected.price_at_0 * Quantity, 2)))
                                {
                                    if (tempP < Math.Round((double)this.stockSelected.price_at_0 * Quantity, 2))
                                    {
                                        discount = 5;
                                    }
                                    else
                                    {
                                        discount = 0;
                                    }
                                }

                                if (tempP <= (Math.Round((double)this.stockSelected.price_at_5 * Quantity, 2)))
                                {
                                    if (tempP < Math.Round((double)this.stockSelected.price_at_5 * Quantity, 2))
                                    {
                                        discount = 10;
                                    }
                                    else
                                    {
                                        discount = 5;
                                    }
                                }

                                if (tempP <= (Math.Round((double)this.stockSelected.price_at_10 * Quantity, 2)))
                                {
                                    if (tempP < Math.Round((double)this.stockSelected.price_at_10 * Quantity, 2))
                                    {
                                        discount = 15;
                                    }
                                    else
                                    {
                                        discount = 10;
                                    }
                                }

                                // At or below the 15% total the discount is 15. Strictly below it,
                                // the line is refused and the totals are rolled back, unless fu is
                                // 1, in which case the discount becomes 0.
                                if (tempP <= (Math.Round((double)this.stockSelected.price_at_15 * Quantity, 2)))
                                {
                                    discount = 15;
                                    if (tempP < Math.Round((double)this.stockSelected.price_at_15 * Quantity, 2))
                                    {
                                        if (fu == 0)
                                        {
                                            MessageBox.Show("Cannot add stock less than 15%");
                                            undoPavingTotals(TotalPrice, Quantity, fu);
                                            return;
                                        }
                                        else
                                        {
                                            discount = 0;
                                        }
                                    }
                                }      
                                          
                                // Special stock always goes in at discount 0, whatever tier
                                // matched, and so takes the first breakdown row.
                                if (this.stockSelected.special == 1)
                                {
                                    discount = 0;
                                }
                            }

                            // objToGridForStock[1] holds one string row per tier in the order 0,
                            // 5, 10 and 15%, so discount maps to index 0 to 3.
                            ArrayList profitArray = ((ArrayList)objToGridForStock[1]);
                            int pos = 0;
                            if (discount == 5)
                            {
                                pos = 1; 
                            }

                            if (discount == 10)
                            {
                                pos = 2;
                            }

                            if (discount == 15)
                            {
                                pos = 3;
                            }

                            // Row fields are per-unit amounts multiplied by quantity. Going by the
                            // job fields they fill, index 1 is sold-at, 2 labour, 3 brick, 4
                            // wastage in rands, 5 cartage, 6 funds, 7 construction, 8 commission,
                            // 9 override and 10 profit.
                            string[] breakdown = (string[])profitArray[pos];

                            job.rands_brick = Convert.ToDouble(breakdown[3]) * quantity;

                            // With fu at 1, cartage, commission, construction and funds keep
                            // whatever a new Jobs holds, as do override, profit and wastage below.
                            if (fu == 0)
                            {
                                job.rands_cartage = Convert.ToDouble(breakdown[5]) * quantity;
                                job.rands_commission = Convert.ToDouble(breakdown[8]) * quantity;
                                job.rands_construction = Convert.ToDouble(breakdown[7]) * quantity;
                                job.rands_funds = Convert.ToDouble(breakdown[6]) * quantity;
                            }

                            job.rands_labour = Convert.ToDouble(breakdown[2]) * quantity;

                            if (fu == 0)
                            {
                                job.rands_override = Convert.ToDouble(breakdown[9]) * quantity;
                                job.rands_profit = Convert.ToDouble(breakdown[10]) * quantity;
                                job.rands_wastage_amount_in_rands = Convert.ToDouble(breakdown[4]) * quantity;
                                decimal wastageQuantity = (Convert.ToDecimal(quantity) * Convert.ToDecimal(stockSelected.wastage) / 100);
                                job.wastage_quantity = Convert.ToDouble(wastageQuantity);
                            }

                            job.quantity = quantity * 1;
                            job.total_price = tempP * 1;
                            job.stock_type = 1;
                            job.discount = discount;
                            job.quantity = tempQ;
                            job.deleted = "no";
                            // rands_over is what the line brings in above the tier's sold-at
                            // amount: a converted price of 950 against a row value of 90 for 10
                            // units gives 50.
                            job.rands_over = tempP - Convert.ToDouble(breakdown[1]) * quantity;
                            job.actual_sold_at = Convert.ToDouble(breakdown[1]) * quantity;
                        }
                        catch
                        {
                            // Any failure in the residential block lands here, such as a converted
                            // price that is not a number or a breakdown row that is missing or not
                            // a string array. The totals are rolled back with the price as first
                            // added, and no job is stored.
                            MessageBox.Show("Cannot add stock item");
                            undoPavingTotals(addedPrice, tempQ, fu);
                            return;
                        }
                    }
                    else
                    {
                        // Non-residential lines use the first row of the calculator's first list
                        // and are stored at discount 0; actual_sold_at is not filled on this path.
                        string[] breakdown = (string[])((ArrayList)objToGridForStock[0])[0];
                        job.discount = 0;

                        job.rands_brick = Convert.ToDouble(breakdown[3]) * quantity;

                        if (fu == 0)
                        {
                            job.rands_cartage = Convert.ToDouble(breakdown[5]) * quantity;
                            job.rands_commission = Convert.ToDouble(breakdown[8]) * quantity;
                            job.rands_construction = Convert.ToDouble(breakdown[7]) * quantity;
                            job.rands_funds = Convert.ToDouble(breakdown[6]) * quantity;
                        }

                        job.rands_labour = Convert.ToDouble(breakdown[2]) * quantity;

                        if (fu == 0)
                        {
                            job.rands_override = Convert.ToDouble(breakdown[9]) * quantity;
                            job.rands_profit = Convert.ToDouble(breakdown[10]) * quantity;
                            job.rands_wastage_amount_in_rands = Convert.ToDouble(breakdown[4]) * quantity;
                        }

                        job.quantity = quantity * 1;
                        job.deleted = "no";
                        job.total_price = tempP * 1;
                        job.stock_type = 1;
                        job.quantity = tempQ;
                        // Wastage quantity is a percentage of the units (40 units at 5% gives 2)
                        // and is set here even when fu is 1.
                        job.wastage_quantity = (quantity * stockSelected.wastage) / 100;
                        if (fu == 1) { job.fu = 1; } else { job.fu = 0; }
                        job.rands_over = tempP - Convert.ToDouble(breakdown[1]) * quantity;
                    }
                                       
                    // The new job joins jobs, and then the grid list is rebuilt from every stock
                    // type 1 job rather than appended to.
                    jobs.Add(job);

                    foreach (Jobs j in jobs)
                    {
                        if (j.stock_type == 1)
                        {
                            objToGrid.Add(j);
                        }
                    }

                    this.stockInOrderGrid.setObjects(objToGrid);

                    // Only a saved order's outstanding amount grows by the VAT-inclusive line.
                    // tbBalancedTo copies the excl.-VAT total text as it stands, and this method
                    // does not recalculate that text.
                    if (!this.newOrder)
                    {
                        this.OutstandingAmount += totalfoOrder;
                        tbBalancedTo.Text = this.tb_ovTotalExcl.Text.ToString();
                    }
                    return;
                }

                // Extras are priced from the stock record alone, as unit values times quantity,
                // with no tier or calculator lookup, and this branch never calls undoPavingTotals.
                if (stockType == 2)
                {
                    if (fu == 0)
                    {
                        TotalextraPrice += tempP;
                    }

                    TotalextraQ += tempQ;

                    this.TotalRtotalExl += tempP;
                    this.TotalRtotalInc += (tempP / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order) + tempP;

                    totalfoOrder += (tempP / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order) + tempP;

                    Jobs job = new Jobs();
                    if (fu == 1) { job.fu = 1; } else { job.fu = 0; }
                        job.stock = stockSelected.id;

                        // A non-empty description replaces the stock name inside the brackets of
                        // the line label; a null description throws here.
                        if (description.Length > 0)
                        {
                            job.stock_code = stockSelected.stock_code + "(" + description + ")";
                        }
                        else
                        {
                            job.stock_code = stockSelected.stock_code + "(" + stockSelected.name + ")";
                        }
                        
                        job.completed = 0;
                        job.stock_to_order_price = stockSelected.rands_brick;
                    // Petrol stock records extra_commission as the job's petrol amount, and the
                    // order's seal is taken from whichever extra was added last.
                    if (stockSelected.petrol == 1) { job.petrol_amount = stockSelected.extra_commission; }

                    order.seal = stockSelected.seal;

                    job.discount = 0;
                    job.deleted = "no";
                    job.rands_brick = stockSelected.price_at_0 * tempQ;
                    job.rands_cartage = stockSelected.rands_cartage * tempQ;
                    if (fu == 0)
                    {
                        job.rands_construction = 0;
                    }
                    job.rands_funds = 0;
                    job.rands_labour = stockSelected.rands_labour * tempQ;
                    job.quantity = tempQ;
                    if (fu == 0)
                    {
                        job.rands_profit = stockSelected.profit * tempQ;
                    }
                    job.total_price = tempP;
                    job.stock_type = 2;
                    if (fu == 0)
                    {
                        job.rands_commission = stockSelected.extra_commission * tempQ;
                    }

                    job.rands_override = stockSelected.rands_override_extra * tempQ;
                    job.sold_at = stockSelected.price_at_0;

                    job.actual_sold_at = job.total_price;    
                    // The over amount is the price minus unit brick, labour and profit times
                    // quantity. For example, 700 for 2 units of 100, 80 and 120 leaves 100. It is
                    // forced to 0 when profit equals price_at_0.
                    if (stockSelected.profit != stockSelected.price_at_0)
                    {
                        job.rands_over = tempP - ((stockSelected.rands_brick + stockSelected.rands_labour + stockSelected.profit) * tempQ);
                    }
                    else
                    {
                        job.rands_over = 0;
                    }

                    // Cartage stock books its unit rands_brick as cartage and zeroes brick,
                    // replacing both values set above.
                    if (stockSelected.is_cartage == 1)
                    {
                        job.rands_cartage = stockSelected.rands_brick * tempQ;
                        job.rands_brick = 0;
                    }

                    job.allocated_to = stockSelected.allocated_to;

                    jobs.Add(job);

                    // As for stockType 1, the extras grid is rebuilt from every stock type 2 job
                    // in jobs.
                    foreach (Jobs j in jobs)
                    {
                        if (j.stock_type == 2)
                        {
                            objToGrid.Add(j);
                        }
                    }

                    ExtraStockInOrder_grid.setObjects(objToGrid);

                     if (!this.newOrder)
                    {
                        this.OutstandingAmount += totalfoOrder;
                        tbBalancedTo.Text = this.tb_ovTotalExcl.Text.ToString();
                    }
                    return;
                }

            }
            else
            {
                // A variation line needs a saved order, so an order with id 0 stops here with
                // nothing added.
                if (order.id == 0)
                {
                    MessageBox.Show("Please save the Order first");
                    return;
                }

                Vo_Job vo_job = new Vo_Job();

                // Only the 0% row of the calculator's tier list feeds the main fields; the other
                // tiers feed the per-tier comm, over and prof fields below.
                ArrayList objToGridForStock = priceCalculator.returnObjectsToGridForStock(this.stockSelected);
                ArrayList profit = ((ArrayList)objToGridForStock[1]);
                string[] breakdown = (string[])profit[0];

                vo_job.order = this.vo.id;
                vo_job.stock = stockSelected.id;

                // The label follows the form's stockType field, which the tree selection sets,
                // while the pricing below follows the stockType parameter.
                if (this.stockType == 1)
                {
                    vo_job.stock_code = stockSelected.stock_code + "(" + stockSelected.type + " " + stockSelected.colour + " " + stockSelected.size + ")";
                }
                else
                {
                    vo_job.stock_code = stockSelected.stock_code + "(" + stockSelected.name + ")";
                }

                // Base values come from the stock record; for stockType 1 with fu 0, rands_cartage
                // is then replaced by the calculator's cartage value.
                vo_job.rands_brick = stockSelected.rands_brick * tempQ;
                vo_job.rands_cartage = stockSelected.rands_cartage * tempQ;
                vo_job.rands_labour = stockSelected.rands_labour * tempQ;
                vo_job.quantity = tempQ;
                vo_job.altered = 0;
                // price uses the 0% unit price whatever discount applies, so 10 units at 100 gives
                // 1000.
                vo_job.price = stockSelected.price_at_0 * vo_job.quantity;
                vo_job.vo = this.vo.id;

                vo_job.deleted = "no";

                if (fu == 0 && stockType == 1)
                {
                    vo_job.comm = Convert.ToDouble(breakdown[8]) * tempQ;
                    vo_job.rands_cartage = Convert.ToDouble(breakdown[5]) * tempQ;
                    vo_job.construction = Convert.ToDouble(breakdown[7]) * tempQ;
                    vo_job.funds = Convert.ToDouble(breakdown[6]) * tempQ;
                    vo_job.over = Convert.ToDouble(breakdown[9]) * tempQ;
                    vo_job.prof = Convert.ToDouble(breakdown[10]) * tempQ;
                    vo_job.wastage = Convert.ToDouble(breakdown[4]) * tempQ;
                    vo_job.extra_stock = 0;
                    vo_job.discount = 0;
                    vo_job.actual_comm = 0;
                    vo_job.actual_override = 0;
                    vo_job.actual_profit = 0;

                    // Each tier's unit price and its commission, override and profit totals are
                    // stored on the line alongside the 0% values held in comm, over and prof.
                    vo_job.price_0 = stockSelected.price_at_0;
                    vo_job.price_5 = stockSelected.price_at_5;
                    vo_job.price_10 = stockSelected.price_at_10;
                    vo_job.price_15 = stockSelected.price_at_15;

                    vo_job.comm_0 = Convert.ToDouble(breakdown[8]) * tempQ;                   

                    string[] fiveBreakdown = (string[])profit[1];
                    vo_job.comm_5 = Convert.ToDouble(fiveBreakdown[8]) * tempQ;
  
                    string[] tenBreakdown = (string[])profit[2];
                    vo_job.comm_10 = Convert.ToDouble(tenBreakdown[8]) * tempQ;

                    string[] fifteenBreakdown = (string[])profit[3];
                    vo_job.comm_15 = Convert.ToDouble(fifteenBreakdown[8]) * tempQ;

                    vo_job.over_0 = Convert.ToDouble(breakdown[9]) * tempQ;
                    vo_job.over_5 = Convert.ToDouble(fiveBreakdown[9]) * tempQ;
                    vo_job.over_10 = Convert.ToDouble(tenBreakdown[9]) * tempQ;
                    vo_job.over_15 = Convert.ToDouble(fifteenBreakdown[9]) * tempQ;


                    vo_job.prof_0 = Convert.ToDouble(breakdown[10]) * tempQ;
                    vo_job.prof_5 = Convert.ToDouble(fiveBreakdown[10]) * tempQ;
                    vo_job.prof_10 = Convert.ToDouble(tenBreakdown[10]) * tempQ;
                    vo_job.prof_15 = Convert.ToDouble(fifteenBreakdown[10]) * tempQ;
                }
                else if (stockType == 2 && fu == 0)
                {
                    // Extras take commission, override and profit from the stock record, with
                    // cartage, construction, funds and wastage zeroed and extra_stock set to 1.
                    vo_job.comm = stockSelected.extra_commission * tempQ; 
                    vo_job.rands_cartage = 0;
                    vo_job.construction = 0;
                    vo_job.funds = 0;
                    vo_job.extra_stock = 1;
                    vo_job.over = stockSelected.rands_override_extra * tempQ;
                    vo_job.prof = stockSelected.profit * tempQ;
                    vo_job.wastage = 0;
                }

                // An fu of 1 skips both blocks above and only marks the line as converted_fu.
                if (fu == 1)
                {
                    vo_job.converted_fu = 1;
                }              
                // The whole list is passed to vo1 each time, and then the form's variation figures
                // are refreshed from vo1's quantity and price.
                Vo_JobList.Add(vo_job);
                vo1.updateJobs(Vo_JobList);
                setVOandPrice(vo1.quantity, vo1.price);
                return;
            }
            // Reached only when vo is false and stockType is neither 1 nor 2, since every other
            // path returns earlier.
            this.btn_save.Enabled = false;
        }

        /// <summary>
        /// Subtracts what the stockType 1 branch added to the running totals for one line, using
        /// the same VAT formula. OutstandingAmount is left alone, because it is only raised after
        /// the job is stored.
        /// </summary>
        private void undoPavingTotals(double price, double quantity, int fu)
        {
            if (fu == 0) { TotalmPrice -= price; }
            TotalmtoPave -= quantity;
            this.TotalRtotalExl -= price;
            this.TotalRtotalInc -= (price / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order) + price;
        }

        /// <summary>
        /// Level 1 nodes are children of the root nodes, and a node's Name is matched against stock
        /// codes. A match sets stockSelected, the search box and the label, and sets the form's
        /// stockType to 2.
        /// </summary>
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (this.treeView2.SelectedNode.Level == 1)
            {
                try
                {
                    foreach (StockWrapper stock in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
                    {
                        if (stock.stock.stock_code == this.treeView2.SelectedNode.Name)
                        {
                            this.stockSelected = stock.stock;
                            tb_search_code.Text = stock.stock.stock_code;
                            this.stockType = 2;
                            lblStockSelected.Text = "Stock selected: " + stock.stock.name + " " + stock.stock.type + " " + stock.stock.colour + " " + stock.stock.size;
                            break;
                        }
                    }
                }
                catch { }
            }
        }

        private void tb_search_code_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter, looks one level under each root for a node whose Name equals the typed
            // code, first in treeView1 and then in treeView2, selects it and points stockSelected
            // at the matching stock.
            if (e.KeyCode == Keys.Return)
            {
                bool do_Break = false;
                foreach (TreeNode root in this.treeView1.Nodes)
                {
                    foreach (TreeNode child in root.Nodes)
                    {
                        if (child.Name == this.tb_search_code.Text)
                        {
                            this.treeView1.Focus();
                            this.treeView1.SelectedNode = child;

                            foreach (StockWrapper stock in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
                            {
                                if (stock.stock.stock_code == child.Name)
                                {
                                    this.stockSelected = stock.stock;
                                    lblStockSelected.Text = "Stock selected: " + stock.stock.name + " " + stock.stock.type + " " + stock.stock.colour + " " + stock.stock.size;
                                    break;
                                }
                            }
                            // do_Break carries the found state out of both nested loops and also
                            // keeps treeView2 from being searched.
                            do_Break = true;
                            break;
                        }
                    }

                    if (do_Break)
                    {
                        break;
                    }
                }

                if (!do_Break)
                {
                    foreach (TreeNode root in this.treeView2.Nodes)
                    {
                        foreach (TreeNode child in root.Nodes)
                        {
                            if (child.Name == this.tb_search_code.Text)
                            {
                                this.treeView2.Focus();
                                // A match in treeView2 updates stockSelected but does not set the
                                // label or stockType here.
                                this.treeView2.SelectedNode = child;

                                foreach (StockWrapper stock in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
                                {
                                    if (stock.stock.stock_code == child.Name)
                                    {
                                        this.stockSelected = stock.stock;
                                        break;
                                    }
                                }
                                do_Break = true;
                                break;
                            }
                        }

                        if (do_Break)
                        {
                            break;
                        }
                    }
                }

                if (!do_Break)
                {
                    MessageBox.Show("Not found!");
                }
            }
        }

        private void btn_addBuilder_Click(object sender, EventArgs e)
        {
            // Adds the chosen builder to listView1 with the Employee object as Tag. Nothing
            // happens when no item is selected, and no check stops the same builder being added
            // twice.
            ComboBoxItem cb = (ComboBoxItem)cb_builders.SelectedItem;
            if (cb != null)
            {
                EmployeeWrapper emp = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[cb.id];
                ListViewItem lvi = new ListViewItem(emp.employee.employee_name);
                lvi.Tag = emp.employee;
                listView1.Items.Add(lvi);
            }
        }

        private void btn_add_comment_Click(object sender, EventArgs e)
        {
            if (tb_comment.Text != "")
            {
                // New comments go on top, as text, timestamp and employee name followed by the
                // previous log.
                rtbActualComments.Text = tb_comment.Text + " : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" + RaldeVikCache.getCache().employee.employee_name + " )" + Environment.NewLine + rtbActualComments.Text;                
            }
            // The input box is cleared whether or not a comment was added.
            tb_comment.Text = "";
        }

        private void btn_pay_Click(object sender, EventArgs e)
        {
            if(this.order.id == 0){
                return;
            }
            
            if(RaldeVikCache.getCache().employee.can_make_payments == 0){
                MessageBox.Show("You do not have permission to use this");
                return;
            }

            double amount = Convert.ToDouble(nud_Payment.Value);
            // A positive amount counts as a deposit only when nothing has been paid yet. A zero or
            // negative amount needs the admin password, and a cancelled dialog stops here.
            if (amount > 0)
            {
                if (Convert.ToDouble(this.lblTotalPaid.Text) == 0)
                {
                    this.cbDeposit.Checked = true;
                } 
                else
                {
                    this.cbDeposit.Checked = false;   
                }
            } 
            else
            {
                AdminPassword ap = new AdminPassword();
                if (ap.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                this.adminPayement = true;
            }

            // The deposit label is raised before saving. A zero amount returns right after, so
            // with admin approval it only sets adminPayement.
            if (order != null && this.cbDeposit.Checked)
            {
                double deposit = Convert.ToDouble(lblDepositPaid.Text);
                lblDepositPaid.Text = (amount + deposit).ToString();
            }

            if (amount == 0)
            {
                return;
            }
            Payments payment = new Payments();
            payment.date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            payment.jobcard = order.id;
            payment.contract = order.contract_price;
            payment.employee = RaldeVikCache.getCache().employee.employee_name;
            payment.amount = amount;
            // The object returned by connect.save, not the one built here, is what goes to
            // createReportRec.
            Payments actualPayment = (Payments)RaldeVikCache.getCache().connect.save(payment);            
            
            double totalPaid = Convert.ToDouble(lblTotalPaid.Text);
            // depositPaid is the deposit before this payment, taking back the addition made above
            // when the box is ticked.
            double depositPaid = Convert.ToDouble(this.lblDepositPaid.Text) - (this.cbDeposit.Checked ? amount : 0);
            double contractPrice = Convert.ToDouble(lblContractPrice.Text);

            this.lblTotalPaid.Text = (totalPaid + amount).ToString();
            // Outstanding is the order plus the variation order contract price, minus everything
            // paid including this payment.
            this.lblTotalOPutstanding.Text = ((this.order.contract_price + this.vo.contract_price) - (totalPaid + amount)).ToString();

            tb_comments.Text = tb_comments.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" + RaldeVikCache.getCache().employee.employee_name + " ) : " + "Payment made: R" + amount + Environment.NewLine;
            this.nud_Payment.Value = 0;
            this.buttonToflash = 0;
            

            // While the running sum stays below the order's contract price, the payment is also
            // added to the deposit. With a contract of 10000, a first payment of 500 is ticked as
            // deposit, and depositPaid falls back to 0. Since 0 + 0 + 500 is below 10000, the
            // deposit label ends at 500. A later 1000 with 500 paid gives 500 + 500 + 1000 = 2000,
            // and the deposit label becomes 1500.
            if (depositPaid + totalPaid + amount < this.order.contract_price)
            {
                depositPaid += amount;
                this.lblDepositPaid.Text = depositPaid.ToString();
            }

            // The completion date is stamped only while the field is empty, once the contract
            // label minus total paid is zero or below.
            if ((Convert.ToDouble(this.lblContractPrice.Text) - Convert.ToDouble(this.lblTotalPaid.Text)) <= 0 && this.tbCompletionDate.Text == "")
            {
                this.tbCompletionDate.Text = DateTime.Now.ToString("yyyy-MM-dd");            
            }

            // createReportRec and dothebalance(false) run last, after every label holds the new
            // figures.
            createReportRec(order, actualPayment);
            this.dothebalance(false);
        }

        private void btn_RemoveBuilder_Click(object sender, EventArgs e)
        {
            Employee emp = null;
            // Removes the first item in list order whose Tag is == to the selected item's Employee
            // and stops there, so only one entry goes even when several share that Employee.
            if (listView1.SelectedItems.Count > 0)
            {
                emp = (Employee)listView1.SelectedItems[0].Tag;

                foreach (ListViewItem lvi in listView1.Items)
                {
                    if (((Employee)lvi.Tag) == emp)
                    {
                        listView1.Items.Remove(lvi);
                        break;
                    }
                }
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {            
            // A minus sign in the profit label always blocks saving. In the commission label it
            // blocks only when lblFu reads 0.00 and the job is not marked completed, and the
            // override label is checked only when commission shows no minus.
            if (this.lblTotalProfit.Text.Contains("-"))
            {
                MessageBox.Show("Current order needs to be quality checked before saving\nMinus value present");
                return;
            }

            if (this.lblTotalComm.Text.Contains("-"))
            {
                if (this.lblFu.Text == "0.00" && !this.cbJobCompleted.Checked)
                {
                    MessageBox.Show("Current order needs to be quality checked before saving\nMinus value present");
                    return;
                }
            }
            else
            {
                if (this.lblTotalOverride.Text.Contains("-"))
                {
                    MessageBox.Show("Current order needs to be quality checked before saving\nMinus value present");
                    return;
                }
            }

            // Without a repair jobcard the order is saved before vo1. With one, the form reports
            // Saved and closes without calling either.
            if (repairJobcard == null)
            {
                this.saveOrder();
                this.vo1.save();
            }
            else
            {
                MessageBox.Show("Saved");
                this.Close();
            }
        }
    }
}
