/*
 * Checks the shared cache that login or initialize fills from the test database. Each test resets
 * the database, then seeds a settings row, a profit row, an admin employee and three job cards.
 * The cards are an open order, a completed order and a deleted order, and only the open order gets
 * a job line, so the order keys the wrapper holds show which filter was applied. Tests compare key
 * lists from ids(), sorted so that the collection's own key order cannot affect the result.
 */
using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using RaldeVik.Orders;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RaldeVik.Tests
{
    public class CacheTests
    {
        private readonly MYSQL_connect connect = new MYSQL_connect();
        /// <summary>
        /// open is not complete, done is complete, and gone carries a deletion timestamp in place
        /// of "no".
        /// </summary>
        private readonly Jobcard open, done, gone;

        public CacheTests()
        {
            TestDb.Reset();
            connect.save(new Profit { deleted = "no", residential_percent_zero = 30 });
            // The file location and lead type in this row are what the first test reads back from
            // the wrapper; the admin row is the login it types in.
            connect.save(new Glob { deleted = "no", region = "JHB", franchise_name = "RaldeVik Paving", file_locations = "Files\\", lead_type = "FRANCHISEE", admin_password = "admin" });
            connect.save(new Employee { deleted = "no", employee_name = "admin", password = "admin", employee_role = "Admin" });
            open = card("Smith", 0, "no");
            done = card("Jones", 1, "no");
            gone = card("Adams", 0, "2020-01-01 10:00:00");
            // This is the one job line, attached to the open order, that the first test expects
            // under that order's wrapper.
            connect.save(new Jobs { deleted = "no", order = open.id });
        }

        private Jobcard card(string surname, int complete, string deleted)
        {
            // save returns the stored object carrying its new id, and that id is the order key the
            // tests expect.
            return (Jobcard)connect.save(new Jobcard { surname = surname, complete = complete, deleted = deleted });
        }

        private static RaldeVikWrapper wrapper
        {
            get { return RaldeVikCache.getCache().RaldeVikWrapper; }
        }

        private static int[] ids()
        {
            // Orders is keyed without generics, so its keys are cast before sorting.
            return wrapper.Orders.Keys.Cast<int>().OrderBy(i => i).ToArray();
        }

        [Fact]
        public void LoggingInFillsTheCacheWithOpenOrdersAndShowAllKeepsCompletedOnes()
        {
            Login.Login login = new Login.Login();
            login.Controls.Find("txtName", true)[0].Text = "admin";
            login.Controls.Find("txtPassword", true)[0].Text = "admin";
            // The handler is private, so it is found by reflection and called with a null sender
            // and null args, like a click on a form that is never shown.
            typeof(Login.Login).GetMethod("btnLogin_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, null });

            Assert.Equal(DialogResult.OK, login.DialogResult);
            Assert.Equal("admin", RaldeVikCache.getCache().employee.employee_name);
            // Only the open order is loaded; the completed card and the timestamp-deleted card are
            // left out.
            Assert.Equal(new[] { open.id }, ids());
            Assert.Single(((OrderWrapper)wrapper.Orders[open.id]).Jobs);
            // Looking up the completed order's id gives null, not an exception.
            Assert.Null(wrapper.Orders[done.id]);
            Assert.Equal("Files\\", wrapper.FileLocations);
            Assert.Equal(LeadType.FRANCHISEE, wrapper.LeadTypeToCache);

            // dispatchOrdersAll adds the completed order but still leaves out the deleted one.
            wrapper.dispatchOrdersAll();
            Assert.Equal(new[] { open.id, done.id }, ids());
        }

        [Fact]
        public void SearchSurvivesRefreshUntilDispatchOrders()
        {
            // initialize is called directly with the seeded admin, which skips the login form.
            RaldeVikCache.getCache().initialize((Employee)connect.retrieveAll(new Employee(), "")[0]);
            // A search by id loads only that order, even though it is completed.
            wrapper.SearchOrder(done.id, "");
            Assert.Equal(new[] { done.id }, ids());
            // With id 0 the search uses the text, which here is part of "Smith"; refresh keeps the
            // search instead of reloading every open order.
            wrapper.SearchOrder(0, "mit");
            wrapper.refresh();
            Assert.Equal(new[] { open.id }, ids());
            // dispatchOrders ends the search, but the open order that was found is also the only
            // open, live one, so the keys do not change.
            wrapper.dispatchOrders();
            Assert.Equal(new[] { open.id }, ids());
        }

        [Fact]
        public void FormattingVatAndEmailRules()
        {
            RaldeVikCache.getCache().initialize((Employee)connect.retrieveAll(new Employee(), "")[0]);
            // Halves round away from zero: -1234.565 gives -1234.57 and 1.005 gives 1.01.
            Assert.Equal("-1234.57", wrapper.returnPriceInRands((-1234.565).ToString()));
            Assert.Equal("1.01", wrapper.returnPriceInRands((1.005).ToString()));
            Assert.Equal("0.00", wrapper.returnPriceInRands("0"));
            // The rate depends on date_created: 14 for a card created the day before the boundary,
            // 15 on the boundary day, and 15 when there is no card.
            Assert.Equal(14, wrapper.returnVAT(new Jobcard { date_created = "2018-03-31" }));
            Assert.Equal(15, wrapper.returnVAT(new Jobcard { date_created = "2018-04-01" }));
            Assert.Equal(15, wrapper.returnVAT(null));
            // The literal NONE is accepted as an email; text with no @ is not.
            Assert.True(wrapper.IsValidEmail("NONE"));
            Assert.True(wrapper.IsValidEmail("bob@example.com"));
            Assert.False(wrapper.IsValidEmail("bob at example"));
        }

        [Fact]
        public void SalesRepComboListsOnlyLiveRepsByName()
        {
            Employee zed = (Employee)connect.save(new Employee { deleted = "no", employee_name = "Zed", employee_role = "Sales Rep" });
            connect.save(new Employee { deleted = "no", employee_name = "Amy", employee_role = "Sales Rep" });
            // A rep with a timestamp in deleted must not appear in the list.
            connect.save(new Employee { deleted = "2021-01-01 00:00:00", employee_name = "Old", employee_role = "Sales Rep" });
            // The cache is built for a rep rather than the admin, and both live reps are still
            // listed.
            RaldeVikCache.getCache().initialize(zed);

            ComboBoxItem[] items = wrapper.getSalesRepEmployeesCB().Cast<ComboBoxItem>().ToArray();
            // Items are ordered by name, not by save order: Zed was saved first but comes second.
            Assert.Equal(new[] { "Amy", "Zed" }, items.Select(i => i.text));
            // Each item carries the employee's id, and the Employee object itself as tag.
            Assert.Equal(zed.id, items[1].id);
            Assert.Equal("Zed", ((Employee)items[1].tag).employee_name);
        }
    }
}
