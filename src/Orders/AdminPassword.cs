using System;
using System.Windows.Forms;

using RaldeVik.Cache;

namespace RaldeVik.Common
{
    /// <summary>
    /// Asks for the admin password before a zero or negative payment or a credit note. The result
    /// is OK only when the text equals admin_password of the settings row (glob); a wrong password
    /// keeps the dialog open, and Cancel returns Cancel.
    /// </summary>
    public partial class AdminPassword : Form
    {
        public AdminPassword()
        {
            this.InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.tbPassword.Text == RaldeVikCache.getCache().RaldeVikWrapper.glob.admin_password)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Incorrect password");
                this.tbPassword.Text = "";
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
