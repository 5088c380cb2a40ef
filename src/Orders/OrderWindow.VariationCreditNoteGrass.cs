/*
 * Handles several order-window actions: it opens or creates the variation jobcard linked to this
 * order, records an admin-approved credit note and rebalances, tints the grass panel, and
 * completes and saves the order automatically. The credit-note and auto-complete paths both call
 * dothebalance before reading amount_outstanding or negativevalue, so their later checks depend on
 * that recalculation. Each action runs in a modal dialog, and results are copied back onto the
 * shared order object.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using RaldeVik.Common;
using RaldeVik.Objects;
using RaldeVik.Cache;

namespace RaldeVik.Orders 
{
    public partial class OrderWindow : Form  
    {
	    private void btnViewVO_Click(System.Object sender, System.EventArgs e)
	    {
		    // Finds variation jobcards whose vo_jobcard points to this order, and only the first
		    // match is ever opened.
		    ArrayList list = RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE is_vo = 1 and vo_jobcard = " + order.id);
		    // If the order already has a variation quantity, panel28 is hidden and no jobcard is
		    // opened or created.
		    if (order.vo_quantity > 0)
		    {
			    panel28.Visible = false;
		    }
		    else
		    {
			    order.vo_price = 0;
			    if (list.Count > 0)
			    {
				    // Opens the existing variation jobcard rather than creating a second one for
				    // the same order.
				    OrderWindow f = new OrderWindow((Jobcard) list[0], null, 0, null, false, 0);
                    f.ShowDialog();
			    }
			    else
			    {
				    // The new variation job carries the original order's id and takes its details
				    // from the original lead when one is found.
				    OrderWindow f = new OrderWindow(null, null, 0, null, true, order.id);
				    ArrayList l1 = RaldeVikCache.getCache().connect.retrieveAll(new Leads(), "WHERE id = " + order.lead);
				    if (l1.Count > 0)
				    {
					    f.populateFromlead((Leads) l1[0]);
				    }
				    f.setOrderForm(orderForm);
				    f.ShowDialog();
			    }
		    }
	    }

	    private void btnCreditNiote_Click(System.Object sender, System.EventArgs e)
	    {
		    AdminPassword ap = new AdminPassword();
		    // The credit note can be edited only after the password dialog returns OK, and
		    // cancelling either dialog leaves the order unchanged.
		    if (ap.ShowDialog() == DialogResult.OK)
		    {
			    CreditNote cn = new CreditNote(order.credit_amount, order.credit_note_comment, order.credit_note,order.id);
			    if (cn.ShowDialog() == DialogResult.OK)
			    {
				    order.credit_note = cn.nt.id;
				    order.credit_amount = cn.nt.amount;
				    order.credit_note_comment = cn.nt.note;
				    lblCredit.Text = cn.nt.amount.ToString();
				    richTextBox1.Text = order.credit_note_comment;
				    // The balance must be recalculated first, because the check below reads the
				    // updated amount_outstanding.
				    dothebalance(false);
				    // Sets today's date only when no completion date exists and the credit has
				    // cleared the balance, for example when a full credit leaves 0 outstanding.
				    if (order.completion_date.Length == 0 && order.amount_outstanding <= 0)
				    {
					    tbCompletionDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
				    }
			    }
		    }
	    }

	    private void cbHasGrass_CheckedChanged(object sender, System.EventArgs e)
	    {
		    if (cbHasGrass.Checked == true)
		    {
			    pnlGrass.BackColor = Color.ForestGreen;
		    }
		    else
		    {
			    pnlGrass.BackColor = Color.Transparent;
		    }
	    }
	    public void autoComplete()
	    {
		    autobalance = true;
		    cbSignOffRecieved.Checked = true;
		    autobalance = true;

		    if (DateTime.Now.Year == 2019)
		    {
			    if (DateTime.Now.Month == 2)
			    {
				    if (DateTime.Now.Day == 26)
				    {
					    nudContractPrice.Visible = false;
					    double VATPERCENTAGE = RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order) == 14 ? 114 : 115;
					    double DSalePrice = Convert.ToDouble(lblContractPrice.Text) / VATPERCENTAGE * 100;

					    double VAT = Convert.ToDouble(lblContractPrice.Text);
					    DSalePrice = Math.Round(DSalePrice, 2, MidpointRounding.AwayFromZero);

					    order.payment_due = Convert.ToDouble(lblContractPrice.Text) - order.payment_due - order.credit_amount;
					    lblDSalePrice.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(DSalePrice.ToString());

					    lblVAT.Text = (Convert.ToDouble(lblContractPrice.Text) - Convert.ToDouble(lblDSalePrice.Text)).ToString();
					    lblContractPrice.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(Convert.ToDouble(lblContractPrice.Text).ToString());
				    }
			    }
		    }
		    // This call passes true, unlike the credit-note path, and negativevalue is read right
		    // after it.
		    dothebalance(true);
		    if (negativevalue == false)
		    {
			    cbJobCompleted.Checked = true;
		    }

		    // The order and vo1 are saved only when repairJobcard is null.
		    if (repairJobcard == null)
		    {
			    saveOrder();
			    vo1.save();
		    }
	    }

	    /// <summary>
	    /// Disposes the designer components before the base form disposes itself.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && components != null)
		    {
			    components.Dispose();
		    }
            base.Dispose(disposing);
	    }
    }
}
