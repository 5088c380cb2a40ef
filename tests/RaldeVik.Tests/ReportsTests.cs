/*
 * Exercises the Reports and Stock menus of the main window against a seeded database with an admin
 * logged in. `click` finds a top-level menu entry and one of its items by text and clicks it.
 * Dialogs that open are matched by `on<T>`, which schedules the test's action on each form once
 * through `UiHelper.Later` and gathers its exceptions into `errors`; `click` rethrows the first
 * one after the menu action returns. `take` reads one output file matching a pattern and deletes
 * every match, so a report can run again and only its new output is read.
 */
using RaldeVik.Cache;
using RaldeVik.Construction;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Orders;
using RaldeVik.Reports;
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
    /// The Reports and Stock menus of the main window, run against MariaDB: each report's output is
    /// read from the Excel stand-in (the .pdf text under FileLocations, the shown workbook in
    /// RALDEVIK_OFFICE_OUT). March 2024 holds two approved orders of one rep, his leads and
    /// payments; a third order was completed and paid.
    /// </summary>
    public class ReportsTests : IDisposable
    {
        /// <summary>
        /// Own connection, used to seed rows and to read them back after a report or dialog has
        /// saved them.
        /// </summary>
        private readonly MYSQL_connect connect = new MYSQL_connect();
        /// <summary>
        /// Both `file_locations` and `RALDEVIK_OFFICE_OUT` point here, so one search in `take`
        /// finds PDFs and workbooks alike; `Dispose` deletes it recursively.
        /// </summary>
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "raldevik-reports-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Forms whose action is already scheduled, so a matcher asked again about the same form
        /// does not schedule it twice.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// Passed to `UiHelper.Later`; `click` and one test check it, so a failed assertion inside
        /// a dialog action fails the test.
        /// </summary>
        private readonly List<Exception> errors = new List<Exception>();
        private readonly Form1 form1;
        private readonly Employee bob, carl;
        private readonly Supplier extras;
        /// <summary>
        /// Approved in March; the expected report lines build order numbers as "RV" plus their ids.
        /// </summary>
        private readonly Jobcard j1, j2;

        public ReportsTests()
        {
            TestDb.Reset();
            Directory.CreateDirectory(outDir);
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", outDir);
            // The region is the "RV" prefix expected in front of order numbers.
            save(new Glob { deleted = "no", region = "RV", franchise_name = "RaldeVik Test", file_locations = outDir + "/" });
            // Residential profit tiers of 50/40/30/20 percent, with every commission and override
            // tier at 10 percent; the tier price test depends on these numbers.
            save(new Profit { deleted = "no", residential_percent_zero = 50, residential_percent_five = 40, residential_percent_ten = 30, residential_percent_fifteen = 20, comm_percent_zero = 10, comm_percent_five = 10, comm_percent_ten = 10, comm_percent_fifteen = 10, over_ride_percent_zero = 10, over_ride_percent_five = 10, over_ride_percent_ten = 10, over_ride_percent_fifteen = 10 });
            // The login user; the seeded payments name this employee.
            Employee admin = (Employee)save(new Employee { deleted = "no", employee_name = "admin", employee_role = "Admin" });
            bob = (Employee)save(new Employee { deleted = "no", employee_name = "Bob Builder", employee_role = "Builder" });
            carl = (Employee)save(new Employee { deleted = "no", employee_name = "Carl Cons", employee_role = "Construction" });
            save(new Employee { deleted = "no", employee_name = "Sam Rep", employee_role = "Sales Rep" });
            save(new Employee { deleted = "no", employee_name = "Ivy Rep", employee_role = "Sales Rep" });
            save(new Hear_about_us { deleted = "no", name = "Radio" });
            // Six leads on 2024-03-01 to 06: 1 to 4 belong to one rep with source radio, 5 and 6
            // to the other with source web; 1 and 2 are complete and 6 is a non-lead. The "0" + i
            // date form holds for single-digit days only.
            for (int i = 1; i <= 6; i++)
                save(new Leads { deleted = "no", allocated_to = i <= 4 ? "Sam Rep" : "Ivy Rep", loaded_date = "2024-03-0" + i + " 10:00:00", lead_source = i <= 4 ? "radio" : "web", complete = i <= 2 ? 1 : 0, non_lead = i == 6 ? 1 : 0 });
            // Arguments: title, names, approval, start and completion dates, builders, contract
            // price, actual and salvage metres, construction amount, complete flag and lead.
            j1 = card("Mr", "John", "Smith", "2024-03-05", "2024-03-10", "", bob.id + ";", 10000, 50, 45, 1500, 0, 1);
            // No builder, so the reports list this order as unallocated.
            j2 = card("Mrs", "Jane", "Doe", "2024-03-06", "2024-03-12", "", "", 6000, 30, 28, 700, 0, 2);
            // Approved in February and completed on 2024-03-20 with construction paid: it is left
            // out of the approval and outstanding lists, yet supplies March's completed 20 m² and
            // sales of 4000.
            card("Dr", "Jim", "Old", "2024-02-10", "2024-02-15", "2024-03-20", bob.id + ";", 4000, 20, 18, 300, 1, 0);
            Supplier brick = (Supplier)save(new Supplier { deleted = "no", supplier_code = "BRK", supplier_name = "Brick Works", supplier_id = 2 });
            // The extra stock tests use this supplier; the edit form is expected to show its name.
            extras = (Supplier)save(new Supplier { deleted = "no", supplier_code = "EXT1", supplier_name = "Extra Supplies", supplier_id = 3 });
            Stock_Type paving = (Stock_Type)save(new Stock_Type { deleted = "no", name = "Paving" });
            // The stock type "Paving" is what the builder schedule lists for order j1.
            Stock cobble = (Stock)save(new Stock { deleted = "no", supplier = brick.id, stock_code = "CB60C", name = "Cobble", stock_type = paving.id });
            save(new Jobs { deleted = "no", order = j1.id, stock = cobble.id });
            // The 07:30 schedule time differs from the jobcard's 08:00 start, which tells the
            // builder schedule's two sources apart.
            save(new Builder_Schedule { deleted = "no", builder_id = bob.id, order_id = j1.id, start_time = "2024-03-10 07:30:00" });
            // `created` is a yyyyMMddHHmmss number; the first two clients share an email, so only
            // the earlier one is expected, and the April client falls outside March.
            save(new Client { deleted = "", title = "Mr", name = "Ann", surname = "Able", email = "ann@example.com", created = 20240310120000 });
            save(new Client { deleted = "", title = "Ms", name = "Bea", surname = "Baker", email = "ann@example.com", created = 20240315120000 });
            save(new Client { deleted = "", title = "Mr", name = "Cal", surname = "Cole", email = "cole@example.com", created = 20240331180000 });
            save(new Client { deleted = "", title = "Mr", name = "Dan", surname = "Dale", email = "dan@example.com", created = 20240401090000 });
            // March payments total 5000 + 1000 = 6000; the 700 on 1 April is outside the range.
            save(new Payments { deleted = "no", jobcard = j1.id, date = "2024-03-07 10:00:00", amount = 5000, employee = "admin" });
            save(new Payments { deleted = "no", jobcard = j2.id, date = "2024-03-31 16:00:00", amount = 1000, employee = "admin" });
            save(new Payments { deleted = "no", jobcard = j2.id, date = "2024-04-01 09:00:00", amount = 700, employee = "admin" });
            // The residential rate of 50 is what choosing this rate type writes into the extra
            // stock labour box.
            save(new Labour_Rate { deleted = "no", name = "PAVING", rate_res = 50, rate_com = 45 });
            // The login comes after seeding so the cache loads these rows; the window is created
            // but not shown.
            RaldeVikCache.getCache().initialize(admin);
            form1 = new Form1();
        }

        public void Dispose()
        {
            form1.Dispose();
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", null);
            // Removes every output the test wrote.
            Directory.Delete(outDir, true);
        }

        private object save(object o)
        {
            return connect.save(o);
        }

        /// <summary>
        /// `created` comes from the approval date, e.g. "2024-03-05" gives 20240305120000; the
        /// start date gets " 08:00:00" appended, and `construction_paid` copies `complete`.
        /// </summary>
        private Jobcard card(string title, string first, string surname, string approved, string starting, string completed, string builders, double contract, double actual, double salvage, double construction, int complete, int lead)
        {
            return (Jobcard)save(new Jobcard
            {
                deleted = "no", title = title, first_names = first, surname = surname, approval_date = approved, completion_date = completed,
                complete = complete, builders = builders, allocated_to = "Sam Rep", lead = lead, lead_source = "radio",
                contract_price = contract, actual_metres = actual, salvage_metres = salvage, construction_allocated_to = carl.id,
                total_construction = construction, construction_paid = complete, created = long.Parse(approved.Replace("-", "") + "120000"),
                starting_date = starting + " 08:00:00"
            });
        }

        /// <summary>
        /// Clicks Menu > item of the main window; dialogs are handled by onDialog (see on), message
        /// boxes get the answers.
        /// </summary>
        private UiHelper click(string menu, string item, Func<Form, bool> onDialog, params DialogResult[] answers)
        {
            // The helper is disposed on return, yet tests still read its `All` text afterwards.
            using (UiHelper ui = new UiHelper(onDialog, answers))
            {
                // `Single` throws unless exactly one entry has the text.
                ToolStripMenuItem top = form1.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == menu);
                top.DropDownItems.OfType<ToolStripItem>().Single(m => m.Text == item).PerformClick();
                // Dialog actions fail outside this call stack, so their first exception is
                // rethrown here.
                if (errors.Count > 0)
                    throw new Exception("in a dialog", errors[0]);
                return ui;
            }
        }

        /// <summary>Each open dialog of type T gets act once and is closed after it if still open.</summary>
        private Func<Form, bool> on<T>(Action<T> act) where T : Form
        {
            return f =>
            {
                // False lets a combined matcher such as list(f) || stockForm(f) offer the form to
                // the next one.
                if (!(f is T))
                    return false;
                // `Add` is true only the first time a form is seen.
                if (handled.Add(f))
                    UiHelper.Later(f, () => act((T)f), errors);
                return true;
            };
        }

        private static void march(Form f, string from, string to)
        {
            ((DateTimePicker)field(f, from)).Value = new DateTime(2024, 3, 1);
            ((DateTimePicker)field(f, to)).Value = new DateTime(2024, 3, 31);
        }

        /// <summary>The newest stand-in output matching pattern; all matches are then removed.</summary>
        private string take(string pattern)
        {
            string[] files = Directory.GetFiles(outDir, pattern, SearchOption.AllDirectories).OrderBy(f => f).ToArray();
            // Fails the test when the report wrote nothing.
            Assert.NotEmpty(files);
            string text = File.ReadAllText(files.Last());
            foreach (string f in files)
                File.Delete(f);
            return text;
        }

        [Fact]
        public void DailyApprovalsWritesOrdersAndRatiosPerRepAndSource()
        {
            click("Reports", "Daily approvals", on<DailyApprovalsReport>(f => { march(f, "dtpFrom", "dtpTo"); call(f, "BtnReportClick"); }));
            string pdf = take("*Daily approvals *.pdf");
            Assert.Contains("2024-03-05 - \tRV" + j1.id + "\tMr,Smith, John\tR10000\tSam Rep\t50\t45\tradio", pdf);
            // Totals: R16000 = 10000 + 6000, actual 80 = 50 + 30 and salvage 73 = 45 + 28; the
            // rep's two sales from four leads read as 1:2.
            Assert.Contains("TTL: 2\t\t\tR16000\t\t80\t73", pdf);
            Assert.Contains("Sam Rep\t2\t0\t4 LEADS WITH A SALE RATIO OF : 1:2\t80\t73", pdf);
            Assert.Contains("Ivy Rep\t0\t1\t2 LEADS WITH A SALE RATIO OF : 0:1", pdf);
            Assert.Contains("Radio\t4\t2 SOLD WITH A SALE RATIO OF : 1:2", pdf);
            Assert.Contains("TOTAL LEADS: 4 | TOTAL SOLD: 2 | CLOSING RATIO: 1:2 | NL: 0", pdf);
            // The PDF text and the shown workbook are expected to match.
            Assert.Equal(pdf, take("excel-visible*.tsv"));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(100)]
        public void BuilderScheduleGroupsByBuilderFromJobcardsOrTheScheduleTable(int setting)
        {
            // Set on the cached glob: 100 reads the schedule table (07:30, j1 only), while 0 reads
            // the jobcard start dates (08:00) and lists j2 as not allocated.
            RaldeVikCache.getCache().RaldeVikWrapper.glob.use_builder_schedule = setting;
            click("Reports", "Builder schedule", on<BuilderSCheduleReport>(f => { march(f, "dtpFrom", "dtpTo"); call(f, "btnReport_Click"); }));
            string pdf = take("*Builder Schedule *.pdf");
            Assert.Contains("Bob Builder\t", pdf);
            if (setting == 100)
            {
                Assert.Contains("RV" + j1.id + "\t2024-03-10 07:30:00\tMr,Smith, John", pdf);
                Assert.DoesNotContain("RV" + j2.id, pdf);
            }
            else
            {
                Assert.Contains("RV" + j1.id + "\t2024-03-10 08:00:00\tMr,Smith, John", pdf);
                // "\\n" expects a literal backslash and n in the text.
                Assert.Contains("\tPaving\\n\t", pdf);
                Assert.Contains("STARTING DATE NOT ALLOCATED TO BUILDER", pdf);
                Assert.Contains("RV" + j2.id + "\t2024-03-12 08:00:00\tMrs,Doe, Jane", pdf);
            }
            Assert.Equal(pdf, take("excel-visible*.tsv"));
        }

        [Fact]
        public void HistoryGivesEachMeasureOfItsListForTheMonth()
        {
            // March from 1 March to 1 April: 5 leads and 2 sales give the ratio 1 : 2.5, written
            // with a leading apostrophe and the current culture's decimal mark. Turnover 16000 and
            // the M² values come from j1 and j2; sales 4000 and completed 20 come from the
            // completed order.
            Dictionary<string, string> expected = new Dictionary<string, string>
            {
                { "Leads", "5" }, { "Number of Sales", "2" }, { "Closing Ratio", "'1 : " + 2.5m }, { "Approvals M2 (Salvage)", "73" },
                { "Approvals M2 (Actual)", "80" }, { "Completed M2", "20" }, { "Sales", "4000" }, { "Turn Over", "16000" }
            };
            List<string> measures = new List<string>();
            foreach (string measure in expected.Keys)
            {
                // Each measure runs the dialog anew, and the combo box items not yet collected are
                // added to `measures`.
                click("Reports", "History", on<HistoryReport>(f =>
                {
                    ComboBox box = (ComboBox)field(f, "cboxLeads");
                    measures.AddRange(box.Items.Cast<string>().Where(i => !measures.Contains(i)));
                    box.SelectedItem = measure;
                    ((CheckBox)field(f, "cbtype")).Checked = true;
                    ((DateTimePicker)field(f, "dtFrom")).Value = new DateTime(2024, 3, 1);
                    ((DateTimePicker)field(f, "dtpTo")).Value = new DateTime(2024, 4, 1);
                    call(f, "button2_Click");
                }));
                string sheet = take("excel-visible*.tsv");
                Assert.Contains("\n" + measure + "\t2024\t", sheet);
                Assert.Contains("\nMarch\t" + expected[measure] + "\t", sheet);
            }
            // Compares the collected items with the keys as sequences, so both names and order
            // count.
            Assert.Equal(expected.Keys, measures);
        }

        [Fact]
        public void AllocatedWorkListsOrdersWithAndWithoutBuilders()
        {
            // No dialog handler is given, since this report runs straight from the menu item.
            click("Reports", "Allocated work", null);
            string sheet = take("excel-visible*.tsv");
            int unallocated = sheet.IndexOf("UN ALLOCATED");
            // `InRange` from 0 also requires that the row is found; j1 has a builder, so it comes
            // before the unallocated heading.
            Assert.InRange(sheet.IndexOf(j1.id + "\tJohn\tSmith\tBob Builder\tCarl Cons\t2024-03-10 08:00:00\t2024-03-05\t50\t45"), 0, unallocated);
            Assert.True(sheet.IndexOf(j2.id + "\tJane\tDoe\t\tCarl Cons\t2024-03-12 08:00:00\t2024-03-06\t30\t28") > unallocated);
            Assert.DoesNotContain("Jim", sheet);
        }

        [Fact]
        public void OutstandingConstructionTotalsUnpaidConstruction()
        {
            click("Reports", "Outstanding construction", null);
            string pdf = take("*OC*.pdf");
            Assert.Contains("RV" + j1.id + "\tCarl Cons\tMr, John, Smith\tR1500\tR10000", pdf);
            Assert.Contains("RV" + j2.id + "\tCarl Cons\tMrs, Jane, Doe\tR700", pdf);
            // 1500 + 700 = 2200; the third order's construction is paid and is not listed.
            Assert.Contains("TOTAL DUE:\tR2200", pdf);
            Assert.Contains("TOTAL Outstanding:\tR2200", pdf);
            Assert.DoesNotContain("Jim", pdf);
        }

        [Fact]
        public void ClientEmailsForADateRangeListEachAddressOnce()
        {
            // Setting `DialogResult` closes the modal date dialog with OK.
            click("Reports", "Client email addresses", on<DateRange>(f => { march(f, "dtpFrom", "dtpTo"); f.DialogResult = DialogResult.OK; }));
            string sheet = take("excel-visible*.tsv");
            Assert.Contains("SALUTATION\tNAME\tLAST NAME\tEMAIL\n", sheet);
            Assert.Contains("Mr\tAnn\tAble\tann@example.com\nMr\tCal\tCole\tcole@example.com\n", sheet);
            Assert.DoesNotContain("Baker", sheet);
            Assert.DoesNotContain("dan@", sheet);
        }

        [Fact]
        public void InvoicingHistoryForADateRangeListsAndTotalsPayments()
        {
            click("Reports", "Invoicing history", on<DateRange>(f => { march(f, "dtpFrom", "dtpTo"); f.DialogResult = DialogResult.OK; }));
            string sheet = take("excel-visible*.tsv");
            Assert.Contains("RV" + j1.id + "\tMr Smith, John\t2024-03-07 10:00:00\tadmin\t5000", sheet);
            Assert.Contains("RV" + j2.id + "\tMrs Doe, Jane\t2024-03-31 16:00:00\tadmin\t1000", sheet);
            // 5000 + 1000 written with the current culture's "0.00" format.
            Assert.Contains("TOTAL\t" + 6000.ToString("0.00"), sheet);
            Assert.DoesNotContain("700", sheet);
        }

        [Fact]
        public void NewLabourRateNeedsNumericRatesAndIsSaved()
        {
            UiHelper ui = click("Stock", "New labour rate", on<NewLabourRate>(f =>
            {
                ((TextBox)field(f, "tb_labour_name")).Text = "KERBING";
                ((TextBox)field(f, "tb_labour_rate_rands")).Text = "5a";
                ((TextBox)field(f, "tb_labour_rate_comm_rands")).Text = "60";
                call(f, "btn_save_new_labour_Click");
                // The rate "5a" is rejected, so nothing is stored yet.
                Assert.Empty(connect.retrieveAll(new Labour_Rate(), "WHERE name = 'KERBING'"));
                ((TextBox)field(f, "tb_labour_rate_rands")).Text = "55";
                call(f, "btn_save_new_labour_Click");
            }));
            Assert.Contains("Please enter the following data:\nRate R: Needs to be a numeric value", ui.All);
            Labour_Rate rate = (Labour_Rate)connect.retrieveAll(new Labour_Rate(), "WHERE name = 'KERBING'").Cast<Labour_Rate>().Single();
            // Stored as doubles 55 and 60, with `deleted` set to "no".
            Assert.Equal(new object[] { 55.0, 60.0, "no" }, new object[] { rate.rate_res, rate.rate_com, rate.deleted });
        }

        [Fact]
        public void ExtraStockIsAddedAndEditedFromTheList()
        {
            Func<Form, bool> list = on<ExtraStockList>(f =>
            {
                ListBox items = (ListBox)field(f, "lbStock");
                // The list starts empty; "New" opens the stock form, and after it closes one item
                // is listed.
                Assert.Empty(items.Items);
                call(f, "btnNew_Click");
                Assert.Single(items.Items);
                items.SelectedIndex = 0;
                call(f, "btnEdit_Click");
                Assert.EndsWith("KERB EDGE Grey", items.Items[0].ToString());
            });
            Func<Form, bool> stockForm = on<AddEditExtraStock>(f =>
            {
                Func<string, Control> c = name => (Control)field(f, name);
                // A null stock means the form is adding a new item; otherwise it is editing the
                // selected one.
                if (field(f, "stock") == null)
                {
                    // Saving an empty form gives the message listing the required fields.
                    call(f, "btn_save_Click");
                    ((ComboBox)c("cb_supplier")).SelectedIndex = 0;
                    c("tb_name").Text = "KERB";
                    c("tb_colour").Text = "Grey";
                    c("tb_price").Text = "100";
                    c("tb_Rlabour").Text = "50";
                    ((NumericUpDown)c("nudProfitPercent")).Value = 25;
                    ((NumericUpDown)c("nudCom")).Value = 5;
                    ((CheckBox)c("cbCartage")).Checked = true;
                    // Cartage with nonzero values, then petrol, then profit-only with labour: each
                    // save is expected to raise its own message.
                    call(f, "btn_save_Click");
                    ((CheckBox)c("cbCartage")).Checked = false;
                    ((CheckBox)c("cbIsPetrol")).Checked = true;
                    call(f, "btn_save_Click");
                    ((CheckBox)c("cbIsPetrol")).Checked = false;
                    ((CheckBox)c("cbProfit")).Checked = true;
                    call(f, "btn_save_Click");
                }
                else
                {
                    // Editing: the form loads the supplier chosen when the item was added.
                    Assert.Equal("Extra Supplies", c("cb_supplier").Text);
                    c("tb_name").Text = "KERB EDGE";
                    c("tb_price").Text = "100.00";
                    // The PAVING rate type writes its R50.00 into the labour box.
                    ((ComboBox)c("cb_labour_rate_type")).SelectedIndex = 0;
                    ((CheckBox)c("cbProfit")).Checked = false;
                    ((NumericUpDown)c("nudProfitPercent")).Value = 25;
                    ((NumericUpDown)c("nudCom")).Value = 5;
                    ((CheckBox)c("cbSeal")).Checked = true;
                    ((CheckBox)c("cb_special")).Checked = true;
                    call(f, "btn_save_Click");
                }
            });
            // The answers go, in order, to the message boxes the stock form raises.
            UiHelper ui = click("Stock", "Extra stock", f => list(f) || stockForm(f), DialogResult.OK, DialogResult.No, DialogResult.No, DialogResult.OK);
            string all = ui.All;
            Assert.Contains("Please enter the following data:\n" + string.Join(Environment.NewLine, "Supplier", "Price", "Name", "Colour", "Labour: R (Must be 0 or higher)"), all);
            Assert.Contains("Cartage all values must be 0\nWould you like to set all values to 0 and save?", all);
            Assert.Contains("Petrol is only for sales reps with no labour added", all);
            Assert.Contains("There cannot be labour added to a profit only stock item\nSetting to R0", all);
            // The seeded cobble has code CB60C, so the only EXT code is this new item's; its code
            // is "EXT" plus its id.
            Stock stock = connect.retrieveAll(new Stock(), "WHERE stock_code LIKE 'EXT%'").Cast<Stock>().Single();
            Assert.Equal("EXT" + stock.id, stock.stock_code);
            // Name, brick price, labour, tier-0 price, extra commission and profit, then the
            // flags: seal and special on, profit-only, petrol and cartage off.
            Assert.Equal(new object[] { "KERB EDGE", 100.0, 50.0, 200.0, 10.0, 40.0, 0, 1, 1, 0, 0 },
                new object[] { stock.name, stock.rands_brick, stock.rands_labour, stock.price_at_0, stock.extra_commission, stock.profit, stock.profit_only, stock.seal, stock.special, stock.petrol, stock.cartage_stock });
        }

        /// <summary>An item whose whole price is profit loads at 100 % profit and saves again.</summary>
        [Fact]
        public void ExtraStockPricedAsAllProfitIsSavedAgain()
        {
            // `price_at_0` and `profit` are both 1, so the whole price is profit; the cache is
            // refreshed so it sees a row saved after login.
            Stock gift = (Stock)save(new Stock { deleted = "no", supplier = extras.id, stock_code = "EXT8", name = "GIFT", colour = "Red", labour_rate_type = -1, price_at_0 = 1, profit = 1 });
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            Func<Form, bool> list = on<ExtraStockList>(f =>
            {
                ((ListBox)field(f, "lbStock")).SelectedIndex = 0;
                call(f, "btnEdit_Click");
            });
            Func<Form, bool> stockForm = on<AddEditExtraStock>(f =>
            {
                // Profit 1 of price 1 loads as 100 percent.
                Assert.Equal(100m, ((NumericUpDown)field(f, "nudProfitPercent")).Value);
                call(f, "btn_save_Click");
            });
            click("Stock", "Extra stock", f => list(f) || stockForm(f));
            gift = connect.retrieveAll(new Stock(), "WHERE id = " + gift.id).Cast<Stock>().Single();
            // Saving again leaves both values at 1.
            Assert.Equal(new[] { 1.0, 1.0 }, new[] { gift.price_at_0, gift.profit });
        }

        /// <summary>
        /// Tiers: labour 50 + price 100 + the tier's profit (R50/40/30/20), grossed up for 10 %
        /// commission and 10 % override. An extra item is priced when it goes on an order as a
        /// variation line (the plain extra line keeps its own price).
        /// </summary>
        [Fact]
        public void ExtraStockAddedToAnOrderStoresItsTierPrices()
        {
            // Labour 50 and brick price 100; the refresh lets the order window find it.
            Stock kerb = (Stock)save(new Stock { deleted = "no", supplier = extras.id, stock_code = "EXT9", name = "KERB", rands_brick = 100, rands_labour = 50, price_at_0 = 200 });
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            // The cache's orders are looked up by jobcard id.
            OrderWrapper wrap = (OrderWrapper)RaldeVikCache.getCache().RaldeVikWrapper.Orders[j1.id];
            using (OrderWindow w = new OrderWindow(wrap.order, wrap, 0, null, false, 0))
            {
                w.setOrderForm(null);
                w.Show();
                ((TextBox)field(w, "tb_search_code")).Text = "EXT9";
                // The handler is non-public, so it is invoked through reflection with an Enter key
                // press.
                w.GetType().GetMethod("tb_search_code_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { null, new KeyEventArgs(Keys.Return) });
                // The add dialog is given a quantity of 2 with the variation box ticked.
                using (new UiHelper(on<AddStock>(f =>
                {
                    ((NumericUpDown)field(f, "nudQuantity")).Value = 2;
                    ((CheckBox)field(f, "cbVO")).Checked = true;
                    call(f, "btnAdd_Click");
                })))
                    call(w, "btn_add_Click");
                Assert.Empty(errors);
                // A single variation line priced at 2 × 250, the tier-0 price.
                Assert.Equal(2 * 250.0, ((Vo_Job)Assert.Single((ArrayList)field(w, "Vo_JobList"))).price);
            }
            Stock stored = (Stock)connect.retrieveAll(new Stock(), "WHERE id = " + kerb.id)[0];
            // Tier prices are (150 + profit) / 0.8: 200 / 0.8 = 250, 190 / 0.8 = 237.5, 180 / 0.8
            // = 225 and 170 / 0.8 = 212.5.
            Assert.Equal(new[] { 250, 237.5, 225, 212.5 }, new[] { stored.price_at_0, stored.price_at_5, stored.price_at_10, stored.price_at_15 });
        }
    }
}
