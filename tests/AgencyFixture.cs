using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OutlookHost;
using Newtonsoft.Json.Linq;
using PXEPluginClient;
using Xunit;

namespace Tests
{
    [CollectionDefinition("Agency")]
    public class AgencyCollection : ICollectionFixture<AgencyFixture> { }

    /// <summary>
    /// Starts the stand-in agency server (stubs/AgencyServer) unless one already answers and logs a client in as
    /// jsmith; on first use, starts the add-in in the stand-in host and logs it in through its log-in dialog
    /// (once per run: the add-in's Globals can be set only once).
    /// </summary>
    public class AgencyFixture : IDisposable
    {
        public readonly PXEPluginAPI Api = new PXEPluginAPI();
        Process server;
        AddinSession session;

        public AgencyFixture()
        {
            if (TryConnect()) return;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "AgencyServer"))) dir = Path.GetDirectoryName(dir);
            string proj = Path.Combine(dir, "stubs", "AgencyServer");
            Run("build \"" + proj + "\" -c Release -v q").WaitForExit();
            server = Run("\"" + Path.Combine(proj, "bin", "Release", "net10.0", "AgencyServer.dll") + "\"");
            for (int i = 0; i < 120 && !TryConnect(); i++) Thread.Sleep(500);
        }

        bool TryConnect()
        {
            try { return Api.Connect(@"demoagency\jsmith", "Passw0rd!"); } catch (Exception) { return false; }
        }

        static Process Run(string args)
        {
            var si = new ProcessStartInfo("dotnet", args) { UseShellExecute = false };
            foreach (var k in si.EnvironmentVariables.Keys.Cast<string>().Where(k => k.StartsWith("MSBUILD", StringComparison.OrdinalIgnoreCase)).ToList())
                si.EnvironmentVariables.Remove(k); // the test host's build settings must not leak into the server's build
            return Process.Start(si);
        }

        /// <summary>
        /// The profile's documents as the server's getdocumentlist route answers them, with what DocumentInfo leaves out
        /// (AttachmentCount, CategoryID, RefIDType, GroupName, Notify, PrintDate).
        /// </summary>
        public List<JObject> RawDocuments(int owner)
        {
            const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            string url = typeof(PXEPluginAPI).GetMethod("GetServiceURL", Private).Invoke(Api, null) + "api/pxeplugin/getdocumentlist?entityid=1&showhidden=true&profileid=" + owner;
            var answer = (ApiResponse)typeof(PXEPluginAPI).GetMethod("CallServer", Private).Invoke(Api, new object[] { url });
            return JArray.Parse(answer.Result.ToString()).Cast<JObject>().ToList();
        }

        public AddinSession Session
        {
            get
            {
                if (session != null) return session;
                if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\VELTEVIK\Outlook Addin", false); // no saved log-in, default options
                session = AddinSession.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mailbox.xml"));
                var login = Ui.WaitFor<XEOutlook2007.LoginForm>();
                login.Invoke((Action)(() =>
                {
                    Ui.Type(login, "txtAgency", "demoagency");
                    Ui.Type(login, "txtUser", "jsmith");
                    Ui.Type(login, "txtPassword", "Passw0rd!");
                    Ui.Press(login, "btnOK");
                }));
                Ui.Until(() => session.AddIn.GetStatus().bFolderMonitoring && ThisAddInRibbonLoaded());
                return session;
            }
        }

        static bool ThisAddInRibbonLoaded() =>
            typeof(XEOutlook2007.ThisAddIn).GetField("m_Ribbon", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null) != null;

        public void Dispose()
        {
            session?.Shutdown();
            if (server != null && !server.HasExited) server.Kill();
        }
    }

    /// <summary>Answers the add-in's windows as a user would: finds the open form, types into it and presses its buttons.</summary>
    public static class Ui
    {
        public static void Until(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException("the add-in did not get there in time");
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        public static T WaitFor<T>() where T : Form
        {
            T form = null;
            Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated)) != null);
            return form;
        }

        /// <summary>Before a call that opens a modal window of type T: a timer on this thread answers it once it shows.</summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>Before the call that shows it: answers the next message box with the button, handing its text to seen.</summary>
        public static void AnswerMessageBox(string button, Action<string> seen = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Stop();
                timer.Dispose();
                seen?.Invoke(MessageText(box));
                Press(box, button);
            };
            timer.Start();
        }

        /// <summary>The text of one of Mono's message boxes.</summary>
        public static string MessageText(Form box) =>
            (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);

        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Type(Control form, string name, string text)
        {
            Find<Control>(form, name).Text = text;
        }

        /// <summary>Clicks the button with that name or caption.</summary>
        public static void Press(Control form, string nameOrText)
        {
            var buttons = All(form).OfType<Button>();
            (buttons.FirstOrDefault(b => b.Name == nameOrText) ?? buttons.First(b => b.Text.Replace("&", "") == nameOrText)).PerformClick();
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }
}
