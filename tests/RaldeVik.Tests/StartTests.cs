using RaldeVik.Cache;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RaldeVik.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            TestDb.Reset();
            // Seeds one Profit row, a Glob row with file location and lead type, one active
            // employee and one employee whose deleted field holds a timestamp instead of "no".
            MYSQL_connect connect = new MYSQL_connect();
            connect.save(new Profit { deleted = "no" });
            connect.save(new Glob { deleted = "no", file_locations = "Files\\", lead_type = "FRANCHISEE" });
            connect.save(new Employee { deleted = "no", employee_name = "admin", password = "admin" });
            connect.save(new Employee { deleted = "2020-01-01 10:00:00", employee_name = "gone", password = "gone" });
        }

        private static Login.Login login(string name, string password, UiHelper ui)
        {
            Login.Login form = new Login.Login();
            form.txtName.Text = name;
            form.txtPassword.Text = password;
            // The handler is private, so it is found by name and invoked with null sender and
            // event arguments.
            typeof(Login.Login).GetMethod("btnLogin_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null });
            return form;
        }

        [Fact]
        public void WrongOrDeletedLoginIsRefusedAndTheDialogStays()
        {
            using (UiHelper ui = new UiHelper())
            {
                Assert.Equal(DialogResult.None, login("admin", "wrong", ui).DialogResult);
                Assert.Equal(DialogResult.None, login("gone", "gone", ui).DialogResult);
                // All three failures leave the dialog result at None, and each failure adds one
                // message, which gives the count of 3.
                Assert.Equal(DialogResult.None, login("", "", ui).DialogResult);
                Assert.Equal(3, ui.Messages.Count);
                Assert.Contains("Incorrect user name or password", ui.Messages[0]);
            }
        }

        [Fact]
        public void MainWindowShowsWhoIsLoggedIn()
        {
            using (UiHelper ui = new UiHelper())
            {
                // The stored name is lowercase "admin", so this test requires the name match to
                // ignore case.
                Assert.Equal(DialogResult.OK, login("Admin", "admin", ui).DialogResult);
            }
            // Form1 is created after the login dialog is disposed, so the user it shows must come
            // from state that the successful login left behind.
            Form1 main = new Form1();
            Assert.Contains("admin", main.lblUser.Text);
            Assert.Contains(RaldeVikCache.getCache().CopmpanyName, main.Text);
        }

        [Fact]
        public void FailedConnectionAsksForTheServerAddressThenShowsTheLogin()
        {
            Properties.Settings.Default.server = "127.0.0.2";
            bool loginShown = false;
            using (UiHelper ui = new UiHelper(form =>
            {
                EnterServerAddress address = form as EnterServerAddress;
                if (address != null)
                {
                    address.txtServer.Text = "127.0.0.1";
                    address.btnOK.PerformClick();
                    return true;
                }
                loginShown |= form is Login.Login;
                return false;
            }, DialogResult.OK, DialogResult.Cancel))
            {
                typeof(EnterServerAddress).Assembly.GetType("RaldeVik.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Assert.Contains("Connection to the data base cannot be made", ui.Messages[0]);
            }
            // The address typed into the dialog must be written back to the shared settings.
            Assert.Equal("127.0.0.1", Properties.Settings.Default.server);
            Assert.True(loginShown);
        }

        [Fact]
        public void UnreachableServerEndsWithTheSupportMessage()
        {
            Properties.Settings.Default.server = "127.0.0.2";
            using (UiHelper ui = new UiHelper(DialogResult.OK, DialogResult.OK, DialogResult.Cancel))
            {
                typeof(EnterServerAddress).Assembly.GetType("RaldeVik.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                Assert.Contains("Please contact support", ui.All);
            }
            // The settings persist across tests, so the reachable address is restored afterwards.
            Properties.Settings.Default.server = "127.0.0.1";
        }
    }
}
