/*
 * Creates a repair jobcard from an order typed in by number. The click handler loads that Jobcard
 * and copies its same-named fields onto a new Repair_Jobcard. It then resets the repair's own
 * state, saves the repair and adds it to the cached repair wrappers under the id it has after the
 * save.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    /// <summary>
    /// Opens a repair jobcard on an existing order and puts it in the cached repairs list.
    /// </summary>
    internal partial class CreateNewRepair : Form
    {
        public CreateNewRepair()
        {
            InitializeComponent();
            cbBuilder.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            var id = 0;
            // Text that is not a number leaves id at 0, so the search runs for id 0.
            Int32.TryParse(tbOrderNumber.Text, out id);
            ArrayList jobcards = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = @id", new MySqlParameter("@id", id));
            if (jobcards.Count == 0)
            {
                MessageBox.Show("Order not found!");
                return;
            }
            Jobcard order = (Jobcard)jobcards[0];

            // The repair repeats the jobcard's fields under the same names; each one is copied.
            Repair_Jobcard repair = new Repair_Jobcard();
            // After the copy the repair holds the order's id and created value, so the next lines
            // overwrite them.
            RaldeVikWrapper.copy(order, repair);
            repair.id = 0;
            repair.created = 0;
            repair.jobcard_id = order.id;
            repair.repair_start = dtpRepairStart.Value.ToString("yyyy-MM-dd");
            repair.repair_complete = "";
            repair.repair_completed = 0;
            repair.complete = 0;
            repair.repair_canceled = 0;
            repair.repair_comments = tbComments.Text;
            ComboBoxItem builder = (ComboBoxItem)cbBuilder.SelectedItem;
            // With no builder chosen, builders is stored as an empty string.
            repair.builders = builder != null ? builder.id.ToString() : "";

            RaldeVikCache.getCache().connect.save(repair);
            // The cache key is read after save, so it is whatever id save leaves on repair.
            RaldeVikCache.getCache().RaldeVikWrapper.repairJobcards[repair.id] = new RepairJobcardWrapper(repair);

            // DialogResult OK tells the caller that a repair was saved and cached.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
