using System;
using System.Windows.Forms;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Asks for a date range and hands it to the orders screen, which searches the orders in it.
    /// </summary>
    internal partial class SortOrdersByDate : Form
    {
        private OrdersMain ordersMain;

        public SortOrdersByDate(OrdersMain ordersMain)
        {
            InitializeComponent();
            this.ordersMain = ordersMain;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            ordersMain.searchByDate(dtpFrom.Value.ToString("yyyy-MM-dd"), dtpTo.Value.ToString("yyyy-MM-dd"), cbCompleted.Checked ? 1 : 0);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
