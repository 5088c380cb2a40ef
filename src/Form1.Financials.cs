/*
 * Adds a Financials menu to the main menu strip. Each of its four items opens a modal dialog owned
 * by this form, and the using block disposes the dialog once it closes.
 */
using System;
using System.Windows.Forms;

namespace RaldeVik
{
    public partial class Form1
    {
        partial void addFinancials()
        {
            ToolStripMenuItem financialsMenu = new ToolStripMenuItem("Financials");
            financialsMenu.Name = "financialsMenu";
            // The items appear in the menu in the order they are added here.
            financialsMenu.DropDownItems.Add("Cash flow", null, new EventHandler(this.cashFlow_Click));
            financialsMenu.DropDownItems.Add("Pay sales rep", null, new EventHandler(this.paySalesRep_Click));
            financialsMenu.DropDownItems.Add("Pay override", null, new EventHandler(this.payOverride_Click));
            financialsMenu.DropDownItems.Add("Pay builder", null, new EventHandler(this.payBuilder_Click));
            // The menu is appended after any menus already on the strip, so its position depends
            // on when this method runs relative to the other add methods.
            menuStrip1.Items.Add(financialsMenu);
        }

        private void cashFlow_Click(object sender, EventArgs e)
        {
            using (Financials.CashFlow form = new Financials.CashFlow())
                form.ShowDialog(this);
        }

        /// <summary>
        /// Commission and petrol.
        /// </summary>
        private void paySalesRep_Click(object sender, EventArgs e)
        {
            // The same form serves both pay menus. Only the flag differs: false here, true for Pay
            // override.
            using (Financials.PaySalesRep form = new Financials.PaySalesRep(false))
                form.ShowDialog(this);
        }

        private void payOverride_Click(object sender, EventArgs e)
        {
            using (Financials.PaySalesRep form = new Financials.PaySalesRep(true))
                form.ShowDialog(this);
        }

        /// <summary>
        /// The payment ledger, not the read-only statement in Reports.
        /// </summary>
        private void payBuilder_Click(object sender, EventArgs e)
        {
            // This is a fully qualified name for the same namespace the other Financials dialogs
            // use.
            using (RaldeVik.Financials.PayBuilder form = new RaldeVik.Financials.PayBuilder())
                form.ShowDialog(this);
        }
    }
}
