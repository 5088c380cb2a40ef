/*
 * Dialog that edits one lead's follow-up time. The constructor loads the lead's stored value into
 * the picker, and Save either clears the value or formats the picked time, writes it into the
 * lead, saves it through the cache connection and refreshes the shared wrapper.
 */
using System;

using System.Windows.Forms;

using RaldeVik.Objects;
using RaldeVik.Cache;

namespace RaldeVik.LeadsFolder
{
    public partial class FollowUpDate : Form
    {
        private Leads lead;

        /// <summary>
        /// Result string, left empty when Cancel Follow Up is ticked or when the dialog is closed
        /// with Cancel.
        /// </summary>
        public string date = "";

        public FollowUpDate(Leads lead)
        {
            this.InitializeComponent();

            this.dtp_appointment_date.Format = DateTimePickerFormat.Custom;
            this.dtp_appointment_date.CustomFormat = "yyyy-MM-dd HH:mm";

            this.lead = lead;

            if (this.lead != null && this.lead.follow_up_date != null)
            {
                // A stored value that cannot be converted is ignored, and the picker keeps its
                // default time.
                try
                {
                    this.dtp_appointment_date.Value = Convert.ToDateTime(this.lead.follow_up_date);
                }
                catch(Exception e)
                {

                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.cbCancelFollowUp.Checked)
            {
                date = "";
            }
            else
            {
                // Uses the same pattern as the picker display, so times are in 24-hour form: five
                // past two in the afternoon becomes 14:05.
                date = this.dtp_appointment_date.Value.ToString("yyyy-MM-dd HH:mm");
            }            

            if (lead != null)
            {
                lead.follow_up_date = date;

                lead = (Leads)RaldeVikCache.getCache().connect.save(lead);

                RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            }

            this.Close();
        }
    }
}
