// Stand-in for Outlook (Microsoft.Office.Interop.Outlook). Outlook is a host program, not rebuilt
// here: Display() writes To, Subject and Body to a text file in the stand-in's output folder.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0
    }

    public class Application
    {
        public object CreateItem(OlItemType ItemType)
        {
            return new MailItem();
        }
    }

    public class MailItem
    {
        internal MailItem() { }

        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }

        public void Display(object Modal = null)
        {
            File.WriteAllText(StandInOutput.NextFile("outlook-mail", ".txt"),
                "To: " + To + Environment.NewLine + "Subject: " + Subject + Environment.NewLine + Environment.NewLine + Body);
        }
    }
}
