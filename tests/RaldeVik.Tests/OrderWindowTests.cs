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

namespace RaldeVik.Tests
{
    /// <summary>
    /// The order window as the program opens it, against MariaDB. Order "Adams" is saved with a
    /// paving line (CB60C, 50 m²) and an extra line (EDGE, 10); new orders come from lead "Baker".
    /// </summary>
    public class OrderWindowTests : IDisposable
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly string files = Path.Combine(Path.GetTempPath(), "ow-" + Guid.NewGuid().ToString("N"));
        private readonly Employee admin, bob;
        private readonly Leads lead;
        private readonly Jobcard adams;

        public OrderWindowTests()
        {
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", Path.Combine(files, "office"));
            TestDb.Reset();
            save(new Glob { deleted = "no", region = "JHB", franchise_name = "RaldeVik Paving", location = "Jhb", file_locations = files + "/", sub_directory = "AltaZa", lead_type = "NORMAL", admin_password = "secret" });
            save(new Profit { deleted = "no", commercial_rands_per_m2 = 25, residential_percent_zero = 30, residential_percent_five = 25, residential_percent_ten = 20, residential_percent_fifteen = 15, funds = 5, construction = 10, commercial_funds = 5, commercial_construction = 10, over_ride_percent_zero = 3, over_ride_percent_five = 2.5, over_ride_percent_ten = 2, over_ride_percent_fifteen = 1.5, over_ride_commercial = 2, commercial_comm = 4, comm_percent_zero = 8, comm_percent_five = 7, comm_percent_ten = 6, comm_percent_fifteen = 5 });
            admin = employee("Ann Admin", "Admin", "1");
            bob = employee("Bob Builder", "Builder", "0");
            Employee sam = employee("Sam Rep", "Sales Rep", "0");
            save(new Supplier { deleted = "no", supplier_code = "BRK", supplier_name = "Brick Works", supplier_id = 2 });
            save(new Supplier { deleted = "no", supplier_code = "EXT", supplier_name = "Extras", supplier_id = 1 });
            Stock paving = (Stock)save(new Stock { deleted = "no", supplier = 1, stock_code = "CB60C", name = "Cobble", type = "Cobble", colour = "Charcoal", size = "60mm", stock_type = 1, wastage = 5, rands_labour = 45, rands_brick = 160, rands_cartage = 12, commercial_rands_labour = 40, commercial_rands_cartage = 10, special_expires = "", with_effect_from = "" });
            Stock edge = (Stock)save(new Stock { deleted = "no", supplier = 2, stock_code = "EDGE", name = "Edging", stock_type = 2, price_at_0 = 100, rands_brick = 40, rands_labour = 20, profit = 30, extra_commission = 10, special_expires = "" });
            save(new Stock { deleted = "no", supplier = 2, stock_code = "SEAL", name = "Sealer", stock_type = 2, automatic = 1, price_at_0 = 200, profit = 150, rands_labour = 50, special_expires = "" });
            Client client = (Client)save(new Client { deleted = "no", name = "Ben", surname = "Baker", email = "ben@example.com" });
            lead = (Leads)save(new Leads { deleted = "no", client = client.id, title = "Mr", first_names = "Ben", surname = "Baker", email_address = "ben@example.com", street_type = "Residential", suburb = "Rosebank", town = "Johannesburg", allocated_to = "Sam Rep", allocated_to_employee_id = sam.id });
            adams = (Jobcard)save(new Jobcard { deleted = "no", lead = lead.id, new_order = 2, title = "Mrs", first_names = "Amy", surname = "Adams", email_address = "amy@example.com", street_type = "Residential", date_created = "2024-01-10", allocated_to = "Sam Rep", allocated_to_employee_id = admin.id, builders = bob.id + ";", sale_price = 20000, vat = 3000, contract_price = 23000, payment_due = 23000, profit = 4000, total_com = 1500, override_amount = 300, paving_total = 16000, extra_total = 1000, credit_amount = 0, completion_date = "" });
            save(new Jobs { deleted = "no", order = adams.id, stock = paving.id, stock_code = "CB60C(Cobble Charcoal 60mm)", stock_type = 1, quantity = 50, total_price = 16000, stock_to_order_price = 320, rands_labour = 2250, rands_brick = 8000, rands_commission = 1000, actual_comm = 1000, rands_profit = 3000, actual_profit = 3000 });
            save(new Jobs { deleted = "no", order = adams.id, stock = edge.id, stock_code = "EDGE(Edging)", stock_type = 2, quantity = 10, total_price = 1000, rands_brick = 1000, rands_labour = 200, rands_commission = 100, rands_profit = 300, allocated_to = bob.id });
            RaldeVikCache.getCache().initialize(admin);
        }

        public void Dispose()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", null);
        }

        private static object save(object row)
        {
            return RaldeVikCache.getCache().connect.save(row);
        }

        private static Employee employee(string name, string role, string overRide)
        {
            return (Employee)save(new Employee { deleted = "no", employee_name = name, employee_role = role, is_over_ride = overRide, is_construction = overRide, can_make_payments = 1, can_untick_payments = 1, can_view_profit = 1, can_view_comm = 1, can_view_order_info = 1 });
        }

        private static ArrayList rows(object template, string where)
        {
            return RaldeVikCache.getCache().connect.retrieveAll(template, where);
        }

        private static T get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        private static void call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, All).Invoke(target, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        /// <summary>Runs act answering every modal form in turn; returns their texts.</summary>
        private static string answer(Action act, params DialogResult[] answers)
        {
            using (UiHelper ui = new UiHelper(answers))
            {
                act();
                return ui.All;
            }
        }

        /// <summary>Opens a saved order as a double-click on the orders grid does.</summary>
        private static OrderWindow open(int id)
        {
            OrderWrapper wrap = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[id];
            OrderWindow w = new OrderWindow(wrap.order, wrap, 0, null, false, 0);
            w.setOrderForm(null);
            return w;
        }

        /// <summary>Creates an order from the lead as the leads form does.</summary>
        private OrderWindow fromLead()
        {
            OrderWindow w = new OrderWindow(null, null, 0, null, false, 0);
            w.populateFromlead(lead);
            w.setOrderForm(null);
            return w;
        }

        /// <summary>The stock's tier prices as the price calculator sets them.</summary>
        private static Stock stock(string code)
        {
            Stock s = RaldeVikCache.getCache().RaldeVikWrapper.Stock.Values.Cast<StockWrapper>().Single(w => w.stock.stock_code == code).stock;
            new ConstructionPriceCalculator().returnObjectsToGridForStock(s);
            return s;
        }

        /// <summary>
        /// Finds the code with Enter and adds it through the AddStock dialog at a unit price
        /// without VAT; other modal forms get the answers. Returns their texts.
        /// </summary>
        private static string add(OrderWindow w, string code, double quantity, double unitPrice, bool fu = false, bool vo = false, params DialogResult[] answers)
        {
            get<TextBox>(w, "tb_search_code").Text = code;
            call(w, "tb_search_code_KeyDown", null, new KeyEventArgs(Keys.Return));
            HashSet<Form> seen = new HashSet<Form>();
            using (UiHelper ui = new UiHelper(f =>
            {
                if (!(f is AddStock))
                    return false;
                if (seen.Add(f))
                {
                    get<NumericUpDown>(f, "nudQuantity").Value = (decimal)quantity;
                    get<NumericUpDown>(f, "nudPrice").Value = (decimal)unitPrice;
                    get<CheckBox>(f, "cbExclVat").Checked = true;
                    get<CheckBox>(f, "cbFU").Checked = fu;
                    get<CheckBox>(f, "cbVO").Checked = vo;
                    call(f, "btnAdd_Click");
                }
                return true;
            }, answers.Length == 0 ? new[] { DialogResult.OK } : answers))
            {
                call(w, "btn_add_Click");
                return ui.All;
            }
        }

        private static ArrayList lines(OrderWindow w, string grid)
        {
            return get<SELTEZAGrid>(w, grid).getObjectsForPrintAllDetails();
        }

        private static string text(OrderWindow w, string control)
        {
            return get<Control>(w, control).Text;
        }

        private static Jobcard dbCard(int id)
        {
            return (Jobcard)rows(new Jobcard(), "WHERE id = " + id)[0];
        }

        [Fact]
        public void OpenExistingOrder_ShowsClientLinesFilesAndPayments()
        {
            save(new Efile { jobcard = adams.id, type = 5, file_name = "Receipt 1", extension = "pdf", date = "2024-02-01", file = new byte[] { 65 } });
            save(new Payments { jobcard = adams.id, amount = 5000, date = "2024-02-01 10:00:00" });
            OrderWindow w = null;
            string shown = answer(() => w = open(adams.id));
            Assert.Equal("", shown);
            Assert.Equal("Adams", text(w, "tb_surname"));
            Assert.Equal("JHB" + adams.id, text(w, "lblOrder"));
            Assert.Equal(1, get<TabControl>(w, "tabControl1").SelectedIndex);
            Assert.Equal("CB60C(Cobble Charcoal 60mm)", ((Jobs)lines(w, "stockInOrderGrid")[0]).stock_code);
            Assert.Equal("EDGE(Edging)", ((Jobs)lines(w, "ExtraStockInOrder_grid")[0]).stock_code);
            Assert.Equal("23000.00", text(w, "lblContractPrice"));
            Assert.Equal("17000.00", text(w, "tb_ovTotalExcl"));
            ListView files = get<ListView>(w, "listView3");
            Assert.Equal("Receipt", files.Items[0].SubItems[2].Text);
            Assert.Equal("R 5000.00", get<ListView>(w, "listView4").Items[0].Text);
            Assert.Equal("Bob Builder", get<ListView>(w, "listView1").Items[0].Text);
            Assert.NotNull(get<TreeView>(w, "treeView1").Nodes.Find("CB60C", true).SingleOrDefault());
            Assert.NotNull(get<TreeView>(w, "treeView2").Nodes.Find("EDGE", true).SingleOrDefault());
        }

        [Fact]
        public void NewOrderFromLead_AddsAutomaticItems_BalancesAndSaves()
        {
            OrderWindow w = fromLead();
            Assert.Equal("Baker", text(w, "tb_surname"));
            Assert.Equal("SEAL(Sealer)", ((Jobs)lines(w, "ExtraStockInOrder_grid")[0]).stock_code);
            Assert.False(get<Button>(w, "btn_save").Enabled);

            Stock s = stock("CB60C");
            add(w, "CB60C", 50, s.price_at_0);
            Assert.Single(lines(w, "stockInOrderGrid"));
            get<NumericUpDown>(w, "nudContractPrice").Value = (decimal)Math.Round((50 * s.price_at_0 + 200) * 1.15, 2);
            string balance = answer(() => call(w, "btnbalance_Click"));
            Assert.Contains("Order Stock will be setup when you balance the saved order", balance);
            Assert.Contains("Done", balance);
            Assert.True(get<Button>(w, "btn_save").Enabled);

            string saved = answer(() => call(w, "btn_save_Click"));
            Assert.Contains("Saved", saved);
            Assert.Equal(DialogResult.OK, w.DialogResult);
            Jobcard card = (Jobcard)rows(new Jobcard(), "WHERE surname = 'Baker'")[0];
            Assert.Equal(lead.id, card.lead);
            Assert.Equal(2, card.new_order);
            Assert.Equal(2, rows(new Jobs(), "WHERE `order` = " + card.id).Count);
            Assert.Equal(2, rows(new stock_as_is(), "WHERE job_id > 0").Count);
        }
    }
}
