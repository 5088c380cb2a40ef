using System;
using System.Windows.Forms;

namespace RaldeVik.Reports
{
    /// <summary>
    /// Asks for a From and To date before a report over a date range.
    /// </summary>
    public partial class DateRange : Form
    {
        public DateRange()
        {
            InitializeComponent();
        }

        public DateTime from
        {
            get { return dtpFrom.Value.Date; }
        }

        public DateTime to
        {
            get { return dtpTo.Value.Date; }
        }
    }
}
