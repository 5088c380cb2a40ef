using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Windows.Forms;

using RaldeVik.Cache;
using RaldeVik.Objects;

namespace RaldeVik.Common
{
    /// <summary>
    /// Edits the order's credit note. OK saves the Credit_Note (the existing one when the order
    /// already has one, otherwise a new row) and leaves it in nt for the caller to copy onto the
    /// order.
    /// </summary>
    partial class CreditNote : Form
    {
        public Credit_Note nt;
        private int creditNoteId;
        private int orderId;

        public CreditNote(double amount, string comment, int creditNoteId, int orderId)
        {
            this.InitializeComponent();

            this.creditNoteId = creditNoteId;
            this.orderId = orderId;
            this.nudAmount.Value = Convert.ToDecimal(amount);
            this.tbNote.Text = comment;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            nt = new Credit_Note();
            if (creditNoteId > 0)
            {
                ArrayList list = RaldeVikCache.getCache().connect.retrieveAll(new Credit_Note(), "WHERE id = @id", new MySqlParameter("@id", creditNoteId));
                if (list.Count > 0)
                {
                    nt = (Credit_Note)list[0];
                }
            }
            nt.deleted = "no";
            nt.jobcard = orderId;
            nt.amount = Convert.ToDouble(this.nudAmount.Value);
            nt.note = this.tbNote.Text;
            nt = (Credit_Note)RaldeVikCache.getCache().connect.save(nt);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
