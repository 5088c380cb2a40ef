/*
 * Fills the order form's controls either from a lead or from an existing jobcard, and lets a tree
 * selection choose the stock item used for new job lines. populateFromlead copies the lead's
 * contact fields into the form and creates a new Jobcard if none is set. Unless newVo is set, it
 * also adds one job line for each cached stock item marked automatic and puts the running totals
 * into the overview boxes. populatefromOrder reads the order's fields, its cached job wrappers,
 * builders, file attachments and payments, and enables or disables controls based on payment flags
 * and the current employee's permissions. Both methods add to the shared instance totals and to
 * the jobs list rather than clearing them first, so calling them again on the same form adds the
 * amounts a second time. treeView1_AfterSelect sets stockSelected, which populateFromlead reads
 * for each automatic job it builds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        /// <summary>
        /// Casts the argument to Leads, so any other type throws InvalidCastException. A null lead
        /// fails on the first field access.
        /// </summary>
        public void populateFromlead(object lead)
        {
            btn_save.Enabled = false;
            this.btnbalance.Text = "Balance";
            this.leadSet = (Leads)lead;
            // A jobcard is created only when none is set yet. An existing order keeps its own
            // allocation, client and newOrder value, but the form fields below are still
            // overwritten from the lead.
            if (this.order == null)
            {
                this.order = new Jobcard();
                this.order.allocated_to = leadSet.allocated_to;
                this.order.allocated_to_employee_id = leadSet.allocated_to_employee_id;
                this.newOrder = true;
                this.order.client = leadSet.client;
            }
            // Only is_company equal to 1 ticks the box; any other value leaves it unticked.
            this.cbIsCompany.Checked = this.leadSet.is_company == 1;
            this.tbCompanyname.Text = this.leadSet.company_name;
            this.cb_area_to_pave.Text = this.leadSet.area_to_pave;
            this.tb_tel_cell.Text = this.leadSet.cell_tel;
            this.tb_complex_name.Text = this.leadSet.complex_name;
            this.tb_name.Text = this.leadSet.first_names;
            this.tb_tel_home.Text = this.leadSet.home_tel;
            this.cb_home_type.Text = this.leadSet.home_type;
            this.tb_number.Text = this.leadSet.street_number;
            this.tb_street.Text = this.leadSet.street_name;
            this.cb_street_type.Text = this.leadSet.street_type;
            this.cb_suburb.Text = this.leadSet.suburb;
            this.tb_surname.Text = this.leadSet.surname;
            this.cb_title.Text = this.leadSet.title;
            this.cb_town.Text = this.leadSet.town;
            this.tb_vat_number.Text = this.leadSet.vat_number;
            this.tb_tel_work.Text = this.leadSet.work_tel;
            this.tb_email.Text = this.leadSet.email_address;
            this.cb_lead_source.Text = this.leadSet.lead_source;
            this.cb_residential_or_commercial.Text = this.leadSet.residential_or_commercial;
            this.tb_address.Text = this.leadSet.address;
            this.cbAllocatedToSalesRep.Text = this.leadSet.allocated_to;
            // Sums the VAT-inclusive price of the automatic items added below, and is added to
            // OutstandingAmount once the loop ends.
            double outstanding = 0.0;
            // When newVo is true no automatic items are added, so the extra-stock grid shows only
            // what jobs already holds.
            if (!this.newVo)
            {
                foreach (StockWrapper stockWrap in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
                {
                    // Only items with automatic exactly 1 become job lines; each one is added once
                    // with quantity 1.
                    if (stockWrap.stock.automatic == 1)
                    {
                        this.TotalextraPrice += stockWrap.stock.price_at_0;
                        this.TotalextraQ += 1;
                        this.TotalRtotalExl += (double)stockWrap.stock.price_at_0;
                        // The inclusive price is price/100 * VAT + price. For example, a
                        // price_at_0 of 200 with returnVAT giving 15 adds 2 * 15 + 200 = 230.
                        // returnVAT takes this.order, which is the jobcard created above or the
                        // one already set.
                        this.TotalRtotalInc += (((double)stockWrap.stock.price_at_0 / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order)) + (double)stockWrap.stock.price_at_0;
                        outstanding += (((double)stockWrap.stock.price_at_0 / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order)) + (double)stockWrap.stock.price_at_0;
                        Jobs j = new Jobs();
                        // Only petrol items get a petrol_amount, equal to their extra_commission;
                        // other items keep the default.
                        if (stockWrap.stock.petrol == 1)
                        {
                            j.petrol_amount = stockWrap.stock.extra_commission;
                        }
                        j.stock = stockWrap.stock.id;
                        j.stock_code = stockWrap.stock.stock_code + "(" + stockWrap.stock.name + ")";
                        j.completed = 0;
                        // stockSelected is the item last chosen in treeView1_AfterSelect, not the
                        // automatic item itself. If nothing has been chosen, the exception is
                        // swallowed and stock_to_order_price keeps its default.
                        try
                        {
                            j.stock_to_order_price = stockSelected.rands_brick;
                        }
                        catch { }
                        j.discount = 0.0;
                        // The multiplier is the quantity, which is 1, so the per-unit brick price
                        // equals total_price.
                        j.rands_brick = stockWrap.stock.price_at_0 * 1;
                        j.rands_cartage = stockWrap.stock.rands_cartage * 1;
                        j.rands_construction = 0.0;
                        j.rands_funds = 0.0;
                        j.rands_labour = stockWrap.stock.rands_labour * 1;
                        j.quantity = 1;
                        j.rands_profit = stockWrap.stock.profit * 1;
                        j.total_price = stockWrap.stock.price_at_0;
                        // Type 2 marks extra stock: populatefromOrder puts type 2 jobs into
                        // ExtraStockInOrder_grid and type 1 jobs into stockInOrderGrid.
                        j.stock_type = 2;
                        j.rands_commission = stockWrap.stock.extra_commission;
                        jobs.Add(j);
                    }
                }
            }
            // The ArrayList constructor copies the jobs into a new list. Jobs added to this.jobs
            // later do not reach the grid until setObjects is called again.
            System.Collections.ArrayList extraStock = new System.Collections.ArrayList(this.jobs);
            this.ExtraStockInOrder_grid.setObjects(extraStock);
            // These boxes get plain ToString values, while populatefromOrder formats the same
            // boxes with returnPriceInRands.
            this.tb_ovQuantityExtra.Text = this.TotalextraQ.ToString();
            this.tb_ovExtraR.Text = this.TotalextraPrice.ToString();
            this.tb_ovTotalExcl.Text = this.TotalRtotalExl.ToString();
            this.tb_ovTotalIncl.Text = this.TotalRtotalInc.ToString();
            // Adds to OutstandingAmount; populatefromOrder instead replaces it with
            // order.amount_outstanding.
            this.OutstandingAmount += outstanding;
            // The guarantee period defaults to today through twelve months from today, as
            // yyyy-MM-dd. populatefromOrder overwrites these two boxes with the order's
            // guarantee_from_date and guarantee_to_date.
            textBox9.Text = DateTime.Now.ToString("yyyy-MM-dd");
            textBox10.Text = DateTime.Now.AddMonths(12).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Expects this.order to be set; a null order throws on the first access and is reported by
        /// the catch at the end. Any exception stops the fill partway, so the controls already
        /// filled keep their new values.
        /// </summary>
        public void populatefromOrder()
        {
            try
            {
                // Only a saved order (id above 0) is checked for Order_Stock rows. With at least
                // one row the warning label is hidden; with none, printing, breakdown, invoicing
                // and pay-override buttons are disabled. Unsaved orders skip both branches.
                if (this.order.id > 0)
                {
                    if (RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE order_id = " + this.order.id).Count > 0)
                    {
                        this.lblOrderStock.Visible = false;
                    }
                    else
                    {
                        this.btnPrint.Enabled = false;
                        this.btnBreakdown.Enabled = false;
                        this.btnInvoiceSalesRep.Enabled = false;
                        this.btnInvoiceBuilder.Enabled = false;
                        this.btnPayOverride.Enabled = false;
                    }
                }
                this.cbIsCompany.Checked = this.order.is_company== 1;
                this.tbCompanyname.Text = this.order.company_name;
                // Stays true while controls are being filled and is cleared at both exits of this
                // method.
                this.loadingfromorder = true;
                // These three allocation controls are locked once the matching flag is set,
                // whatever the employee's permissions.
                if (this.order.sales_rep_invoiced == 1 )
                {
                    this.cbAllocatedToSalesRep.Enabled = false;
                }
                if (this.order.override_paid == 1 )
                {
                    this.cbOverRideAllocated.Enabled = false;
                }
                if (this.order.construction_paid == 1 )
                {
                    this.cbConstructionAllocated.Enabled = false;
                }
                // For employees with can_untick_payments 0, a later block disables the builder,
                // sales-rep, override, construction and funds checkboxes whatever their flags. Of
                // these checks, only cbPetrolPaid really depends on its flag.
                if (this.order.petrol_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbPetrolPaid.Enabled = false;
                }
                if (this.order.override_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbOverridePaid.Enabled = false;
                }
                if (this.order.builder_invoiced == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbBuilderInvoiced.Enabled = false;
                }
                if (this.order.sales_rep_invoiced == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbSalesRepInvoiced.Enabled = false;
                }
                if (this.order.construction_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbConstructionPaid.Enabled = false;
                }
                if (this.order.funds_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbFundsPaid.Enabled = false;
                }
                // Approving the extra percentage is locked once either the sales rep has been
                // invoiced or the override has been paid.
                if (this.order.sales_rep_invoiced == 1 || this.order.override_paid == 1)
                {
                    this.cbApproveExtraPercent.Enabled = false;
                }
                // Opens the second tab; a form with fewer than two tabs throws here and lands in
                // the catch.
                this.tabControl1.SelectedTab = tabControl1.TabPages[1];
                this.lblDeductions.Text = this.order.total_deductions.ToString();
                if (this.order.extra_approved == 0)
                {
                    this.cbApproveExtraPercent.Checked = false;
                }
                else
                {
                    this.cbApproveExtraPercent.Checked = true;
                }
                // The order label is the region from the global settings joined to the order id,
                // with the VO jobcard appended when is_vo is 1.
                this.lblOrder.Text = RaldeVikCache.getCache().RaldeVikWrapper.glob.region + this.order.id;
                if (this.order.is_vo == 1)
                {
                    this.lblOrder.Text += " VO: " + this.order.vo_jobcard;
                }
                this.funds = this.order.total_funds;
                this.construction = this.order.total_construction;
                // The window title reads "ORDER: surname, first names".
                this.Text = "ORDER: " + this.order.surname + ", " + this.order.first_names;
                // Forces a repaint so the title and labels set so far show before the slower cache
                // and database work below.
                this.Refresh();
                this.extraCartage = this.order.extra_cartage;
                this.extraBrick = this.order.extra_brick_added;
                this.lblTbo.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.tbo.ToString());
                this.lblActProf.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.tbo_prof.ToString());
                // lblTotalOPutstanding is set again from payment_due further down, so that later
                // value is the one displayed.
                this.lblTotalOPutstanding.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.total_deductions.ToString());
                this.lblTotalOverride.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.override_amount.ToString());
                this.lblExtraPercent.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.approved_extra_amount.ToString());
                this.lblTotalOverride.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.override_amount.ToString());
                this.cbOverridePaid.Checked = this.order.override_paid == 1;
                this.cbSalesRepInvoiced.Checked = this.order.sales_rep_invoiced == 1;
                this.cbBuilderInvoiced.Checked = this.order.builder_invoiced == 1;
                this.cbFundsPaid.Checked = this.order.funds_paid == 1;
                this.cbConstructionPaid.Checked = this.order.construction_paid == 1;
                this.rtbActualComments.Text = this.order.actual_comments;
                // The contract price shown is sale_price plus vat; sale_price alone goes to
                // lblDSalePrice.
                this.lblContractPrice.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.sale_price + this.order.vat).ToString());
                this.lblDSalePrice.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.sale_price.ToString());
                this.lblExtraTotal.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.extra_total).ToString());
                this.lblPavingTotal.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.paving_total).ToString());
                this.lblVAT.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.vat).ToString());
                this.lblTotalPaid.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.payment_made).ToString());
                this.lblDepositPaid.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.deposit).ToString());
                this.lblTotalOPutstanding.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.payment_due).ToString());
                this.cbManualFU.Checked = this.order.manual_fu == 1;
                // btnFu is shown only when cbManualFU is ticked, which mirrors manual_fu equal to
                // 1.
                btnFu.Visible = this.cbManualFU.Checked ? true : false;
                this.cb_area_to_pave.Text = this.order.area_to_pave;
                this.tb_tel_cell.Text = this.order.cell_tel;
                this.tb_complex_name.Text = this.order.complex_name;
                this.tb_name.Text = this.order.first_names;
                this.tb_tel_home.Text = this.order.home_tel;
                this.cb_home_type.Text = this.order.home_type;
                this.tb_number.Text = this.order.street_number;
                this.tb_street.Text = this.order.street_name;
                this.cb_street_type.Text = this.order.street_type;
                this.cb_suburb.Text = this.order.suburb;
                this.tb_surname.Text = this.order.surname;
                this.cb_title.Text = this.order.title;
                this.cb_town.Text = this.order.town;
                this.tb_vat_number.Text = this.order.vat_number;
                this.tb_tel_work.Text = this.order.work_tel;
                this.tb_email.Text = this.order.email_address;
                this.tb_comments.Text = this.order.comment;
                this.tb_address.Text = this.order.address;
                this.cb_lead_source.Text = this.order.lead_source;
                this.cb_residential_or_commercial.Text = this.order.residential_or_commercial;
                this.cbPetrolPaid.Checked = this.order.petrol_paid == 1;
                this.cbHasGrass.Checked = this.order.has_grass == 1;

                this.lblPavingComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.paving_com).ToString());
                this.lblExtraComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.extra_com).ToString());
                this.lblOverQuote.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.over_quote_com).ToString());
                this.lblTotalComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.total_com).ToString());
                this.lblSalvageMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.company_metres).ToString());
                this.lblRepSMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.salvage_metres).ToString());
                this.lblActualMetres.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.actual_metres).ToString());
                this.lblDifference.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.difference_metres).ToString());
                this.lblDiscountGiven.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands((this.order.discount).ToString());
                // Uses the wrapper handed in ahead of time if there is one, otherwise looks the
                // order up in the cached Orders by id. If that lookup or cast throws, w stays
                // null, both job loops are skipped and the stock grids load empty.
                OrderWrapper w = null;
                try
                {
                    if (this.orderWrapperPreCached == null)
                    {
                        w = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[this.order.id];
                    }
                    else
                    {
                        w = this.orderWrapperPreCached;
                    }
                }
                catch { }
                //stocked
                this.cbSignOffRecieved.Checked = (this.order.sign_off_apporved == 1);
                // Collects the type 1 (paving) jobs for stockInOrderGrid.
                System.Collections.ArrayList objects = new System.Collections.ArrayList();
                double totalBalancedPrice = 0;
                double totalConstruction = 0;
                if (w != null)
                {
                    // Every job adds its construction amount, whatever its type or fu value. Only
                    // type 1 jobs with fu 0 count toward metres to pave, metre price and the
                    // balanced-to total. For example, type 1 jobs of quantity 10 (fu 0) and 5 (fu
                    // 1) add 10 to TotalmtoPave.
                    foreach (var jobs in w.Jobs.Values)
                    {
                        totalConstruction += ((JobsWrapper)jobs).job.rands_construction;
                        if (((JobsWrapper)jobs).job.stock_type == 1)
                        {
                            objects.Add(((JobsWrapper)jobs).job);
                            if (((JobsWrapper)jobs).job.fu == 0)
                            {
                                this.TotalmtoPave += ((JobsWrapper)jobs).job.quantity;
                                this.TotalmPrice += ((JobsWrapper)jobs).job.total_price;
                                totalBalancedPrice += ((JobsWrapper)jobs).job.balanced_to_new_job_price;
                            }
                        }
                    }
                }
                this.LblTotalConstruction.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalConstruction.ToString());
                this.lblFu.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.total_fu.ToString());
                this.tbBalancedTo.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(totalBalancedPrice.ToString());
                this.stockInOrderGrid.setObjects(objects);

                //extra stock
                objects = new System.Collections.ArrayList();
                double Profit = 0;
                double TotalDiscount = 0;
                if (w != null)
                {
                    foreach (var jobs in w.Jobs.Values)
                    {
                        Profit += ((JobsWrapper)jobs).job.rands_profit;
                        if (((JobsWrapper)jobs).job.discount > 0 && ((JobsWrapper)jobs).job.fu == 0)
                        {
                            TotalDiscount += ((JobsWrapper)jobs).job.rands_over;
                        }
                        // Type 2 jobs go to the extra-stock grid; only those with fu 0 add their
                        // rands_brick and quantity to the extra totals.
                        if (((JobsWrapper)jobs).job.stock_type == 2)
                        {
                            objects.Add(((JobsWrapper)jobs).job);
                            if (((JobsWrapper)jobs).job.fu == 0)
                            {
                                TotalextraPrice += ((JobsWrapper)jobs).job.rands_brick;
                                TotalextraQ += ((JobsWrapper)jobs).job.quantity;
                            }
                        }
                        // Every job of any type, including fu jobs, is appended to this.jobs, and
                        // its total_price is added to the exclusive total.
                        this.jobs.Add(((JobsWrapper)jobs).job);
                        this.TotalRtotalExl += ((JobsWrapper)jobs).job.total_price;
                    }
                }
                this.lblTotalProfit.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.order.profit.ToString());
                //builders
                foreach (string b in this.order.builders.Split(';'))
                {
                    // builders holds semicolon-separated employee ids. Empty or non-numeric parts
                    // parse to 0 and are skipped; for example, "12;;7" adds employees 12 and 7. A
                    // null builders string throws and is caught at the end.
                    int d = 0;
                    int.TryParse(b, out d);
                    if (d > 0)
                    {
                        EmployeeWrapper empWrap = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[d];
                        if (empWrap != null)
                        {
                            ListViewItem ix = new ListViewItem(empWrap.employee.employee_name);
                            ix.Tag = empWrap.employee;
                            this.listView1.Items.Add(ix);
                        }
                    }
                }
                // Recomputes the inclusive total from the exclusive one rather than adding to it.
                // For example, 1000 exclusive with returnVAT giving 15 gives 10 * 15 + 1000 =
                // 1150.
                this.TotalRtotalInc = (((double)this.TotalRtotalExl / 100) * RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(this.order)) + this.TotalRtotalExl;
                this.tb_comments.Text = this.order.comment;
                this.ExtraStockInOrder_grid.setObjects(objects);
                // The order counts as cancelled whenever deleted is anything other than "no",
                // including null.
                this.cbJobcancelled.Checked = (this.order.deleted != "no");

                this.tb_ovTotalExcl.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.TotalRtotalExl.ToString());
                this.tb_ovTotalIncl.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.TotalRtotalInc.ToString());
                this.tb_ovExtraR.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.TotalextraPrice.ToString());
                this.tb_ovM2SoldAt.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.TotalmPrice.ToString());
                this.tb_ovM2toPave.Text = this.TotalmtoPave.ToString();
                this.tb_ovQuantityExtra.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(this.TotalextraQ.ToString());
                // Replaces any amount that populateFromlead added with the order's stored
                // outstanding amount.
                this.OutstandingAmount = this.order.amount_outstanding;
                this.cbAllocatedToSalesRep.Text = this.order.allocated_to;
                this.lblAllocatedTo.Text = "Sales Rep: " + this.order.allocated_to;
                this.tbContractDate.Text = this.order.contract_date;
                this.tbApprovalDate.Text = this.order.approval_date;
                this.tbBricksOnSite.Text = this.order.bricks_on_site_date;
                this.tbStartingDate.Text = this.order.starting_date;
                this.tbCompletionDate.Text = this.order.completion_date;
                this.tbPendingUntil.Text = this.order.pending_until_date;
                this.tbDueDate.Text = this.order.due_date;
                this.textBox9.Text = this.order.guarantee_from_date;
                this.textBox10.Text = this.order.guarantee_to_date;
                this.lblCredit.Text = this.order.credit_amount.ToString();
                // The completed box is shown and ticked only when complete is 1; otherwise it
                // keeps its designer state.
                if (this.order.complete == 1)
                {
                    this.cbJobCompleted.Visible = true;
                    this.cbJobCompleted.Checked = true;
                }
                // The cached Employees is indexed by employee id. A null result leaves the combo
                // text unchanged, but a failing cast or lookup goes to the catch.
                EmployeeWrapper allocatedto = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[this.order.allocated_to_employee_id];
                if (allocatedto != null)
                {
                    this.cbOverRideAllocated.Text = allocatedto.employee.employee_name;
                }
                EmployeeWrapper constrallocatedto = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[this.order.construction_allocated_to];
                if (constrallocatedto != null)
                {
                    this.cbConstructionAllocated.Text = constrallocatedto.employee.employee_name;
                }

                // Employees without can_untick_payments have these five payment checkboxes locked
                // regardless of the order's flags; cbPetrolPaid is not in this list.
                if (RaldeVikCache.getCache().employee.can_untick_payments == 0)
                {
                    this.cbBuilderInvoiced.Enabled = false;
                    this.cbSalesRepInvoiced.Enabled = false;
                    this.cbOverridePaid.Enabled = false;
                    this.cbConstructionPaid.Enabled = false;
                    this.cbFundsPaid.Enabled = false;
                }
                //repair
                if (repairs == 1)
                {
                    // Repair mode disables each top-level control on every tab except the page
                    // named "tabPage2". Controls nested inside a disabled container also stop
                    // responding.
                    foreach (TabPage page in tabControl1.TabPages)
                    {
                        if (page.Name != "tabPage2")
                        {
                            foreach (Control control in page.Controls)
                            {
                                control.Enabled = false;
                            }
                        }
                    }
                    // After the blanket disable, the breakdown and comments buttons are enabled
                    // again, but only for employees allowed to view profit.
                    if (RaldeVikCache.getCache().employee.can_view_profit == 1)
                    {
                        btnBreakdown.Enabled = true;
                        btnBreakdown.Enabled = true;
                        btnPopComments.Enabled = true;
                    }
                    // Opens the fifth tab for repairs; a form with fewer tabs throws into the
                    // catch.
                    tabControl1.SelectedTab = tabControl1.TabPages[4];
                }
                // With a repair jobcard loaded, save is hidden and the repair grid and fields are
                // filled from it instead.
                if (this.repairJobcard != null)
                {
                    this.btn_save.Visible = false;
                    setRepaiGridObjects();
                    tbRepairComments.Text = repairJobcard.repair_comments;
                    tbStartRepair.Text = repairJobcard.repair_start;
                    tbCompleteRepairDate.Text = repairJobcard.repair_complete;
                    try
                    {
                        // The repair's builders field is read as a single employee id. A value
                        // that Convert.ToInt32 cannot parse throws into the empty catch, leaving
                        // cbRepairBuilder unchanged.
                        EmployeeWrapper builders = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[Convert.ToInt32(repairJobcard.builders)];
                        if (builders != null)
                        {
                            this.cbRepairBuilder.Text = builders.employee.employee_name;
                        }
                    }
                    catch
                    {

                    }
                }
                //file attachments
                foreach (Efile eFile in RaldeVikCache.getCache().connect.retrieveEfile(new Efile(), "WHERE jobcard = " + order.id))
                {
                    // Each attachment row shows its name, date and a label for its type. Types 1,
                    // 2, 3 and 5 are mapped; any other value, such as 4, gets an empty label. The
                    // Efile is kept in Tag so handlers can reach it from the row.
                    ListViewItem item = new ListViewItem(eFile.file_name);
                    item.SubItems.Add(eFile.date);
                    string type = "";
                    if (eFile.type == 1)
                    {
                        type = "Builder Payment";
                    }
                    if (eFile.type == 2)
                    {
                        type = "SR Payment";
                    }
                    if (eFile.type == 3)
                    {
                        type = "Efile";
                    }
                    if (eFile.type == 5)
                    {
                        type = "Receipt";
                    }
                    item.SubItems.Add(type);
                    item.Tag = eFile;
                    this.listView3.Items.Add(item);
                }
                //payments
                double totalPaid = 0;
                // Payments come from the database by jobcard id, not from the cached order. A date
                // that Convert.ToDateTime cannot parse throws into the outer catch, stopping the
                // fill before the credit row and deposit check.
                System.Collections.ArrayList payments = RaldeVikCache.getCache().connect.retrieveAll(new Payments(), "WHERE jobcard = " + this.order.id);
                foreach (Payments payment in payments)
                {
                    ListViewItem pay = new ListViewItem("R " + RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(payment.amount.ToString()));
                    pay.SubItems.Add(Convert.ToDateTime(payment.date).ToString("dd MMM yy"));
                    this.listView4.Items.Add(pay);
                    totalPaid += payment.amount;
                }

                // A positive credit adds a row with a Tomato background, showing the raw number
                // without returnPriceInRands formatting.
                if (this.order.credit_amount > 0)
                {
                    ListViewItem pay = new ListViewItem("CR R" + this.order.credit_amount);
                    pay.BackColor = Color.Tomato;
                    this.listView4.Items.Add(pay);
                }
                // Division binds before subtraction, so the threshold is half the contract price
                // minus the credit. For example, a contract of 10000 with a credit of 1000 turns
                // the deposit panel green once the summed payments reach 4000.
                if (totalPaid >= this.order.contract_price / 2 - this.order.credit_amount)
                {
                    this.pnlDeposit.BackColor = Color.LimeGreen;
                }

                this.richTextBox1.Text = this.order.credit_note_comment;
                this.loadingfromorder = false;
            }
            catch (Exception ex)
            {
                // Shows only the exception message and clears loadingfromorder, which the early
                // exit would otherwise leave set.
                MessageBox.Show("ERROR:\n\n" + ex.Message);
                this.loadingfromorder = false;
            }
        }

        /// <summary>
        /// Reacts only to level 1 nodes, the children of root nodes. It compares the node's Name
        /// with each cached stock_code; the first match sets stockSelected, the search box and
        /// stockType 1, and the loop stops. With no match nothing changes, and any exception is
        /// swallowed.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode.Level == 1)
            {
                try
                {
                    foreach (StockWrapper stockWrap in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
                    {
                        if (stockWrap.stock.stock_code == treeView1.SelectedNode.Name)
                        {
                            this.stockSelected = stockWrap.stock;
                            this.tb_search_code.Text = stockWrap.stock.stock_code;
                            stockType = 1;
                            this.lblStockSelected.Text = "Stock selected: " + stockWrap.stock.name + " " + stockWrap.stock.type + " " + stockWrap.stock.colour + " " + stockWrap.stock.size;
                            break;
                        }
                    }
                }
                catch
                {

                }
            }
        }
    }
}
