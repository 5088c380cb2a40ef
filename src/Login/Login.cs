using RaldeVik.Cache;
using RaldeVik.Objects;
using System;
using System.Windows.Forms;

namespace RaldeVik.Login
{
    /// <summary>
    /// OK when the name and password match an employee that is not deleted; the cache is filled
    /// for that employee before the dialog closes. Q-Clean closes it with Abort.
    /// </summary>
    public partial class Login : Form
    {
        public Login()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            Employee found = null;
            foreach (Employee emp in RaldeVikCache.getCache().connect.retrieveAll(new Employee(), "WHERE deleted = 'no'"))
            {
                if (txtName.Text.Trim() != "" && string.Equals(emp.employee_name, txtName.Text.Trim(), StringComparison.OrdinalIgnoreCase) && emp.password == txtPassword.Text)
                {
                    found = emp;
                    break;
                }
            }
            if (found == null)
            {
                MessageBox.Show("Incorrect user name or password");
                txtPassword.Text = "";
                return;
            }
            RaldeVikCache.getCache().initialize(found);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnQClean_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }
    }
}
