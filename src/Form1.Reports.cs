/*
 * Adds a Reports menu and a Stock menu to the main menu strip. Form-based reports and the stock
 * screens open as modal dialogs that are disposed on close. Two reports run createReport on a
 * fresh object with no dialog. The email and invoicing reports first ask for a date range and do
 * nothing when it is cancelled.
 */
using System;
using System.Windows.Forms;

namespace RaldeVik
{
    public partial class Form1
    {
        partial void addReports()
        {
            ToolStripMenuItem reportsMenu = new ToolStripMenuItem("Reports");
            reportsMenu.Name = "reportsMenu";
            reportsMenu.DropDownItems.Add("Daily approvals", null, new EventHandler(this.dailyApprovals_Click));
            reportsMenu.DropDownItems.Add("Builder schedule", null, new EventHandler(this.builderSchedule_Click));
            reportsMenu.DropDownItems.Add("History", null, new EventHandler(this.history_Click));
            reportsMenu.DropDownItems.Add("Allocated work", null, new EventHandler(this.allocatedWork_Click));
            reportsMenu.DropDownItems.Add("Outstanding construction", null, new EventHandler(this.outstandingConstruction_Click));
            reportsMenu.DropDownItems.Add("Client email addresses", null, new EventHandler(this.emailAddresses_Click));
            reportsMenu.DropDownItems.Add("Invoicing history", null, new EventHandler(this.invoicingHistory_Click));
            // Reports is appended before Stock, so Stock follows it on the strip.
            menuStrip1.Items.Add(reportsMenu);

            ToolStripMenuItem stockMenu = new ToolStripMenuItem("Stock");
            stockMenu.Name = "stockMenu";
            stockMenu.DropDownItems.Add("New labour rate", null, new EventHandler(this.newLabourRate_Click));
            stockMenu.DropDownItems.Add("Extra stock", null, new EventHandler(this.extraStock_Click));
            menuStrip1.Items.Add(stockMenu);
        }

        private void dailyApprovals_Click(object sender, EventArgs e)
        {
            using (Reports.DailyApprovalsReport form = new Reports.DailyApprovalsReport())
                form.ShowDialog(this);
        }

        private void builderSchedule_Click(object sender, EventArgs e)
        {
            using (Reports.BuilderSCheduleReport form = new Reports.BuilderSCheduleReport())
                form.ShowDialog(this);
        }

        private void history_Click(object sender, EventArgs e)
        {
            using (Reports.HistoryReport form = new Reports.HistoryReport())
                form.ShowDialog(this);
        }

        private void allocatedWork_Click(object sender, EventArgs e)
        {
            // No form is shown or disposed here; the new report object produces its output through
            // createReport alone.
            new Reports.AllocatedWorkReport().createReport();
        }

        private void outstandingConstruction_Click(object sender, EventArgs e)
        {
            // This report also runs directly from a fresh object, with no dialog and no
            // parameters.
            new Reports.OutstandingConstruction().createReport();
        }

        private void emailAddresses_Click(object sender, EventArgs e)
        {
            // Disposing the DateRange dialog after use is safe, because its from and to values are
            // read inside the using block.
            using (Reports.DateRange dates = new Reports.DateRange())
            {
                // Client.created is a yyyyMMddHHmmss number, so the bounds cover both whole days.
                if (dates.ShowDialog(this) == DialogResult.OK)
                    new Reports.EmailAdresses().createReport(dates.from.ToString("yyyyMMdd000000"), dates.to.ToString("yyyyMMdd235959"));
            }
        }

        private void invoicingHistory_Click(object sender, EventArgs e)
        {
            using (Reports.DateRange dates = new Reports.DateRange())
            {
                if (dates.ShowDialog(this) == DialogResult.OK)
                    new Reports.invoicingReport().createReport(null, dates.from, dates.to, true);
            }
        }

        private void newLabourRate_Click(object sender, EventArgs e)
        {
            // Both Stock items open their screens as modal dialogs, like the form-based reports.
            using (Construction.NewLabourRate form = new Construction.NewLabourRate())
                form.ShowDialog(this);
        }

        private void extraStock_Click(object sender, EventArgs e)
        {
            using (Construction.ExtraStockList form = new Construction.ExtraStockList())
                form.ShowDialog(this);
        }
    }
}
