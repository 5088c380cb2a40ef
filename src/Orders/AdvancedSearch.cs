using System;
using System.Windows.Forms;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Searches the orders by one jobcard column. It stays open beside the orders screen, so the
    /// user can search again.
    /// </summary>
    internal partial class AdvancedSearch : Form
    {
        private OrdersMain ordersMain;

        public AdvancedSearch(OrdersMain ordersMain)
        {
            InitializeComponent();
            this.ordersMain = ordersMain;
            cbColumn.SelectedIndex = 0;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            ordersMain.searchAdvanced(cbColumn.Text, tbText.Text);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
