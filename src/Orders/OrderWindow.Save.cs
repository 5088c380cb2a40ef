/*
 * Copies the order form's controls into the shared order record and saves it, then syncs the cache
 * and the job list. saveOrder is the full save: it checks the email, fills defaults for new
 * orders, may update the linked client, asks before cancelling or completing, keeps stored paid
 * and invoiced flags and payment figures, and writes job, stock and snapshot rows. save is a quiet
 * re-save used only for orders that already have an id. Both methods read the same label values
 * and update the same cache maps. Both end by locking paid checkboxes for employees who may not
 * untick payments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Css;
using RaldeVik.Objects;
using System.Net.Mail;
using Excel = Microsoft.Office.Interop.Excel;
namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        /// <summary>
        /// Validation comes first and returns before any field is changed, so a rejected email
        /// leaves both the order object and the store untouched.
        /// </summary>
        private void saveOrder()
        {
            if (tb_email.Text == "")
            {
                MessageBox.Show("Please enter email address");
                return;
            }
            if (!RaldeVikCache.getCache().RaldeVikWrapper.IsValidEmail(tb_email.Text))
            {
                MessageBox.Show("Invalid email address");
                return;
            }
            // An id of 0 means the order has never been stored; such orders get new_order set to 2
            // before their first save.
            if (order.id == 0)
            {
                order.new_order = 2;
            }
            order.manual_fu = (this.cbManualFU.Checked ? 1 : 0);
            order.approved_extra_amount = Convert.ToDouble(this.lblExtraPercent.Text);
            order.deleted = "no";
            order.override_amount = Convert.ToDouble(this.lblTotalOverride.Text);
            order.total_deductions = Convert.ToDouble(this.lblDeductions.Text);
            order.has_grass = (this.cbHasGrass.Checked ? 1 : 0);
            if (order.lead == 0)
            {
                order.lead = this.leadSet.id;
            }
            // The combo selection is applied first. For a new order, the loop below then replaces
            // it with the first cached employee whose is_over_ride is "1", so a new order takes
            // the cache default over the combo.
            var overRideItem = (ComboBoxItem) this.cbOverRideAllocated.SelectedItem;
            if (overRideItem != null)
            {
                order.allocated_to_employee_id = overRideItem.id;
            }
            if (order.id == 0)
            {
                foreach (EmployeeWrapper employeeWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                {
                    if ((employeeWrapper.employee.is_over_ride == "1"))
                    {
                        order.allocated_to_employee_id = employeeWrapper.employee.id;
                        break;
                    }
                }
            }
            // For construction the order is reversed: the first employee with is_construction "1"
            // is the default, and a combo selection made afterwards replaces it.
            if (order.id == 0)
            {
                foreach (EmployeeWrapper employeeWrapper in RaldeVikCache.getCache().RaldeVikWrapper.Employees.Values)
                {
                    if ((employeeWrapper.employee.is_construction == "1"))
                    {
                        order.construction_allocated_to = employeeWrapper.employee.id;
                        break;
                    }
                }
            }
            var constructionItem = (ComboBoxItem) this.cbConstructionAllocated.SelectedItem;
            if (constructionItem != null)
            {
                order.construction_allocated_to = constructionItem.id;
            }
            // The creation date is stamped only once, when the field is still empty, so later
            // saves keep the first date in yyyy-MM-dd form.
            if (order.date_created == "")
            {
                order.date_created = DateTime.Today.ToString("yyyy-MM-dd");
            }
            order.total_construction = construction;
            order.total_funds = funds;

            // Only a seal value of 1 is changed here. A ticked seal box turns 1 into 2, an
            // unticked box leaves it at 1, and any other stored value is left as it is.
            if (order.seal == 1)
            {
                int newSeal;
                if (!this.cbSeal.Checked)
                {
                    order.seal = newSeal = order.seal;
                }
                else
                {
                    order.seal = newSeal = 2;
                }
                order.seal = newSeal;
            }
            order.actual_comments = rtbActualComments.Text;
            order.extra_approved = (cbApproveExtraPercent.Checked ? 1 : 0);
            order.company_metres = Convert.ToDouble(lblSalvageMetres.Text);
            order.sign_off_apporved = (cbSignOffRecieved.Checked ? 1 : 0);
            order.override_paid = (cbOverridePaid.Checked ? 1 : 0);

            order.construction_paid = (cbConstructionPaid.Checked ? 1 : 0);
            order.funds_paid = (cbFundsPaid.Checked ? 1 : 0);

            order.residential_or_commercial = cb_residential_or_commercial.Text;
            order.paving_com = Convert.ToDouble(this.lblPavingComm.Text);
            order.extra_com = Convert.ToDouble(this.lblExtraComm.Text);
            order.over_quote_com = Convert.ToDouble(this.lblOverQuote.Text);
            order.total_com = Convert.ToDouble(this.lblTotalComm.Text);
            order.salvage_metres = Convert.ToDouble(this.lblRepSMetres.Text);
            order.actual_metres = Convert.ToDouble(this.lblActualMetres.Text);
            order.difference_metres = Convert.ToDouble(this.lblDifference.Text);
            if (this.lblDiscountGiven.Text != "NaN")
                order.discount = Convert.ToDouble(this.lblDiscountGiven.Text);
            else
                order.discount = 0.0;
            order.total_fu = Convert.ToDouble(this.lblFu.Text);
            // The amount still owed is contract price plus variation price, minus total paid,
            // minus credit. For example 10000 + 500 - 3000 - 200 gives 7300. The payment checks
            // further down may still lower this value for stored orders.
            order.payment_due = Convert.ToDouble(this.lblContractPrice.Text) + Convert.ToDouble(this.lblVOPrc.Text) - Convert.ToDouble(this.lblTotalPaid.Text) -
                                          order.credit_amount;
            order.payment_made = Convert.ToDouble(this.lblTotalPaid.Text);
            order.deposit = Convert.ToDouble(this.lblDepositPaid.Text);
            // The paving total is the one numeric label whose parse failure is absorbed: any
            // exception stores 0.0 instead of stopping the save.
            try
            {
                order.paving_total = Convert.ToDouble(this.lblPavingTotal.Text);
            }
            catch
            {
                order.paving_total = 0.0;
            }
            order.extra_total = Convert.ToDouble(this.lblExtraTotal.Text);
            order.sale_price = Convert.ToDouble(this.lblDSalePrice.Text);
            order.vat = Convert.ToDouble(this.lblVAT.Text);
            // The contract price is recomputed from sale price plus VAT, for example 1000 + 150 =
            // 1150. It is not read from lblContractPrice, although the payment_due line above is.
            order.contract_price = order.sale_price + order.vat;

            #region Host Information

            order.loaded_by = this.cbAllocatedToSalesRep.Text;
            order.area_m_to_pave = this.tb_ovM2toPave.Text;
            order.lead_source = this.cb_lead_source.Text;
            order.address = this.tb_address.Text;
            order.area_to_pave = this.cb_area_to_pave.Text;
            order.cell_tel = this.tb_tel_cell.Text;
            order.comment = this.tb_comments.Text;
            order.complex_name = this.tb_complex_name.Text;
            order.first_names = this.tb_name.Text;
            order.home_tel = this.tb_tel_home.Text;
            order.home_type = this.cb_home_type.Text;
            order.street_number = this.tb_number.Text;
            order.street_name = this.tb_street.Text;
            order.street_type = this.cb_street_type.Text;
            order.suburb = this.cb_suburb.Text;
            order.surname = this.tb_surname.Text;
            order.title = this.cb_title.Text;
            order.town = this.cb_town.Text;
            order.vat_number = this.tb_vat_number.Text;
            order.work_tel = this.tb_tel_work.Text;
            order.email_address = this.tb_email.Text;
            order.residential_or_commercial = cb_residential_or_commercial.Text;

            // When the order's email differs from the lead's, the lead's client record is
            // rewritten from the form's contact fields. Any exception here is swallowed, including
            // an empty lead result that makes [0] throw, so a failed client update never blocks
            // the order save.
            try
            {
                var lead = (Leads) RaldeVikCache.getCache().connect.retrieveAll(new Leads(), "WHERE id = " + order.lead)[0];
                if (lead != null && lead.email_address != order.email_address)
                {
                    ArrayList clients = RaldeVikCache.getCache().connect.retrieveAll(new Client(),
                        "WHERE id = " + lead.client);
                    if (clients.Count > 0)
                    {
                        var client = (Client) clients[0];
                        if (client != null)
                        {
                            client.email = order.email_address;

                            client.title = cb_title.Text;
                            client.name = tb_name.Text;
                            client.number = tb_number.Text;
                            client.address = tb_address.Text;
                            client.complex = tb_complex_name.Text;
                            client.email = tb_email.Text;
                            client.street = tb_street.Text;
                            client.surname = tb_surname.Text;
                            client.telc = tb_tel_cell.Text;
                            client.telh = tb_tel_home.Text;
                            client.telw = tb_tel_work.Text;
                            client.vat = tb_vat_number.Text;
                            client.home_type = cb_home_type.Text;
                            client.residential_commercial = cb_street_type.Text;
                            client.area = cb_suburb.Text;
                            client.suburb = cb_town.Text;
                            client.street_type = cb_residential_or_commercial.Text;
                            RaldeVikCache.getCache().connect.save(client);
                        }
                    }
                }
            }
            catch
            {
            }
            // The address typed at the top of this region is replaced by a composed one. It joins
            // number, street, complex, suburb and town with newlines, and an empty complex still
            // leaves an empty line.
            order.address = this.tb_number.Text + Environment.NewLine + this.tb_street.Text + Environment.NewLine +
                            this.tb_complex_name.Text + Environment.NewLine + this.cb_suburb.Text + Environment.NewLine +
                            this.cb_town.Text;

            #endregion

            #region Company

            // Builder ids come from the Employee objects held in each list item's Tag, each
            // followed by ";". Employees 4 and 9 give "4;9;", and an empty list gives "".
            string builderIds = "";
            foreach (ListViewItem listViewItem in this.listView1.Items)
            {
                var employee = (Employee) listViewItem.Tag;
                builderIds = builderIds + employee.id.ToString() + ";";
            }
            order.is_company = (this.cbIsCompany.Checked ? 1 : 0);
            order.company_name = this.tbCompanyname.Text;
            order.petrol_paid = (this.cbPetrolPaid.Checked ? 1 : 0);
            order.builders = builderIds;
            order.contract_date = this.tbContractDate.Text;
            order.approval_date = this.tbApprovalDate.Text;
            order.bricks_on_site_date = this.tbBricksOnSite.Text;
            order.starting_date = this.tbStartingDate.Text;
            order.completion_date = this.tbCompletionDate.Text;
            order.pending_until_date = this.tbPendingUntil.Text;
            order.due_date = this.tbDueDate.Text;
            order.guarantee_from_date = this.textBox9.Text;
            order.guarantee_to_date = this.textBox10.Text;
            // The override percent is filled only while it is still 0, so a saved value is not
            // recomputed. It comes from the order's overide_percent when street_type is
            // "Residential", otherwise from the cached commercial profit setting. The int cast
            // truncates, so 7.9 becomes 7.
            if (order.override_percent == 0)
            {
                if (order.street_type == "Residential")
                {
                    order.override_percent = (int) order.overide_percent;
                }
                else
                {
                    order.override_percent = (int) RaldeVikCache.getCache().RaldeVikWrapper.profit.over_ride_commercial;
                }
            }
            // A completion date replaces both guarantee dates typed on the form. The guarantee
            // runs from the completion date to five years later, written as yyyy-MM-dd.
            // Convert.ToDateTime parses the text using the current culture and throws if it
            // cannot.
            if (order.completion_date.Length > 0)
            {
                DateTime dt = Convert.ToDateTime(order.completion_date + " 00:00:00");
                dt = dt.AddYears(5);
                order.guarantee_from_date = order.completion_date;
                order.guarantee_to_date = dt.ToString("yyyy-MM-dd");
            }

            #endregion

            #region xoretro

            order.allocated_to = this.cbAllocatedToSalesRep.Text;
            order.profit = Convert.ToDouble(this.lblTotalProfit.Text);
            // newVo marks this jobcard as a variation order linked back to the jobcard id held in
            // JObcardVoId.
            if (newVo)
            {
                order.is_vo = 1;
                order.vo_jobcard = JObcardVoId;
            }


            if (this.cbBuilderInvoiced.Checked)
                order.builder_invoiced = 1;
            else
                order.builder_invoiced = 0;
            if (this.cbSalesRepInvoiced.Checked)
                order.sales_rep_invoiced = 1;
            else
                order.sales_rep_invoiced = 0;

            // Cancelling asks for confirmation unless autobalance is set. Yes stores the current
            // timestamp in deleted, and No leaves it at "no". Under autobalance deleted stays
            // "no". negativevalue is set in every cancelled case.
            if (cbJobcancelled.Checked)
            {
                if (!autobalance)
                {
                    DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this order?",
                        "Cancel order", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                    if (dialogResult.Equals(DialogResult.Yes))
                        order.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                negativevalue = true;
            }
            else
            {
                order.deleted = "no";
            }
            // Under autobalance a ticked completed box sets complete to 1 without asking.
            // Otherwise the answer to the prompt decides between 1 and 0.
            if (this.cbJobCompleted.Checked)
            {
                if (!autobalance)
                {
                    DialogResult dialogResult = MessageBox.Show("Are you sure you want to complete this order?",
                        "Complete Order",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult.Equals(DialogResult.Yes))
                        order.complete = 1;
                    else
                        order.complete = 0;
                }
                else
                {
                    order.complete = 1;
                }
            }
            else
            {
                order.complete = 0;
            }
            // The reconcile steps below run only for orders that are already stored, since they
            // compare against the row with the same id.
            if (order.id > 0)
            {
                // Any paid or invoiced flag that is 0 on the form but 1 in the stored row is set
                // back to 1, and its stored date is copied too. Unticking one of these boxes
                // therefore does not clear it in the store.
                if (order.override_paid == 0 || order.sales_rep_invoiced == 0 || order.builder_invoiced == 0 ||
                    order.petrol_paid == 0)
                {
                    foreach (Jobcard storedJobcard in RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(),
                        "WHERE builder_invoiced = 1 AND id = " + order.id + " OR sales_rep_invoiced = 1 AND id = " + order.id +
                        " OR petrol_paid = 1 AND id = " + order.id + " OR override_paid =1 AND id = " + order.id))
                    {
                        if (order.petrol_paid == 0 && storedJobcard.petrol_paid == 1)
                        {
                            order.petrol_paid = storedJobcard.petrol_paid;
                            order.petrol_paid_date = storedJobcard.petrol_paid_date;
                        }
                        if (order.override_paid == 0 && storedJobcard.override_paid == 1)
                        {
                            order.override_paid = storedJobcard.override_paid;
                            order.override_paid_date = storedJobcard.override_paid_date;
                        }
                        if (order.sales_rep_invoiced == 0 && storedJobcard.sales_rep_invoiced == 1)
                        {
                            order.sales_rep_invoiced = storedJobcard.sales_rep_invoiced;
                            order.sales_rep_paid_date = storedJobcard.sales_rep_paid_date;
                        }
                        if (order.builder_invoiced == 0 && storedJobcard.builder_invoiced == 1)
                        {
                            order.builder_invoiced = storedJobcard.builder_invoiced;
                            order.builder_paid_date = storedJobcard.builder_paid_date;
                        }
                    }
                }
                // This reads the stored row only when its payment figures differ from the form's.
                // Unless adminPayement is set, the saved amount due can only fall and the amount
                // paid can only rise. For example, a stored due of 5000 against 6000 on the form
                // saves 5000, and a stored paid of 4000 against 3500 saves 4000.
                foreach (Jobcard storedJobcard in RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(),
                    "WHERE payment_made != " + order.payment_made + " AND id = " + order.id + " OR  payment_due != " +
                    order.payment_due + " AND id = " + order.id))
                {
                    if (!adminPayement)
                    {
                        if (order.payment_due > storedJobcard.payment_due)
                        {
                            order.payment_due = storedJobcard.payment_due;
                        }
                        if (order.payment_made < storedJobcard.payment_made)
                        {
                            order.payment_made = storedJobcard.payment_made;
                        }
                    }
                }
            }
            // The value returned by the store is used from here on, because removed jobs, new jobs
            // and the cache key all need the saved id, which a new order only gets at this point.
            Jobcard savedOrder = (Jobcard) RaldeVikCache.getCache().connect.save(order);

            // A removed job is soft-deleted with a timestamp, and so is each of its stock rows
            // whose deleted is still "no". The job is then dropped from the cached job map and
            // from the cached order's job list.
            foreach (Jobs removedJob in this.jobsToRemove)
            {
                removedJob.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                RaldeVikCache.getCache().connect.save(removedJob);
                foreach (Order_Stock orderStock in RaldeVikCache.getCache().connect.retrieveAll(new Order_Stock(), "WHERE job_id = " + removedJob.id + " AND deleted = 'no'"))
                {
                    orderStock.deleted = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    RaldeVikCache.getCache().connect.save(orderStock);
                }
                RaldeVikCache.getCache().RaldeVikWrapper.Jobs.Remove(removedJob.id);
                var orderWrapper = (OrderWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Orders[savedOrder.id];
                if (orderWrapper != null)
                    orderWrapper.Jobs.Remove(removedJob.id);
            }
            // Every job is pointed at the saved order and marked not deleted. Only jobs with id 0
            // are written in this loop, and the returned object replaces the local so its new id
            // is used below.
            foreach (object jobObject in this.jobs)
            {
                var job = (Jobs) jobObject;
                job.order = savedOrder.id;
                job.deleted = "no";
                if (job.id == 0)
                    job = (Jobs) RaldeVikCache.getCache().connect.save(jobObject);
                // A stock snapshot is saved for the job only if its stock item is in the cache and
                // no stock_as_is row exists for this job id yet. So a job gets at most one
                // snapshot from this path, taken at its first save.
                var stockWrapper = (StockWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Stock[job.stock];
                if (stockWrapper != null && RaldeVikCache.getCache().connect.retrieveAll(new stock_as_is(), "WHERE job_id = " + job.id).Count == 0)
                {
                    stock_as_is stockSnapshot = RaldeVikCache.getCache().RaldeVikWrapper.returnstockasis(stockWrapper.stock);
                    stockSnapshot.job_id = job.id;
                    RaldeVikCache.getCache().connect.save(stockSnapshot);
                }
                // The null check treats a job missing from the cache as absent and adds a wrapper
                // for it, so jobs already cached keep their existing wrapper.
                if ((JobsWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Jobs[job.id] == null)
                {
                    var jobsWrapper = new JobsWrapper(job);
                    RaldeVikCache.getCache().RaldeVikWrapper.Jobs.Add(job.id, jobsWrapper);
                }
            }
            // A missing order gets a new wrapper. A cached one is replaced by a wrapper built from
            // the saved jobcard, with any job listed in jobsToRemove dropped from its job list
            // before it is re-added under the same id.
            if ((OrderWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Orders[savedOrder.id] == null)
            {
                var orderWrapper = new OrderWrapper(savedOrder, null);
                RaldeVikCache.getCache().RaldeVikWrapper.Orders.Add(savedOrder.id, orderWrapper);
            }
            else
            {
                var orderWrapper = new OrderWrapper(savedOrder, null);

                RaldeVikCache.getCache().RaldeVikWrapper.Orders.Remove(savedOrder.id);
                foreach (Jobs removedJob in jobsToRemove)
                {
                    foreach (JobsWrapper jobsWrapper in orderWrapper.Jobs.Values)
                    {
                        if (jobsWrapper.job.id == removedJob.id)
                        {
                            orderWrapper.Jobs.Remove(removedJob.id);
                        }
                    }
                }
                RaldeVikCache.getCache().RaldeVikWrapper.Orders.Add(savedOrder.id, orderWrapper);
            }

            // Only edits of existing orders refresh the parent grid, and only when a parent form
            // was given.
            if (!this.newOrder)
            {
                if (this.orderForm != null)
                {
                    this.orderForm.refreshGrid();
                }
            }
            // Once a flag is 1 after the save, its checkbox is disabled for employees whose
            // can_untick_payments is 0, so they cannot untick it again in this window.
            if (this.order.petrol_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbPetrolPaid.Enabled = false;
            if (this.order.override_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbOverridePaid.Enabled = false;
            if (this.order.builder_invoiced == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbBuilderInvoiced.Enabled = false;
            if (this.order.sales_rep_invoiced == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbSalesRepInvoiced.Enabled = false;

            // The cached wrapper is read back after the cache update, so orderWrapperPreCached
            // holds the wrapper just stored under this id.
            orderWrapperPreCached = (OrderWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Orders[order.id];
            btn_save.Enabled = false;
            // Disabling save blocks a second save from this window. Setting DialogResult to OK
            // closes the form when it was shown with ShowDialog.
            this.DialogResult = DialogResult.OK;

            if (!autobalance)
            {
                MessageBox.Show("Saved");
            }

            #endregion

        }

        /// <summary>
        /// A quiet re-save for orders that are already stored. It has no email check, client
        /// update, prompts, flag or payment reconcile, job removal or stock snapshot. deleted is
        /// forced to "no" and complete to 0, and tbo_prof and tbo are also stored.
        /// </summary>
        private void save()
        {
            // An order with id 0 has never been stored, so nothing at all is written for it.
            if (this.order.id == 0)
                return;
            this.order.approved_extra_amount = Convert.ToDouble(this.lblExtraPercent.Text);
            this.order.deleted = "no";
            this.order.override_amount = Convert.ToDouble(this.lblTotalOverride.Text);
            this.order.total_deductions = Convert.ToDouble(this.lblDeductions.Text);
            if (this.order.lead == 0)
            {
                this.order.lead = this.leadSet.id;
            }
            ComboBoxItem overRideItem = (ComboBoxItem) this.cbOverRideAllocated.SelectedItem;
            if (overRideItem != null)
            {
                this.order.allocated_to_employee_id = overRideItem.id;
            }
            ComboBoxItem constructionItem = (ComboBoxItem) this.cbConstructionAllocated.SelectedItem;
            if (constructionItem != null)
            {
                this.order.construction_allocated_to = constructionItem.id;
            }
            if (this.order.date_created == "")
            {
                this.order.date_created = DateTime.Today.ToString("yyyy-MM-dd");
            }
            this.order.total_construction = construction;
            this.order.total_funds = funds;

            this.order.construction_paid = (cbConstructionPaid.Checked ? 1 : 0);
            this.order.funds_paid = (cbFundsPaid.Checked ? 1 : 0);

            this.order.actual_comments = rtbActualComments.Text;
            this.order.extra_approved = (cbApproveExtraPercent.Checked ? 1 : 0);
            this.order.company_metres = Convert.ToDouble(lblSalvageMetres.Text);
            this.order.sign_off_apporved = (cbSignOffRecieved.Checked ? 1 : 0);
            this.order.override_paid = (cbOverridePaid.Checked ? 1 : 0);
            this.order.total_fu = Convert.ToDouble(this.lblFu.Text);
            this.order.paving_com = Convert.ToDouble(this.lblPavingComm.Text);
            this.order.extra_com = Convert.ToDouble(this.lblExtraComm.Text);
            this.order.over_quote_com = Convert.ToDouble(this.lblOverQuote.Text);
            this.order.total_com = Convert.ToDouble(this.lblTotalComm.Text);
            this.order.salvage_metres = Convert.ToDouble(this.lblRepSMetres.Text);
            this.order.actual_metres = Convert.ToDouble(this.lblActualMetres.Text);
            this.order.difference_metres = Convert.ToDouble(this.lblDifference.Text);
            if (this.lblDiscountGiven.Text != "NaN")
                this.order.discount = Convert.ToDouble(this.lblDiscountGiven.Text);
            else
                this.order.discount = 0.0;
            // Uses the same amount-owed formula as saveOrder, but nothing later corrects it
            // against the stored row.
            this.order.payment_due = Convert.ToDouble(this.lblContractPrice.Text) + Convert.ToDouble(this.lblVOPrc.Text) - Convert.ToDouble(this.lblTotalPaid.Text) -
                                               this.order.credit_amount;
            this.order.payment_made = Convert.ToDouble(this.lblTotalPaid.Text);
            this.order.deposit = Convert.ToDouble(this.lblDepositPaid.Text);
            // Unlike saveOrder, the paving total is not wrapped in try/catch, so text that is not
            // a number throws and stops this save before the store write.
            this.order.paving_total = Convert.ToDouble(this.lblPavingTotal.Text);
            this.order.extra_total = Convert.ToDouble(this.lblExtraTotal.Text);
            this.order.sale_price = Convert.ToDouble(this.lblDSalePrice.Text);
            this.order.vat = Convert.ToDouble(this.lblVAT.Text);
            this.order.contract_price = this.order.sale_price + this.order.vat;
            this.order.tbo_prof = Convert.ToDouble(this.lblActProf.Text);
            this.order.tbo = Convert.ToDouble(this.lblTbo.Text);

            #region Host Information

            this.order.loaded_by = this.cbAllocatedToSalesRep.Text;
            this.order.area_m_to_pave = this.tb_ovM2toPave.Text;
            this.order.lead_source = this.cb_lead_source.Text;
            this.order.address = this.tb_address.Text;
            this.order.area_to_pave = this.cb_area_to_pave.Text;
            this.order.cell_tel = this.tb_tel_cell.Text;
            this.order.comment = this.tb_comments.Text;
            this.order.complex_name = this.tb_complex_name.Text;
            this.order.first_names = this.tb_name.Text;
            this.order.home_tel = this.tb_tel_home.Text;
            this.order.home_type = this.cb_home_type.Text;
            this.order.street_number = this.tb_number.Text;
            this.order.street_name = this.tb_street.Text;
            this.order.street_type = this.cb_street_type.Text;
            this.order.suburb = this.cb_suburb.Text;
            this.order.surname = this.tb_surname.Text;
            this.order.title = this.cb_title.Text;
            this.order.town = this.cb_town.Text;
            this.order.vat_number = this.tb_vat_number.Text;
            this.order.work_tel = this.tb_tel_work.Text;
            this.order.email_address = this.tb_email.Text;
            this.order.address = this.tb_number.Text + Environment.NewLine + this.tb_street.Text + Environment.NewLine +
                                 this.tb_complex_name.Text + Environment.NewLine + this.cb_suburb.Text + Environment.NewLine +
                                 this.cb_town.Text;

            #endregion

            #region Company

            string builderIds = "";
            foreach (ListViewItem listViewItem in this.listView1.Items)
            {
                var employee = (Employee) listViewItem.Tag;
                builderIds = builderIds + employee.id.ToString() + ";";
            }
            this.order.petrol_paid = (this.cbPetrolPaid.Checked ? 1 : 0);
            this.order.builders = builderIds;
            this.order.contract_date = this.tbContractDate.Text;
            this.order.approval_date = this.tbApprovalDate.Text;
            this.order.bricks_on_site_date = this.tbBricksOnSite.Text;
            this.order.starting_date = this.tbStartingDate.Text;
            this.order.completion_date = this.tbCompletionDate.Text;
            this.order.pending_until_date = this.tbPendingUntil.Text;
            this.order.due_date = this.tbDueDate.Text;
            // The guarantee dates are stored exactly as typed; the five-year calculation from the
            // completion date is not done here.
            this.order.guarantee_from_date = this.textBox9.Text;
            this.order.guarantee_to_date = this.textBox10.Text;

            #endregion

            #region xoretro

            this.order.allocated_to = this.cbAllocatedToSalesRep.Text;
            this.order.profit = Convert.ToDouble(this.lblTotalProfit.Text);
            if (this.cbBuilderInvoiced.Checked)
                this.order.builder_invoiced = 1;
            else
                this.order.builder_invoiced = 0;
            if (this.cbSalesRepInvoiced.Checked)
                this.order.sales_rep_invoiced = 1;
            else
                this.order.sales_rep_invoiced = 0;

            // These two fields are reset no matter what the cancel and complete boxes show, so a
            // call here stores the order as active and not complete.
            this.order.deleted = "no";
            this.order.complete = 0;
            Jobcard savedOrder = (Jobcard) RaldeVikCache.getCache().connect.save(this.order);

            // A job is written again if it had no order link (order 0) or no id (id 0), and the id
            // the store returns is copied back onto the local job. Jobs that were already linked
            // and stored only have their in-memory fields updated.
            foreach (object jobObject in this.jobs)
            {
                var job = (Jobs) jobObject;
                bool wasUnlinked = false;
                if (job.order == 0)
                    wasUnlinked = true;
                job.order = savedOrder.id;
                job.deleted = "no";

                if (wasUnlinked || job.id == 0)
                {
                    var savedJob = (Jobs) RaldeVikCache.getCache().connect.save(jobObject);
                    job.id = savedJob.id;
                }
                if ((JobsWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Jobs[job.id] == null)
                {
                    var jobsWrapper = new JobsWrapper(job);
                    RaldeVikCache.getCache().RaldeVikWrapper.Jobs.Add(job.id, jobsWrapper);
                }
            }

            // Updates the order cache the same way saveOrder does: add a wrapper when missing,
            // otherwise rebuild it from the saved jobcard without the jobs in jobsToRemove.
            if ((OrderWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Orders[savedOrder.id] == null)
            {
                var orderWrapper = new OrderWrapper(savedOrder, null);
                RaldeVikCache.getCache().RaldeVikWrapper.Orders.Add(savedOrder.id, orderWrapper);
            }
            else
            {
                var orderWrapper = new OrderWrapper(savedOrder, null);

                RaldeVikCache.getCache().RaldeVikWrapper.Orders.Remove(savedOrder.id);
                foreach (Jobs removedJob in jobsToRemove)
                {
                    foreach (JobsWrapper jobsWrapper in orderWrapper.Jobs.Values)
                    {
                        if (jobsWrapper.job.id == removedJob.id)
                        {
                            orderWrapper.Jobs.Remove(removedJob.id);
                        }
                    }
                }
                RaldeVikCache.getCache().RaldeVikWrapper.Orders.Add(savedOrder.id, orderWrapper);
            }
            orderWrapperPreCached = (OrderWrapper) RaldeVikCache.getCache().RaldeVikWrapper.Orders[order.id];

            // Locks paid and invoiced checkboxes for employees who may not untick payments, using
            // the values just written to the order.
            if (this.order.petrol_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbPetrolPaid.Enabled = false;
            if (this.order.override_paid == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbOverridePaid.Enabled = false;
            if (this.order.builder_invoiced == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbBuilderInvoiced.Enabled = false;
            if (this.order.sales_rep_invoiced == 1 && RaldeVikCache.getCache().employee.can_untick_payments == 0)
                this.cbSalesRepInvoiced.Enabled = false;
            #endregion
        }
        /// <summary>
        /// The report is built first, and a note is then added to the comments box with the current
        /// time and the logged-in employee's name. The note is stored only when the order is saved
        /// again.
        /// </summary>
        private void btnInvoiceBuilder_Click(object sender, EventArgs e)
        {
            createReport();
            tb_comments.Text += DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" +
                                                        RaldeVikCache.getCache().employee.employee_name + " ) :  Builder Invoiced report printed \n";
        }
    }
}
