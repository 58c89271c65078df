/*
 * Files messages through the add-in's ribbon and context-menu callbacks, driven by the fixture's
 * session. Each test then checks the server's raw documents, the message's categories and its MAPI
 * string properties. A click blocks while a modal dialog is open, so tests first arm polling
 * timers (Every, Boxes) that answer each new form, and the using blocks dispose those timers after
 * the click returns. Option changes go through the Options dialog, and the earlier values it
 * returns are restored in finally. Subjects end in a per-instance id, so description prefixes
 * match only this test's documents on the shared server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PXEPluginClient;
using XEOutlook2007;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    /// <summary>
    /// The add-in's filing jobs, run through its ribbon callbacks and ItemAdd handlers as the host runs them, checked on the
    /// stand-in server and on the message. Each test makes its own messages (subjects end in a per-test id) and puts back
    /// every option it changes.
    /// </summary>
    [Collection("Agency")]
    public class FilingTests : IDisposable
    {
        const string Bob = "bob@builders.example", Dave = "Dave Dawson <dave@individuals.example>", Stranger = "stranger@nowhere.example";
        /// <summary>
        /// Exact category texts the add-in writes on a message; tests compare them with
        /// Assert.Contains against the Categories string.
        /// </summary>
        const string Added = "Message has been added to TorveRio", NotFound = "Message could not be added to TorveRio: Target not found";
        /// <summary>
        /// Prefix for named string properties; appending a name such as TorveRioEmail gives the
        /// schema name PropertyAccessor reads and writes.
        /// </summary>
        const string Mapi = "http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/";
        readonly AgencyFixture f;
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own six-hex
        /// suffix and its own temp folder.
        /// </summary>
        readonly string id = Guid.NewGuid().ToString("N").Substring(0, 6);
        public FilingTests(AgencyFixture f) { this.f = f; }
        /// <summary>
        /// Runs after each test and deletes the whole per-test folder, including saved attachments
        /// and receipts.
        /// </summary>
        public void Dispose() { if (Directory.Exists(Temp(""))) Directory.Delete(Temp(""), true); }

        /// <summary>A path in this test's own folder under TEMP.</summary>
        string Temp(string name) => Path.Combine(Path.GetTempPath(), "filing-" + id, name);

        Outlook.Application App => f.Session.Application;
        Outlook.MAPIFolder Inbox => App.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
        Outlook.MAPIFolder SentItems => App.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);

        /// <summary>A message from <paramref name="from"/> delivered into the Inbox (then moved to <paramref name="folder"/>).</summary>
        Outlook.MailItem Receive(string from, string subject, string body = "Hello John", Outlook.MAPIFolder folder = null)
        {
            // SenderEmailAddress and SenderName get the same string, so a display-name form such
            // as the Dave constant reaches both. Deliver puts the message into the Inbox, where
            // automatic filing can act on it.
            Outlook.MailItem m = App.CreateItem(Outlook.OlItemType.olMailItem);
            m.SenderEmailAddress = m.SenderName = from;
            m.Subject = subject + " " + id;
            m.Body = body;
            App.Deliver(m);
            // The move comes after delivery, so the message is first seen in the Inbox and only
            // then in the target folder.
            if (folder != null) m.Move(folder);
            return m;
        }

        Outlook.MailItem Send(string to, string subject)
        {
            Outlook.MailItem m = App.CreateItem(Outlook.OlItemType.olMailItem);
            m.To = to;
            m.Subject = subject + " " + id;
            m.Body = "Regards, John";
            // The sent copy is what the Sent Items clicks and the automatic sent filing act on;
            // the id suffix keeps its subject unique.
            m.Send();
            return m;
        }

        void Click(string control, Outlook.MAPIFolder folder, params object[] items)
        {
            // The selection has to be in place before the click, because the callbacks work on
            // whatever is selected in the given folder.
            f.Session.Select(folder, items);
            Assert.True(f.Session.Click(control));
        }

        /// <summary>
        /// Filters by description prefix. Callers pass the subject followed by " (", so a subject
        /// that merely starts the same way, such as "Group sent" versus "Group sent nobody", is not
        /// counted.
        /// </summary>
        List<JObject> Docs(int owner, string start) => f.RawDocuments(owner).Where(d => ((string)d["Description"]).StartsWith(start)).ToList();

        /// <summary>
        /// Assert.Single fails on zero or on several matches, so this also proves the message was
        /// filed exactly once.
        /// </summary>
        JObject Doc(int owner, string start) => Assert.Single(Docs(owner, start));

        /// <summary>
        /// Downloads the stored file in chunks of 262144 bytes, passing back the FileFetchID of
        /// each reply and raising seq by one each time. A 300,000-byte file takes two calls,
        /// 262,144 bytes then 37,856, after which the count reaches TotalLength. An empty chunk
        /// also ends the loop, so it cannot spin when no more bytes come.
        /// </summary>
        byte[] Contents(int docId)
        {
            var bytes = new List<byte>();
            string fetch = "";
            for (int seq = 0; ; seq++)
            {
                var chunk = f.Api.GetDocumentContents(1, docId, false, 0, false, fetch, seq, 262144, false);
                fetch = chunk.FileFetchID;
                bytes.AddRange(chunk.Contents);
                if (bytes.Count >= chunk.TotalLength || chunk.Contents.Length == 0) return bytes.ToArray();
            }
        }

        /// <summary>The message carries the add-in's category and MAPI properties for the profile.</summary>
        static void Filed(Outlook.MailItem m, int owner, int type)
        {
            Assert.Contains(Added, m.Categories);
            Assert.Equal(true, m.PropertyAccessor.GetProperty(Mapi + "TorveRioEmail"));
            Assert.Equal(owner.ToString(), m.PropertyAccessor.GetProperty(Mapi + "TorveRioOwnerID"));
            Assert.Equal(owner.ToString(), m.PropertyAccessor.GetProperty(Mapi + "TorveRioObjectID"));
            Assert.Equal(type.ToString(), m.PropertyAccessor.GetProperty(Mapi + "TorveRioObjectType"));
        }

        /// <summary>
        /// Only the TorveRioEmail flag is checked; when the property is absent the read gives null.
        /// </summary>
        static void NotFiled(Outlook.MailItem m) => Assert.Null(m.PropertyAccessor.GetProperty(Mapi + "TorveRioEmail"));

        /// <summary>Answers every window of type T that shows while the returned timer lives (Ui.Answer answers only the next).</summary>
        static System.Windows.Forms.Timer Every<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            var done = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                // ToList snapshots OpenForms, because answering can close forms while the
                // collection is in use. done.Add is evaluated last and returns false for a form
                // already answered, so each visible, matching form is answered once. A form that
                // is still hidden is not recorded and can be answered on a later tick.
                var form = Application.OpenForms.OfType<T>().ToList().FirstOrDefault(x => x.Visible && (which == null || which(x)) && done.Add(x));
                if (form != null) answer(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Answers every message box with the button, noting "caption: text" of each.</summary>
        static System.Windows.Forms.Timer Boxes(List<string> seen, string button = "OK") => Every<Form>(b =>
        {
            seen.Add(b.Text + ": " + Ui.MessageText(b));
            Ui.Press(b, button);
        }, b => b.GetType().Name == "MessageBoxForm");

        /// <summary>
        /// A null description keeps the text the dialog fills in, which later assertions expect to
        /// begin with the subject and " (". The category is picked by its displayed text; Single
        /// throws when no item or more than one item matches.
        /// </summary>
        static void Describe(DocumentNameDialog d, string description, string category = null)
        {
            if (description != null) Ui.Type(d, "txtDescription", description);
            var combo = Ui.Find<ComboBox>(d, "cbCategory");
            if (category != null) combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == category);
            Ui.Press(d, "btnOK");
        }

        /// <summary>Searches (or, with null, keeps the dialog's own match), picks the first row and presses OK.</summary>
        static void Choose(ClientSearchDialog d, string search)
        {
            var grid = Ui.Find<DataGridView>(d, "gridResults");
            if (search != null)
            {
                Ui.Type(d, "textSearch", search);
                Ui.Press(d, "btnGo");
                grid.CurrentCell = grid.Rows[0].Cells[0];
            }
            // Waits until the current row carries a Tag, so that OK is pressed only while a row
            // with data behind it is current.
            Ui.Until(() => grid.CurrentRow?.Tag != null);
            Ui.Press(d, "btnOK");
        }

        /// <summary>Ticks the options' boxes in the Options dialog (ribbon "Options") as the user does; returns the earlier values.</summary>
        Dictionary<string, bool> Options(Dictionary<string, bool> set)
        {
            var old = new Dictionary<string, bool>();
            using (Every<OptionsDialog>(d =>
            {
                foreach (var kv in set)
                {
                    var box = Ui.Find<CheckBox>(d, kv.Key);
                    old[kv.Key] = box.Checked;
                    box.Checked = kv.Value;
                }
                Ui.Press(d, "btnOK");
            }))
                Assert.True(f.Session.Click("btnOptions"));
            // Equal counts show the dialog really opened and every requested box was found before
            // the click returned.
            Assert.Equal(set.Count, old.Count);
            return old;
        }

        [Fact]
        public void QuickAddFilesTheMessageToTheSendersClientAndMarksAnUnknownSender()
        {
            var data = new byte[300000]; // the saved message is larger than one upload chunk (262144 bytes)
            // The fixed seed makes the attachment bytes the same on every run.
            new Random(7).NextBytes(data);
            string attachment = Temp("site-plan.bin");
            Directory.CreateDirectory(Temp(""));
            File.WriteAllBytes(attachment, data);
            var mail = Receive(Bob, "Quick add");
            mail.Attachments.Add(attachment);

            using (Every<DocumentNameDialog>(d => Describe(d, "Site plan " + id, "Policies")))
                Click("ctxAddQuick", Inbox, mail);

            // The add-in appends a parenthesised suffix to the description typed in the dialog, so
            // the match is on the typed text followed by " (".
            var doc = Doc(1002, "Site plan " + id + " (");
            Assert.Equal(1, (int)doc["AttachmentCount"]);
            Assert.Equal(3, (int)doc["CategoryID"]);
            // Cross-checks through the API's document list with a category filter of 3, the id the
            // "Policies" choice was stored under.
            Assert.Contains(f.Api.GetDocumentList(1, 1002, "", "", "", false, 3), d => d.TFDocumentID == (int)doc["TFDocumentID"]);
            Filed(mail, 1002, 0);
            // the stored document is the saved message: it opens again with its attachment intact
            string copy = Temp("stored.msg");
            File.WriteAllBytes(copy, Contents((int)doc["TFDocumentID"]));
            var stored = (Outlook.MailItem)App.Session.OpenSharedItem(copy);
            Assert.Equal(mail.Subject, stored.Subject);
            // Saving over the original attachment path and comparing the result with the in-memory
            // bytes proves the content survived the upload, the chunked download and the reopen.
            stored.Attachments[1].SaveAsFile(attachment);
            Assert.Equal(data, File.ReadAllBytes(attachment));

            // the menu hides the button for an unknown sender; the add-in's own quick add files nothing and marks it
            var stranger = Receive(Stranger, "Quick add");
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("ctxAddQuick", Inbox, stranger);
            NotFiled(stranger);
            Assert.Contains(NotFound, stranger.Categories);

            // a quick add cancelled in its dialog leaves the next group add marking an unknown recipient
            var toNobody = Send("nobody@nowhere.example", "Quick add cancelled");
            using (Every<DocumentNameDialog>(d => Ui.Press(d, "btnCancel")))
                Click("ctxAddQuick", SentItems, toNobody);
            // Null categories show that cancelling the dialog left no mark at all on the message.
            Assert.Null(toNobody.Categories);
            // Any message box or failure dialog is simply dismissed here; only the category on the
            // message is checked afterwards.
            using (Boxes(new List<string>()))
            using (Every<LinkFailedDialog>(d => Ui.Press(d, "btnOK")))
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("ctxAddGroup", SentItems, toNobody);
            Assert.Contains(NotFound, toNobody.Categories);
        }

        [Fact]
        public void AddWithSearchFilesToTheTargetPickedInTheSearchDialog()
        {
            var stranger = Receive(Stranger, "Search inbox");
            using (Every<ClientSearchDialog>(d => Choose(d, "Bob")))
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("ctxAddSearch", Inbox, stranger);
            // The unknown sender is filed to the profile found by the search, and the default
            // description gets category 2.
            Assert.Equal(2, (int)Doc(1002, stranger.Subject + " (")["CategoryID"]);
            Filed(stranger, 1002, 0);

            var sent = Send(Dave, "Search sent"); // the dialog opens on the recipient's own profile
            using (Every<ClientSearchDialog>(d => Choose(d, null)))
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("btnTabAddSearch", SentItems, sent);
            Assert.Equal(15, (int)Doc(3001, sent.Subject + " (")["RefIDType"]);
            Filed(sent, 3001, 15);

            var mail = Receive(Bob, "Search with receipt"); // a read receipt selected after a message goes to the same target
            // A read receipt is a ReportItem, not a MailItem; it is delivered like a message so
            // that it can be selected together with one.
            var receipt = new Outlook.ReportItem { SenderEmailAddress = Bob, SenderName = "Bob Brown", Subject = "Read: Search " + id, Body = "Your message was read." };
            App.Deliver(receipt);
            using (Every<ClientSearchDialog>(d => Choose(d, "Bob")))
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("ctxAddSearch", Inbox, mail, receipt);
            Filed(mail, 1002, 0);
            Doc(1002, receipt.Subject + " (");
            // Filed cannot take a ReportItem, so for the receipt only its document and its
            // category are checked.
            Assert.Contains(Added, receipt.Categories);
        }

        [Fact]
        public void AddGroupFilesEachSelectedMessageAndReportsTheFailures()
        {
            var known = Receive(Bob, "Group known");
            var unknown = Receive(Stranger, "Group unknown");
            var seen = new List<string>();
            using (Boxes(seen))
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("btnTabAddGroup", Inbox, known, unknown);
            Doc(1002, known.Subject + " (");
            Filed(known, 1002, 0);
            NotFiled(unknown);
            Assert.Contains(NotFound, unknown.Categories);
            // Exact equality proves that one summary box was shown for the whole group, not one
            // box per failed message.
            Assert.Equal(new[] { "Message Link Failed: Some of the selected emails could not be added to TorveRio. See the email categories for details." }, seen);

            var toDave = Send(Dave, "Group sent");
            var toNobody = Send("nobody@nowhere.example", "Group sent nobody");
            var rows = new List<string>();
            using (Every<LinkFailedDialog>(d =>
            {
                // Each failure row is flattened to its sub-item texts joined by "|", which gives
                // subject, address and reason.
                rows.AddRange(Ui.Find<ListView>(d, "lvFailed").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                Ui.Press(d, "btnOK");
            }))
            using (Every<DocumentNameDialog>(d => Describe(d, null)))
                Click("ctxAddGroup", SentItems, toDave, toNobody);
            Doc(3001, toDave.Subject + " (");
            Filed(toDave, 3001, 15);
            NotFiled(toNobody);
            // For sent items the failures are listed in the LinkFailedDialog rows rather than
            // reported in a message box.
            Assert.Contains(toNobody.Subject + "|nobody@nowhere.example|Target not found", rows);
        }

        [Fact]
        public void AddFolderFilesEveryMessageToTheOneTargetUnderTheFolderDescription()
        {
            var folder = Inbox.Folders.Add("Filing " + id);
            var mails = new[] { Receive(Bob, "Folder one", folder: folder), Receive(Stranger, "Folder two", folder: folder) };
            // An empty selection inside the new folder: the folder command works on the folder
            // itself, not on selected items.
            f.Session.Select(folder, new object[0]);
            Assert.Contains(f.Session.Evaluate("ContextMenuFolder"), c => c.Id == "ctxAddFolder" && c.Visible);

            var seen = new List<string>();
            // "Yes" confirms the prompt that counts the folder's messages before the search opens.
            using (Boxes(seen, "Yes"))
            using (Every<ClientSearchDialog>(d => Choose(d, "Builders")))
            using (Every<DocumentNameDialog>(d => Describe(d, "Folder group " + id)))
                Assert.True(f.Session.Click("ctxAddFolder"));
            Assert.Equal(new[] { "Add Folder to TorveRio: You are about to add 2 emails to TorveRio, continue to Search Screen?" }, seen);
            var docs = Docs(1002, "Folder group " + id + " (");
            Assert.Equal(2, docs.Count);
            // Both messages share one target and the typed description, which is also stored as
            // the group name of each document.
            Assert.All(docs, d => Assert.Equal("Folder group " + id, (string)d["GroupName"]));
            foreach (var m in mails) Filed(m, 1002, 0);
        }

        [Fact]
        public void AddAsNoteCutsTheTextNotifiesTheChosenEmployeesAndMarksTheMessage()
        {
            string body = string.Concat(Enumerable.Repeat("Our site office moved to 9 Quarry Road. ", 150)); // 6150 characters
            var mail = Receive(Bob, "Note", body);
            var seen = new List<string>();
            using (Boxes(seen, "Yes"))
            using (Every<AssignToDialog>(d =>
            {
                var list = Ui.Find<CheckedListBox>(d, "clbEmployees");
                // The employee is located by display text; IndexOf returns -1 when the name is
                // missing, and SetItemChecked then throws.
                list.SetItemChecked(list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Paul Baker"), true);
                Ui.Press(d, "btnOK");
            }))
            using (Every<NotesDialog>(d =>
            {
                Ui.Press(d, "btnAssign");
                Ui.Press(d, "btnOK");
            }))
                Click("ctxAddNote", Inbox, mail);

            // The 6150-character body is over the limit, so the warning shows once and "Yes" lets
            // the note go on.
            Assert.Equal(new[] { "Warning: This email exceeds the note limit and therefore will be cutoff at 5000 characters.  Do you wish to continue adding the email as a note?" }, seen);
            var note = Doc(1002, mail.Subject);
            Assert.Equal("NOTE", (string)note["DocType"]);
            // Exactly one notification id is stored, from the single employee ticked in the
            // assignment dialog.
            Assert.Equal(new[] { 103 }, note["Notify"].Select(x => (int)x));
            // The stored note holds the first 5000 characters of the body, decoded here as UTF-8.
            Assert.Equal(body.Substring(0, 5000), System.Text.Encoding.UTF8.GetString(Contents((int)note["TFDocumentID"])));
            Assert.Contains("Message has been added as a note to TorveRio", mail.Categories);
        }

        [Fact]
        public void AutomaticFilingFilesIncomingSentReceiptsAndRepliesOnlyWithTheirOptions()
        {
            // Builds and delivers a read receipt from the Bob sender, with the per-test id added
            // to its subject.
            Outlook.ReportItem Receipt(string subject)
            {
                var r = new Outlook.ReportItem { SenderEmailAddress = Bob, SenderName = "Bob Brown", Subject = subject + " " + id, Body = "Your message was read." };
                App.Deliver(r);
                return r;
            }
            // All four automatic options are switched off first, so the first messages show that
            // nothing is filed without an option.
            var none = new Dictionary<string, bool> { ["chkIncoming"] = false, ["chkReceipts"] = false, ["chkSent"] = false, ["chkReply"] = false };
            var old = Options(none);
            try
            {
                var off = new[] { Receive(Bob, "Auto off"), Send(Dave, "Auto off") };
                var offReceipt = Receipt("Read: Auto off");
                foreach (var m in off) NotFiled(m);
                Assert.Null(offReceipt.Categories);
                Assert.Empty(Docs(1002, "Read: Auto off " + id));

                // chkReply stays off from the previous step, so only incoming mail, sent mail and
                // receipts are filed automatically here.
                Options(new Dictionary<string, bool> { ["chkIncoming"] = true, ["chkReceipts"] = true, ["chkSent"] = true });
                var incoming = Receive(Bob, "Auto in");
                var sent = Send(Dave, "Auto sent");
                var receipt = Receipt("Read: Auto in");
                Filed(incoming, 1002, 0);
                Filed(sent, 3001, 15);
                Assert.Contains(Added, receipt.Categories);
                Assert.Equal(2, (int)Doc(1002, incoming.Subject + " (")["CategoryID"]); // "Emails"
                Doc(3001, sent.Subject + " (");
                Doc(1002, receipt.Subject + " (");

                // With only the reply option on, a reply is filed only when the message it answers
                // was filed; the reply to an unfiled message stays unmarked.
                Options(new Dictionary<string, bool> { ["chkIncoming"] = false, ["chkSent"] = false, ["chkReply"] = true });
                var reply = incoming.Reply();
                reply.Send();
                Filed(reply, 1002, 0);
                Doc(1002, "RE: " + incoming.Subject + " (");
                var otherReply = Receive(Bob, "Never filed").Reply();
                otherReply.Send();
                NotFiled(otherReply);

                var gone = Receive(Bob, "Profile gone"); // filed for a profile the server no longer has: its reply is left alone
                // Marks the message as if it had been filed to an owner id that the test expects
                // the server not to have.
                gone.PropertyAccessor.SetProperty(Mapi + "TorveRioEmail", true);
                gone.PropertyAccessor.SetProperty(Mapi + "TorveRioOwnerID", "999999");
                string log = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "XE2007.log");
                // Counts error lines in the add-in's log under TEMP. An unchanged count shows the
                // reply was skipped, not that handling it failed.
                Func<int> failures = () => File.Exists(log) ? File.ReadAllLines(log).Count(l => l.Contains("Error processing Sent Items item")) : 0;
                int before = failures();
                var goneReply = gone.Reply();
                goneReply.Send();
                NotFiled(goneReply);
                Assert.Equal(before, failures());
            }
            finally { Options(old); }
        }

        [Fact]
        public void MonitorThisFolderMovesAutomaticFilingThereWithItsReceiptsFolder()
        {
            var watched = Inbox.Folders.Add("watched inbox " + id); // the menu offers folders named like an inbox or sent items
            var receipts = watched.Folders.Add("Receipts");
            // The earlier monitored folder and store id are kept so that finally can write them
            // back.
            var settings = f.Session.AddIn.GetSettings();
            string inbox = settings.DefaultInbox, store = settings.DefaultInboxStoreID;
            void Monitor(Outlook.MAPIFolder folder)
            {
                f.Session.Select(folder, new object[0]);
                Assert.Contains(f.Session.Evaluate("ContextMenuFolder"), c => c.Id == "ctxChangeFolder" && c.Visible);
                Assert.True(f.Session.Click("ctxChangeFolder"));
            }
            Monitor(watched);
            var old = Options(new Dictionary<string, bool> { ["chkIncoming"] = true, ["chkRPost"] = true });
            try
            {
                // A new Settings object reads the saved values, so this shows the menu command
                // persisted the folder change and did not only change memory.
                Assert.Equal(watched.Name, new Settings().DefaultInbox);
                NotFiled(Receive(Bob, "Unwatched inbox"));
                Filed(Receive(Bob, "Watched", folder: watched), 1002, 0);

                // an RPost delivery receipt names the recipients in its DeliveryReceipt attachment
                string html = Temp("DeliveryReceipt.htm");
                Directory.CreateDirectory(Temp(""));
                // The receipt's attachment names its "to" recipient in an address element; that
                // address decides the profile the receipt is filed to.
                File.WriteAllText(html, "<html><address type=\"to\">bob@builders.example</address></html>");
                Outlook.MailItem rpost = App.CreateItem(Outlook.OlItemType.olMailItem);
                rpost.SenderEmailAddress = "receipt@r1.rpost.net";
                rpost.Subject = "Delivery receipt " + id;
                rpost.Attachments.Add(html);
                // Moved into the Receipts folder under the monitored folder, where the chkRPost
                // option applies.
                rpost.Move(receipts);
                Filed(rpost, 1002, 0);
                Doc(1002, rpost.Subject + " (");

                Monitor(Inbox);
                Filed(Receive(Bob, "Inbox again"), 1002, 0);
            }
            finally
            {
                Options(old);
                Monitor(Inbox);
                // After switching back to the Inbox, the saved settings are restored as well, in
                // case the Inbox switch stores a different name or store id than before.
                settings.DefaultInbox = inbox;
                settings.DefaultInboxStoreID = store;
                settings.SaveSettings();
            }
        }

        [Fact]
        public void OpenClientSaysWhatTheDesktopProgramCannotDoHere()
        {
            var mail = Receive(Bob, "Open client");
            var seen = new List<string>();
            const string start = "Open Client: Please start TorveRio before opening a client folder.",
                bits = "In-Valid System Version: Your Outlook application is set up as a 64-bit version, which does not support this functionality.";
            // When the desktop program is already running, the "please start" messages cannot
            // appear, so that half of the test is skipped.
            bool othersRunning = Process.GetProcessesByName("torverio").Any();
            var old = Options(new Dictionary<string, bool> { ["chkEmailWindow"] = true });
            var window = new Form(); // the message's window, with the client form region beside it
            var region = f.Session.ShowFormRegion(mail, Outlook.OlFormRegionMode.olFormRegionRead);
            // OnDoubleClick is protected, so reflection is used to raise the list view's
            // DoubleClick as a user's double click would.
            var doubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                window.Controls.Add(region);
                window.Show();
                var policies = Ui.Find<ListView>(region, "lvPolicies");
                Assert.Equal("WC-2025-044", policies.Items[0].Text);
                policies.Items[0].Selected = true;
                // Three ways to open a client: the context menu, the add-in's search entry point
                // and a double click on a policy. Each way yields one message box.
                void Open()
                {
                    Click("ctxOpenClient", Inbox, mail);
                    f.Session.AddIn.OpenClientFromSearch(1002, 1, 1002);
                    doubleClick.Invoke(policies, new object[] { EventArgs.Empty });
                }
                using (Boxes(seen))
                {
                    if (!othersRunning)
                    {
                        Open();
                        Assert.Equal(new[] { start, start, "Policy: Please start TorveRio before displaying policy information." }, seen);
                        seen.Clear();
                    }
                    string dir = AppDomain.CurrentDomain.BaseDirectory;
                    while (!Directory.Exists(Path.Combine(dir, "stubs", "TorveRio"))) dir = Path.GetDirectoryName(dir);
                    using (var desktop = Process.Start(new ProcessStartInfo(Path.Combine(dir, "stubs", "TorveRio", "torverio")) { UseShellExecute = false }))
                        try
                        {
                            // Waits until the process is visible by name, because the add-in
                            // decides by process name whether the program is running.
                            Ui.Until(() => Process.GetProcessesByName("torverio").Any());
                            Open();
                        }
                        finally { desktop.Kill(); desktop.WaitForExit(); }
                }
                // With the program running, each of the three ways reports the 64-bit message
                // instead.
                Assert.Equal(new[] { bits, bits, bits }, seen);
                Assert.Empty(PTNProfileShim.CProfileShimClass.Requests); // Environment.Is64BitProcess: the 32-bit shim branch cannot run
            }
            finally
            {
                // Closes the form region before its host window, then restores the option the test
                // changed.
                region?.CloseRegion();
                window.Close();
                Options(old);
            }
        }

        [Fact]
        public void RibbonLabelsAndVisibilityFollowTheSelectedMessagesProfile()
        {
            string Menu(Outlook.MAPIFolder folder, params object[] items)
            {
                f.Session.Select(folder, items);
                // More than one selected item switches to the multi-item menu; only visible
                // controls are listed, joined by " | ".
                return string.Join(" | ", f.Session.Evaluate(items.Length > 1 ? "ContextMenuMultipleItems" : "ContextMenuMailItem").Where(c => c.Visible).Select(c => c.Text));
            }
            var bob = Receive(Bob, "Labels");
            // The trailing space belongs to the label the add-in builds for the open-client entry.
            Assert.Equal("Add to XE Bob's Builders Inc | Add as Note to XE Bob's Builders Inc | Add to XE with Search | Open Client Bob's Builders Inc in XE ", Menu(Inbox, bob));
            Assert.Equal("Add to XE Carol Clark | Add as Note to XE Carol Clark | Add to XE with Search | Open Contact Carol Clark in XE ",
                Menu(Inbox, Receive("carol@contacts.example", "Labels")));
            Assert.Equal("Add to XE Dave Dawson | Add as Note to XE Dave Dawson | Add to XE with Search | Open Individual Dave Dawson in XE ",
                Menu(SentItems, Send(Dave, "Labels")));
            // No open entry is shown for this profile, while both filing entries still carry its
            // name.
            Assert.Equal("Add to XE Eve's Events | Add as Note to XE Eve's Events | Add to XE with Search", Menu(Inbox, Receive("eve@prospects.example", "Labels")));
            var stranger = Receive(Stranger, "Labels");
            Assert.Equal("Add to XE with Search", Menu(Inbox, stranger));
            Assert.Equal("Add Selected to XE", Menu(Inbox, bob, stranger));
            f.Session.Select(Inbox, new object[0]); // Outlook keeps the tab's first answer, whatever is selected later
            Assert.Equal(new[] { "btnTabAddSearch", "btnTabAddGroup", "btnImport", "btnOptions", "btnStatus", "btnLogout" },
                f.Session.Evaluate(OutlookHost.AddinSession.Explorer).Where(c => c.Visible).Select(c => c.Id));
            // Both folder commands are visible here for the Inbox, which is still selected from
            // the previous step.
            Assert.Equal(new[] { "ctxAddFolder", "ctxChangeFolder" }, f.Session.Evaluate("ContextMenuFolder").Where(c => c.Visible).Select(c => c.Id));
            Assert.Empty(f.Session.Evaluate("ContextMenuFolder", Inbox.Folders.Add("Empty " + id)).Where(c => c.Visible)); // the right-clicked folder counts
            var ribbon = (Ribbon2)f.Session.Ribbon; // nothing selected: the callbacks answer false
            Assert.False(ribbon.vAddToXEQuick(null));
            Assert.False(ribbon.vOpenClient(null));
        }
    }
}
