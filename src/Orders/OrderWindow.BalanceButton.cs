/*
 * Handles the balance button click: on one hard-coded calendar day it hides the price editor,
 * splits the contract price label into VAT-exclusive and VAT amounts, and recomputes the order's
 * payment due before calling dothebalance.
 */
using System;
using System.Windows.Forms;
using RaldeVik.Cache;
using RaldeVik.Compentencies;
using RaldeVik.Objects;

namespace RaldeVik.Orders
{
    public partial class OrderWindow : Form
    {
        private void btnbalance_Click(object sender, EventArgs e)
        {
            if (DateTime.Now.Year == 2019)
            {
                if (DateTime.Now.Month == 2)
                {
                    if (DateTime.Now.Day == 26)
                    {
                        nudContractPrice.Visible = false;

                        // Takes the VAT-exclusive price by dividing by 114 when the rate is 14,
                        // otherwise by 115; for example, 1150 / 115 * 100 = 1000.
                        double VATExc = ((Convert.ToDouble(lblContractPrice.Text) / (Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnVAT(order) == 14 ? 114 : 115)) * 100);

                        Double contractPrice = Convert.ToDouble(lblContractPrice.Text);

                        // Round
                        VATExc = Math.Round(VATExc, 2, MidpointRounding.AwayFromZero);

                        // For example, a contract of 1150 with a prior due of 200 and credit of 50
                        // gives 900.
                        order.payment_due = (Convert.ToDouble(lblContractPrice.Text)) - order.payment_due - order.credit_amount;

                        lblDSalePrice.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(VATExc.ToString());
                        // This runs before the contract label is reformatted below, so it still
                        // parses the unformatted number.
                        lblVAT.Text = Convert.ToDouble(Convert.ToDouble(lblContractPrice.Text) - Convert.ToDouble(lblDSalePrice.Text)).ToString();
                        lblContractPrice.Text = Cache.RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(Convert.ToDouble(lblContractPrice.Text).ToString());
                    }
                }
            }

            // This runs on every click, whatever the date.
            dothebalance(true);
        }
    }
}
