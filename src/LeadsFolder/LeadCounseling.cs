/*
 * Panel that shows one lead for counselling. LoadData must run first, because it stores the lead
 * and the order screen that the button handlers use, fills the labels from the lead and its client
 * record, and locks editing when the lead's complete flag is 1. The buttons then view or create
 * the lead's order, append comments, save the outcome flags and the allocation, or open the
 * follow-up dialog. Handlers that change the lead save it through the cache connection and replace
 * leadSet with the object that save returns; Save and Create Order also refresh the wrapper before
 * raising LeadChanged.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using RaldeVik.Objects;
using RaldeVik.Cache;
using System.Collections;

using RaldeVik.Orders;
using RaldeVik.LeadsView;

namespace RaldeVik.LeadsFolder
{
    public partial class LeadCounseling : UserControl
    {
        /// <summary>
        /// Lead being shown; it stays null until LoadData runs.
        /// </summary>
        private Leads leadSet;

        /// <summary>
        /// Order screen passed to LeadsView when an order is created.
        /// </summary>
        private OrdersMain ordersMain1;

        /// <summary>
        /// Raised with the lead's id after Create Order and Save have refreshed the cache, so that
        /// the list and this panel show the lead as it is now.
        /// </summary>
        public event EventHandler<int> LeadChanged;
        

        public LeadCounseling()
        {
            this.InitializeComponent();

            // The allocation choices come from the wrapper's sales reps; without a wrapper the
            // list stays empty.
            if (RaldeVikCache.getCache().RaldeVikWrapper != null)
            {
                this.cb_allocated_to.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getSalesRepEmployeesCB());
            }
        }

        public void LoadData(Leads lead, OrdersMain ordersMain)
        {
            this.ordersMain1 = ordersMain;

            this.leadSet = lead;

            this.lbl_loaded_by.Text = "Loaded by: " + this.leadSet.loaded_by;

            this.lbl_lead_number.Text = "Lead #: " + this.leadSet.id.ToString();

            try
            {
                // Indexing [0] throws when no client has this id, and the outer catch then leaves
                // the client and suburb labels with their designer text.
                RaldeVik.Objects.Client cl = (RaldeVik.Objects.Client)RaldeVikCache.getCache().connect.retrieveAll(new RaldeVik.Objects.Client(), "WHERE id = " + this.leadSet.client.ToString())[0];

                if (cl != null)
                {
                    this.lblCLientName.Text = "CLient name: ";

                    try
                    {
                        this.lblCLientName.Text += " " + cl.title;
                    }
                    catch { }

                    try
                    {
                        this.lblCLientName.Text += " " + cl.name;
                    }
                    catch { }

                    try
                    {
                        this.lblCLientName.Text += " " + cl.surname;
                    }
                    catch { }

                    try
                    {
                        this.lblSuburb.Text = "Suburb: " + cl.suburb;
                    }
                    catch { }
                    
                }
            }
            catch (Exception e)
            {

            }
            

            // The complete field holds the lead's state: 3 ticks Could not sell, and 1 disables
            // every editing button and checkbox below. Any other value leaves them enabled.
            this.cbCouldNotSell.Checked = this.leadSet.complete == 3;
            this.cbNonlead.Checked = this.leadSet.non_lead == 1;

            if (this.leadSet.complete == 1)
            {
                this.btn_add_comment.Enabled = false;
                this.btn_createOrder.Enabled = false;
                this.btnSave.Enabled = false;

                this.cbCouldNotSell.Enabled = false;
                this.cbNonlead.Enabled = false;
            }
            else
            {
                this.btn_add_comment.Enabled = true;
                this.btn_createOrder.Enabled = true;
                this.btnSave.Enabled = true;

                this.cbCouldNotSell.Enabled = true;
                this.cbNonlead.Enabled = true;
            }

            this.cb_allocated_to.Text = this.leadSet.allocated_to;

            try
            {
                // An appointment date that cannot be read leaves the picker at its previous value.
                this.dtp_appointment_date.Value = Convert.ToDateTime(this.leadSet.appointment_date);
            }
            catch { }

            this.tb_comments.Text = this.leadSet.comment;
        }
             

        private void button1_Click(object sender, EventArgs e)
        {
            ArrayList orders = RaldeVikCache.getCache().connect.retrieveAll(
                 new Jobcard(),
                 "WHERE lead = " + this.leadSet.id.ToString());

            // Only the first jobcard linked to this lead id is opened.
            if (orders.Count > 0)
            {
                OrderWindow orderWindow = new OrderWindow(((Jobcard)orders[0]), null, 0, null, false, 0);
                orderWindow.ShowDialog();
            }
            else
            {
                MessageBox.Show("No Order");
            }
            
            
        }

        private void btn_createOrder_Click(object sender, EventArgs e)
        {
            // The wrapper is refreshed first so that its leads table holds the current state of
            // this lead, which is looked up by its id.
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();

            LeadsWrapper temp = (LeadsWrapper)RaldeVikCache.getCache().RaldeVikWrapper.leads[leadSet.id];

            if (temp != null)
            {
                LeadsView.LeadsView leadForm = new LeadsView.LeadsView(temp.leads,false);

                leadForm.setOrderForm(ordersMain1, true);
                leadForm.ShowDialog();
                leadForm.Dispose();

                // needs be refeshed so that new invoice cn be seen.
                RaldeVikCache.getCache().RaldeVikWrapper.refresh();
                // Raised only when an entry was found for the lead, after the order form has been
                // closed.
                if (LeadChanged != null) LeadChanged(this, leadSet.id);
            }
        }

        private void btn_add_comment_Click(object sender, EventArgs e)
        {
            // Blank input adds no line, but the lead is still saved below. A new line reads as
            // time, " - (", employee name, " ) : ", the text, then a newline.
            if (this.tb_comment.Text != "")
            {
                this.tb_comments.Text += DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " - (" + RaldeVikCache.getCache().employee.employee_name + " ) : " + this.tb_comment.Text + Environment.NewLine;
            }

            this.tb_comment.Text = "";

            this.leadSet.comment = this.tb_comments.Text;

            this.leadSet = (Leads)RaldeVikCache.getCache().connect.save(this.leadSet);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Unticking Could not sell does not reset complete, so the field keeps whatever value
            // it had.
            if (this.cbCouldNotSell.Checked)
            {
                this.leadSet.complete = 3;
            }

            this.leadSet.non_lead = this.cbNonlead.Checked ? 1 : 0;

            this.leadSet.allocated_to = this.cb_allocated_to.Text;

            this.leadSet = (Leads)RaldeVikCache.getCache().connect.save(this.leadSet);

            RaldeVikCache.getCache().RaldeVikWrapper.refresh();

            // The message box is modal, so LeadChanged fires only after it has been dismissed.
            MessageBox.Show("Saved");
            if (LeadChanged != null) LeadChanged(this, leadSet.id);
        }

        private void btnEmailLead_Click(object sender, EventArgs e)
        {
            
        }

        private void btnFollowUp_Click(object sender, EventArgs e)
        {
            // The dialog receives this same lead object and, on Save, writes follow_up_date into
            // it before saving, so leadSet sees the new value.
            FollowUpDate followUpDate = new FollowUpDate(this.leadSet);
            followUpDate.ShowDialog();
        }
    }
}
