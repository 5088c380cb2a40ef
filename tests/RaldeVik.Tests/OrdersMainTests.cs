/*
 * Drives the orders screen of the main window through reflection. The constructor seeds a fresh
 * database, `start` logs in and shows the window, and each test then clicks toolbar items or calls
 * private handlers by name. The tests check the grid rows, the stored jobcards and the files
 * written under a per-test temporary folder. Dialogs a click opens are handled by `dialog<T>`: it
 * registers one `UiHelper` that runs an action on the form and closes it, and returns a second one
 * that answers message boxes and records their text. `Dispose` releases every helper, the window
 * and any forms still open, then clears the output variable.
 */
using RaldeVik.Cache;
using RaldeVik.Objects;
using RaldeVik.Orders;
using RaldeVik.Reports;
using SELTEZA.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static RaldeVik.Tests.Reflect;

namespace RaldeVik.Tests
{
    /// <summary>
    /// The orders screen as Form1 hosts it after a login, against MariaDB. Orders: 1 Adams (Sam,
    /// current, petrol 200), 2 Baker (Ned, fully paid: QC), 3 Clark (Sam, linked to a repair),
    /// 4 Dunn (Sam, completed 2024-02-01); repair 1 on order 4.
    /// </summary>
    public class OrdersMainTests : IDisposable
    {
        /// <summary>
        /// Unique folder per test instance; the "N" format gives a GUID without hyphens, so the
        /// name is a plain path segment. `Glob.file_locations` points here, so reports land in it
        /// and `output` searches it.
        /// </summary>
        private readonly string files = Path.Combine(Path.GetTempPath(), "orders-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set as `RALDEVIK_OFFICE_OUT`; because it lies inside `files`, the recursive search in
        /// `output` also finds the workbooks written there.
        /// </summary>
        private readonly string office;
        /// <summary>
        /// Created in the constructor; `bob`'s id is written into the jobcards' builders text and
        /// into the seeded repair.
        /// </summary>
        private Employee sam, ned, bob;
        private Leads lead;
        private Form1 form;
        /// <summary>
        /// Each handler registered by `dialog&lt;T&gt;`, disposed in `Dispose`; the message-box
        /// helper that `dialog&lt;T&gt;` returns is disposed by the caller's using block instead.
        /// </summary>
        private readonly List<UiHelper> helpers = new List<UiHelper>();
        /// <summary>
        /// Set by `start` from `form.ordersMain`; it stays null until `start` runs, so every
        /// `field` or `call` on it needs `start` first.
        /// </summary>
        private OrdersMain main;

        public OrdersMainTests()
        {
            office = Path.Combine(files, "office");
            // Set before any window exists, so output from every test goes into this instance's
            // folder.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", office);
            // A fresh database gives ids from 1 in save order: the four jobcards become orders 1
            // to 4, and a card added later in a test becomes 5.
            TestDb.Reset();
            // The region is the prefix the tests expect in front of order numbers in outputs, e.g.
            // JHB1; `file_locations` ends with "/" since it is a folder.
            save(new Glob { deleted = "no", region = "JHB", franchise_name = "RaldeVik Paving", location = "Jhb", file_locations = files + "/", sub_directory = "AltaZa", lead_type = "NORMAL" });
            // Only the zero-discount commission and override tiers are filled; the other `Profit`
            // fields keep their defaults.
            save(new Profit { deleted = "no", residential_percent_zero = 30, residential_percent_five = 25, residential_percent_ten = 20, residential_percent_fifteen = 15, comm_percent_zero = 8, over_ride_percent_zero = 3 });
            sam = employee("Sam Rep", "Sales Rep");
            ned = employee("Ned Rep", "Sales Rep");
            bob = employee("Bob Builder", "Builder");
            // Every jobcard built by `card` links to this lead through `lead.id`.
            lead = (Leads)save(new Leads { deleted = "no", surname = "Adams" });
            // Order 1, the only one the default current list shows; its suburb Bryanston is what
            // the advanced search matches with "bryan".
            Jobcard adams = card("Adams", sam, "2024-01-10", c => c.suburb = "Bryanston");
            // Jobs line on order 1 carrying petrol 200, which the petrol tests expect as R200 and
            // 200 in their PDFs.
            save(new Jobs { deleted = "no", order = adams.id, petrol_amount = 200, rands_labour = 1200, quantity = 50 });
            // Order 2 has every payment flag set, so the tests expect it only in the QC list.
            card("Baker", ned, "2024-03-05", c => { c.new_order = 1; c.builder_invoiced = 1; c.petrol_paid = 1; c.override_paid = 1; c.sales_rep_invoiced = 1; });
            // Order 3 is repair-linked: the current list hides it, while a search or show all
            // lists it.
            card("Clark", sam, "2024-01-20", c => c.repair_jobcard = 1);
            // Order 4 is completed on 2024-02-01: it is shown by show all, a number search and the
            // completed search, and falls in the February gross profit range.
            card("Dunn", sam, "2024-01-15", c => { c.complete = 1; c.completion_date = "2024-02-01"; });
            // Repair 1 sits on order 4; the builder is stored as the id text, without the ";" the
            // jobcards use.
            save(new Repair_Jobcard { deleted = "no", jobcard_id = 4, surname = "Dunn", street_type = "Residential", builders = bob.id.ToString(), repair_start = "2024-02-10", repair_comments = "Sunken paving" });
        }

        public void Dispose()
        {
            // Helpers are released before the forms they watch.
            helpers.ForEach(h => h.Dispose());
            if (form != null)
                form.Dispose();
            // `ToList` takes a copy, because disposing a form removes it from `OpenForms` and
            // would change the collection while it is being enumerated.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Dispose();
            // Null removes the variable from this process.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", null);
        }

        private static object save(object row)
        {
            // The returned object carries the id the database assigned; callers cast it back to
            // read that id.
            return RaldeVikCache.getCache().connect.save(row);
        }

        private static Employee employee(string name, string role)
        {
            // Every permission flag is set to 1, including for the login user `start` creates, so
            // no button is hidden by rights.
            return (Employee)save(new Employee { deleted = "no", employee_name = name, employee_role = role, password = "pw", is_construction = "0", is_over_ride = "0", can_make_payments = 1, can_untick_payments = 1, can_view_profit = 1, can_view_comm = 1, can_view_order_info = 1 });
        }

        private Jobcard card(string surname, Employee rep, string created, Action<Jobcard> set)
        {
            // Shared defaults for every order (contract 10000, sale 8000, builders as `bob`'s id
            // plus ";") are applied first; `set` then overrides fields before the save, e.g. `c =>
            // c.repair_jobcard = 1` for order 3.
            Jobcard c = new Jobcard { deleted = "no", lead = lead.id, title = "Mr", first_names = "A", surname = surname, email_address = "a@example.com", allocated_to = rep.employee_name, allocated_to_employee_id = rep.id, date_created = created, street_type = "Residential", suburb = "Rosebank", town = "Johannesburg", builders = bob.id + ";", sale_price = 8000, contract_price = 10000, deposit = 1000, total_com = 1500, override_amount = 300 };
            set(c);
            return (Jobcard)save(c);
        }

        /// <summary>Logs in as the user (the login fills the cache) and opens the main window.</summary>
        private void start(string user = "Ann Admin")
        {
            // The login employee is saved at this point, so its id follows the three seeded
            // employees.
            RaldeVikCache.getCache().initialize(employee(user, "Admin"));
            form = new Form1();
            form.Show();
            // Processes the messages queued by showing the window before the grids are read.
            Application.DoEvents();
            main = form.ordersMain;
        }

        private void click(string item)
        {
            // `PerformClick` raises the item's `Click` as a user click would.
            field<ToolStripItem>(main, item).PerformClick();
        }

        private int[] shown(string grid)
        {
            // Maps order rows to the jobcard id and repair rows to the repair id, then sorts, so
            // the assertions do not depend on the grid's own sort order.
            return field<SELTEZAGrid>(main, grid).getObjectsForPrintAllDetails().Cast<object>()
                .Select(o => o is OrderWrapper ? ((OrderWrapper)o).order.id : ((RepairJobcardWrapper)o).repairorder.id)
                .OrderBy(i => i).ToArray();
        }

        private void select(string grid, int id)
        {
            // The repairs grid is on tab index 1 and every other grid on tab 0; `DoEvents` lets
            // the tab switch finish before the row is set.
            field<TabControl>(main, "tabControl1").SelectedIndex = grid == "repairsGrid" ? 1 : 0;
            Application.DoEvents();
            SELTEZAGrid g = field<SELTEZAGrid>(main, grid);
            ArrayList rows = g.getObjectsForPrintAllDetails();
            // Finds the row with the same id mapping `shown` uses; the handlers then act on the
            // current row.
            g.CurrentRowIndex = rows.Cast<object>().ToList().FindIndex(o => o is OrderWrapper ? ((OrderWrapper)o).order.id == id : ((RepairJobcardWrapper)o).repairorder.id == id);
        }

        /// <summary>
        /// Runs act on the dialog of type T the next step opens, then closes it. The returned helper
        /// answers the message boxes (also those act opens: a busy timer does not tick again).
        /// </summary>
        private UiHelper dialog<T>(Action<T> act, params DialogResult[] answers) where T : Form
        {
            // Remembers handled forms so `act` runs once per dialog instance even when the
            // callback sees the same form again.
            HashSet<Form> seen = new HashSet<Form>();
            helpers.Add(new UiHelper(f =>
            {
                if (f is T && seen.Add(f))
                {
                    act((T)f);
                    // `act` may already have closed the dialog itself, e.g. through a save, so
                    // `Close` is called only if it is still visible.
                    if (f.Visible)
                        f.Close();
                }
                return true;
            }));
            // This second helper matches the same dialog type and carries the answers; tests read
            // its `All` text for the messages shown.
            return new UiHelper(f => f is T, answers);
        }

        private static void pick(Form f, string combo, string text)
        {
            ComboBox box = field<ComboBox>(f, combo);
            // Selects by the item's display text; a text not in the list gives index -1.
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text);
        }

        private string output(string pattern)
        {
            // Joins every matching file in sorted path order with "\n---\n" between them; with no
            // match the result is the empty string.
            return string.Join("\n---\n", Directory.GetFiles(files, pattern, SearchOption.AllDirectories).OrderBy(n => n).Select(File.ReadAllText));
        }

        private static Jobcard dbCard(int id)
        {
            // Reads the row straight from the database rather than the cache, so the test sees
            // what was stored; `[0]` throws when no row has this id.
            return (Jobcard)RaldeVikCache.getCache().connect.retrieveAll(new Jobcard(), "WHERE id = " + id)[0];
        }

        [Fact]
        public void OrdersTab_AfterLogin_ListsCurrentOrders()
        {
            start();
            TabPage tab = form.tabControl1.TabPages.Cast<TabPage>().Single(p => p.Text == "Orders");
            Assert.Same(main, tab.Controls[0]);
            // Order 2 (QC), 3 (repair-linked) and 4 (completed) are all left out of the list shown
            // after login.
            Assert.Equal(new[] { 1 }, shown("ordersGrid"));
        }

        [Fact]
        public void CurrentAndQc_SwitchLists()
        {
            start();
            // `Reflect.call` with no arguments passes (null, `EventArgs.Empty`), as the
            // designer-wired handler receives.
            call(main, "btnQc_Click");
            Assert.Equal(new[] { 2 }, shown("ordersGrid"));
            call(main, "btnCurrent_Click");
            Assert.Equal(new[] { 1 }, shown("ordersGrid"));
        }

        [Fact]
        public void QcBulkComplete_ForJordanPike_CompletesQcOrders()
        {
            // This login name makes opening the QC list offer bulk completion; the answers are Yes
            // to the question and OK to the "DONE." box.
            start("Jordan Pike");
            using (UiHelper ui = new UiHelper(DialogResult.Yes, DialogResult.OK))
            {
                call(main, "btnQc_Click");
                Assert.Contains("Would you like to complete all QC Jobcards?", ui.All);
                Assert.Contains("DONE.", ui.All);
            }
            // Order 2 is now stored as complete, so the QC list it was on is empty.
            Assert.Equal(1, dbCard(2).complete);
            Assert.Empty(shown("ordersGrid"));
        }

        [Fact]
        public void Refresh_ReloadsOrders_AndResetsSearchBox()
        {
            start();
            field<ToolStripTextBox>(main, "txSearch").Text = "x";
            // Saved after login, this card becomes order 5 and appears only once the refresh
            // reloads from the database.
            card("Evans", ned, "2024-04-01", c => { });
            click("tsbRefresh");
            Assert.Equal(new[] { 1, 5 }, shown("ordersGrid"));
            Assert.Equal("Order # Surname", field<ToolStripTextBox>(main, "txSearch").Text);
        }

        [Fact]
        public void ListFilter_RepairLinkedOrderOnlyWhileSearching()
        {
            start();
            // Searching lists order 3, which the current list's filter hides.
            field<ToolStripTextBox>(main, "txSearch").Text = "Clark";
            click("btnSearch");
            Assert.Equal(new[] { 3 }, shown("ordersGrid"));
            click("tsbRefresh");
            Assert.Equal(new[] { 1 }, shown("ordersGrid"));
        }

        [Fact]
        public void Search_ByNumber_BySurnameOnEnter_AndPlaceholder()
        {
            start();
            ToolStripTextBox box = field<ToolStripTextBox>(main, "txSearch");
            // A search with the box's initial text lists nothing.
            click("btnSearch");
            Assert.Empty(shown("ordersGrid"));
            // A number search finds order 4 although it is completed.
            box.Text = "4";
            click("btnSearch");
            Assert.Equal(new[] { 4 }, shown("ordersGrid"));
            call(main, "txSearch_Click");
            box.Text = "adam";
            // Enter in the box searches; the lowercase "adam" matches Adams.
            call(main, "txSearch_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { 1 }, shown("ordersGrid"));
        }

        [Fact]
        public void ShowAll_AddsCompletedAndRepairLinkedOrders()
        {
            start();
            click("sHOWALLToolStripMenuItem");
            // Show all adds orders 3 and 4, but not the QC order 2.
            Assert.Equal(new[] { 1, 3, 4 }, shown("ordersGrid"));
        }

        /// <summary>Five-digit and negative amounts sort by their value, not as text.</summary>
        [Fact]
        public void SortByContractPriceAndOutstanding_OrdersByAmount()
        {
            // Saved before `start` so the login loads them. Contract prices 500, 9000, 10000 and
            // 12000 sort Gray, Evans, Adams, Fox; as text, "12000" would come before "500".
            card("Evans", sam, "2024-01-11", c => { c.contract_price = 9000; c.payment_due = -200; });
            card("Fox", sam, "2024-01-12", c => { c.contract_price = 12000; c.payment_due = -50; });
            card("Gray", sam, "2024-01-13", c => { c.contract_price = 500; c.payment_due = 12000; });
            start();
            SELTEZAGrid grid = field<SELTEZAGrid>(main, "ordersGrid");
            DataGridTableStyle style = field<DataGridTableStyle>(grid, "tableStyle");
            Func<string, string[]> sortBy = header =>
            {
                // Sorts by the column whose header text matches, looked up in the grid's table
                // style.
                grid.SortColumn(style.GridColumnStyles.Cast<DataGridColumnStyle>().ToList().FindIndex(c => c.HeaderText == header));
                return grid.getObjectsForPrintAllDetails().Cast<OrderWrapper>().Select(o => o.order.surname).ToArray();
            };
            Assert.Equal(new[] { "Gray", "Evans", "Adams", "Fox" }, sortBy("Contract Price R"));
            // Dues -200, -50, Adams's unset due, then 12000; sorted as text, "-50" would come
            // before "-200".
            Assert.Equal(new[] { "Evans", "Fox", "Adams", "Gray" }, sortBy("Outstanding R"));
        }

        [Fact]
        public void SortByDate_ListsOrdersCreatedInRange()
        {
            start();
            // The dialog runs `act` once the menu click opens it; the January range holds orders
            // 1, 3 and the completed 4, yet 4 is expected to stay out.
            using (dialog<SortOrdersByDate>(d =>
            {
                field<DateTimePicker>(d, "dtpFrom").Value = new DateTime(2024, 1, 1);
                field<DateTimePicker>(d, "dtpTo").Value = new DateTime(2024, 1, 31);
                call(d, "btnSearch_Click");
            }))
                click("sORTBYDATEToolStripMenuItem");
            Assert.Equal(new[] { 1, 3 }, shown("ordersGrid"));
        }

        [Fact]
        public void AdvancedSearch_IsModeless_SearchesByColumn()
        {
            start();
            // Found in `OpenForms`; because it is not modal, the click returns and the test goes
            // on while the window stays open.
            click("toolStripButton6");
            AdvancedSearch search = Application.OpenForms.OfType<AdvancedSearch>().Single();
            Assert.False(search.Modal);
            field<ComboBox>(search, "cbColumn").SelectedItem = "suburb";
            field<TextBox>(search, "tbText").Text = "bryan";
            call(search, "btnSearch_Click");
            Assert.Equal(new[] { 1 }, shown("ordersGrid"));
            Assert.True(search.Visible);
        }

        [Fact]
        public void SearchCompleted_BySurname_ListsCompletedOrdersOnly()
        {
            start();
            // Order 6 also matches "dun", but is not completed, so only order 4 is expected.
            card("Dunne", ned, "2024-01-16", c => { });
            using (dialog<selectCompletedorders>(d =>
            {
                field<RadioButton>(d, "rbSurname").Checked = true;
                field<TextBox>(d, "tbSearch").Text = "dun";
                call(d, "btnSearch_Click");
            }))
                click("tsbSearchCompleted");
            Assert.Equal(new[] { 4 }, shown("ordersGrid"));
        }

        [Fact]
        public void TogglePopup_SwitchesHoverInfo()
        {
            start();
            ToolStripItem toggle = field<ToolStripItem>(main, "tsbTogglePopup");
            // Tomato marks hover info off; after the click, LightGreen and the grid's `showInfo`
            // flag mark it on.
            Assert.Equal(Color.Tomato, toggle.BackColor);
            click("tsbTogglePopup");
            Assert.Equal(Color.LightGreen, toggle.BackColor);
            Assert.True(field<bool>(field<SELTEZAGrid>(main, "ordersGrid"), "showInfo"));
        }

        [Fact]
        public void PrintToExcel_WritesOrdersGrid()
        {
            start();
            click("tsbExcel");
            string sheet = output("excel-visible*");
            Assert.Contains("Order #", sheet);
            // The workbook is expected to hold the header and order 1 as region plus id.
            Assert.Contains("JHB1", sheet);
        }

        [Fact]
        public void DoubleClick_OpensOrder_ListShowsSavedChanges()
        {
            start();
            // The double-click handler opens the current row, so order 1 is made current first.
            select("ordersGrid", 1);
            using (UiHelper ui = dialog<OrderWindow>(w =>
            {
                field<TextBox>(w, "tb_surname").Text = "Adamson";
                call(w, "btn_save_Click");
            }))
            {
                call(main, "ordersGrid_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Contains("Saved", ui.All);
            }
            // The rename is in the database, and row 0 of the list shows it without a refresh.
            Assert.Equal("Adamson", dbCard(1).surname);
            OrderWrapper row = (OrderWrapper)field<SELTEZAGrid>(main, "ordersGrid").getObjectFromRow(0);
            Assert.Equal("Adamson", row.order.surname);
        }

        [Fact]
        public void Repairs_ListAndRefresh()
        {
            start();
            Assert.Equal(new[] { 1 }, shown("repairsGrid"));
            // Saved after login, repair 2 is listed only after the refresh button reloads.
            save(new Repair_Jobcard { deleted = "no", jobcard_id = 1, surname = "Adams", street_type = "Commercial" });
            click("toolStripButton4");
            Assert.Equal(new[] { 1, 2 }, shown("repairsGrid"));
        }

        [Fact]
        public void NewRepair_CopiesOrderIntoRepairJobcard()
        {
            start();
            using (dialog<CreateNewRepair>(d =>
            {
                // The new repair takes surname, suburb and contract price from order 4, the
                // builder id from the combo box and today as its start date; it is repair 2, after
                // the seeded repair 1.
                field<TextBox>(d, "tbOrderNumber").Text = "4";
                pick(d, "cbBuilder", "Bob Builder");
                field<TextBox>(d, "tbComments").Text = "Cracked edge";
                call(d, "btnCreate_Click");
            }))
                click("toolStripButton1");
            Repair_Jobcard repair = (Repair_Jobcard)RaldeVikCache.getCache().connect.retrieveAll(new Repair_Jobcard(), "WHERE id = 2")[0];
            // The order is completed; its repair starts open.
            Assert.Equal(new object[] { 4, "Dunn", "Rosebank", bob.id.ToString(), "Cracked edge", DateTime.Today.ToString("yyyy-MM-dd"), 10000.0, 0 },
                new object[] { repair.jobcard_id, repair.surname, repair.suburb, repair.builders, repair.repair_comments, repair.repair_start, repair.contract_price, repair.complete });
            Assert.Equal(new[] { 1, 2 }, shown("repairsGrid"));
        }

        [Fact]
        public void OpenRepair_Cancelled_WarnsThenOpensOrder()
        {
            // Repair 2 on order 1 is marked deleted "YES"; it is still listed, and opening it
            // warns and then opens order 1.
            save(new Repair_Jobcard { deleted = "YES", jobcard_id = 1, surname = "Adams", street_type = "Residential" });
            start();
            select("repairsGrid", 2);
            int opened = 0;
            using (UiHelper ui = dialog<OrderWindow>(w => opened = field<Jobcard>(w, "order").id))
            {
                call(main, "repairsGrid_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Contains("This repair was canceled", ui.All);
            }
            Assert.Equal(1, opened);
        }

        [Fact]
        public void SearchRepairs_BySurnameOnEnter_ButtonSkipsPlaceholder()
        {
            save(new Repair_Jobcard { deleted = "no", jobcard_id = 1, surname = "Adams", street_type = "Residential" });
            start();
            // With the box's initial text, the button lists every repair.
            click("toolStripButton5");
            Assert.Equal(new[] { 1, 2 }, shown("repairsGrid"));
            field<ToolStripTextBox>(main, "toolStripTextBox1").Text = "dunn";
            // Enter with "dunn" narrows the list to repair 1, on the Dunn order.
            call(main, "toolStripTextBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { 1 }, shown("repairsGrid"));
        }

        [Fact]
        public void RepairsPrintToExcel_WritesRepairsGrid()
        {
            start();
            click("toolStripButton3");
            // Repair rows are expected as region plus "REP" plus the repair id.
            Assert.Contains("JHBREP1", output("excel-visible*"));
        }

        [Fact]
        public void CompleteRepair_MarksSelectedRepairCompleteToday()
        {
            start();
            select("repairsGrid", 1);
            click("toolStripButton2");
            Repair_Jobcard repair = (Repair_Jobcard)RaldeVikCache.getCache().connect.retrieveAll(new Repair_Jobcard(), "WHERE id = 1")[0];
            // Two flags set to 1 and today's date as "yyyy-MM-dd" mark the repair complete.
            Assert.Equal(new object[] { 1, 1, DateTime.Today.ToString("yyyy-MM-dd") }, new object[] { repair.repair_completed, repair.complete, repair.repair_complete });
            // The list's ST column reads complete.
            RepairJobcardWrapper row = (RepairJobcardWrapper)field<SELTEZAGrid>(main, "repairsGrid").getObjectFromRow(0);
            Assert.Equal(1, row.repairorder.complete);
        }

        [Fact]
        public void PayPetrol_MarksRepCardsPaid_WritesPdf()
        {
            // The file location as db/sample.sql has it, relative to the program's folder; the
            // rep's folder does not exist yet.
            TestDb.Execute("UPDATE `" + TestDb.Name + "`.glob SET file_locations = 'Files/'");
            // Setting `CurrentDirectory` to a folder that does not exist throws, so the folder is
            // created first.
            Directory.CreateDirectory(files);
            string started = Environment.CurrentDirectory;
            // The relative 'Files/' location then resolves inside the temporary folder; `finally`
            // restores the directory even when the test fails.
            Environment.CurrentDirectory = files;
            try
            {
                start();
                using (dialog<PayPetrol>(d => { pick(d, "comboBox1", "Sam Rep"); call(d, "button1_Click"); }))
                    click("tsbPayPetrol");
            }
            finally
            {
                Environment.CurrentDirectory = started;
            }
            // Orders 3 and 4 also belong to the same rep but stay unpaid; only order 1, the one
            // with petrol, is marked.
            Assert.Equal(new[] { 1, 0, 0 }, new[] { 1, 3, 4 }.Select(id => dbCard(id).petrol_paid).ToArray());
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), dbCard(1).petrol_paid_date);
            // The file name carries today's date as yyyyMMdd, under a folder named after the rep.
            string pdf = File.ReadAllText(Path.Combine(files, "Files", "salesRepInvoices", "Sam Rep", "PetrolPaid" + DateTime.Now.ToString("yyyyMMdd") + ".pdf"));
            Assert.Contains("JHB1\tR200", pdf);
            Assert.Equal("Order #", field<ToolStripTextBox>(main, "txSearch").Text);
        }

        [Fact]
        public void InvoiceSalesRep_WritesStatement_OrOffersViewOnlyReport()
        {
            start();
            // The first rep has order 1 outstanding and gets a statement PDF. The second rep's
            // only order is already invoiced, so a message appears, and answering Yes gives a
            // view-only workbook listing JHB2.
            using (UiHelper ui = dialog<InvoiceSalesRep>(d =>
            {
                pick(d, "comboBox1", "Sam Rep");
                call(d, "button1_Click");
                pick(d, "comboBox1", "Ned Rep");
                call(d, "button1_Click");
            }, DialogResult.Yes))
            {
                click("paySalesRepToolStripMenuItem");
                Assert.Contains("There are no outstanding payments for sales rep", ui.All);
            }
            Assert.Contains("JHB1", output("Monthly invoice*.pdf"));
            string view = output("excel-visible*");
            Assert.Contains("JHB2", view);
            Assert.Contains("for viewing only", view);
        }

        [Fact]
        public void PrintBuilder_WritesStatement_OrOffersViewOnlyReport()
        {
            start();
            using (UiHelper ui = dialog<PayBuilder>(d =>
            {
                pick(d, "comboBox1", "Bob Builder");
                call(d, "button1_Click");
                // Marking every jobcard invoiced between the two clicks leaves nothing outstanding
                // for the second one.
                TestDb.Execute("UPDATE `" + TestDb.Name + "`.jobcard SET builder_invoiced = 1");
                call(d, "button1_Click");
            }, DialogResult.Yes))
            {
                click("payBuilderToolStripMenuItem");
                Assert.Contains("There are no outstanding payments for Builder", ui.All);
            }
            Assert.Contains("JHB1", output("Bulk Bob Builder*.pdf"));
            Assert.NotEmpty(output("excel-visible*"));
        }

        [Fact]
        public void PrintOverride_WritesStatement_OrOffersViewOnlyReport()
        {
            start();
            using (UiHelper ui = dialog<PayOverride>(d =>
            {
                pick(d, "comboBox1", "Sam Rep");
                call(d, "button1_Click");
                pick(d, "comboBox1", "Ned Rep");
                call(d, "button1_Click");
            }, DialogResult.Yes))
            {
                click("payOverrideToolStripMenuItem");
                Assert.Contains("no outstanding payments", ui.All);
            }
            Assert.Contains("JHB1", output("Monthly invoice override*.pdf"));
            Assert.Contains("JHB2", output("excel-visible*"));
        }

        [Fact]
        public void GrossProfit_ListsOrdersCompletedInRange()
        {
            // Order 5 is completed on 2024-02-02 with a sale price of 0; the February range holds
            // orders 4 and 5, while the open order 1 stays out.
            card("Evans", sam, "2024-01-16", c => { c.complete = 1; c.completion_date = "2024-02-02"; c.sale_price = 0; });
            start();
            using (dialog<GrossProfit>(d =>
            {
                field<DateTimePicker>(d, "dateTimePicker1").Value = new DateTime(2024, 2, 1);
                field<DateTimePicker>(d, "dateTimePicker2").Value = new DateTime(2024, 2, 28);
                call(d, "button1_Click");
            }))
                click("grossProfitToolStripMenuItem");
            string sheet = output("excel-visible*");
            Assert.Contains("CLIENT", sheet);
            Assert.Contains("JHB4", sheet);
            Assert.Contains("JHB5", sheet);
            Assert.DoesNotContain("JHB1", sheet);
        }

        [Fact]
        public void Wip_ListsOrdersOpenAtDate()
        {
            start();
            using (dialog<GrossProfit>(d =>
            {
                // Work in progress as at 2024-03-01: order 1 is open, and order 4, completed on
                // 2024-02-01, is not listed.
                field<DateTimePicker>(d, "dateTimePicker4").Value = new DateTime(2024, 3, 1);
                call(d, "button3_Click");
            }))
                click("grossProfitToolStripMenuItem");
            // Takes the first tab-separated field of each line, which is the order column.
            string[] orders = output("excel-visible*").Split('\n').Select(line => line.Split('\t')[0]).ToArray();
            Assert.Contains("1", orders);
            Assert.DoesNotContain("4", orders);
        }

        [Fact]
        public void OutstandingPetrol_WritesPdfPerRep()
        {
            start();
            click("outstandingPetrolToolStripMenuItem");
            // Outstanding petrol is expected in an "OP" PDF with order 1 and its 200.
            string pdf = output("OP*.pdf");
            Assert.Contains("JHB1", pdf);
            Assert.Contains("200", pdf);
        }
    }
}
