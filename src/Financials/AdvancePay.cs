using System;
using System.Windows.Forms;

using RaldeVik.Objects;

namespace RaldeVik.Financials
{
    /// <summary>
    /// Asks how much commission to advance on an order the client still owes on, up to what has
    /// not been advanced yet. OK hands the amount to PaySalesRep.advancepay, which lists it for the
    /// next payment.
    /// </summary>
    internal partial class AdvancePay : Form
    {
        private Jobcard card;
        private PaySalesRep owner;

        public AdvancePay(Jobcard card, double remaining, PaySalesRep owner)
        {
            this.InitializeComponent();
            this.card = card;
            this.owner = owner;
            this.nudAmount.Maximum = (decimal)remaining;
            this.lblRemaining.Text = "Up to R" + remaining.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // advancepay expects the amount as a boxed double.
            this.owner.advancepay((double)this.nudAmount.Value, this.card);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
