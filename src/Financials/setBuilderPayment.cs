using System;
using System.Windows.Forms;

using RaldeVik.Financials;

namespace RaldeVik.Delivery_Note
{
    /// <summary>
    /// Asks for the amount to pay a builder on the selected payment row. OK hands it to
    /// PayBuilder.setPayment; PayBuilder caps it at what is owing.
    /// </summary>
    internal partial class setBuilderPayment : Form
    {
        private PayBuilder owner;

        public setBuilderPayment(PayBuilder owner)
        {
            this.InitializeComponent();
            this.owner = owner;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.owner.setPayment((double)this.nudAmount.Value);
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
