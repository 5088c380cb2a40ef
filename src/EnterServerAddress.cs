using System;
using System.Windows.Forms;

namespace RaldeVik
{
    /// <summary>
    /// Asks for the database server's address and keeps it in the user's settings, where the data
    /// layer reads it on its next connection.
    /// </summary>
    public partial class EnterServerAddress : Form
    {
        public EnterServerAddress()
        {
            InitializeComponent();
            txtServer.Text = Properties.Settings.Default.server;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.server = txtServer.Text.Trim();
            Properties.Settings.Default.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
