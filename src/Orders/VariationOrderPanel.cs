using System;
using System.Collections;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    /// <summary>
    /// The order's variation order on the order window: its lines with their commission. The Vo
    /// and its lines are stored by save() once it has lines.
    /// </summary>
    internal partial class VariationOrderPanel : UserControl
    {
        internal Vo vo = new Vo();
        private ArrayList voJobs = new ArrayList();
        internal double quantity;
        internal double price;

        public VariationOrderPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the whole list of variation lines and puts their commission total in lblComm; their
        /// total quantity and price are kept for the order.
        /// </summary>
        public void updateJobs(ArrayList jobs)
        {
            this.voJobs = jobs;
            listView1.Items.Clear();
            double comm = 0;
            quantity = 0;
            price = 0;
            foreach (Vo_Job job in jobs)
            {
                ListViewItem item = new ListViewItem(job.stock_code);
                item.SubItems.Add(job.quantity.ToString());
                item.SubItems.Add(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(job.price.ToString()));
                item.SubItems.Add(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(job.comm.ToString()));
                item.Tag = job;
                listView1.Items.Add(item);
                comm += job.comm;
                quantity += job.quantity;
                price += job.price;
            }
            lblComm.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(comm.ToString());
        }

        /// <summary>
        /// Stores the Vo and then its lines; a Vo without lines is not stored. Lines added before
        /// the Vo had an id take its id once it is stored.
        /// </summary>
        public void save()
        {
            if (voJobs.Count == 0)
                return;
            vo.deleted = "no";
            RaldeVikCache.getCache().connect.save(vo);
            foreach (Vo_Job job in voJobs)
            {
                if (job.vo == 0)
                {
                    job.vo = vo.id;
                    job.order = vo.id;
                }
                RaldeVikCache.getCache().connect.save(job);
            }
        }
    }
}
