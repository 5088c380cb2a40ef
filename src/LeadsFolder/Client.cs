using System;
using System.Collections;
using System.Windows.Forms;

namespace RaldeVik.LeadsFolder
{
    /// <summary>
    /// The client picker: lists the clients a surname search on the lead form found; choosing one
    /// fills the lead form with it.
    /// </summary>
    internal partial class Client : Form
    {
        private LeadsView.LeadsView leadsView;

        public Client(LeadsView.LeadsView leadsView)
        {
            InitializeComponent();
            this.leadsView = leadsView;
        }

        /// <summary>
        /// clients holds RaldeVik.Objects.Client records.
        /// </summary>
        public void setclients(ArrayList clients)
        {
            lvClients.Items.Clear();
            foreach (Objects.Client client in clients)
            {
                ListViewItem item = new ListViewItem(client.title + " " + client.name + " " + client.surname);
                item.SubItems.Add(client.number + " " + client.street);
                item.SubItems.Add(client.area);
                item.SubItems.Add(client.suburb);
                item.SubItems.Add(client.telc);
                item.Tag = client;
                lvClients.Items.Add(item);
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (lvClients.SelectedItems.Count == 0)
                return;
            leadsView.setclient(lvClients.SelectedItems[0].Tag);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
