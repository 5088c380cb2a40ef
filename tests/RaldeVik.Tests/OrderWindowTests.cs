/*
 * Opens the order window as the program does, either on a saved order taken from the cache or as a
 * new order from a lead, and exercises its stock, balancing, saving, payments and printing against
 * a reset database. The constructor seeds pricing tiers, stock items, a lead and one saved order
 * with two lines, then initializes the cache that open reads from. Buttons are driven by calling
 * their private click handlers. Modal forms are handled by UiHelper: answer replies to message
 * boxes in order, and dialogs acts on the program's own dialogs. Results are checked on controls,
 * database rows, and the files written under the temporary files folder.
 */
using RaldeVik.Cache;
using RaldeVik.Common;
using RaldeVik.Construction;
using RaldeVik.Objects;
using RaldeVik.Orders;
using SELTEZA.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static RaldeVik.Tests.Reflect;

namespace RaldeVik.Tests
{
    /// <summary>
    /// The order window as the program opens it, against MariaDB. Order "Adams" is saved with a
    /// paving line (CB60C, 50 m²) and an extra line (EDGE, 10); new orders come from lead "Baker".
    /// </summary>
    public class OrderWindowTests : IDisposable
    {
        /// <summary>
        /// All output goes under this unique temporary folder, which Glob.file_locations points at.
        /// Dispose removes it.
        /// </summary>
        private readonly string files = Path.Combine(Path.GetTempPath(), "ow-" + Guid.NewGuid().ToString("N"));
        private readonly Employee admin, bob;
        private readonly Leads lead;
        private readonly Jobcard adams;

        public OrderWindowTests()
        {
            // Set before the reset and seeding, so any output from the very first step already
            // lands under the test folder.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", Path.Combine(files, "office"));
            TestDb.Reset();
            // The region gives order labels their prefix ("JHB" plus the id). The admin password
            // stored here is the one the credit note test types.
            save(new Glob { deleted = "no", region = "JHB", franchise_name = "RaldeVik Paving", location = "Jhb", file_locations = files + "/", sub_directory = "AltaZa", lead_type = "NORMAL", admin_password = "secret" });
            // The commission, profit and override percentages for the 0, 5, 10 and 15 percent
            // tiers that balancing and commission read.
            save(new Profit { deleted = "no", commercial_rands_per_m2 = 25, residential_percent_zero = 30, residential_percent_five = 25, residential_percent_ten = 20, residential_percent_fifteen = 15, funds = 5, construction = 10, commercial_funds = 5, commercial_construction = 10, over_ride_percent_zero = 3, over_ride_percent_five = 2.5, over_ride_percent_ten = 2, over_ride_percent_fifteen = 1.5, over_ride_commercial = 2, commercial_comm = 4, comm_percent_zero = 8, comm_percent_five = 7, comm_percent_ten = 6, comm_percent_fifteen = 5 });
            // The last argument sets both the override and the construction flags.
            admin = employee("Ann Admin", "Admin", "1");
            bob = employee("Bob Builder", "Builder", "0");
            Employee sam = employee("Sam Rep", "Sales Rep", "0");
            save(new Supplier { deleted = "no", supplier_code = "BRK", supplier_name = "Brick Works", supplier_id = 2 });
            save(new Supplier { deleted = "no", supplier_code = "EXT", supplier_name = "Extras", supplier_id = 1 });
            // Paving stock type 1; the price calculator derives its tier prices (price_at_0 to
            // price_at_15) from these costs.
            Stock paving = (Stock)save(new Stock { deleted = "no", supplier = 1, stock_code = "CB60C", name = "Cobble", type = "Cobble", colour = "Charcoal", size = "60mm", stock_type = 1, wastage = 5, rands_labour = 45, rands_brick = 160, rands_cartage = 12, commercial_rands_labour = 40, commercial_rands_cartage = 10 });
            // Extra stock type 2, sold at a fixed 100.
            Stock edge = (Stock)save(new Stock { deleted = "no", supplier = 2, stock_code = "EDGE", name = "Edging", stock_type = 2, price_at_0 = 100, rands_brick = 40, rands_labour = 20, profit = 30, extra_commission = 10 });
            // Marked automatic, so it is added to every new order. contract() allows for its 200
            // price.
            save(new Stock { deleted = "no", supplier = 2, stock_code = "SEAL", name = "Sealer", stock_type = 2, automatic = 1, price_at_0 = 200, profit = 150, rands_labour = 50 });
            Client client = (Client)save(new Client { deleted = "no", name = "Ben", surname = "Baker", email = "ben@example.com" });
            lead = (Leads)save(new Leads { deleted = "no", client = client.id, title = "Mr", first_names = "Ben", surname = "Baker", email_address = "ben@example.com", street_type = "Residential", suburb = "Rosebank", town = "Johannesburg", allocated_to = "Sam Rep", allocated_to_employee_id = sam.id });
            // new_order 2 selects the newer balancing method. The override goes to the employee id
            // set here, the admin, even though the rep is named in allocated_to.
            adams = (Jobcard)save(new Jobcard { deleted = "no", lead = lead.id, new_order = 2, title = "Mrs", first_names = "Amy", surname = "Adams", email_address = "amy@example.com", street_type = "Residential", date_created = "2024-01-10", allocated_to = "Sam Rep", allocated_to_employee_id = admin.id, builders = bob.id + ";", sale_price = 20000, vat = 3000, contract_price = 23000, payment_due = 23000, profit = 4000, total_com = 1500, override_amount = 300, paving_total = 16000, extra_total = 1000 });
            // The paving line has 2250 labour, which together with the edge line's 200 gives the
            // builder slip's R2450.
            save(new Jobs { deleted = "no", order = adams.id, stock = paving.id, stock_code = "CB60C(Cobble Charcoal 60mm)", stock_type = 1, quantity = 50, total_price = 16000, stock_to_order_price = 320, rands_labour = 2250, rands_brick = 8000, rands_commission = 1000, actual_comm = 1000, rands_profit = 3000, actual_profit = 3000 });
            save(new Jobs { deleted = "no", order = adams.id, stock = edge.id, stock_code = "EDGE(Edging)", stock_type = 2, quantity = 10, total_price = 1000, rands_brick = 1000, rands_labour = 200, rands_commission = 100, rands_profit = 300, allocated_to = bob.id });
            // open reads orders from this cache, so any order changed or saved after this call
            // needs the cache initialized again before it is opened.
            RaldeVikCache.getCache().initialize(admin);
        }

        public void Dispose()
        {
            // A copy of the list is taken first, because disposing a form removes it from
            // OpenForms while the loop is running.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", null);
            if (Directory.Exists(files))
                Directory.Delete(files, true);
        }

        private static object save(object row)
        {
            return RaldeVikCache.getCache().connect.save(row);
        }

        private static Employee employee(string name, string role, string overRide)
        {
            // Grants every payment and viewing permission, so no button is hidden or locked for
            // these employees.
            return (Employee)save(new Employee { deleted = "no", employee_name = name, employee_role = role, is_over_ride = overRide, is_construction = overRide, can_make_payments = 1, can_untick_payments = 1, can_view_profit = 1, can_view_comm = 1, can_view_order_info = 1 });
        }

        private static ArrayList rows(object template, string where)
        {
            return RaldeVikCache.getCache().connect.retrieveAll(template, where);
        }

        /// <summary>Runs act answering every modal form in turn; returns their texts.</summary>
        private static string answer(Action act, params DialogResult[] answers)
        {
            // Every modal form raised while act runs takes the next answer. All collects their
            // texts for the assertions.
            using (UiHelper ui = new UiHelper(answers))
            {
                act();
                return ui.All;
            }
        }

        /// <summary>Opens a saved order as a double-click on the orders grid does.</summary>
        private static OrderWindow open(int id)
        {
            // A cast on a missing id fails here, which is why orders saved after the constructor
            // are only opened once the cache has been initialized again.
            OrderWrapper wrap = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[id];
            OrderWindow w = new OrderWindow(wrap.order, wrap, 0, null, false, 0);
            // The form reference is passed as null, since no orders list is open here. It is set
            // before Show so the load code can rely on it.
            w.setOrderForm(null);
            w.Show();
            return w;
        }

        /// <summary>Creates an order from the lead as the leads form does.</summary>
        private OrderWindow fromLead()
        {
            // An order window with no order and no wrapper is a new order. populateFromlead copies
            // the client details and adds the automatic items.
            OrderWindow w = new OrderWindow(null, null, 0, null, false, 0);
            w.populateFromlead(lead);
            w.setOrderForm(null);
            w.Show();
            return w;
        }

        /// <summary>The stock's tier prices as the price calculator sets them.</summary>
        private static Stock stock(string code)
        {
            // The tier prices are not stored on the row. The calculator fills them in on the
            // cached object, so tests compare against the same numbers the order window uses.
            Stock s = RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values.Cast<StockWrapper>().Single(w => w.stock.stock_code == code).stock;
            new ConstructionPriceCalculator().returnObjectsToGridForStock(s);
            return s;
        }

        /// <summary>
        /// Runs act on each project dialog the next step opens (then closes it); message boxes get
        /// the answers in turn.
        /// </summary>
        private static UiHelper dialogs(Action<Form> act, params DialogResult[] answers)
        {
            HashSet<Form> seen = new HashSet<Form>();
            return new UiHelper(f =>
            {
                // Forms from the WinForms assembly, such as message boxes, are left to UiHelper's
                // answers. Only the program's own dialogs reach act.
                if (f.GetType().Assembly == typeof(Form).Assembly)
                    return false;
                // Acting later, from the dialog's own loop, lets a message box it opens be
                // answered too.
                if (seen.Add(f))
                    f.BeginInvoke((Action)(() =>
                    {
                        act(f);
                        if (f.Visible)
                            f.Close();
                    }));
                // No answers means a single OK, enough for the one confirmation most steps raise.
                return true;
            }, answers.Length == 0 ? new[] { DialogResult.OK } : answers);
        }

        /// <summary>
        /// Finds the code with Enter on the stock tab and adds it through the AddStock dialog at a
        /// unit price without VAT. Returns the texts of the forms that came up.
        /// </summary>
        private static string add(OrderWindow w, string code, double quantity, double unitPrice, bool fu = false, bool vo = false, params DialogResult[] answers)
        {
            // The stock tab must be showing, and the code must be found with Enter, before the add
            // button knows which stock to add.
            field<TabControl>(w, "tabControl1").SelectedIndex = 1;
            field<TextBox>(w, "tb_search_code").Text = code;
            call(w, "tb_search_code_KeyDown", null, new KeyEventArgs(Keys.Return));
            using (UiHelper ui = dialogs(f =>
            {
                field<NumericUpDown>(f, "nudQuantity").Value = (decimal)quantity;
                field<NumericUpDown>(f, "nudPrice").Value = (decimal)unitPrice;
                // Ticking excluding VAT makes nudPrice a price before VAT, so it can be compared
                // directly with the calculator's tier prices.
                field<CheckBox>(f, "cbExclVat").Checked = true;
                field<CheckBox>(f, "cbFU").Checked = fu;
                field<CheckBox>(f, "cbVO").Checked = vo;
                call(f, "btnAdd_Click");
            }, answers))
            {
                // The AddStock dialog opens modally from this click. The dialog's own add button
                // above fills and submits it.
                call(w, "btn_add_Click");
                return ui.All;
            }
        }

        /// <summary>Enters the contract price for lines worth exVat plus the automatic sealer.</summary>
        private static void contract(OrderWindow w, double exVat)
        {
            // Lines plus the automatic sealer, with 15 percent VAT added. For example, 50 m² at
            // 100 gives (5000 + 200) × 1.15 = 5980.
            field<NumericUpDown>(w, "nudContractPrice").Value = (decimal)Math.Round((exVat + 200) * 1.15, 2);
        }

        private static Jobs paving(OrderWindow w)
        {
            // Orders here hold exactly one paving line, so Single also checks that no duplicate
            // was added.
            return field<ArrayList>(w, "jobs").Cast<Jobs>().Single(j => j.stock_type == 1);
        }

        private string output(string pattern)
        {
            // All matching files are joined, so a search may find its text in any one of them.
            return string.Join("\n", Directory.GetFiles(files, pattern, SearchOption.AllDirectories).Select(File.ReadAllText));
        }

        private static string saveOrder(OrderWindow w, params DialogResult[] answers)
        {
            // Returns every message box text raised by the save, which is how the tests check
            // whether it was accepted.
            return answer(() => call(w, "btn_save_Click"), answers);
        }

        private static ArrayList lines(OrderWindow w, string grid)
        {
            return field<SELTEZAGrid>(w, grid).getObjectsForPrintAllDetails();
        }

        private static string text(OrderWindow w, string control)
        {
            return field<Control>(w, control).Text;
        }

        private static Jobcard dbCard(int id)
        {
            // Throws if the card is missing, so a test cannot pass without the row existing.
            return (Jobcard)rows(new Jobcard(), "WHERE id = " + id)[0];
        }

        [Fact]
        public void OpenExistingOrder_ShowsClientLinesFilesAndPayments()
        {
            // Type 5 files are listed as receipts in the files list.
            save(new Efile { jobcard = adams.id, type = 5, file_name = "Receipt 1", extension = "pdf", date = "2024-02-01", file = new byte[] { 65 } });
            save(new Payments { jobcard = adams.id, amount = 5000, date = "2024-02-01 10:00:00" });
            OrderWindow w = null;
            Assert.Equal("", answer(() => w = open(adams.id)));
            Assert.Equal("Adams", text(w, "tb_surname"));
            Assert.Equal("JHB" + adams.id, text(w, "lblOrder"));
            Assert.Equal(1, field<TabControl>(w, "tabControl1").SelectedIndex);
            Assert.Equal("CB60C(Cobble Charcoal 60mm)", ((Jobs)lines(w, "stockInOrderGrid")[0]).stock_code);
            Assert.Equal("EDGE(Edging)", ((Jobs)lines(w, "ExtraStockInOrder_grid")[0]).stock_code);
            // The contract includes VAT. The total excluding VAT is paving 16000 + extra 1000 =
            // 17000.
            Assert.Equal("23000.00", text(w, "lblContractPrice"));
            Assert.Equal("17000.00", text(w, "tb_ovTotalExcl"));
            Assert.Equal("Receipt", field<ListView>(w, "listView3").Items[0].SubItems[2].Text);
            Assert.Equal("R 5000.00", field<ListView>(w, "listView4").Items[0].Text);
            Assert.Equal("Bob Builder", field<ListView>(w, "listView1").Items[0].Text);
            // Both stock trees are loaded, each holding its stock type's codes as node keys.
            Assert.Single(field<TreeView>(w, "treeView1").Nodes.Find("CB60C", true));
            Assert.Single(field<TreeView>(w, "treeView2").Nodes.Find("EDGE", true));
        }

        [Fact]
        public void NewOrderFromLead_AddsAutomaticItems_BalancesAndSaves()
        {
            OrderWindow w = fromLead();
            Assert.Equal("Baker", text(w, "tb_surname"));
            // The automatic sealer is already on a new order before any stock is added.
            Assert.Equal("SEAL(Sealer)", ((Jobs)lines(w, "ExtraStockInOrder_grid")[0]).stock_code);
            // Saving stays disabled until the order has been balanced.
            Assert.False(field<Button>(w, "btn_save").Enabled);

            Stock s = stock("CB60C");
            add(w, "CB60C", 50, s.price_at_0);
            // Adding stock starts timer1, and balancing stops it.
            Assert.True(field<Timer>(w, "timer1").Enabled);
            contract(w, 50 * s.price_at_0);
            // The contract price must split exactly into the sale price and VAT, to 2 decimals.
            Assert.Equal(Convert.ToDouble(text(w, "lblContractPrice")), Convert.ToDouble(text(w, "lblDSalePrice")) + Convert.ToDouble(text(w, "lblVAT")), 2);
            string balance = answer(() => call(w, "btnbalance_Click"));
            Assert.Contains("Order Stock will be setup when you balance the saved order", balance);
            Assert.Contains("Done", balance);
            Assert.False(field<Timer>(w, "timer1").Enabled);

            Assert.Contains("Saved", saveOrder(w));
            Assert.Equal(DialogResult.OK, w.DialogResult);
            // Exactly one card is written for the lead, and it keeps the link and the new-method
            // flag.
            Jobcard card = (Jobcard)Assert.Single(rows(new Jobcard(), "WHERE surname = 'Baker'"));
            Assert.Equal(lead.id, card.lead);
            Assert.Equal(2, card.new_order);
            Assert.Equal(2, rows(new Jobs(), "WHERE `order` = " + card.id).Count);
            // Balancing before the first save only sets up stock to order. Saving then writes one
            // row for each of the two lines.
            Assert.Equal(2, rows(new stock_as_is(), "WHERE job_id > 0").Count);
        }

        [Fact]
        public void FindStock_ByTreeOrCode()
        {
            OrderWindow w = fromLead();
            field<TabControl>(w, "tabControl1").SelectedIndex = 1;
            TreeView extra = field<TreeView>(w, "treeView2");
            // Selecting an extra stock in the tree switches stockType to 2 and shows the stock
            // name.
            extra.SelectedNode = extra.Nodes.Find("EDGE", true)[0];
            Assert.StartsWith("Stock selected: Edging", text(w, "lblStockSelected"));
            Assert.Equal(2, field<int>(w, "stockType"));
            field<TextBox>(w, "tb_search_code").Text = "NOPE";
            Assert.Contains("Not found!", answer(() => call(w, "tb_search_code_KeyDown", null, new KeyEventArgs(Keys.Return))));
        }

        [Fact]
        public void AddStock_TakesTheTierOfThePrice_AndRefusesDuplicatesAndTooLowPrices()
        {
            Stock s = stock("CB60C");
            OrderWindow w = fromLead();
            // Entered at the 5 percent tier price, so the line takes a discount of 5.
            add(w, "CB60C", 50, s.price_at_5);
            Assert.Equal(5, paving(w).discount);
            // The No answer refuses a second paving line.
            Assert.Contains("There is already a stock item added", add(w, "CB60C", 50, s.price_at_5, false, false, DialogResult.No));
            // Below the 15 percent tier price, the line is refused. A price of 1 and one unit
            // under that tier price are both refused.
            Assert.Contains("Cannot add stock less than 15%", add(w, "CB60C", 40, 1));
            Assert.Contains("Cannot add stock less than 15%", add(w, "CB60C", 40, s.price_at_15 - 1));
            // None of the refused attempts changed the area to pave.
            Assert.Equal("50", text(w, "tb_ovM2toPave"));
            Assert.Single(lines(w, "stockInOrderGrid"));
            add(w, "EDGE", 10, 100);
            Assert.Equal("EDGE(Edging)", ((Jobs)lines(w, "ExtraStockInOrder_grid")[1]).stock_code);
            // The extras total is the edge's 10 × 100 plus the sealer's 200, which makes 1200.
            Assert.Equal("1200.00", text(w, "tb_ovExtraR"));
        }

        [Fact]
        public void VariationStock_NeedsASavedOrder_AndIsSavedWithIt()
        {
            Stock s = stock("CB60C");
            // Variation stock on an unsaved order is refused.
            Assert.Contains("Please save the Order first", add(fromLead(), "CB60C", 5, s.price_at_0, false, true));
            OrderWindow w = open(adams.id);
            add(w, "CB60C", 5, s.price_at_0, false, true);
            Vo_Job line = (Vo_Job)Assert.Single(field<ArrayList>(w, "Vo_JobList"));
            // The panel's commission label shows the variation line's commission.
            Assert.Equal(line.comm.ToString("0.00"), field<Label>(field<VariationOrderPanel>(w, "vo1"), "lblComm").Text);
            Assert.Equal((5 * s.price_at_0).ToString("0.00"), text(w, "lblVOPrc"));
            Assert.Contains("Saved", saveOrder(w));
            // Saving a second time must not add a variation again. The stored quantity stays 5 and
            // there is only one Vo and one Vo_Job.
            Assert.Contains("Saved", saveOrder(w));
            Jobcard stored = dbCard(adams.id);
            Assert.Equal(new[] { 5, 5 * s.price_at_0 }, new[] { stored.vo_quantity, stored.vo_price });
            // The orders list draws its VO PRICE column from the cached order.
            Assert.Equal(5 * s.price_at_0, ((OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[adams.id]).order.vo_price);
            Vo vo = (Vo)Assert.Single(rows(new Vo(), "WHERE jobcard = " + adams.id));
            Assert.Equal(5, ((Vo_Job)Assert.Single(rows(new Vo_Job(), "WHERE vo = " + vo.id))).quantity);
        }

        [Fact]
        public void VariationJobcard_IsCreatedFromTheLead_OrOpened()
        {
            OrderWindow w = open(adams.id);
            OrderWindow shown = null;
            using (dialogs(f => shown = (OrderWindow)f))
                call(w, "btnViewVO_Click");
            Assert.True(field<bool>(shown, "newVo"));
            Assert.Equal(adams.id, field<int>(shown, "JObcardVoId"));
            Assert.Equal("Baker", text(shown, "tb_surname"));

            Jobcard vo = (Jobcard)save(new Jobcard { deleted = "no", is_vo = 1, vo_jobcard = adams.id, lead = lead.id, surname = "Adams VO" });
            // Once a variation card referring to this order exists, the same button opens that
            // card instead.
            using (dialogs(f => shown = (OrderWindow)f))
                call(w, "btnViewVO_Click");
            Assert.Equal(vo.id, field<Jobcard>(shown, "order").id);
        }

        [Fact]
        public void RemoveLine_DeletesTheSavedJobOnSave()
        {
            OrderWindow w = open(adams.id);
            // The remove button works on the current grid row, so it is set first.
            field<SELTEZAGrid>(w, "stockInOrderGrid").CurrentRowIndex = 0;
            call(w, "btnRemoveStock_Click", field<Button>(w, "btnRemoveStock"), EventArgs.Empty);
            Assert.Empty(lines(w, "stockInOrderGrid"));
            Assert.Equal("0", text(w, "tb_ovM2toPave"));
            // Only the edge line's 1000 remains.
            Assert.Equal("1000.00", text(w, "tb_ovTotalExcl"));
            saveOrder(w);
            // On save the removed line is soft-deleted, so only the edge line is still active.
            Assert.Equal("EDGE(Edging)", ((Jobs)Assert.Single(rows(new Jobs(), "WHERE deleted = 'no' AND `order` = " + adams.id))).stock_code);
        }

        [Fact]
        public void Balance_SavedOrder_BuildsStockToOrderAndSavesTheTotals()
        {
            OrderWindow w = open(adams.id);
            Assert.Contains("Done", answer(() => call(w, "btnbalance_Click")));
            // One stock-to-order row for each of the two lines.
            Assert.Equal(2, rows(new Order_Stock(), "WHERE deleted = 'no' AND order_id = " + adams.id).Count);
            Jobcard saved = dbCard(adams.id);
            Assert.Equal(Convert.ToDouble(text(w, "lblTotalProfit")), saved.profit);
            Assert.Equal(Convert.ToDouble(text(w, "lblTotalComm")), saved.total_com);
            // Box values shown on the screen are the commission divided by 8, rounded to 2
            // decimals.
            Assert.Equal(Math.Round(saved.total_com / 8, 2), Convert.ToDouble(text(w, "lblRepSMetres")));
        }

        [Fact]
        public void Balance_MovesPavingToTheTierTheContractPriceReaches()
        {
            Stock s = stock("CB60C");
            OrderWindow up = fromLead();
            // Entered at the 5 percent tier, but with a contract a bit over the 0 percent tier's
            // total, so balancing moves the line up to 0.
            add(up, "CB60C", 50, s.price_at_5);
            contract(up, 50 * s.price_at_0 + 500);
            answer(() => call(up, "btnbalance_Click"));
            Assert.Equal(0, paving(up).balanced_to_percent);

            OrderWindow down = fromLead();
            // Entered at 0 percent, but with a contract only a little over the 10 percent tier's
            // total, so balancing moves it down to 10.
            add(down, "CB60C", 50, s.price_at_0);
            contract(down, 50 * s.price_at_10 + 450);
            answer(() => call(down, "btnbalance_Click"));
            Assert.Equal(10, paving(down).balanced_to_percent);
        }

        [Fact]
        public void Balance_BelowTheCheapestTier_WarnsAndBlocksTheSave()
        {
            Stock s = stock("CB60C");
            OrderWindow w = fromLead();
            add(w, "CB60C", 50, s.price_at_0);
            // Half of the cheapest tier's value for 50 m² leaves a negative figure. Balancing
            // warns, ticks the extra approval box and writes an error into the comments.
            contract(w, 25 * s.price_at_15);
            Assert.Contains("There is a negative value", answer(() => call(w, "btnbalance_Click")));
            Assert.True(field<CheckBox>(w, "cbApproveExtraPercent").Checked);
            Assert.Contains("ERROR ON MINUS OR 0 VALUE DISPLAYED", text(w, "tb_comments"));
            // The save is refused, and no card exists for the lead.
            Assert.Contains("Minus value present", saveOrder(w));
            Assert.Empty(rows(new Jobcard(), "WHERE surname = 'Baker'"));
        }

        [Fact]
        public void Balance_SavedOrderWithNewOrder1_UsesTheOldMethod()
        {
            adams.new_order = 1;
            save(adams);
            // The cache is initialized again so the opened order carries new_order 1. That selects
            // the older method, which builds no stock to order.
            RaldeVikCache.getCache().initialize(admin);
            Assert.Contains("Please setup Stock to Order to balance correct", answer(() => call(open(adams.id), "btnbalance_Click")));
            Assert.Empty(rows(new Order_Stock(), "WHERE order_id = " + adams.id));
        }

        [Fact]
        public void Save_ChecksTheEmail_ThenStoresTheForm()
        {
            OrderWindow w = open(adams.id);
            TextBox email = field<TextBox>(w, "tb_email");
            email.Text = "";
            // An empty address and one without an at sign are each refused before anything is
            // stored.
            Assert.Contains("Please enter email address", saveOrder(w));
            email.Text = "amy";
            Assert.Contains("Invalid email address", saveOrder(w));
            email.Text = "amy@adams.example.com";
            field<TextBox>(w, "tb_tel_cell").Text = "082 555 0101";
            Assert.Contains("Saved", saveOrder(w));
            Jobcard saved = dbCard(adams.id);
            Assert.Equal("amy@adams.example.com", saved.email_address);
            Assert.Equal("082 555 0101", saved.cell_tel);
        }

        [Fact]
        public void Cancel_MarksTheOrderDeleted()
        {
            OrderWindow w = open(adams.id);
            field<CheckBox>(w, "cbJobcancelled").Checked = true;
            // Yes confirms the deletion and OK dismisses the message after it. The card is then
            // marked deleted instead of being removed.
            Assert.Contains("Are you sure you want to delete this order?", saveOrder(w, DialogResult.Yes, DialogResult.OK));
            Assert.NotEqual("no", dbCard(adams.id).deleted);
        }

        [Fact]
        public void Complete_MarksTheOrderComplete()
        {
            OrderWindow w = open(adams.id);
            field<CheckBox>(w, "cbJobCompleted").Checked = true;
            Assert.Contains("Are you sure you want to complete this order?", saveOrder(w, DialogResult.Yes, DialogResult.OK));
            Assert.Equal(1, dbCard(adams.id).complete);
        }

        [Fact]
        public void Payment_IsSavedWithAReceipt_AndZeroNeedsTheAdminPassword()
        {
            OrderWindow w = open(adams.id);
            List<string> asked = new List<string>();
            // A zero payment asks for the admin password. The dialog is only recorded and then
            // closed unanswered, so no payment is stored.
            using (dialogs(f => asked.Add(f.GetType().Name)))
                call(w, "btn_pay_Click");
            Assert.Equal(new[] { "AdminPassword" }, asked);
            Assert.Empty(rows(new Payments(), "WHERE jobcard = " + adams.id));

            field<NumericUpDown>(w, "nud_Payment").Value = 5000;
            answer(() => call(w, "btn_pay_Click"));
            Assert.Equal(5000, ((Payments)Assert.Single(rows(new Payments(), "WHERE jobcard = " + adams.id))).amount);
            // A payment counts both toward the total paid and toward the deposit.
            Assert.Equal("5000", text(w, "lblTotalPaid"));
            Assert.Equal("5000", text(w, "lblDepositPaid"));
            Assert.Equal("R 5000.00", field<ListView>(w, "listView4").Items[0].Text);
            Efile receipt = (Efile)Assert.Single(rows(new Efile(), "WHERE type = 5 AND jobcard = " + adams.id));
            // The receipt is stored as the bytes of the written PDF text, so its content can be
            // read back from the file row.
            string pdf = System.Text.Encoding.UTF8.GetString(receipt.file);
            Assert.Contains("RECEIPT", pdf);
            Assert.Contains("R5000.00", pdf);
            Assert.Equal("Receipt", field<ListView>(w, "listView3").Items[0].SubItems[2].Text);
        }

        [Fact]
        public void CreditNote_AfterTheAdminPassword_IsBookedOnTheOrder()
        {
            OrderWindow w = open(adams.id);
            using (dialogs(f =>
            {
                // The admin password is entered first, and then the credit note dialog it leads
                // to.
                if (f is AdminPassword)
                {
                    field<TextBox>(f, "tbPassword").Text = "secret";
                    call(f, "btnOk_Click");
                }
                if (f is CreditNote)
                {
                    field<NumericUpDown>(f, "nudAmount").Value = 500;
                    field<TextBox>(f, "tbNote").Text = "Cracked paver";
                    call(f, "btnSave_Click");
                }
            }))
                call(w, "btnCreditNiote_Click");
            Jobcard saved = dbCard(adams.id);
            Assert.Equal(500, saved.credit_amount);
            Assert.Equal("Cracked paver", saved.credit_note_comment);
            // The credit is taken off what is due: 23000 - 500 = 22500.
            Assert.Equal(22500, saved.payment_due);
            Assert.Equal("CR R500", field<ListView>(w, "listView4").Items.Cast<ListViewItem>().Last().Text);
        }

        [Fact]
        public void Builders_AreAddedAndRemoved()
        {
            OrderWindow w = open(adams.id);
            field<TabControl>(w, "tabControl1").SelectedIndex = 3;
            ListView builders = field<ListView>(w, "listView1");
            builders.Items[0].Selected = true;
            // Removing the only builder and saving stores an empty builders field.
            call(w, "btn_RemoveBuilder_Click");
            Assert.Empty(builders.Items);
            saveOrder(w);
            Assert.Equal("", dbCard(adams.id).builders);
            ComboBox pick = field<ComboBox>(w, "cb_builders");
            pick.SelectedIndex = 0;
            // Adding the first listed builder stores the builder id followed by a semicolon.
            call(w, "btn_addBuilder_Click");
            saveOrder(w);
            Assert.Equal(bob.id + ";", dbCard(adams.id).builders);
        }

        [Fact]
        public void Comment_IsAddedOnTopAndSaved()
        {
            OrderWindow w = open(adams.id);
            // An empty comment adds nothing.
            call(w, "btn_add_comment_Click");
            Assert.Equal("", text(w, "rtbActualComments"));
            field<TextBox>(w, "tb_comment").Text = "Gate is narrow";
            call(w, "btn_add_comment_Click");
            // A new comment goes on top, followed by " : " and what the window appends.
            Assert.StartsWith("Gate is narrow : ", text(w, "rtbActualComments"));
            saveOrder(w);
            Assert.StartsWith("Gate is narrow : ", dbCard(adams.id).actual_comments);
        }

        [Fact]
        public void Ticks_AreSaved_AndPaidOnesLockForUsersWhoCannotUntick()
        {
            OrderWindow w = open(adams.id);
            field<CheckBox>(w, "cbPetrolPaid").Checked = true;
            field<CheckBox>(w, "cbSignOffRecieved").Checked = true;
            field<CheckBox>(w, "cbFundsPaid").Checked = true;
            ComboBox construction = field<ComboBox>(w, "cbConstructionAllocated");
            construction.SelectedItem = construction.Items.Cast<ComboBoxItem>().Single(i => i.id == bob.id);
            saveOrder(w);
            Jobcard saved = dbCard(adams.id);
            Assert.Equal(new[] { 1, 1, 1, bob.id }, new[] { saved.petrol_paid, saved.sign_off_apporved, saved.funds_paid, saved.construction_allocated_to });

            // A new employee has none of the permissions, so once a tick is saved it is locked for
            // that user.
            RaldeVikCache.getCache().employee = new Employee { employee_name = "Clerk" };
            Assert.False(field<CheckBox>(open(adams.id), "cbPetrolPaid").Enabled);
        }

        [Fact]
        public void Grass_TurnsThePanelGreenAndIsSaved()
        {
            OrderWindow w = open(adams.id);
            field<CheckBox>(w, "cbHasGrass").Checked = true;
            Assert.Equal(System.Drawing.Color.ForestGreen, field<Panel>(w, "pnlGrass").BackColor);
            saveOrder(w);
            Assert.Equal(1, dbCard(adams.id).has_grass);
        }

        [Fact]
        public void BuilderSlip_IsWrittenToPdf()
        {
            OrderWindow w = open(adams.id);
            call(w, "btnInvoiceBuilder_Click");
            string pdf = output("Order Number " + adams.id + ".pdf");
            Assert.Contains("Builder:Bob Builder", pdf);
            // The builder slip pays the labour of both lines: 2250 + 200 = 2450.
            Assert.Contains("R2450", pdf);
            Assert.Contains("Builder Invoiced report printed", text(w, "tb_comments"));
        }

        [Fact]
        public void SalesRepSlip_IsWrittenToPdf()
        {
            OrderWindow w = open(adams.id);
            call(w, "btnInvoiceSalesRep_Click");
            string pdf = output("Order Number " + adams.id + ".pdf");
            Assert.Contains("Pay Sales Rep: Sam Rep", pdf);
            // The sales rep slip pays the order's total commission of 1500.
            Assert.Contains("R1500.00", pdf);
            Assert.Contains("Sales Rep Invoiced report printed", text(w, "tb_comments"));
        }

        [Fact]
        public void OverrideSlip_IsWrittenToPdf()
        {
            OrderWindow w = open(adams.id);
            call(w, "btnPayOverride_Click");
            string pdf = output("Override Order Number " + adams.id + ".pdf");
            // The override slip pays 300 to the employee id stored on the order, which is the
            // admin.
            Assert.Contains("Pay Override: Ann Admin", pdf);
            Assert.Contains("R300.00", pdf);
            Assert.Contains("Override Paid report printed", text(w, "tb_comments"));
        }

        [Fact]
        public void Print_LeavesTheOrderSheetOpen()
        {
            call(open(adams.id), "btnPrint_Click");
            string sheet = output("excel-visible-*");
            Assert.Contains("ORDER: JHB" + adams.id + " Adams, Amy", sheet);
            Assert.Contains("CB60C(Cobble Charcoal 60mm)", sheet);
            Assert.Contains("EDGE(Edging)", sheet);
        }

        [Fact]
        public void Breakdown_ListsTheJobs()
        {
            call(open(adams.id), "btnBreakdown_Click");
            string sheet = output("excel-visible-*");
            Assert.Contains("Breakdown", sheet);
            Assert.Contains("CB60C(Cobble Charcoal 60mm)", sheet);
        }

        [Fact]
        public void FuReport_ListsTheFollowUpJobs()
        {
            OrderWindow w = open(adams.id);
            // Only lines flagged fu appear in the follow-up report.
            paving(w).fu = 1;
            call(w, "btnFu_Click");
            string sheet = output("excel-visible-*");
            Assert.Contains("FU JOBS", sheet);
            Assert.Contains("Adams", sheet);
        }

        [Fact]
        public void Attachment_OpensFromItsStoredBytes()
        {
            // A unique name, because the attachment is written under the shared temporary folder
            // and deleted afterwards.
            string name = "Plan " + Guid.NewGuid().ToString("N");
            save(new Efile { jobcard = adams.id, type = 3, file_name = name, extension = "txt", date = "2024-02-01", file = System.Text.Encoding.UTF8.GetBytes("site plan") });
            OrderWindow w = open(adams.id);
            field<TabControl>(w, "tabControl1").SelectedIndex = 3;
            ListView files = field<ListView>(w, "listView3");
            Assert.Equal("Efile", files.Items[0].SubItems[2].Text);
            files.Items[0].Selected = true;
            call(w, "listView3_DoubleClick");
            // Opening the file writes its bytes to the temporary folder under its name and
            // extension.
            string opened = Path.Combine(Path.GetTempPath(), name + ".txt");
            Assert.Equal("site plan", File.ReadAllText(opened));
            File.Delete(opened);
        }

        [Fact]
        public void RepairJobcard_OpensOnTheRepairPageOnly()
        {
            Repair_Jobcard repair = (Repair_Jobcard)save(new Repair_Jobcard { deleted = "no", jobcard_id = adams.id, surname = "Adams", builders = bob.id.ToString(), repair_start = "2024-03-01", repair_comments = "Sunken paving" });
            save(new Repair_Jobs { deleted = "no", order = repair.id, stock_code = "CB60C relay", quantity = 5 });
            RaldeVikCache.getCache().initialize(admin);
            RepairJobcardWrapper wrap = (RepairJobcardWrapper)RaldeVikCache.getCache().RaldeVikWrapper.repairJobcards[repair.id];
            // Mode 1 with a repair order opens on the repair page, with the client fields disabled
            // and the save button hidden.
            OrderWindow w = new OrderWindow(dbCard(adams.id), wrap, 1, wrap.repairorder, false, 0);
            w.Show();
            Assert.Equal("tabPage2", field<TabControl>(w, "tabControl1").SelectedTab.Name);
            Assert.Equal("Sunken paving", text(w, "tbRepairComments"));
            Assert.Equal("Bob Builder", text(w, "cbRepairBuilder"));
            Assert.False(field<TextBox>(w, "tb_surname").Enabled);
            Assert.False(field<Button>(w, "btn_save").Visible);
            Assert.Equal("CB60C relay", ((Jobs)Assert.Single(lines(w, "stockInOrderGrid"))).stock_code);
            // The save handler can still be called directly, and it reports the repair as saved.
            Assert.Contains("Saved", saveOrder(w));
        }
    }
}
