using System;
using System.Windows.Forms;

using RaldeVik.Objects;

namespace RaldeVik.Financials
{
    /// <summary>
    /// A general advance (not tied to an order) for one employee. OK leaves the new advance in
    /// genAdv for PaySalesRep to list and save with the next payment; Cancel leaves genAdv null.
    /// </summary>
    internal partial class Advance : Form
    {
        public General_Advance genAdv;
        private Employee employee;

        public Advance(Employee employee)
        {
            this.InitializeComponent();
            this.employee = employee;
            this.lblEmployee.Text = employee.employee_name;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.genAdv = new General_Advance
            {
                amount = (double)this.nudAmount.Value,
                date_paid = DateTime.Now.ToString("yyyy-MM-dd"),
                employee = this.employee.id,
                history = "",
                advance_returned = 0
            };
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
