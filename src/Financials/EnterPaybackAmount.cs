using System;
using System.Windows.Forms;

namespace RaldeVik.Financials
{
    /// <summary>
    /// Asks how much of the outstanding general advances to deduct from this payment. The amount
    /// is left in receieve (0 when cancelled); PaySalesRep asks again while it is more than the
    /// payment.
    /// </summary>
    internal partial class EnterPaybackAmount : Form
    {
        public double receieve;

        public EnterPaybackAmount(double owed, double maxPayable)
        {
            this.InitializeComponent();
            this.nudAmount.Maximum = (decimal)owed;
            this.lblOwed.Text = "Owed: R" + owed.ToString();
            this.lblMax.Text = "Total payment: R" + maxPayable.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.receieve = (double)this.nudAmount.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.receieve = 0;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
