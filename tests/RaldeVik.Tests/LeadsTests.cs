/*
 * Drives the leads screens through their event handlers against a freshly loaded sample database
 * and checks what ends up in the database, the list and the output folder. The constructor resets
 * the schema, points the app's file location and office output at a per-test temp folder, and
 * seeds a client, an open lead, a completed lead and a deleted one before showing the main window
 * on the Leads tab. Tests invoke private handlers and read controls through the Reflect helpers
 * call and field. Modal forms the handlers open are answered by functions built with on and when.
 * Exceptions thrown inside those functions are gathered in errors, which the tests assert empty.
 */
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Orders;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using LeadForm = RaldeVik.LeadsView.LeadsView;
using static RaldeVik.Tests.Reflect;

namespace RaldeVik.Tests
{
    /// <summary>
    /// The leads screens from the main window's Leads tab: the lead form (new, edit, comment,
    /// client lookup, area/suburb, flags, order, email, PDF, view order) and the counselling panel
    /// (comment, status, follow-up), on db/sample.sql.
    /// </summary>
    public class LeadsTests : IDisposable
    {
        /// <summary>
        /// Used both to seed rows and to read stored rows back for assertions.
        /// </summary>
        private readonly MYSQL_connect connect = new MYSQL_connect();
        /// <summary>
        /// A unique folder per test instance keeps the files one test writes out of another test's
        /// Directory.GetFiles checks; Dispose deletes it.
        /// </summary>
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "leads-" + Guid.NewGuid().ToString("N"));
        private readonly Form1 main;
        private readonly Client smith;
        private readonly Leads open;
        private readonly Leads done;
        /// <summary>
        /// Filled by UiHelper.Later with exceptions from handlers run on dialogs, so a failed
        /// assertion inside a dialog still fails the test.
        /// </summary>
        private readonly List<Exception> errors = new List<Exception>();

        public LeadsTests()
        {
            TestDb.Reset();
            // The glob update runs in the same batch after the sample script and gives
            // file_locations a trailing slash, so files the app writes under it land in outDir.
            TestDb.Execute("USE `" + TestDb.Name + "`; " + File.ReadAllText(Path.Combine(TestDb.Root, "db", "sample.sql"))
                + " UPDATE glob SET file_locations = '" + outDir + "/';");
            Directory.CreateDirectory(outDir);
            // The email test reads outlook-mail-*.txt files from outDir, and the PDF test searches
            // outDir for the lead sheet.
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", outDir);
            // save returns the stored object, and the cast gives access to its generated id for
            // linking the lead and for later queries.
            smith = (Client)connect.save(new Client { deleted = "no", title = "Mr", name = "John", surname = "Smith", telc = "0821234567", area = "North", suburb = "Sandton" });
            open = (Leads)connect.save(new Leads { deleted = "no", title = "Mr", first_names = "John", surname = "Smith", client = smith.id, allocated_to = "", lead_source = "Referral", hear_about_us = 1, suburb = "North", town = "Sandton", loaded_by = "admin", comment = "" });
            // A deleted source whose name the new-lead test types into the source box.
            connect.save(new Hear_about_us { deleted = "yes", name = "Radio" });
            // A completed lead, which the list still shows, as the first assertion of the new-lead
            // test expects.
            done = (Leads)connect.save(new Leads { deleted = "no", surname = "Done", complete = 1 });
            // A deleted lead, absent from that expected list.
            connect.save(new Leads { deleted = "yes", surname = "Gone" });
            // Initialized with the admin employee before the main form is built; the tests expect
            // "admin" as loaded_by and in comment prefixes.
            RaldeVikCache.getCache().initialize((Employee)connect.retrieveAll(new Employee(), "WHERE employee_name = 'admin'")[0]);
            main = new Form1();
            main.Show();
            main.tabControl1.SelectedTab = main.tabControl1.TabPages["tabLeads"];
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(outDir, true);
        }

        /// <summary>
        /// Answers every message box with Yes. The first handler that takes a new modal form runs on
        /// it from the form's own message loop (so the dialogs it opens are answered too), and the
        /// form is closed afterwards if it is still open.
        /// </summary>
        private UiHelper on(params Func<Form, Action>[] handlers)
        {
            // Remembers forms already handed to a handler, so later calls for the same form return
            // true without running the handler again.
            HashSet<Form> taken = new HashSet<Form>();
            return new UiHelper(f =>
            {
                if (taken.Contains(f))
                    return true;
                foreach (Func<Form, Action> h in handlers)
                {
                    // A handler returns null for forms it does not handle, and the first non-null
                    // one wins, so the order of handlers decides which one runs on a form.
                    Action act = h(f);
                    if (act == null)
                        continue;
                    taken.Add(f);
                    // Runs act later on the form's own message loop and collects any exception
                    // into errors.
                    UiHelper.Later(f, act, errors);
                    return true;
                }
                // No handler matched, so the form is not claimed here.
                return false;
            }, DialogResult.Yes);
        }

        private static Func<Form, Action> when<T>(Action<T> act) where T : Form
        {
            // Matches only forms of type T; any other form gets null, so the next handler is
            // tried.
            return f => f is T ? (Action)(() => act((T)f)) : null;
        }

        /// <summary>Selects a lead in the Leads tab list (the panel loads it).</summary>
        private void select(int id)
        {
            // Every item is assigned, so only the item whose Tag is the lead with this id stays
            // selected.
            foreach (ListViewItem item in main.lvLeads.Items)
                item.Selected = ((Leads)item.Tag).id == id;
        }

        /// <summary>
        /// Runs the Form1 handler that opens a lead form (double-click or New lead) with act on that
        /// form and the other handlers on the dialogs it opens; returns the messages shown.
        /// </summary>
        private string run(string handler, Action<LeadForm> act, params Func<Form, Action>[] more)
        {
            List<Func<Form, Action>> handlers = new List<Func<Form, Action>>(more);
            // The lead form handler goes last, so each handler in more gets the first chance at
            // every form.
            handlers.Add(when(act));
            using (UiHelper ui = on(handlers.ToArray()))
            {
                call(main, handler);
                // Checked inside the using block, while the helper is still active, right after
                // the handler returns.
                Assert.Empty(errors);
                // Carriage returns are removed so assertions can use plain \n line breaks.
                return ui.All.Replace("\r", "");
            }
        }

        private string editLead(int id, Action<LeadForm> act, params Func<Form, Action>[] more)
        {
            select(id);
            return run("lvLeads_DoubleClick", act, more);
        }

        private static void set(object form, string control, string text)
        {
            field<Control>(form, control).Text = text;
        }

        private Leads stored(int id)
        {
            // Returns the first row for the id; it throws if the lead does not exist.
            return (Leads)connect.retrieveAll(new Leads(), "WHERE id = " + id)[0];
        }

        private string[] listed()
        {
            List<string> ids = new List<string>();
            foreach (ListViewItem item in main.lvLeads.Items)
                ids.Add(item.Text);
            return ids.ToArray();
        }

        [Fact]
        public void NewLeadIsSavedWithClientAndNewSourceAndListed()
        {
            // Only the open and completed seeded leads are listed, in that order; the deleted one
            // is not.
            Assert.Equal(new[] { open.id.ToString(), done.id.ToString() }, listed());
            string messages = run("newLead_Click", f =>
            {
                // Saving with every field empty produces the "Please enter the following data"
                // message asserted below.
                call(f, "btn_save_Click");
                set(f, "cb_title", "Mrs"); set(f, "tb_name", "Ann"); set(f, "tb_surname", "Botha");
                // An empty source box makes no blank source that a later save would be refused on.
                call(f, "btn_save_Click");
                // A second save with the names filled but the source still empty; the query below
                // checks that no blank-named source was stored.
                call(f, "btn_save_Click");
                Assert.Empty(connect.retrieveAll(new Hear_about_us(), "WHERE name = ''"));
                set(f, "cb_lead_source", "Radio");
                call(f, "btn_save_Click");
                set(f, "cb_lead_source", "Flyer");
                // After the source is refused once, a new name lets the save go through.
                call(f, "btn_save_Click");
            });
            Assert.Contains("Please enter the following data:\nTitle\nName\nSurname", messages);
            // The message must appear exactly once across all saves in this handler.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(messages, "Lead source already exists"));
            Assert.Contains("Created", messages);
            Leads lead = (Leads)connect.retrieveAll(new Leads(), "WHERE surname = 'Botha'")[0];
            Client client = (Client)connect.retrieveAll(new Client(), "WHERE id = " + lead.client)[0];
            Hear_about_us source = (Hear_about_us)connect.retrieveAll(new Hear_about_us(), "WHERE name = 'Flyer'")[0];
            Assert.Equal("Ann", client.name);
            Assert.Equal(source.id, lead.hear_about_us);
            Assert.Equal("admin", lead.loaded_by);
            Assert.Equal("no", lead.deleted);
            // The new lead is appended after the seeded ones.
            Assert.Equal(new[] { open.id.ToString(), done.id.ToString(), lead.id.ToString() }, listed());
        }

        [Fact]
        public void EditedLeadIsUpdatedAndRelisted()
        {
            // Editing the first name also changes the linked client's name, as the third assertion
            // checks.
            string messages = editLead(open.id, f => { set(f, "tb_name", "Johnny"); call(f, "btn_save_Click"); });
            Assert.Contains("Updated", messages);
            Assert.Equal("Johnny", stored(open.id).first_names);
            Assert.Equal("Johnny", ((Client)connect.retrieveAll(new Client(), "WHERE id = " + smith.id)[0]).name);
            // The open lead is the first list item, and its second column shows the name.
            Assert.Contains("Johnny", main.lvLeads.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void LeadCommentIsAddedAndSavedWithTheLead()
        {
            editLead(open.id, f =>
            {
                set(f, "tb_comment", "Call after five");
                call(f, "btn_add_comment_Click");
                // Clicked twice, yet the stored comment has a single line, so the second click
                // must add nothing.
                call(f, "btn_add_comment_Click");
                call(f, "btn_save_Click");
            });
            string comment = stored(open.id).comment;
            // Only the end of the entry is checked: the user in parentheses, the text and a
            // newline.
            Assert.EndsWith(" - (admin ) : Call after five" + Environment.NewLine, comment);
            Assert.Single(comment.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void ClientFoundBySurnameFillsTheNewLead()
        {
            // A surname with no match must give "Not found" without offering to create a client; a
            // partial surname opens the client picker, whose handler below picks its first row.
            string messages = run("newLead_Click", f =>
            {
                set(f, "tb_surname", "Nobody");
                call(f, "btnsearchsurname_Click");
                set(f, "tb_surname", "Smi");
                call(f, "btnsearchsurname_Click");
                // The cell number comes from the seeded client's record, proving the lookup filled
                // the form.
                Assert.Equal("0821234567", field<TextBox>(f, "tb_tel_cell").Text);
                set(f, "cb_lead_source", "Flyer");
                call(f, "btn_save_Click");
            }, when<LeadsFolder.Client>(picker =>
            {
                field<ListView>(picker, "lvClients").Items[0].Selected = true;
                call(picker, "btnSelect_Click");
            }));
            Assert.Contains("Not found", messages);
            Assert.DoesNotContain("Do you want to create a new client?", messages);
            // This test's lead is the only one saved with the Flyer source.
            Leads lead = (Leads)connect.retrieveAll(new Leads(), "WHERE lead_source = 'Flyer'")[0];
            Assert.Equal(smith.id, lead.client);
            Assert.Equal("John", lead.first_names);
        }

        [Fact]
        public void AreaAndSuburbCompleteAndEndTheAddress()
        {
            run("newLead_Click", f =>
            {
                set(f, "cb_title", "Mrs"); set(f, "tb_name", "Ann"); set(f, "tb_surname", "Botha"); set(f, "cb_lead_source", "Flyer");
                set(f, "cb_suburb", "Sout");
                set(f, "cb_town", "Rose");
                call(f, "btn_save_Click");
            });
            Leads lead = (Leads)connect.retrieveAll(new Leads(), "WHERE surname = 'Botha'")[0];
            Assert.Equal("South", lead.suburb);
            Assert.Equal("Rosettenville", lead.town);
            // The composed address ends with suburb, town and a final line, each separated by
            // Environment.NewLine.
            Assert.EndsWith("South" + Environment.NewLine + "Rosettenville" + Environment.NewLine + "2190", lead.address);
        }

        [Fact]
        public void CouldNotSellNonLeadAndCompanyAreStored()
        {
            editLead(open.id, f =>
            {
                field<CheckBox>(f, "cbCouldNotSell").Checked = true;
                field<CheckBox>(f, "cbNonlead").Checked = true;
                field<CheckBox>(f, "cbIsCompany").Checked = true;
                set(f, "tbCompanyname", "Smith Holdings");
                call(f, "btn_save_Click");
            });
            Leads lead = stored(open.id);
            // The same complete value the counselling panel stores when the same box is checked.
            Assert.Equal(3, lead.complete);
            Assert.Equal(1, lead.non_lead);
            Assert.Equal(1, lead.is_company);
            Assert.Equal("Smith Holdings", lead.company_name);
        }

        [Fact]
        public void CreateOrderChecksFieldsThenSavesTheOrderAndCompletesTheLead()
        {
            select(open.id);
            string messages;
            // The order window handler is listed first. The lead form's first order attempt is
            // expected to fail the email check; after the address and contact fields are set, the
            // second opens the order window, where balance and save are pressed.
            using (UiHelper ui = on(when<OrderWindow>(w => { call(w, "btnbalance_Click"); call(w, "btn_save_Click"); }), when<LeadForm>(f =>
            {
                // Opened by the panel's Create order; its Load already tried to create the order.
                set(f, "cb_allocated_to", "Sally Sales");
                call(f, "btn_createOrder_Click");
                set(f, "tb_tel_cell", "0821234567"); set(f, "tb_number", "12"); set(f, "tb_street", "Main");
                set(f, "cb_street_type", "Residential"); set(f, "cb_home_type", "House");
                set(f, "cb_residential_or_commercial", "ROAD"); set(f, "cb_area_to_pave", "driveway");
                set(f, "tb_email", "john@example.com");
                call(f, "btn_createOrder_Click");
            })))
            {
                // The panel opens the lead form, whose Load already tries to create the order.
                call(main.leadCounseling, "btn_createOrder_Click");
                messages = ui.All;
            }
            Assert.Empty(errors);
            // Produced by that first attempt from Load, before the rep is set in the handler.
            Assert.Contains("Lead not allocated to sales rep", messages);
            Assert.Contains("Email (enter 'NONE' or valid email address)", messages);
            // Assert.Single proves the failed attempts stored no order.
            Jobcard order = (Jobcard)Assert.Single(connect.retrieveAll(new Jobcard(), "WHERE lead = " + open.id));
            Assert.Equal("Smith", order.surname);
            Assert.Equal(1, stored(open.id).complete);
            // The converted lead stays listed, and the panel shows it as converted.
            Assert.Contains(open.id.ToString(), listed());
            // After conversion the panel disables its Create order button.
            Assert.False(field<Button>(main.leadCounseling, "btn_createOrder").Enabled);
        }

        [Fact]
        public void EmailToSalesRepIsWrittenThroughOutlook()
        {
            string messages = editLead(open.id, f =>
            {
                // Clicked first with no rep chosen, giving the "No sales rep selected" message.
                call(f, "btnEmailLead_Click");
                set(f, "cb_allocated_to", "Sally Sales");
                call(f, "btnEmailLead_Click");
            });
            Assert.Contains("No sales rep selected", messages);
            // Exactly one mail file, so the refused click wrote nothing.
            string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(outDir, "outlook-mail-*.txt")));
            Assert.Contains("sally@example.com", mail);
            Assert.Contains("Lead# " + open.id, mail);
            Assert.Contains("Customer: Mr John Smith", mail);
        }

        [Fact]
        public void PrintToPdfWritesTheLeadSheetOfASavedLead()
        {
            // A new, unsaved lead has no id yet, so printing is refused.
            Assert.Contains("Please save lead first as lead needs a number", run("newLead_Click", f => call(f, "btnPrintToPDF_Click")));
            editLead(open.id, f => call(f, "btnPrintToPDF_Click"));
            // Searched in all subfolders of outDir, where file_locations points.
            string pdf = Assert.Single(Directory.GetFiles(outDir, "*Lead " + open.id + ".pdf", SearchOption.AllDirectories));
            Assert.Contains("Customer: Mr John Smith", File.ReadAllText(pdf));
        }

        [Fact]
        public void ViewOrderOpensTheLeadsOrder()
        {
            select(open.id);
            // No handlers; message boxes are answered OK.
            using (UiHelper ui = new UiHelper(DialogResult.OK))
            {
                call(main.leadCounseling, "button1_Click");
                Assert.Contains("No Order", ui.All);
            }
            // A converted lead is listed; its order opens from the panel and from the lead form.
            Jobcard order = (Jobcard)connect.save(new Jobcard { deleted = "no", lead = done.id, surname = "Done" });
            select(done.id);
            List<int> shown = new List<int>();
            // Records the id of the order each opened order window holds.
            Func<Form, Action> window = when<OrderWindow>(w => shown.Add(field<Jobcard>(w, "order").id));
            using (on(window))
                call(main.leadCounseling, "button1_Click");
            // The window handler is passed as an extra, so it runs on the order window opened from
            // the lead form.
            editLead(done.id, f => call(f, "button1_Click"), window);
            Assert.Equal(new[] { order.id, order.id }, shown.ToArray());
        }

        [Fact]
        public void CounsellingCommentIsSavedAtOnce()
        {
            select(open.id);
            set(main.leadCounseling, "tb_comment", "Wants grey cobbles");
            call(main.leadCounseling, "btn_add_comment_Click");
            Assert.EndsWith(" - (admin ) : Wants grey cobbles" + Environment.NewLine, stored(open.id).comment);
        }

        [Fact]
        public void CounsellingStatusIsSaved()
        {
            select(open.id);
            field<CheckBox>(main.leadCounseling, "cbCouldNotSell").Checked = true;
            field<CheckBox>(main.leadCounseling, "cbNonlead").Checked = true;
            set(main.leadCounseling, "cb_allocated_to", "Sally Sales");
            // The panel's Save reports "Saved" in a message box answered OK.
            using (UiHelper ui = new UiHelper(DialogResult.OK))
            {
                call(main.leadCounseling, "btnSave_Click");
                Assert.Contains("Saved", ui.All);
            }
            Leads lead = stored(open.id);
            Assert.Equal(3, lead.complete);
            Assert.Equal(1, lead.non_lead);
            Assert.Equal("Sally Sales", lead.allocated_to);
        }

        [Fact]
        public void FollowUpDateIsSetAndCancelled()
        {
            select(open.id);
            // The stored text below shows the chosen date and time saved in year-month-day
            // hours:minutes form.
            using (on(when<LeadsFolder.FollowUpDate>(d => { field<DateTimePicker>(d, "dtp_appointment_date").Value = new DateTime(2030, 5, 6, 14, 30, 0); call(d, "btnSave_Click"); })))
                call(main.leadCounseling, "btnFollowUp_Click");
            Assert.Equal("2030-05-06 14:30", stored(open.id).follow_up_date);

            // Checking the cancel box and saving stores an empty follow-up date.
            using (on(when<LeadsFolder.FollowUpDate>(d => { field<CheckBox>(d, "cbCancelFollowUp").Checked = true; call(d, "btnSave_Click"); })))
                call(main.leadCounseling, "btnFollowUp_Click");
            Assert.Equal("", stored(open.id).follow_up_date);
            // Covers exceptions from both follow-up dialogs.
            Assert.Empty(errors);
        }
    }
}
