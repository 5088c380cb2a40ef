/*
 * Checks the database connection before showing any window. If the first test fails, it opens an
 * address dialog and tests once more. A reachable server leads to the login dialog, and an OK
 * result runs the main form as the application's message loop. An Abort result launches Qclean.exe
 * instead, and any other result just lets Main return.
 */
using RaldeVik.Cache;
using RaldeVik.Login;
using RaldeVik.MYSQL;
using RaldeVik.Objects;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace RaldeVik
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MYSQL_connect connect = new MYSQL_connect();
            bool UsingServer = false;
            Boolean pass = connect.testConnection();
            if (pass)
            {
                UsingServer = true;
            }
            if (!pass)
            {
                MessageBox.Show("Connection to the data base cannot be made");
                // The dialog is modal, so the retest below runs only after the user closes it.
                EnterServerAddress addre = new EnterServerAddress();
                addre.ShowDialog();
                addre.Dispose();
            }
            
            if (!UsingServer)
            {
                // This runs only when the first test failed, so a server entered in the dialog can
                // be used without restarting.
                if (connect.testConnection())
                {
                    UsingServer = true;
                }
            }
            if (UsingServer)
            {
                Login.Login login = new Login.Login();
                DialogResult loginResult = login.ShowDialog();
                // Cancel, or any result other than OK or Abort, ends Main with no main window.
                if (loginResult == DialogResult.OK)
                {
                    login.Dispose();
                    Application.Run(new Form1());
                }
                else if (loginResult == DialogResult.Abort)
                {
                    // The process is started and not waited on, so Main returns right after it
                    // launches.
                    Process cleanProcess = new Process();
                    cleanProcess.StartInfo.FileName = "Qclean.exe";
                    cleanProcess.StartInfo.Arguments = string.Format("Qclean.exe", "Qclean.exe");
                    cleanProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName("Qclean.exe");
                    cleanProcess.Start();
                }
            }
            else {
                MessageBox.Show("Please contact support");
            }
        }
    }
}
