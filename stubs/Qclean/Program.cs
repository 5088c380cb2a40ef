// Stand-in for Qclean.exe, a separate program that the login's Q-Clean button starts. It is not
// rebuilt here; this only shows that it was started.
using System;
using System.Windows.Forms;

namespace Qclean
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Console.WriteLine("Qclean stand-in started");
            MessageBox.Show("Q-Clean stand-in started", "Qclean");
        }
    }
}
