using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Orders;

namespace RaldeVik.Construction
{
    /// <summary>
    /// Lists the extra stock items in the cache (the stock codes AddEditExtraStock gives, "EXT" +
    /// id) and opens AddEditExtraStock to add one or edit the selected one.
    /// </summary>
    public partial class ExtraStockList : Form
    {
        public ExtraStockList()
        {
            InitializeComponent();
            loadStock();
        }

        private void loadStock()
        {
            List<ComboBoxItem> items = new List<ComboBoxItem>();
            foreach (StockWrapper wrap in RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values)
            {
                if (wrap.stock.stock_code != null && wrap.stock.stock_code.StartsWith("EXT"))
                {
                    items.Add(new ComboBoxItem(wrap.stock.id, (Object)wrap.stock, wrap.stock.stock_code + "  " + wrap.stock.name + " " + wrap.stock.colour));
                }
            }
            items.Sort(delegate (ComboBoxItem a, ComboBoxItem b) { return a.id.CompareTo(b.id); });
            lbStock.Items.Clear();
            lbStock.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// AddEditExtraStock does not put a new item into the cache, so the cache is refreshed
        /// before the list is filled again.
        /// </summary>
        private void reload()
        {
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            loadStock();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (AddEditExtraStock form = new AddEditExtraStock(null, false))
                form.ShowDialog(this);
            reload();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)lbStock.SelectedItem;
            if (item == null)
                return;
            using (AddEditExtraStock form = new AddEditExtraStock(item.tag, false))
                form.ShowDialog(this);
            reload();
        }
    }
}
