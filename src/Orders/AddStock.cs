using System;
using System.Windows.Forms;

using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Asks how much of the selected stock to add to the order and at what price, then hands the
    /// line to OrderWindow.setTheQuantityAndAddStock. The price entered is per unit (m² for
    /// paving); the window gets the line total without VAT, because it adds VAT itself.
    /// </summary>
    partial class AddStock : Form
    {
        private Stock stock;
        private OrderWindow owner;
        private int stockType;

        /// <summary>
        /// stockType is 1 for paving and 2 for extra stock; un is 2 on a residential street and 1
        /// otherwise. The price starts at the stock's 0% price, or at its commercial price for
        /// paving on a non-residential street. Only extra stock takes a description.
        /// </summary>
        public AddStock(Stock stock, OrderWindow owner, int stockType, int un)
        {
            this.InitializeComponent();

            this.stock = stock;
            this.owner = owner;
            this.stockType = stockType;

            this.lblStock.Text = stock.stock_code + " " + stock.name;
            if (un == 1 && stockType == 1)
            {
                this.nudPrice.Value = Convert.ToDecimal(stock.comm_price);
            }
            else
            {
                this.nudPrice.Value = Convert.ToDecimal(stock.price_at_0);
            }
            this.tbDescription.Enabled = stockType == 2;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            double quantity = Convert.ToDouble(this.nudQuantity.Value);
            double price = quantity * Convert.ToDouble(this.nudPrice.Value);
            // A price that includes VAT is taken back to the amount without VAT at the current
            // rate, e.g. 1150 at 15% gives 1000.
            if (!this.cbExclVat.Checked)
            {
                price = price / (100 + RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(null)) * 100;
            }

            owner.setTheQuantityAndAddStock(quantity, stockType, price, this.cbFU.Checked ? 1 : 0, this.cbVO.Checked, this.cbExclVat.Checked, this.tbDescription.Text);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
