using RaldeVik.Cache;
using RaldeVik.LeadsFolder;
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

namespace RaldeVik.Tests
{
    /// <summary>
    /// The leads screens from the main window's Leads tab: the lead form (new, edit, comment,
    /// client lookup, area/suburb, flags, order, email, PDF, view order) and the counselling panel
    /// (comment, status, follow-up), on db/sample.sql.
    /// </summary>
    public class LeadsTests : IDisposable
    {
        private readonly MYSQL_connect connect = new MYSQL_connect();
        private readonly string outDir = Path.Combine(Path.GetTempPath(), "leads-" + Guid.NewGuid().ToString("N"));
        private readonly Form1 main;
        private readonly Client smith;
        private readonly Leads open;
        private Exception error;

        public LeadsTests()
        {
            TestDb.Reset();
            TestDb.Execute("USE `" + TestDb.Name + "`; " + File.ReadAllText(Path.Combine(TestDb.Root, "db", "sample.sql"))
                + " UPDATE glob SET file_locations = '" + outDir + "/';");
            Directory.CreateDirectory(outDir);
            Environment.SetEnvironmentVariable("RALDEVIK_OFFICE_OUT", outDir);
            smith = (Client)connect.save(new Client { deleted = "no", title = "Mr", name = "John", surname = "Smith", telc = "0821234567", area = "North", suburb = "Sandton" });
            open = (Leads)connect.save(new Leads { deleted = "no", title = "Mr", first_names = "John", surname = "Smith", client = smith.id, allocated_to = "Sally Sales", lead_source = "Referral", hear_about_us = 1, suburb = "North", town = "Sandton", loaded_by = "admin", comment = "" });
            connect.save(new Leads { deleted = "no", surname = "Done", complete = 1 });
            RaldeVikCache.getCache().initialize((Employee)connect.retrieveAll(new Employee(), "WHERE employee_name = 'admin'")[0]);
            main = new Form1();
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(outDir, true);
        }

        private static T field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Answers every message box with Yes. Each handler is offered every new modal form; the
        /// one that takes it (returns true) runs on it once, and the form is closed afterwards if it
        /// is still open.
        /// </summary>
        private UiHelper on(params Func<Form, bool>[] handlers)
        {
            HashSet<Form> running = new HashSet<Form>();
            HashSet<Form> done = new HashSet<Form>();
            return new UiHelper(f =>
            {
                if (running.Contains(f))
                    return true;
                if (!done.Contains(f))
                {
                    running.Add(f);
                    bool mine = false;
                    try
                    {
                        foreach (Func<Form, bool> h in handlers)
                            mine = mine || h(f);
                    }
                    catch (Exception e) { error = error ?? e; mine = true; }
                    running.Remove(f);
                    if (!mine)
                        return false;
                    done.Add(f);
                }
                if (f.Visible)
                    f.Close();
                return true;
            }, DialogResult.Yes);
        }

        private static Func<Form, bool> when<T>(Action<T> act) where T : Form
        {
            return f =>
            {
                if (!(f is T))
                    return false;
                act((T)f);
                return true;
            };
        }

        /// <summary>Selects a lead in the Leads tab list (the panel loads it).</summary>
        private void select(int id)
        {
            foreach (ListViewItem item in main.lvLeads.Items)
                item.Selected = ((Leads)item.Tag).id == id;
        }

        /// <summary>Opens the selected lead's form by double-click and runs act on it.</summary>
        private string editLead(int id, Action<LeadForm> act)
        {
            select(id);
            using (UiHelper ui = on(act))
            {
                click(main, "lvLeads_DoubleClick");
                Assert.Null(error);
                return ui.All;
            }
        }

        private static void set(object form, string control, string text)
        {
            field<Control>(form, control).Text = text;
        }

        private Leads stored(int id)
        {
            return (Leads)connect.retrieveAll(new Leads(), "WHERE id = " + id)[0];
        }

        [Fact]
        public void NewLeadIsSavedWithClientAndNewSourceAndListed()
        {
            Assert.Equal(new[] { open.id.ToString() }, listed());
            string messages;
            using (UiHelper ui = on<LeadForm>(f =>
            {
                click(f, "btn_save_Click");
                set(f, "cb_title", "Mrs"); set(f, "tb_name", "Ann"); set(f, "tb_surname", "Botha");
                set(f, "cb_lead_source", "referral");
                click(f, "btn_save_Click");
                set(f, "cb_lead_source", "Flyer");
                click(f, "btn_save_Click");
            }))
            {
                click(main, "newLead_Click");
                messages = ui.All;
            }
            Assert.Null(error);
            Assert.Contains("Please enter the following data:\nTitle\nName\nSurname", messages.Replace("\r", ""));
            Assert.Contains("Lead source already exists", messages);
            Assert.Contains("Created", messages);
            Leads lead = (Leads)connect.retrieveAll(new Leads(), "WHERE surname = 'Botha'")[0];
            Client client = (Client)connect.retrieveAll(new Client(), "WHERE id = " + lead.client)[0];
            Hear_about_us source = (Hear_about_us)connect.retrieveAll(new Hear_about_us(), "WHERE name = 'Flyer'")[0];
            Assert.Equal("Ann", client.name);
            Assert.Equal(source.id, lead.hear_about_us);
            Assert.Equal("admin", lead.loaded_by);
            Assert.Equal("no", lead.deleted);
            Assert.Equal(new[] { open.id.ToString(), lead.id.ToString() }, listed());
        }

        private string[] listed()
        {
            List<string> ids = new List<string>();
            foreach (ListViewItem item in main.lvLeads.Items)
                ids.Add(item.Text);
            return ids.ToArray();
        }

        [Fact]
        public void EditedLeadIsUpdatedAndRelisted()
        {
            string messages = editLead(open.id, f => { set(f, "tb_name", "Johnny"); click(f, "btn_save_Click"); });
            Assert.Contains("Updated", messages);
            Assert.Equal("Johnny", stored(open.id).first_names);
            Assert.Equal("Johnny", ((Client)connect.retrieveAll(new Client(), "WHERE id = " + smith.id)[0]).name);
            Assert.Contains("Johnny", main.lvLeads.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void LeadCommentIsAddedAndSavedWithTheLead()
        {
            editLead(open.id, f =>
            {
                set(f, "tb_comment", "Call after five");
                click(f, "btn_add_comment_Click");
                click(f, "btn_add_comment_Click");
                click(f, "btn_save_Click");
            });
            string comment = stored(open.id).comment;
            Assert.EndsWith(" - (admin ) : Call after five" + Environment.NewLine, comment);
            Assert.Single(comment.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void ClientFoundBySurnameFillsTheNewLead()
        {
            string messages;
            using (UiHelper ui = on<LeadForm>(f =>
            {
                set(f, "tb_surname", "Nobody");
                click(f, "btnsearchsurname_Click");
                set(f, "tb_surname", "Smi");
                click(f, "btnsearchsurname_Click");
                Assert.Equal("0821234567", field<TextBox>(f, "tb_tel_cell").Text);
                set(f, "cb_lead_source", "Flyer");
                click(f, "btn_save_Click");
            }))
            using (on<LeadsFolder.Client>(picker =>
            {
                field<ListView>(picker, "lvClients").Items[0].Selected = true;
                click(picker, "btnSelect_Click");
            }))
            {
                click(main, "newLead_Click");
                messages = ui.All;
            }
            Assert.Null(error);
            Assert.Contains("Not found", messages);
            Assert.DoesNotContain("Do you want to create a new client?", messages);
            Leads lead = (Leads)connect.retrieveAll(new Leads(), "WHERE lead_source = 'Flyer'")[0];
            Assert.Equal(smith.id, lead.client);
            Assert.Equal("John", lead.first_names);
        }

        [Fact]
        public void AreaAndSuburbCompleteAndEndTheAddress()
        {
            editLead(open.id, f =>
            {
                set(f, "cb_suburb", "Nort");
                set(f, "cb_town", "Rand");
                click(f, "btn_save_Click");
            });
            Leads lead = stored(open.id);
            Assert.Equal("North", lead.suburb);
            Assert.Equal("Randburg", lead.town);
            Assert.EndsWith("North" + Environment.NewLine + "Randburg" + Environment.NewLine + "2194", lead.address);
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
                click(f, "btn_save_Click");
            });
            Leads lead = stored(open.id);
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
            using (on<OrderWindow>(w => { click(w, "btnbalance_Click"); click(w, "btn_save_Click"); }))
            using (UiHelper ui = on<LeadForm>(f =>
            {
                // Opened by the panel's Create order, whose Load already ran the field check.
                set(f, "tb_tel_cell", "0821234567"); set(f, "tb_number", "12"); set(f, "tb_street", "Main");
                set(f, "cb_street_type", "Residential"); set(f, "cb_home_type", "House");
                set(f, "cb_residential_or_commercial", "Road"); set(f, "cb_area_to_pave", "Driveway");
                set(f, "tb_email", "john@example.com");
                click(f, "btn_createOrder_Click");
            }))
            {
                click(main.leadCounseling, "btn_createOrder_Click");
                messages = ui.All;
            }
            Assert.Null(error);
            Assert.Contains("Please enter the following data:", messages);
            Assert.Contains("Email (enter 'NONE' or valid email address)", messages);
            Jobcard order = (Jobcard)Assert.Single(connect.retrieveAll(new Jobcard(), "WHERE lead = " + open.id));
            Assert.Equal("Smith", order.surname);
            Assert.Equal(1, stored(open.id).complete);
        }

        [Fact]
        public void EmailToSalesRepIsWrittenThroughOutlook()
        {
            string messages = editLead(open.id, f =>
            {
                field<ComboBox>(f, "cb_allocated_to").SelectedIndex = -1;
                click(f, "btnEmailLead_Click");
                field<ComboBox>(f, "cb_allocated_to").Text = "Sally Sales";
                click(f, "btnEmailLead_Click");
            });
            Assert.Contains("No sales rep selected", messages);
            string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(outDir, "outlook-mail-*.txt")));
            Assert.Contains("sally@example.com", mail);
            Assert.Contains("Lead# " + open.id, mail);
            Assert.Contains("Customer: Mr John Smith", mail);
        }

        [Fact]
        public void PrintToPdfWritesTheLeadSheetOfASavedLead()
        {
            string messages;
            using (UiHelper ui = on<LeadForm>(f => click(f, "btnPrintToPDF_Click")))
            {
                click(main, "newLead_Click");
                messages = ui.All;
            }
            Assert.Contains("Please save lead first as lead needs a number", messages);
            editLead(open.id, f => click(f, "btnPrintToPDF_Click"));
            string pdf = Assert.Single(Directory.GetFiles(outDir, "*Lead " + open.id + ".pdf", SearchOption.AllDirectories));
            Assert.Contains("Customer: Mr John Smith", File.ReadAllText(pdf));
        }

        [Fact]
        public void ViewOrderOpensTheLeadsOrder()
        {
            string messages;
            using (UiHelper ui = new UiHelper(DialogResult.OK))
            {
                select(open.id);
                click(main.leadCounseling, "button1_Click");
                messages = ui.All;
            }
            Assert.Contains("No Order", messages);
            Jobcard order = (Jobcard)connect.save(new Jobcard { deleted = "no", lead = open.id, surname = "Smith" });
            List<Jobcard> shown = new List<Jobcard>();
            using (on<OrderWindow>(w => shown.Add(field<Jobcard>(w, "order"))))
            {
                click(main.leadCounseling, "button1_Click");
                editLead(open.id, f => click(f, "button1_Click"));
            }
            Assert.Equal(new[] { order.id, order.id }, shown.ConvertAll(o => o.id).ToArray());
        }

        [Fact]
        public void CounsellingCommentIsSavedAtOnce()
        {
            select(open.id);
            set(main.leadCounseling, "tb_comment", "Wants grey cobbles");
            click(main.leadCounseling, "btn_add_comment_Click");
            Assert.EndsWith(" - (admin ) : Wants grey cobbles" + Environment.NewLine, stored(open.id).comment);
        }

        [Fact]
        public void CounsellingStatusIsSaved()
        {
            select(open.id);
            field<CheckBox>(main.leadCounseling, "cbCouldNotSell").Checked = true;
            field<CheckBox>(main.leadCounseling, "cbNonlead").Checked = true;
            field<ComboBox>(main.leadCounseling, "cb_allocated_to").Text = "admin";
            using (UiHelper ui = new UiHelper(DialogResult.OK))
            {
                click(main.leadCounseling, "btnSave_Click");
                Assert.Contains("Saved", ui.All);
            }
            Leads lead = stored(open.id);
            Assert.Equal(3, lead.complete);
            Assert.Equal(1, lead.non_lead);
            Assert.Equal("admin", lead.allocated_to);
        }

        [Fact]
        public void FollowUpDateIsSetAndCancelled()
        {
            select(open.id);
            DateTime when = new DateTime(2030, 5, 6, 14, 30, 0);
            using (on<FollowUpDate>(d => { field<DateTimePicker>(d, "dtp_appointment_date").Value = when; click(d, "btnSave_Click"); }))
                click(main.leadCounseling, "btnFollowUp_Click");
            Assert.Equal("2030-05-06 14:30", stored(open.id).follow_up_date);

            using (on<FollowUpDate>(d => { field<CheckBox>(d, "cbCancelFollowUp").Checked = true; click(d, "btnSave_Click"); }))
                click(main.leadCounseling, "btnFollowUp_Click");
            Assert.Equal("", stored(open.id).follow_up_date);
            Assert.Null(error);
        }
    }
}
