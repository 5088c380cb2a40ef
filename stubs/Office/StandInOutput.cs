// Stand-in for Excel/Outlook (host programs, not rebuilt here): where the stand-in writes what
// Excel would show (Visible = true) and what Outlook would display (MailItem.Display()).
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Office
{
    internal static class StandInOutput
    {
        static int counter;

        // <RALDEVIK_OFFICE_OUT or temp>/<prefix>-<yyyyMMdd-HHmmss-fff>-<counter 0000>.<ext>:
        // names sort by time, so the newest output is the last name.
        internal static string NextFile(string prefix, string extension)
        {
            string folder = Environment.GetEnvironmentVariable("RALDEVIK_OFFICE_OUT");
            if (string.IsNullOrEmpty(folder))
                folder = Path.GetTempPath();
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, prefix + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Interlocked.Increment(ref counter).ToString("0000") + extension);
        }
    }
}
