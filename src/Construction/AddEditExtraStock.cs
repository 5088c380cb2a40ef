/*
 * Edits one extra-stock item, or creates one when no stock is passed, and converts between the
 * form's labour, price, profit percentage and commission percentage and the money amounts stored
 * on the item. The constructor fills the three combo boxes from the cache and then calls
 * loadStock, which turns the stored amounts back into percentages for display. save reverses that,
 * writes the item through the cache connection, gives it an EXT code if it lacks one and swaps the
 * saved object into the cached stock wrapper. With autoBalance set, the constructor calls save at
 * once on a hidden form, so the stored item is recomputed and saved again without user input.
 */
using System;
using System.Windows.Forms;
using System.Data;
using RaldeVik.Cache;
using RaldeVik.Orders;
using RaldeVik.Objects;
using System.Collections.Generic;


namespace RaldeVik.Construction {
    public partial class AddEditExtraStock : Form {

        /// <summary>
        /// The item being edited; null until save creates a new Stock, after which it refers to the
        /// same object that is filled and saved.
        /// </summary>
        private Stock stock;
        /// <summary>
        /// When true, the form saves itself from the constructor and does not show the
        /// missing-field message.
        /// </summary>
        private bool autoBalance;
        /// <summary>
        /// The combo boxes must be filled before loadStock runs, because loadStock selects entries
        /// by index and by text.
        /// </summary>
        public AddEditExtraStock(object stock, bool autoBalance) {
            this.InitializeComponent();
            this.autoBalance = autoBalance;
            nudCom.DecimalPlaces = 2;
            nudProfitPercent.DecimalPlaces = 2;
            // Cast from object, so a null argument stays null and the form works in create mode.
            this.stock = (Stock)stock;
            cb_supplier.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getExtraSuppliersCB());
            cb_labour_rate_type.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getLabourRatesCB());
            cbAllocated.Items.AddRange(RaldeVikCache.getCache().RaldeVikWrapper.getBuilderEmployeesCB());
            loadStock();

            // Runs after loadStock, so save recomputes prices from the percentages just derived
            // from the stored amounts.
            if (autoBalance) {
                this.Visible = false;
                this.save();
            }
        }
        /// <summary>
        /// Does nothing for a new item. The rules near the end run in order and later ones win, so
        /// a petrol item always shows 100% commission even though the rule before it set 0.
        /// </summary>
        private void loadStock() {
            
            if (this.stock != null) {
                SupplierWrapper supplierWrapper = (SupplierWrapper)RaldeVikCache.getCache().RaldeVikWrapper.suppliers[this.stock.supplier];
                if (supplierWrapper != null) {
                    cb_supplier.Text = supplierWrapper.supplier.supplier_name;
                }


                tb_colour.Text = this.stock.colour;
                tb_comments.Text = this.stock.comments;
                label3.Text = "Stock code: " + this.stock.stock_code;
                tb_price.Text = ((double)this.stock.rands_brick).ToString();

                // An index outside the list throws and is ignored, leaving nothing selected; a
                // valid index also fires the rate-type handler, which fills the labour box.
                try {
                    cb_labour_rate_type.SelectedIndex = this.stock.labour_rate_type;
                } catch {

                }
                double uit, stijl;
                try {
                    EmployeeWrapper employeeWrapper = (EmployeeWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Employees[this.stock.allocated_to];
                    if (employeeWrapper != null) {
                        cbAllocated.Text = employeeWrapper.employee.employee_name;
                    }
                } catch { }
                // Any positive employee id ticks the allocation box, even when the lookup above
                // found no employee.
                cbAllocatedTo.Checked = this.stock.allocated_to > 0;

                if (this.stock.labour_rate_type == -1) {
                    tb_Rlabour.Text = "0.00";
                }

                tb_name.Text = this.stock.name;

                cbAddOverride.Checked = this.stock.rands_override_extra > 0;
                // Profit percentage is everything above cost over the full price. Labour 100,
                // brick 200, profit 75, commission 20 and override 5 give 100 / 400 * 100 = 25.
                uit = this.stock.extra_commission + this.stock.profit + this.stock.rands_override_extra;
                stijl = this.stock.rands_labour + this.stock.rands_brick + this.stock.profit + this.stock.extra_commission + this.stock.rands_override_extra;
                if (stijl != 0) {
                    try {
                        // A result above the up-down's maximum, or an infinite value, throws and
                        // is ignored, so the designer default stays.
                        double yy = (uit / stijl) * 100; //returns = profit +comm / totallabour/brick/profit/comm
                        nudProfitPercent.Value = (decimal)yy;
                    } catch { }
                } else {
                    nudProfitPercent.Value = 0;
                }

                // With the same example 20 / 400 * 100 gives 5. A zero total divides by zero in
                // decimal, which throws and shows 100 instead.
                try {
                    decimal xdb = ((decimal)this.stock.extra_commission) / (decimal)stijl * 100;
                    nudCom.Value = Math.Round(xdb, 3);
                } catch {
                    nudCom.Value = ((decimal)100);
                }

                if (this.stock.automatic == 1) {
                    cbAutoMatic.Checked = true;
                    tb_Rlabour.Text = "0";
                }

                cbCart.Checked = (this.stock.is_cartage == 1);
                cbIsPetrol.Checked = (this.stock.petrol != 0);
                // Runs after the rate-type selection and the automatic branch, so the labour box
                // ends holding the stored rands_labour.
                tb_Rlabour.Text = this.stock.rands_labour.ToString();
                cb_can_plcae_order.Checked = (this.stock.can_place_order == 1);
                cb_discontinued.Checked = (this.stock.discontinued == 1);
                cb_print_on_list.Checked = (this.stock.print_on_list == 1);
                cb_special.Checked = (this.stock.special == 1);
                cb_unavailable.Checked = (this.stock.unavailable == 1);
                // The Cartage box shows only cartage items that are not also flagged is_cartage;
                // those show through the Cartage Incl Comms box instead.
                cbCartage.Checked = (this.stock.cartage_stock == 1 && this.stock.is_cartage == 0);
                cbSeal.Checked = (this.stock.seal == 1);
                cbExtraOther.Checked = (this.stock.change_name == 1);

                // Profit equal to the whole price with no commission is shown as 100% profit and
                // 0% commission.
                if (this.stock.profit == this.stock.price_at_0 && this.stock.extra_commission == 0 && this.stock.profit != 0) {
                    nudCom.Value = (0);
                    nudProfitPercent.Value = (100);
                }
                if (this.stock.profit == 0 && this.stock.rands_labour > 0 && this.stock.extra_commission == 0) {
                    this.nudCom.Value = (0);
                }
                if (this.stock.profit == 0) {
                    nudProfitPercent.Value = (0);
                }

                if (this.stock.extra_commission == 0) {
                    nudCom.Value = (0);
                }
                // For petrol the price box shows the stored commission, which save writes as the
                // full total for petrol items.
                if (this.stock.petrol == 1) {
                    this.tb_price.Text = (this.stock.extra_commission).ToString();
                    this.nudCom.Value = (100);
                }
                if (this.stock.profit_only == 1) {
                    cbProfit.Checked = true;
                    nudProfitPercent.Value = (0);
                }

                cbRubble.Checked = (this.stock.rubble == 1);

            }
            
            
        }

        private void btn_save_Click(object sender, EventArgs e) {
            this.save();
        }
        /// <summary>
        /// Validates, asks the user to zero conflicting values, copies the controls onto the item,
        /// works out price, commission, profit and override, saves and closes; any early return
        /// leaves the form open and nothing saved.
        /// </summary>
        private void save() {
            string problem = this.checkFields();
            if (problem == "") {
                // Assigning back means a new item becomes this.stock, so the later writes through
                // this.stock reach the same object.
                Stock theNewStock = this.stock == null ? new Stock() : this.stock; //create new stock or get exhisting
                this.stock = theNewStock;

                // The comparison is on text, so "0" passes but "0.00" still triggers the question.
                if (cbCartage.Checked && (tb_price.Text != "0" || tb_Rlabour.Text != "0")) {
                    System.Windows.Forms.DialogResult result = MessageBox.Show("Cartage all values must be 0\nWould you like to set all values to 0 and save?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result.Equals(System.Windows.Forms.DialogResult.Yes)) {
                        tb_Rlabour.Text = "0";
                        tb_price.Text = "0";
                    } else {
                        return;
                    }
                }

                // Skipped when the override box is ticked, which loadStock sets from a stored
                // positive override.
                if (cbIsPetrol.Checked && (tb_Rlabour.Text != "0" || nudCom.Value != 100)) {
                    if (!cbAddOverride.Checked) {
                        System.Windows.Forms.DialogResult result = MessageBox.Show("Petrol is only for sales reps with no labour added\nWould you like to set labour to 0 comm to 100% and save?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result.Equals(System.Windows.Forms.DialogResult.Yes)) {
                            tb_Rlabour.Text = "0";
                            nudCom.Value = 100;
                        } else {
                            return;
                        }
                    }
                }
                // A 100% commission with both price and labour non-zero is refused for non-petrol
                // items.
                if (!cbIsPetrol.Checked && (nudCom.Value == 100 && tb_price.Text != "0" && tb_Rlabour.Text != "0")) {
                    MessageBox.Show("Please revise figures");
                    return;
                }
                theNewStock = this.stock == null ? new Stock() : this.stock; //create new stock or get exhisting

                theNewStock.change_name = (cbExtraOther.Checked) ? 1 : 0;
                theNewStock.seal = (cbSeal.Checked) ? 1 : 0;
                theNewStock.is_cartage = (cbCart.Checked) ? 1 : 0;
                theNewStock.colour = tb_colour.Text;
                theNewStock.rands_brick = (double)Convert.ToDouble(tb_price.Text);
                theNewStock.can_place_order = cb_can_plcae_order.Checked ? 1 : 0;
                theNewStock.comments = tb_comments.Text;
                theNewStock.deleted = "no";
                theNewStock.discontinued = cb_discontinued.Checked ? 1 : 0;

                ComboBoxItem comboBoxTag = (ComboBoxItem)cb_labour_rate_type.SelectedItem;
                // The position in the sorted list is stored, and loadStock restores by the same
                // index; -1 is stored when nothing is selected.
                theNewStock.labour_rate_type = cb_labour_rate_type.SelectedIndex;

                theNewStock.name = tb_name.Text;
                theNewStock.print_on_list = cb_print_on_list.Checked ? 1 : 0;
                theNewStock.rands_labour = (double)Convert.ToDouble(tb_Rlabour.Text);
                theNewStock.special = cb_special.Checked ? 1 : 0;
                theNewStock.unavailable = cb_unavailable.Checked ? 1 : 0;
                // Stored only to the hour.
                theNewStock.last_updated = DateTime.Now.ToString("yyyy-MM-dd HH");
                theNewStock.petrol = cbIsPetrol.Checked ? 1 : 0;
                theNewStock.rubble = cbRubble.Checked ? 1 : 0;

                // If no employee is selected the cast item is null, the id access throws and
                // allocated_to keeps its previous value.
                if (this.cbAllocatedTo.Checked) {
                    try {
                        ComboBoxItem comboBoxAll = (ComboBoxItem)cbAllocated.SelectedItem;
                        theNewStock.allocated_to = comboBoxAll.id;
                    } catch { }
                } else {
                    theNewStock.allocated_to = 0;
                }

                // Up-down values are read after the dialogs above, so a commission forced to 100
                // is used here.
                double profitPercent = (double)nudProfitPercent.Value;
                double comPercent = (double)nudCom.Value;
                double theTotal = Convert.ToDouble(tb_Rlabour.Text) + Convert.ToDouble(tb_price.Text);
                double theProfitPercent = profitPercent;
                double theComPercent = 0;
                double thePriceAt0 = 0;
                double theOverride = 0;
                double theCommPriceToStore = 0;
                decimal price_at_0 = 0;
                // Petrol with no profit: the whole total becomes the price and the commission,
                // with no override or profit.
                if (cbIsPetrol.Checked && theProfitPercent == 0) {
                    theCommPriceToStore = theTotal;
                    thePriceAt0 = Convert.ToDouble(theTotal);
                } else if (cbIsPetrol.Checked) {
                    price_at_0 = ((decimal)theTotal / 100) * 100;
                    price_at_0 = Convert.ToDecimal(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(price_at_0.ToString()));
                    theCommPriceToStore = theTotal;
                    theOverride = (double)price_at_0 - theTotal;
                    thePriceAt0 = Convert.ToDouble(price_at_0);
                } else {
                    // Sale price is the cost grossed up so the profit percentage is a share of the
                    // sale price. For example, a total of 300 at 25% gives 300 / 75 * 100 = 400
                    // before returnPriceInRands. At 100% there is nothing to gross up, so the
                    // price stays 0; with a zero total the check below sets price and profit to 1.
                    if (theProfitPercent != 100)
                        price_at_0 = (((decimal)theTotal) / ((decimal)100 - (decimal)theProfitPercent)) * 100;

                    price_at_0 = Convert.ToDecimal(RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(price_at_0.ToString()));
                    // Commission is a share of the sale price: 400 at 5% gives 20.
                    decimal totCom = ((price_at_0 / 100) * (decimal)comPercent);
                    theCommPriceToStore = Convert.ToDouble(totCom);
                    if (cbIsPetrol.Checked) {
                        theCommPriceToStore = theTotal;
                    }
                    // Profit is the gap between the two percentages applied to the price: 400 at
                    // 25% minus 5% gives 80, which is stored in profit.
                    decimal totComProfit = ((decimal)profitPercent - (decimal)comPercent);
                    decimal totProfit = (price_at_0 / 100) * totComProfit;
                    theComPercent = Convert.ToDouble(totProfit);
                    if (theNewStock.rands_labour > 0 && theComPercent <= 0) {
                        theComPercent = 0;
                        totProfit = 0;
                    }
                    // Whatever of the price is left after commission, profit and cost: 400 - 20 -
                    // 80 - 300 = 0 here, though rounding by returnPriceInRands can leave a small
                    // amount. With Profit only ticked it becomes price minus cost, 100.
                    decimal override1 = price_at_0 - totCom - totProfit - (decimal)theTotal;
                    if (cbProfit.Checked) {
                        override1 = price_at_0 - (decimal)theTotal;
                    }
                    // The override is kept only when the override box is ticked, which is hidden
                    // on the form.
                    if (!cbAddOverride.Checked) {
                        override1 = 0;
                    }
                    theOverride = Convert.ToDouble(override1);
                    thePriceAt0 = Convert.ToDouble(price_at_0);
                }

                // A commission percentage above the profit percentage would make profit negative;
                // it is clamped to 0.
                if (theComPercent < 0) {
                    theComPercent = 0;
                }


                // A zero-cost item at 100% profit would otherwise save with a zero price, so price
                // and profit are both set to 1.
                if (thePriceAt0 == 0 && profitPercent == 100 && theTotal == 0) {
                    thePriceAt0 = 1;
                    theComPercent = 1;
                }
                // For petrol a negative override resets the price to the plain total and stores
                // total minus the previous price as the override.
                if (theOverride<0 && cbIsPetrol.Checked && cbAddOverride.Checked) {
                    decimal GOPPEP = ((decimal)theTotal / 100) * 100;
                    theOverride = Convert.ToDouble(GOPPEP) - thePriceAt0;
                    thePriceAt0 = Convert.ToDouble(GOPPEP);
                }

                theNewStock.price_at_0 = thePriceAt0;
                theNewStock.rands_override_extra = theOverride;
                theNewStock.extra_commission = theCommPriceToStore;
                theNewStock.profit = theComPercent;

                // Labour is taken out of the already computed price, and profit is set to the
                // total computed before labour was cleared.
                if (cbProfit.Checked) {
                    if (theNewStock.rands_labour > 0) {
                        MessageBox.Show("There cannot be labour added to a profit only stock item\nSetting to R0");
                        thePriceAt0 = thePriceAt0 - theNewStock.rands_labour;
                        theNewStock.rands_labour = 0;
                        theNewStock.price_at_0 = thePriceAt0;
                    }
                    theNewStock.extra_commission = 0;
                    theNewStock.profit = theTotal;
                    theNewStock.profit_only = 1;
                } else {
                    theNewStock.profit_only = 0;
                }

                if (cbCartage.Checked || cbCart.Checked) { //cartage
                    theNewStock.cartage_stock = 1;
                } else {
                    theNewStock.cartage_stock = 0;
                }

                // Written through this.stock, which is the same object as theNewStock at this
                // point.
                if (!cbAutoMatic.Checked) {
                    this.stock.automatic = 0;
                } else {
                    this.stock.automatic = 1;
                }
                // Cleared after pricing, so the entered price still counted in the total above.
                if (cbIsPetrol.Checked) {
                    theNewStock.rands_brick = 0;
                }

                ComboBoxItem comboBoxAll1 = (ComboBoxItem)cb_supplier.SelectedItem;
                this.stock.supplier = comboBoxAll1.id;

                // The first save supplies the id, so a missing or non-EXT code is built from it,
                // for example EXT57 for id 57, and saved a second time.
                Stock extraStock = (Stock)RaldeVikCache.getCache().connect.save(stock);
                if (string.IsNullOrEmpty(extraStock.stock_code) || !extraStock.stock_code.StartsWith("EXT")) {
                    extraStock.stock_code = "EXT" + extraStock.id;
                    RaldeVikCache.getCache().connect.save(extraStock);
                }

                StockWrapper extraStockWrapper = (StockWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Stock[extraStock.id];

                // Only an item already in the cache is refreshed, removed and re-added under its
                // id; a newly created item is not added here.
                if (extraStockWrapper != null) { //remove the old object make saved object
                    extraStockWrapper.stock = extraStock;
                    RaldeVikCache.getCache().RaldeVikWrapper.Stock.Remove(extraStockWrapper.stock.id);
                    RaldeVikCache.getCache().RaldeVikWrapper.Stock.Add(extraStockWrapper.stock.id, extraStockWrapper);
                }

                this.Close();

            } else {
                // The form stays open so the user can correct the fields.
                if (!this.autoBalance)
                    MessageBox.Show("Please enter the following data:\n" + problem);
            }
        }
        /// <summary>
        /// Returns one line per missing or non-numeric field; an empty string means save may go
        /// ahead. Numbers are checked by isNumeric with NumberStyles.Number.
        /// </summary>
        private string checkFields() {
            string msg = "";

            if (this.cb_supplier.Text == "") {
                msg += "Supplier" + System.Environment.NewLine;
            }
            if (tb_price.Text == "") {
                msg += "Price" + System.Environment.NewLine;
            } else {
                if (!RaldeVikCache.getCache().RaldeVikWrapper.isNumeric(tb_price.Text, System.Globalization.NumberStyles.Number)) {
                    msg += "Price: Needs to be a numeric value";
                }
            }

            if (tb_name.Text == "") {
                msg += "Name" + System.Environment.NewLine;
            }
            if (tb_colour.Text == "") {
                msg += "Colour" + System.Environment.NewLine;
            }
            if (tb_Rlabour.Text == "") {
                msg += "Labour: R (Must be 0 or higher)" + System.Environment.NewLine;
            } else {
                if (!RaldeVikCache.getCache().RaldeVikWrapper.isNumeric(tb_Rlabour.Text, System.Globalization.NumberStyles.Number)) {
                    msg += "Labour: R: Needs to be a numeric value";
                }
            }

            return msg;
        }

        /// <summary>
        /// Also fires when loadStock sets SelectedIndex. Replaces the labour box with the chosen
        /// rate's rate_res, formatted by returnPriceInRands.
        /// </summary>
        private void cb_labour_rate_type_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBoxItem comboBoxTag = (ComboBoxItem)cb_labour_rate_type.SelectedItem;
            if(comboBoxTag!=null){
                LabourRateWrapper labourRateWrapper = (LabourRateWrapper)comboBoxTag.tag;
                this.tb_Rlabour.Text = RaldeVikCache.getCache().RaldeVikWrapper.returnPriceInRands(labourRateWrapper.labourRate.rate_res.ToString());
            }
        }

        /// <summary>
        /// Selects the whole value on entry so typing replaces it instead of inserting into it.
        /// </summary>
        private void nudProfitPercent_Enter(object sender, EventArgs e) {
            nudProfitPercent.Select(0, nudProfitPercent.Text.Length);
        }

        private void nudCom_Enter(object sender, EventArgs e) {
            nudCom.Select(0, nudCom.Text.Length);
        }
    }
}
