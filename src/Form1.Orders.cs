using System.Windows.Forms;

namespace RaldeVik
{
    public partial class Form1
    {
        /// <summary>
        /// The one orders screen; the leads screens are given this instance.
        /// </summary>
        internal Orders.OrdersMain ordersMain;

        partial void addOrders()
        {
            // The login has filled the cache by now, so the grids are built and filled.
            ordersMain = new Orders.OrdersMain();
            ordersMain.Dock = DockStyle.Fill;

            TabPage tabOrders = new TabPage("Orders");
            tabOrders.Name = "tabOrders";
            tabOrders.Controls.Add(ordersMain);
            tabControl1.TabPages.Add(tabOrders);
        }
    }
}
