using System;
using System.Windows.Forms;

namespace RaldeVik.Orders
{
    /// <summary>
    /// The warning the balance shows when the order's profit or commission comes out at zero or
    /// less. The caller ignores the result and writes the comment line itself.
    /// </summary>
    public partial class Error : Form
    {
        public Error()
        {
            this.InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
