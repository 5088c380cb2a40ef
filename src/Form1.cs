using RaldeVik.Cache;
using System.Windows.Forms;

namespace RaldeVik
{
    /// <summary>
    /// The main window. Each screen adds its tab or menu in its own part of this class
    /// (Form1.Orders.cs, Form1.Leads.cs, Form1.Financials.cs, Form1.Reports.cs).
    /// </summary>
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            RaldeVikCache cache = RaldeVikCache.getCache();
            this.Text = cache.CopmpanyName + " - " + cache.ver;
            if (cache.employee != null)
                this.lblUser.Text = "Logged in: " + cache.employee.employee_name;
            addOrders();
            addLeads();
            addFinancials();
            addReports();
        }

        partial void addOrders();
        partial void addLeads();
        partial void addFinancials();
        partial void addReports();
    }
}
