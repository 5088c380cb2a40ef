/*
 * Builds the Leads tab: a toolbar, a list of the cached leads that are not deleted, sorted by id,
 * and a panel docked to the right that shows the selected lead. Selecting a row loads that lead
 * into the panel together with ordersMain. Double-clicking a row or pressing New lead opens the
 * lead form, then refreshes the cache and rebuilds the list. When the panel reports a changed
 * lead, the list is rebuilt and that lead is selected again.
 */
using RaldeVik.Cache;
using RaldeVik.Objects;
using System;
using System.Collections;
using System.Windows.Forms;

namespace RaldeVik
{
    public partial class Form1
    {
        internal ListView lvLeads;
        internal LeadsFolder.LeadCounseling leadCounseling;

        partial void addLeads()
        {
            ToolStrip leadsTools = new ToolStrip();
            leadsTools.Name = "leadsTools";
            leadsTools.Items.Add("New lead", null, new EventHandler(this.newLead_Click));

            lvLeads = new ListView();
            lvLeads.Name = "lvLeads";
            lvLeads.Dock = DockStyle.Fill;
            lvLeads.View = View.Details;
            lvLeads.FullRowSelect = true;
            lvLeads.MultiSelect = false;
            lvLeads.HideSelection = false;
            lvLeads.Columns.Add("Lead #", 60);
            lvLeads.Columns.Add("Client", 180);
            lvLeads.Columns.Add("Area", 120);
            lvLeads.Columns.Add("Suburb", 120);
            lvLeads.Columns.Add("Allocated to", 120);
            lvLeads.Columns.Add("Loaded", 110);
            lvLeads.Columns.Add("Follow up", 110);
            // This event also fires when the selection is cleared, which is why the handler checks
            // the count first.
            lvLeads.SelectedIndexChanged += new EventHandler(this.lvLeads_SelectedIndexChanged);
            lvLeads.DoubleClick += new EventHandler(this.lvLeads_DoubleClick);

            // The panel shows the selected lead; its buttons need a lead, so it is hidden until one is chosen.
            leadCounseling = new LeadsFolder.LeadCounseling();
            leadCounseling.Name = "leadCounseling";
            leadCounseling.Dock = DockStyle.Right;
            leadCounseling.Width = 390;
            leadCounseling.Visible = false;
            leadCounseling.LeadChanged += new EventHandler<int>(this.leadCounseling_LeadChanged);

            TabPage tabLeads = new TabPage("Leads");
            tabLeads.Name = "tabLeads";
            // The Fill-docked list is added first, so it takes only the space that the
            // right-docked panel and the toolbar leave.
            tabLeads.Controls.Add(lvLeads);
            tabLeads.Controls.Add(leadCounseling);
            tabLeads.Controls.Add(leadsTools);
            tabControl1.TabPages.Add(tabLeads);

            // The list is filled straight from the cache while the tab is being built.
            loadLeads();
        }

        /// <summary>
        /// The leads from the cache that are not deleted, converted ones (complete 1) among them, so
        /// that their order can be viewed.
        /// </summary>
        private void loadLeads()
        {
            // Rebuilding the list drops the selection, so the panel is hidden until a row is
            // chosen again.
            lvLeads.Items.Clear();
            leadCounseling.Visible = false;
            // With no cache wrapper, the list stays empty.
            if (RaldeVikCache.getCache().RaldeVikWrapper == null)
                return;

            ArrayList open = new ArrayList();
            foreach (LeadsWrapper lw in RaldeVikCache.getCache().RaldeVikWrapper.leads.Values)
            {
                // Only the exact string "no" counts as not deleted. Any other value, including
                // null, leaves the lead out.
                if (lw.leads.deleted == "no")
                    open.Add(lw.leads);
            }
            // The cache is read as dictionary values, so the list is sorted here to keep rows in
            // ascending id order.
            open.Sort(new LeadById());

            foreach (Leads lead in open)
            {
                ListViewItem item = new ListViewItem(lead.id.ToString());
                item.SubItems.Add(lead.title + " " + lead.first_names + " " + lead.surname);
                item.SubItems.Add(lead.suburb);
                item.SubItems.Add(lead.town);
                item.SubItems.Add(lead.allocated_to);
                item.SubItems.Add(lead.loaded_date);
                item.SubItems.Add(lead.follow_up_date);
                // The Tag keeps the Leads object, which the selection, double-click and reselect
                // handlers cast back.
                item.Tag = lead;
                lvLeads.Items.Add(item);
            }
        }

        private class LeadById : IComparer
        {
            public int Compare(object x, object y)
            {
                // Both arguments are Leads, since only Leads are added to the list being sorted.
                return ((Leads)x).id.CompareTo(((Leads)y).id);
            }
        }

        private void lvLeads_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvLeads.SelectedItems.Count == 0)
                return;
            // The panel receives the shared orders screen alongside the lead.
            leadCounseling.LoadData((Leads)lvLeads.SelectedItems[0].Tag, ordersMain);
            leadCounseling.Visible = true;
        }

        private void lvLeads_DoubleClick(object sender, EventArgs e)
        {
            if (lvLeads.SelectedItems.Count == 0)
                return;
            LeadsView.LeadsView leadForm = new LeadsView.LeadsView(lvLeads.SelectedItems[0].Tag, false);
            leadForm.ShowDialog(this);
            leadForm.Dispose();
            // The lead form saves straight to the database, so the list is rebuilt from a
            // refreshed cache.
            reloadLeads();
        }

        /// <summary>
        /// The panel refreshed the cache after changing its lead: the list and the panel show the
        /// refreshed copy of that lead.
        /// </summary>
        private void leadCounseling_LeadChanged(object sender, int id)
        {
            loadLeads();
            // loadLeads has hidden the panel. Selecting the matching row fires
            // SelectedIndexChanged, which loads the refreshed lead and shows the panel again. If
            // no row has that id, nothing is selected and the panel stays hidden.
            foreach (ListViewItem item in lvLeads.Items)
                item.Selected = ((Leads)item.Tag).id == id;
        }

        private void newLead_Click(object sender, EventArgs e)
        {
            LeadsView.LeadsView leadForm = new LeadsView.LeadsView(null, true);
            // Only the new-lead form is given the orders screen through setOrderForm.
            leadForm.setOrderForm(ordersMain);
            leadForm.ShowDialog(this);
            leadForm.Dispose();
            reloadLeads();
        }

        /// <summary>
        /// The lead form saves straight to the database, so the cache is read again first.
        /// </summary>
        private void reloadLeads()
        {
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            loadLeads();
        }
    }
}
