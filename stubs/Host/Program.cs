// Stand-in for Outlook.exe: loads a mailbox file (argument 1, default mailbox.xml beside the program),
// starts the add-in in it and shows the Outlook-like window until it is closed.
using System;
using System.IO;
using System.Windows.Forms;

namespace OutlookHost
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string mailbox = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailbox.xml");
            var session = AddinSession.Start(mailbox);
            try { Application.Run(new MainForm(session)); }
            finally { session.Shutdown(); }
        }
    }
}
