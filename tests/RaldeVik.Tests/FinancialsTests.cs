/*
 * Drives the Financials menu of a fresh main window through reflection and checks the rows it
 * leaves in the database and the files it writes. Each test saves its own rows, then calls open,
 * which clicks a menu item and runs an action on the form that opens. The on and amounts
 * predicates handle nested dialogs and supply their answers, and UiHelper collects the text of
 * every message. Failures inside a dialog are stored in errors and rethrown once the click
 * returns. take reads the newest output file and deletes every file that matches, so each call
 * sees only what was written after the last one.
 */
using RaldeVik.Cache;
using RaldeVik.Delivery_Note;
using RaldeVik.Financials;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Orders;
using SELTEZA.Grid;
using System;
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
    /// The Financials menu of the main window against MariaDB: cash flow, paying a sales rep
    /// (commission, petrol, advances, overrides) and the builder payment ledger. Output is read
    /// from the Excel stand-in (the .pdf text under FileLocations, the shown workbook in
    /// RALDEVIK_OFFICE_OUT). Cash flow is looked at in the week of Wednesday 9 January 2030.
    /// </summary>
    public class FinancialsTests : IDisposable
    {
        /// <summary>
        /// One connection, used for every row the tests save and read back, outside the forms.
        /// </summary>
        private readonly MYSQL_connect connect = new MYSQL_connect();
        /// <summary>
        /// A unique folder per test instance, so parallel or repeated runs never read each other's
        /// output; Dispose deletes it.
        /// </summary>
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "raldevik-fin-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Forms already passed to an on predicate; the predicate runs its action once per form
        /// even if it sees the form again, and Dispose disposes each form here.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>
        /// Exceptions thrown by actions that run inside dialogs; open rethrows the first one so a
        /// failed assert inside a dialog fails the test.
        /// </summary>
        private readonly List<Exception> errors = new List<Exception>();
        /// <summary>
        /// The date the code under test is expected to stamp on payments and comments, in the
        /// yyyy-MM-dd form the assertions compare against.
        /// </summary>
        private readonly string today = DateTime.Now.ToString("yyyy-MM-dd");
        private readonly Form1 form1;
        private readonly Employee rep, bob;

        public FinancialsTests()
        {
            // The database is reset before any row is saved, so the ids and row counts the tests
            // assert start from a known state.
            TestDb.Reset();
            Directory.CreateDirectory(outDir);
            // StandInOutput.NextFile reads this variable, so workbook and mail output lands in
            // outDir, where take looks for it.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", outDir);
            // file_locations also points into outDir with a trailing slash, so the PDF files the
            // forms write are found by the same recursive search in take.
            connect.save(new Glob { deleted = "no", region = "RV", franchise_name = "RaldeVik Test", file_locations = outDir + "/" });
            connect.save(new Profit { deleted = "no" });
            // The cache is initialized with this admin, and the comments the tests check end with
            // "BY admin".
            Employee admin = (Employee)connect.save(new Employee { deleted = "no", employee_name = "admin", employee_role = "Admin" });
            rep = (Employee)connect.save(new Employee { deleted = "no", employee_name = "Sam Rep", employee_role = "Sales Rep" });
            bob = (Employee)connect.save(new Employee { deleted = "no", employee_name = "Bob Builder", employee_role = "Builder" });
            RaldeVikCache.getCache().initialize(admin);
            // Form1 is created only after the cache holds the logged-in employee.
            form1 = new Form1();
        }

        public void Dispose()
        {
            // Forms shown modally are not disposed by their callers; a finalizer would do it
            // off the UI thread.
            foreach (Form f in handled)
                f.Dispose();
            form1.Dispose();
            // The variable is cleared before the folder is deleted, so later code does not write
            // into a folder that no longer exists.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", null);
            Directory.Delete(outDir, true);
        }

        private Jobcard card(Action<Jobcard> set)
        {
            // Defaults give an approved order allocated to Sam Rep with no builders; set overrides
            // only what a test needs, and the saved copy is returned so its id can be used.
            Jobcard c = new Jobcard { deleted = "no", title = "Mr", first_names = "Al", surname = "Smith", approval_date = "2029-12-01", allocated_to = "Sam Rep", builders = "" };
            set(c);
            return (Jobcard)connect.save(c);
        }

        private T row<T>(string where) where T : new()
        {
            // Single throws when no row or more than one row matches, so a duplicate or missing
            // record fails the test here.
            return connect.retrieveAll(new T(), where).Cast<T>().Single();
        }

        /// <summary>
        /// Clicks Financials > item. act runs once on the opened form T (modal); the dialogs it
        /// opens take onDialog, then the answers in turn. Returns what those dialogs said.
        /// </summary>
        private UiHelper open<T>(string item, Action<T> act, Func<Form, bool> onDialog, params DialogResult[] answers) where T : Form
        {
            // Assigned by the outer predicate when form T opens; open asserts it is set, which
            // proves the menu item opened a T.
            UiHelper inner = null;
            Func<Form, bool> main = on<T>(f =>
            {
                // The outer timer is busy while act runs, so a second one answers its dialogs.
                using (inner = new UiHelper(g => g == f || (onDialog != null && onDialog(g)), answers))
                    act(f);
            });
            // The outer helper runs for the whole PerformClick, which only returns when the modal
            // form T has closed.
            using (UiHelper ui = new UiHelper(main))
            {
                // Single fails if the menu has no Financials item or more than one; the same holds
                // for item inside it.
                ToolStripMenuItem top = form1.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "Financials");
                top.DropDownItems.OfType<ToolStripItem>().Single(m => m.Text == item).PerformClick();
                // Errors are checked before inner, because a failed action can still leave inner
                // set.
                if (errors.Count > 0)
                    throw new Exception("in a dialog", errors[0]);
                Assert.NotNull(inner);
                return inner;
            }
        }

        private UiHelper open<T>(string item, Action<T> act, params DialogResult[] answers) where T : Form
        {
            return open(item, act, null, answers);
        }

        private Func<Form, bool> on<T>(Action<T> act) where T : Form
        {
            return f =>
            {
                // Other forms return false, so UiHelper goes on to the next predicate or to the
                // queued answers.
                if (!(f is T))
                    return false;
                // handled.Add returns false for a form already seen, so act runs once per form,
                // however often the helper's timer passes it in.
                if (handled.Add(f))
                {
                    try { act((T)f); }
                    catch (Exception ex) { errors.Add(ex); }
                    // A form the action left open with no DialogResult is closed, so ShowDialog
                    // returns and the test is not left waiting; a form that closed itself is not
                    // touched.
                    if (!f.IsDisposed && f.Visible && f.DialogResult == DialogResult.None)
                        f.Close();
                }
                return true;
            };
        }

        /// <summary>Answers each amount dialog T with the next amount and OK.</summary>
        private Func<Form, bool> amounts<T>(params decimal[] values) where T : Form
        {
            // Each matching dialog takes the next value in order; Dequeue throws when more dialogs
            // open than values given, and that error goes into errors.
            Queue<decimal> queue = new Queue<decimal>(values);
            return on<T>(d =>
            {
                ((NumericUpDown)field(d, "nudAmount")).Value = queue.Dequeue();
                call(d, "btnOk_Click");
            });
        }

        private static string text(object o, string name)
        {
            return ((Control)field(o, name)).Text;
        }

        private static void choose(ComboBox box, string text)
        {
            // FindIndex gives -1 when no item's text matches, which clears the selection instead
            // of picking another employee.
            box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == text);
        }

        private static ListView list(Form f, string name)
        {
            return (ListView)field(f, name);
        }

        private static string[] cells(ListViewItem item)
        {
            // Every column's text, the first being the item's own Text, so cells(item)[0] is the
            // order label.
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>The text of the newest stand-in output matching pattern; all matches are then removed.</summary>
        private string take(string pattern)
        {
            // Names from NextFile carry a time stamp and a counter, so ordinal order puts the
            // newest file last.
            string[] files = Directory.GetFiles(outDir, pattern, SearchOption.AllDirectories).OrderBy(f => f).ToArray();
            Assert.NotEmpty(files);
            // Only the newest match is read, but all matches are deleted, so the next take in the
            // same test cannot pick up older output.
            string content = File.ReadAllText(files.Last());
            foreach (string f in files)
                File.Delete(f);
            return content;
        }

        // ---- Cash flow ----

        private Jobcard c1, c2, c3;

        /// <summary>
        /// c1 pays 1000 deposit and 500 final on Wed 9 Jan 2030, c2 300 on Thu 10 and 700 on Fri 11,
        /// c3 (4000 due) has no dates; an unapproved and a paid order stay out.
        /// </summary>
        private void cashFlowCards()
        {
            // c1 has both dates on Wed 9 Jan, so 1000 plus 500 falls on one day; its due of 1500
            // is also the day total.
            c1 = card(c => { c.surname = "One"; c.est_start_date = c.est_completion_date = "2030-01-09"; c.est_start_deposit = 1000; c.est_completion_final_payment = 500; c.payment_due = 1500; c.contract_price = 9000; });
            c2 = card(c => { c.surname = "Two"; c.est_start_date = "2030-01-10"; c.est_completion_date = "2030-01-11"; c.est_start_deposit = 300; c.est_completion_final_payment = 700; c.payment_due = 1000; });
            c3 = card(c => { c.surname = "Three"; c.est_start_date = c.est_completion_date = ""; c.payment_due = 4000; });
            // Unapproved order: approval_date is empty, so its 900 must not appear in any total.
            card(c => { c.approval_date = ""; c.est_start_date = c.est_completion_date = ""; c.payment_due = 900; });
            // Approved order with nothing due: payment_due 0 keeps it out of the general total.
            card(c => { c.est_start_date = c.est_completion_date = ""; c.payment_due = 0; });
        }

        /// <summary>
        /// Sets the date picker; the form is expected to react to the change without any other
        /// call.
        /// </summary>
        private static void day(Form f, int day)
        {
            ((DateTimePicker)field(f, "dtpDate")).Value = new DateTime(2030, 1, day);
        }

        private static int[] rows(Form f)
        {
            // The grid's objects in display order, as order ids, so the assertions also check the
            // sort.
            return ((SELTEZAGrid)field(f, "seltezaGrid1")).getObjectsForPrintAllDetails().Cast<Jobcard>().Select(c => c.id).ToArray();
        }

        private static void search(Form f, int id)
        {
            ((TextBox)field(f, "textBox1")).Text = id.ToString();
            // The handler is called directly with Return, as pressing Enter in the box would.
            call(f, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void CashFlowShowsTheDayAndWeekTotalsAndMovesByDay()
        {
            cashFlowCards();
            open<CashFlow>("Cash flow", f =>
            {
                // Jan 9 2030 is a Wednesday; Jan 7 is the Monday and Jan 13 the Sunday of the same
                // week.
                day(f, 9);
                Assert.Equal(new[] { c1.id }, rows(f));
                // Day 1500 is c1's 1000 plus 500; week 2500 adds c2's 300 and 700; general 6500 is
                // the due of c1, c2 and c3, 1500 plus 1000 plus 4000, without the unapproved 900
                // or the zero-due order.
                Assert.Equal(new[] { "1500", "2500", "6500" }, new[] { text(f, "tbTotal"), text(f, "tbDaily"), text(f, "tbGeneral") });
                // Next moves one day to Thursday 10, where only c2's 300 deposit falls; the week
                // total stays 2500.
                call(f, "btnNext_Click");
                Assert.Equal("Thursday 01-10", text(f, "lblDay"));
                Assert.Equal(new[] { c2.id }, rows(f));
                Assert.Equal(new[] { "300", "2500" }, new[] { text(f, "tbTotal"), text(f, "tbDaily") });
                // Two steps back from Thursday reach Tuesday 8, which has no payments.
                call(f, "btnPrevious_Click");
                call(f, "btnPrevious_Click");
                Assert.Empty(rows(f));
                Assert.Equal("0", text(f, "tbTotal"));
                // Due this week with both dates in it: deposit and final count once each.
                card(c => { c.est_start_date = c.est_completion_date = DateTime.Today.ToString("yyyy-MM-dd"); c.est_start_deposit = 100; c.est_completion_final_payment = 200; c.payment_due = 300; });
                day(f, 9);
                // 6500 plus the new order's 300 due gives 6800.
                Assert.Equal("6800", text(f, "tbGeneral"));
                // A Sunday ends the week it belongs to.
                day(f, 13);
                // Sunday 13 still shows the 2500 of the week that started on Monday 7.
                Assert.Equal("2500", text(f, "tbDaily"));
            });
        }

        [Fact]
        public void CashFlowGeneralListsApprovedOrdersNotDueThisWeek()
        {
            cashFlowCards();
            open<CashFlow>("Cash flow", f =>
            {
                call(f, "btnNotAllocated_Click");
                // All three approved orders with money due, in id order, with 6500 as their total.
                Assert.Equal(new[] { c1.id, c2.id, c3.id }, rows(f));
                Assert.Equal("6500", text(f, "tbTotal"));
            });
        }

        [Fact]
        public void CashFlowJumpsToAnOrderByNumberAndStoresItsSplit()
        {
            cashFlowCards();
            open<CashFlow>("Cash flow", f =>
            {
                // c2's completion date is Fri 11 Jan, and the picker is expected to move to that
                // day.
                search(f, c2.id);
                Assert.Equal(new DateTime(2030, 1, 11), ((DateTimePicker)field(f, "dtpDate")).Value.Date);
                Assert.Equal(new[] { c2.id }, rows(f));
                Assert.Equal("RV" + c2.id, text(f, "lblOrderSelected"));
                // c3 has no dates, so the test only checks that it appears in the list and is
                // shown as selected.
                search(f, c3.id);
                Assert.Contains(c3.id, rows(f));
                Assert.Equal("RV" + c3.id, text(f, "lblOrderSelected"));
            });
            Jobcard two = row<Jobcard>("WHERE id = " + c2.id);
            // After the searches the test expects c2's stored split to be 0 deposit and 1000
            // final, summing to its due.
            Assert.Equal(new[] { 0.0, 1000.0 }, new[] { two.est_start_deposit, two.est_completion_final_payment });
            // c3's 4000 due is expected to be stored as two halves of 2000.
            Assert.Equal(new[] { 2000.0, 2000.0 }, new[] { row<Jobcard>("WHERE id = " + c3.id).est_start_deposit, row<Jobcard>("WHERE id = " + c3.id).est_completion_final_payment });
        }

        [Fact]
        public void CashFlowStoresDatesCommentsAndThePlannedDeposit()
        {
            cashFlowCards();
            UiHelper ui = open<CashFlow>("Cash flow", f =>
            {
                search(f, c3.id);
                ((TextBox)field(f, "tbEstStartDate")).Text = "2030-02-03";
                ((TextBox)field(f, "tbEstCompleteDate")).Text = "2030-02-10";
                ((RichTextBox)field(f, "tbComments")).Text = "call first";
                ((TextBox)field(f, "tbStartDeposit")).Text = "-5";
                call(f, "btnSave_Click");
                // The empty start date proves the rejected save wrote none of the fields.
                Assert.Equal("", row<Jobcard>("WHERE id = " + c3.id).est_start_date);
                ((TextBox)field(f, "tbStartDeposit")).Text = "1000";
                call(f, "btnSave_Click");
                call(f, "tbStartDeposit_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                // The double-click is expected to open nud_deposit already holding 2000.
                NumericUpDown deposit = (NumericUpDown)field(f, "nud_deposit");
                Assert.Equal(2000m, deposit.Value);
                deposit.Value = 1500;
                // Return in the numeric box stores 1500 as deposit; the test then expects the
                // final payment to be 2500, so the two still sum to the 4000 due.
                call(f, "nud_deposit_KeyDown", null, new KeyEventArgs(Keys.Return));
            }, DialogResult.OK);
            Assert.Contains("Please eneter a numeric for deposit and/or final payment", ui.All);
            Assert.Contains("Saved", ui.All);
            Jobcard three = row<Jobcard>("WHERE id = " + c3.id);
            Assert.Equal(new object[] { "2030-02-03", "2030-02-10", "call first", 1500.0, 2500.0 },
                new object[] { three.est_start_date, three.est_completion_date, three.cash_flow_comments, three.est_start_deposit, three.est_completion_final_payment });
        }

        [Fact]
        public void CashFlowPrintsTheWeekToExcel()
        {
            cashFlowCards();
            open<CashFlow>("Cash flow", f =>
            {
                day(f, 9);
                call(f, "btnPrint_Click");
            });
            // The workbook text written when the sheet is made visible, read by pattern from
            // outDir.
            string sheet = take("excel-visible*.tsv");
            Assert.Contains("Cash Flow", sheet);
            // The sheet is expected to be dated by the week's Monday, 7 Jan, not by the chosen
            // Wednesday.
            Assert.Contains("Date: 2030-01-07", sheet);
            Assert.Contains("RV" + c1.id, sheet);
            Assert.Contains("RV" + c2.id, sheet);
            // c3 has no dates yet is expected on the printed week.
            Assert.Contains("RV" + c3.id, sheet);
        }

        // ---- Pay sales rep ----

        private Jobcard paidOrder()
        {
            // A fully paid order, with nothing due and 50000 paid, is what the pay list offers for
            // commission: 4000 here.
            return card(c => { c.payment_due = 0; c.payment_made = 50000; c.total_com = 4000; c.sale_price = 50000; c.contract_price = 50000; });
        }

        private static void payChecked(PaySalesRep f, int rows = 1)
        {
            // listView1 holds the orders that can be paid; rows gives how many the test expects
            // before all are checked.
            ListView l1 = list(f, "listView1");
            Assert.Equal(rows, l1.Items.Count);
            foreach (ListViewItem item in l1.Items)
                item.Checked = true;
            call(f, "btnPay_Click");
        }

        [Fact]
        public void PaySalesRepPaysCommissionOnPaidOrders()
        {
            Jobcard p = paidOrder(), q = paidOrder();
            open<PaySalesRep>("Pay sales rep", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                // Both paid orders are listed; the first item is p, the first saved.
                Assert.Equal("RV" + p.id, list(f, "listView1").Items[0].Text);
                payChecked(f, 2);
                // Paid orders leave the list once paid.
                Assert.Empty(list(f, "listView1").Items);
            });
            Sales_Rep_Payments pay = row<Sales_Rep_Payments>("WHERE jobcard = " + p.id);
            // Each payment row stores the commission as text with two decimals and no advance.
            Assert.Equal(new object[] { rep.id, "4000.00", "0.00", today }, new object[] { pay.sr_id, pay.amount, pay.advanced, pay.date_paid });
            Assert.Equal("4000.00", row<Sales_Rep_Payments>("WHERE jobcard = " + q.id).amount);
            Jobcard paid = row<Jobcard>("WHERE id = " + p.id);
            // Paying commission also marks petrol paid, and the second order is marked too.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { paid.sales_rep_invoiced, paid.petrol_paid, row<Jobcard>("WHERE id = " + q.id).sales_rep_invoiced });
            Assert.Contains("SALES REP PAID ON JOB BY admin " + today, paid.comment);
            string pdf = take("*Monthly invoice *.pdf");
            Assert.Contains("(COMMISSION)Sales Rep: Sam Rep", pdf);
            // The monthly invoice totals both commissions: 4000 plus 4000 gives R8000.00.
            Assert.Contains("TOTAL:\tR8000.00", pdf);
        }

        [Fact]
        public void PaySalesRepTakesPaidPetrolOffOncePerOrder()
        {
            // petrol_paid is already 1, so both petrol lines, 150 and 50, are expected to be taken
            // off the commission.
            Jobcard p = card(c => { c.payment_due = 0; c.payment_made = 50000; c.total_com = 4000; c.sale_price = 50000; c.contract_price = 50000; c.petrol_paid = 1; });
            connect.save(new Jobs { deleted = "no", order = p.id, stock_code = "PETROL", petrol_amount = 150 });
            connect.save(new Jobs { deleted = "no", order = p.id, stock_code = "PETROL", petrol_amount = 50 });
            open<PaySalesRep>("Pay sales rep", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                payChecked(f);
            });
            // 4000 less 150 and 50 leaves 3800.
            Assert.Equal("3800.00", row<Sales_Rep_Payments>("WHERE jobcard = " + p.id).amount);
            Assert.Contains("TOTAL:\tR3800.00", take("*Monthly invoice *.pdf"));
        }

        [Fact]
        public void PaySalesRepPaysPetrolOnly()
        {
            // An order still owing 3000, so only its petrol can be paid.
            Jobcard p = card(c => { c.payment_due = 3000; c.payment_made = 1000; c.total_com = 2000; c.sale_price = 20000; });
            connect.save(new Jobs { deleted = "no", order = p.id, stock_code = "PETROL", petrol_amount = 150 });
            open<PaySalesRep>("Pay sales rep", f =>
            {
                ((CheckBox)field(f, "cbPayOnlyPetrol")).Checked = true;
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                payChecked(f);
            });
            Jobcard paid = row<Jobcard>("WHERE id = " + p.id);
            Assert.Equal(new object[] { 1, today, 0 }, new object[] { paid.petrol_paid, paid.petrol_paid_date, paid.sales_rep_invoiced });
            Assert.Contains("PETROL PAID ON JOB BY admin", paid.comment);
            // Paying petrol only writes no Sales_Rep_Payments row, and sales_rep_invoiced stays 0.
            Assert.Empty(connect.retrieveAll(new Sales_Rep_Payments(), ""));
            string pdf = take("*Monthly invoice *.pdf");
            Assert.Contains("(PETROL)Sales Rep: Sam Rep", pdf);
            Assert.Contains("R150.00", pdf);
        }

        [Fact]
        public void PaySalesRepAdvancesOnAnOrderStillOwing()
        {
            // Still owing 2000, so the order is in listView2, the orders that can take an advance.
            Jobcard p = card(c => { c.payment_due = 2000; c.total_com = 3000; c.sale_price = 30000; });
            UiHelper ui = open<PaySalesRep>("Pay sales rep", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                list(f, "listView2").Items[0].Selected = true;
                // The AdvancePay dialog is answered with 1000 by the amounts predicate passed
                // below; the order then moves to listView1 with that amount.
                call(f, "btnAdvancePay_Click");
                Assert.Empty(list(f, "listView2").Items);
                Assert.Equal(new[] { "RV" + p.id, "1000" }, cells(list(f, "listView1").Items[0]).Take(2));
                // A second advance on the same order is expected to be refused with the "Advance
                // already added" message, which the OK answer closes.
                f.advancepay(500.0, list(f, "listView1").Items[0].Tag);
                payChecked(f);
            }, amounts<AdvancePay>(1000), DialogResult.OK);
            Assert.Contains("Advance already added", ui.All);
            Jobcard advanced = row<Jobcard>("WHERE id = " + p.id);
            Assert.Equal(new object[] { 1000.0, 0 }, new object[] { advanced.advanced, advanced.sales_rep_invoiced });
            Assert.Contains("ADVANCE PAID ON JOB BY admin", advanced.comment);
            Sales_Rep_Payments pay = row<Sales_Rep_Payments>("");
            // An advance-only payment is stored with an empty amount and the advance in advanced.
            Assert.Equal(new[] { "", "1000.00" }, new[] { pay.amount, pay.advanced });
            Assert.Contains("TOTAL:\tR1000.00", take("*Monthly invoice *.pdf"));
        }

        [Fact]
        public void PaySalesRepGivesAGeneralAdvance()
        {
            open<PaySalesRep>("Pay sales rep", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                call(f, "btnGeneralAdvance_Click");
                ListViewItem item = list(f, "listView1").Items.Cast<ListViewItem>().Single();
                // A general advance is listed as one item labelled ADVANCE with the amount
                // entered, already checked.
                Assert.Equal(new[] { "ADVANCE", "800" }, cells(item));
                Assert.True(item.Checked);
                call(f, "btnPay_Click");
                // After paying, listView3 is expected to hold the new advance.
                Assert.Single(list(f, "listView3").Items);
            }, amounts<Advance>(800));
            General_Advance adv = row<General_Advance>("");
            // The new advance row has nothing returned yet and an empty history.
            Assert.Equal(new object[] { rep.id, 800.0, 0.0, today, "" }, new object[] { adv.employee, adv.amount, adv.advance_returned, adv.date_paid, adv.history });
            Assert.Contains("OWE: R800 PAID: R0", take("*Monthly invoice *.pdf"));
        }

        [Fact]
        public void PaySalesRepDeductsAdvanceRepaymentsUpToThePayment()
        {
            // An advance of 5000 already owed, from which part can be taken off this payment.
            General_Advance adv = (General_Advance)connect.save(new General_Advance { deleted = "no", employee = rep.id, amount = 5000, date_paid = "2024-01-01", history = "" });
            paidOrder();
            UiHelper ui = open<PaySalesRep>("Pay sales rep", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                // Yes agrees to deduct; 4500 is more than the 4000 payment and is refused with a
                // message that OK closes, and 600 is then accepted.
                payChecked(f);
            }, amounts<EnterPaybackAmount>(4500, 600), DialogResult.Yes, DialogResult.OK);
            Assert.Contains("Amount to deduct cannot be more than the total payment", ui.All);
            General_Advance repaid = row<General_Advance>("WHERE id = " + adv.id);
            // The repayment is added to advance_returned and logged in history as the date, the
            // amount and a colon.
            Assert.Equal(new object[] { 600.0, today + " R600:" }, new object[] { repaid.advance_returned, repaid.history });
            string pdf = take("*Monthly invoice *.pdf");
            Assert.Contains("GENERAL ADVANCE Payment\t\t-R600\tOWE: R5000 PAID: R600", pdf);
            // 4000 commission less the 600 repayment gives R3400.00.
            Assert.Contains("TOTAL:\tR3400.00", pdf);
        }

        private Jobcard overrideOrder(string streetType)
        {
            // Both percent fields are set to 3, with an override of 3000 on a 60000 sale.
            return card(c => { c.allocated_to_employee_id = rep.id; c.payment_due = 0; c.override_amount = 3000; c.override_percent = 3; c.overide_percent = 3; c.street_type = streetType; c.sale_price = 60000; });
        }

        [Fact]
        public void PayOverridePaysInFullOrAtAChangedPercent()
        {
            Jobcard o1 = overrideOrder("Residential");
            Jobcard o2 = overrideOrder("Residential");
            UiHelper ui = open<PaySalesRep>("Pay override", f =>
            {
                Assert.Equal("Pay Override", f.Text);
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                list(f, "listView1").Items[0].Checked = true;
                // The first checked order is paid at the full 3000 and 3%.
                call(f, "btnPay_Click");
                // The Change Percent button is expected to show nudPercent; the second order is
                // then paid at 2%.
                call(f, "btnChangePercent_Click");
                ((NumericUpDown)field(f, "nudPercent")).Value = 2;
                payChecked(f);
            }, DialogResult.Yes, DialogResult.Yes, DialogResult.OK);
            // 3000 at 3% scaled to 2% gives 3000 times 2 over 3, which is 2000.
            Assert.Contains("Paying R2000.00\nAdjusted from R3000.00", ui.All);
            Jobcard full = row<Jobcard>("WHERE id = " + o1.id), changed = row<Jobcard>("WHERE id = " + o2.id);
            Assert.Equal(new object[] { 1, 3000.0, 3, today }, new object[] { full.override_paid, full.override_paid_amount, full.override_paid_percent, full.override_paid_date });
            Assert.Equal(new object[] { 1, 2000.0, 2 }, new object[] { changed.override_paid, changed.override_paid_amount, changed.override_paid_percent });
            Assert.Contains("OVERRIDE PAID ON JOB BY admin", changed.comment);
            string pdf = take("*Monthly invoice *.pdf");
            Assert.Contains("(OVERRIDE)Sales Rep: Sam Rep", pdf);
            // The invoice covers the last payment only: R2000.00.
            Assert.Contains("TOTAL:\tR2000.00", pdf);
        }

        [Fact]
        public void PayOverrideRefusesAHigherPercentAndResidentialWithCommercial()
        {
            overrideOrder("Residential");
            overrideOrder("Commercial");
            UiHelper ui = open<PaySalesRep>("Pay override", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                call(f, "btnChangePercent_Click");
                ((NumericUpDown)field(f, "nudPercent")).Value = 4;
                // 4% is above the 3% allowed, so the payment is refused.
                payChecked(f, 2);
                ((NumericUpDown)field(f, "nudPercent")).Value = 2;
                // 2% passes the percent check, but mixing the residential order with the
                // commercial one is refused.
                payChecked(f, 2);
            }, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.OK);
            Assert.Contains("% change cannot be greater that maximum allowed", ui.All);
            Assert.Contains("You cannot pay residential jobs with commercial jobs", ui.All);
            // Neither refusal marks any order as override paid.
            Assert.Empty(connect.retrieveAll(new Jobcard(), "WHERE override_paid = 1"));
        }

        [Fact]
        public void PaySalesRepReprintsADaysHistory()
        {
            Jobcard p = paidOrder();
            connect.save(new Sales_Rep_Payments { deleted = "no", sr_id = rep.id, jobcard = p.id, amount = "4000.00", advanced = "500.00", date_paid = today });
            // A payment that carries only an advance is stored with an empty amount.
            connect.save(new Sales_Rep_Payments { deleted = "no", sr_id = rep.id, jobcard = p.id, amount = "", advanced = "300.00", date_paid = today });
            UiHelper ui = open<PaySalesRep>("Pay sales rep", f =>
            {
                // Clicked before any rep is chosen, to raise the "No Sales rep selected" message.
                call(f, "btnPrintHist_Click");
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                call(f, "btnPrintHist_Click");
            });
            Assert.Contains("No Sales rep selected", ui.All);
            string pdf = take("*Monthly invoice *.pdf");
            Assert.Contains("RV" + p.id + "\tMr, Al Smith\tR4000.00\tR500.00 - ", pdf);
            // The payment with an empty amount is expected to print as R0.00.
            Assert.Contains("RV" + p.id + "\tMr, Al Smith\tR0.00\tR300.00 - ", pdf);
            Assert.Contains("TOTAL:\tR4300.00 - R500(ADVANCED) = R3800.00", pdf);
        }

        [Fact]
        public void PaySalesRepOpensAnOrderFromTheList()
        {
            Jobcard p = paidOrder();
            RaldeVikCache.getCache().RaldeVikWrapper.refresh();
            int opened = 0;
            open<PaySalesRep>("Pay sales rep", f =>
            {
                choose((ComboBox)field(f, "comboBox1"), "Sam Rep");
                list(f, "listView1").Items[0].Selected = true;
                call(f, "item_Click");
                // Opening an order from the list leaves the list as it was.
                Assert.Single(list(f, "listView1").Items);
            }, on<OrderWindow>(w => opened = ((Jobcard)field(w, "order")).id));
            Assert.Equal(p.id, opened);
        }

        // ---- Pay builder ----

        private Jobcard b1, b2;

        /// <summary>
        /// Bob builds b1 (1000 labour on 20 m2, less 2 loads of sand at 100) and b2 (600 labour).
        /// </summary>
        private void builderCards()
        {
            // builders holds employee ids, each ending in a semicolon.
            b1 = card(c => { c.builders = bob.id + ";"; c.surname = "Bee"; });
            // 1000 labour on 20 units; 20 is expected as sqm in the payment record.
            connect.save(new Jobs { deleted = "no", order = b1.id, stock_code = "CB60C", rands_labour = 1000, quantity = 20 });
            // Two loads at 100 take 200 off the labour, leaving 800 owing.
            connect.save(new Sand { deleted = "no", jobcard = b1.id, price = 100, load = 2 });
            b2 = card(c => { c.builders = bob.id + ";"; c.surname = "Cee"; });
            connect.save(new Jobs { deleted = "no", order = b2.id, stock_code = "BV80G", rands_labour = 600, quantity = 10 });
        }

        private static void chooseBob(Form f)
        {
            choose((ComboBox)field(f, "cbBuilder"), "Bob Builder");
        }

        /// <summary>Right-clicks payment row index and, while its menu is up, clicks entry item.</summary>
        private static void menu(Form f, int index, int item)
        {
            ListView l3 = list(f, "listView3");
            l3.SelectedItems.Clear();
            l3.Items[index].Selected = true;
            ContextMenu menu = (ContextMenu)field(f, "menu");
            // The right-click handler shows the menu and returns only after it closes, so the tick
            // closes it from inside that wait.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Mono's menu loop runs until its window (the internal field Wnd) is hidden.
                    timer.Stop();
                    ((Control)typeof(Menu).GetField("Wnd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu)).Hide();
                    // The entry is clicked after the menu window is hidden, so the menu loop ends
                    // and the handler's own code runs.
                    menu.MenuItems[item].PerformClick();
                };
                timer.Start();
                // The right-click at 5,5 opens the menu for the row selected above.
                call(f, "listView3_MouseClick", null, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            }
        }

        [Fact]
        public void PayBuilderLoadsTheOpenJobsAndTheirPaymentRecords()
        {
            builderCards();
            Jobcard b3 = card(c => { c.surname = "Dee"; });
            // An extra job on a card Bob is not listed on is allocated to him directly and shows
            // as "EA " plus the order id.
            Jobs extra = (Jobs)connect.save(new Jobs { deleted = "no", order = b3.id, stock_code = "KERB", rands_labour = 400, quantity = 5, allocated_to = bob.id });
            open<RaldeVik.Financials.PayBuilder>("Pay builder", f =>
            {
                chooseBob(f);
                // Cards first, in id order, then the extra job.
                Assert.Equal(new[] { "RV" + b1.id, "RV" + b2.id, "EA " + b3.id }, list(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text));
                // The columns are order, owing 800, paid 0, still owing 800 and an empty payment.
                Assert.Equal(new[] { "RV" + b1.id, "800", "0", "800", "" }, cells(list(f, "listView3").Items[0]));
                Assert.Equal(3, list(f, "listView3").Items.Count);
                // 800 plus 600 plus the extra 400 gives 1800.
                Assert.Equal("1800", text(f, "textBox1"));
                list(f, "listView1").Items[0].Selected = true;
                // The job line shows stock code, quantity and labour; sand shows loads and its
                // cost as a negative.
                Assert.Equal(new[] { "CB60C 20 1000", "SAND 2 -200" }, list(f, "listView2").Items.Cast<ListViewItem>().Select(i => string.Join(" ", cells(i))));
                // A third load is added while the form is open, and reloading the builder picks it
                // up: 1000 less 300 gives 700.
                connect.save(new Sand { deleted = "no", jobcard = b1.id, price = 100, load = 1 });
                call(f, "cbBuilder_SelectedIndexChanged");
                Assert.Equal(new[] { "RV" + b1.id, "700", "0", "700", "" }, cells(list(f, "listView3").Items[0]));
            });
            Builder_Payments one = row<Builder_Payments>("WHERE `order` = " + b1.id);
            // The saved record for b1 holds 700 owing, 700 labour after sand, 300 sand, 20 sqm and
            // nothing paid.
            Assert.Equal(new[] { 700.0, 700.0, 300.0, 20.0, 0.0 }, new[] { one.owing, one.total_labour, one.sand, one.sqm, one.payment });
            Assert.Equal(600.0, row<Builder_Payments>("WHERE `order` = " + b2.id).owing);
            // The extra job gets its own record, keyed by extra_job.
            Assert.Equal(400.0, row<Builder_Payments>("WHERE extra_job = " + extra.id).owing);
        }

        [Fact]
        public void PayBuilderKeepsAnExtraJobsRecordApartFromItsCard()
        {
            builderCards();
            Jobs extra = (Jobs)connect.save(new Jobs { deleted = "no", order = b2.id, stock_code = "KERB", rands_labour = 400, quantity = 5, allocated_to = bob.id });
            // A record saved beforehand for the extra job on b2, which must not be taken for b2's
            // own record.
            connect.save(new Builder_Payments { deleted = "no", order = b2.id, extra_job = extra.id, owing = 400, total_labour = 400 });
            open<RaldeVik.Financials.PayBuilder>("Pay builder", chooseBob);
            Assert.Equal(400.0, row<Builder_Payments>("WHERE extra_job = " + extra.id).owing);
            // b2's own record, with extra_job 0, holds its 600 separately from the extra job's
            // 400.
            Assert.Equal(600.0, row<Builder_Payments>("WHERE extra_job = 0 AND `order` = " + b2.id).owing);
        }

        [Fact]
        public void PayBuilderSetsAPartPaymentPaysInFullAndShowsThePayments()
        {
            builderCards();
            UiHelper ui = open<RaldeVik.Financials.PayBuilder>("Pay builder", f =>
            {
                chooseBob(f);
                // Entry 0 is expected to set a part payment; the first amount, 300, leaves 500
                // owing and checks the row.
                menu(f, 0, 0);
                Assert.Equal(new[] { "RV" + b1.id, "800", "300", "500", "300" }, cells(list(f, "listView3").Items[0]));
                Assert.True(list(f, "listView3").Items[0].Checked);
                // 1400 owing for the two cards less the 300 set gives 1100.
                Assert.Equal("1100", text(f, "textBox1"));
                // 900 is more than b2's 600 owing, and the row is expected to show 600 paid and 0
                // owing.
                menu(f, 1, 0);
                Assert.Equal(new[] { "RV" + b2.id, "600", "600", "0", "600" }, cells(list(f, "listView3").Items[1]));
                // Entry 1 pays b1 in full, 800.
                menu(f, 0, 1);
                Assert.Equal(new[] { "RV" + b1.id, "800", "800", "0", "800" }, cells(list(f, "listView3").Items[0]));
                // Entry 2 shows the row's payment history in a message, which OK closes; nothing
                // has been paid yet, so it reads R0.
                menu(f, 0, 2);
            }, amounts<setBuilderPayment>(300, 900), DialogResult.OK);
            Assert.Contains("DATE:  PAYMENT: R0", ui.All);
        }

        [Fact]
        public void PayBuilderPaysAndMarksFullyPaidOrdersInvoiced()
        {
            builderCards();
            open<RaldeVik.Financials.PayBuilder>("Pay builder", f =>
            {
                chooseBob(f);
                // b1 is paid in full and b2 gets a part payment of 200.
                menu(f, 0, 1);
                menu(f, 1, 0);
                call(f, "btnPay_Click");
                // Only b2 stays listed, with 400 still owing and no payment set.
                Assert.Equal(new[] { "RV" + b2.id, "600", "200", "400", "0" }, cells(list(f, "listView3").Items.Cast<ListViewItem>().Single()));
            }, amounts<setBuilderPayment>(200));
            Builder_Payments one = row<Builder_Payments>("WHERE `order` = " + b1.id), two = row<Builder_Payments>("WHERE `order` = " + b2.id);
            // The full payment is logged in payment_dates as the date, the amount and a semicolon.
            Assert.Equal(new object[] { 800.0, 0.0, today + " R800;" }, new object[] { one.payment, one.owing, one.payment_dates });
            Assert.Equal(new object[] { 200.0, 400.0 }, new object[] { two.payment, two.owing });
            Jobcard paid = row<Jobcard>("WHERE id = " + b1.id);
            Assert.Equal(new object[] { 1, today }, new object[] { paid.builder_invoiced, paid.builder_paid_date });
            Assert.Contains("Builder paid: " + today + " Amount: Paying: R800 excl VAT || Owing: R0 excl VAT", paid.comment);
            // b2 still owes 400, so it is not marked invoiced.
            Assert.Equal(0, row<Jobcard>("WHERE id = " + b2.id).builder_invoiced);
            string pdf = take("*Bulk Bob Builder *.pdf");
            Assert.Contains("Pay Builder: Bob Builder", pdf);
            // The bulk invoice totals 800 plus 200 as R1000.00.
            Assert.Contains("TOTAL: \tR1000.00", pdf);
        }
    }
}
