/*
 * Builds a WHERE clause for completed, non-deleted orders from whichever radio button is checked,
 * with the date range as the fallback, and passes it to the orders screen's searchCompletedOrders
 * before closing with OK.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Finds completed orders by order number, surname or completion date and shows them on the
    /// orders screen.
    /// </summary>
    internal partial class selectCompletedorders : Form
    {
        private OrdersMain ordersMain;

        public selectCompletedorders(OrdersMain ordersMain)
        {
            InitializeComponent();
            this.ordersMain = ordersMain;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string query = "WHERE deleted = 'no' AND complete = 1";
            if (rbNumber.Checked)
            {
                var id = 0;
                // Text that is not a whole number leaves id at 0, so "12a" gives "AND id = 0".
                Int32.TryParse(tbSearch.Text, out id);
                query = query + " AND id = " + id;
            }
            else if (rbSurname.Checked)
            {
                // The escaped text is wrapped in % so it matches anywhere in the surname.
                query = query + " AND surname LIKE '%" + MySqlHelper.EscapeString(tbSearch.Text) + "%'";
            }
            else
            {
                // Both dates are inclusive bounds in yyyy-MM-dd form.
                query = query + " AND completion_date >= '" + dtpFrom.Value.ToString("yyyy-MM-dd") + "' AND completion_date <= '" + dtpTo.Value.ToString("yyyy-MM-dd") + "'";
            }

            ordersMain.searchCompletedOrders(query);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
