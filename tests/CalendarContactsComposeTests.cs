/*
 * Drives the add-in inside its host the way a user would. Ribbon and context-menu clicks open its
 * dialogs, timers set up by Ui.Answer and Ui.AnswerMessageBox fill them in and close them, and the
 * test then checks Outlook items, the registry and the server through the fixture's api. Each
 * answer is armed before the click that opens the modal window, because the click does not return
 * until that window closes. The add-in session is shared by the whole collection, so options,
 * registry values and items a test changes are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PxeServices.Documents;
using XEOutlook2007;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    /// <summary>Calendar sync, contacts, compose, options/status/logout and the client form region, run from the host as a user runs them.</summary>
    [Collection("Agency")]
    public class CalendarContactsComposeTests
    {
        readonly AgencyFixture f;
        public CalendarContactsComposeTests(AgencyFixture f) { this.f = f; }

        /// <summary>Changes options as the user does: the Options button, the dialog's controls, OK.</summary>
        void Options(Action<OptionsDialog> change)
        {
            // The answer is armed before the click because Options shows its dialog modally. The
            // change runs first, then OK saves it.
            Ui.Answer<OptionsDialog>(d => { change(d); Ui.Press(d, "btnOK"); });
            Assert.True(f.Session.Click("btnOptions"));
        }

        Outlook.MAPIFolder Folder(Outlook.OlDefaultFolders which) => f.Session.Application.Session.GetDefaultFolder(which);

        Outlook.MailItem Compose(string to)
        {
            Outlook.MailItem mail = f.Session.Application.CreateItem(Outlook.OlItemType.olMailItem);
            mail.To = to;
            // A random six-character subject suffix keeps each composed mail apart from earlier
            // ones.
            mail.Subject = "Compose " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Display opens the mail in an inspector, where the compose ribbon's buttons later act
            // on it.
            mail.Display();
            return mail;
        }

        /// <summary>
        /// Synced appointments are found by the XEid user property, which holds the server's
        /// appointment id. Convert copes with whatever numeric type the property value has.
        /// </summary>
        List<Outlook.AppointmentItem> Synced(int id) => Folder(Outlook.OlDefaultFolders.olFolderCalendar).Items.OfType<Outlook.AppointmentItem>()
            .Where(a => a.UserProperties.Find("XEid") is Outlook.UserProperty p && Convert.ToInt32(p.Value) == id).ToList();

        [Fact]
        public void CalendarSyncBringsTheAppointmentsAndASecondSyncUpdatesDeletesAndLeavesFutureRecurrences()
        {
            var s = f.Session;
            var status = s.AddIn.GetStatus();
            // Waits up to 90 seconds for the first sync. GetStatus returns a shared object, so the
            // flag is read again on each poll.
            Ui.Until(() => status.bCalendarSync, 90); // the start-up timer's sync
            DateTime t = DateTime.Today;
            // Single fails unless exactly one Outlook item carries the id, so a sync that makes
            // duplicates is caught.
            Outlook.AppointmentItem One(int id) => Synced(id).Single();
            Outlook.RecurrencePattern Rec(int id) => One(id).GetRecurrencePattern();

            var renewal = One(9001);
            Assert.Equal(("Renewal review - ClientCo", "Room 2", t.AddDays(1).AddHours(10), t.AddDays(1).AddHours(11)), (renewal.Subject, renewal.Location, renewal.Start, renewal.End));
            Assert.True(renewal.ReminderSet && renewal.ReminderMinutesBeforeStart == 15 && !renewal.AllDayEvent && !renewal.IsRecurring);
            Assert.True(One(9002).AllDayEvent);
            Assert.Equal(t.AddDays(3), One(9002).Start);
            // Every all-day appointment in the next 30 days must end in Outlook exactly where the
            // server says.
            foreach (var a in f.Api.GetEmployeeAppointments(t, t.AddDays(30), false).Where(a => a.AllDayInd)) Assert.Equal(a.EndDt, One(a.AppointmentId).End);
            Assert.Equal(60, One(9003).ReminderMinutesBeforeStart);
            Assert.Equal((Outlook.OlRecurrenceType.olRecursDaily, 1, false, t.AddDays(14)), (Rec(9003).RecurrenceType, Rec(9003).Interval, Rec(9003).NoEndDate, Rec(9003).PatternEndDate));
            Assert.Equal((Outlook.OlRecurrenceType.olRecursWeekly, (Outlook.OlDaysOfWeek)62, true), (Rec(9004).RecurrenceType, Rec(9004).DayOfWeekMask, Rec(9004).NoEndDate));
            // The pattern repeats monthly on the day of the month of the date five days ahead,
            // with interval 1.
            Assert.Equal((Outlook.OlRecurrenceType.olRecursMonthly, t.AddDays(5).Day, 1), (Rec(9005).RecurrenceType, Rec(9005).DayOfMonth, Rec(9005).Interval));
            DateTime carrier = t.AddDays(8);
            // For the date eight days ahead, the occurrence number is (Day − 1) / 7 + 1; day 17
            // gives 16 / 7 + 1 = 3, the third such weekday. The mask is 1 << DayOfWeek, so a
            // Wednesday (3) gives 8.
            Assert.Equal((Outlook.OlRecurrenceType.olRecursMonthNth, (carrier.Day - 1) / 7 + 1, (Outlook.OlDaysOfWeek)(1 << (int)carrier.DayOfWeek)),
                (Rec(9006).RecurrenceType, Rec(9006).Instance, Rec(9006).DayOfWeekMask));
            // The yearly pattern is checked by day and month, and that item is an all-day event.
            Assert.Equal((Outlook.OlRecurrenceType.olRecursYearly, t.AddDays(12).Day, t.AddDays(12).Month, true),
                (Rec(9007).RecurrenceType, Rec(9007).DayOfMonth, Rec(9007).MonthOfYear, One(9007).AllDayEvent));
            Assert.Empty(Synced(9008)); // deleted on the server
            Assert.Empty(Synced(9009)); // another employee's

            // Changed in Outlook, one deleted on the server still in Outlook, a recurrence moved past the synced days.
            renewal.Subject = "Changed here";
            // The subject and start are changed only in Outlook. The next sync must put back the
            // server's values.
            renewal.Start = t.AddDays(2).AddHours(15);
            // An Outlook item is tagged with id 9008, which the server has deleted, so the second
            // sync has to remove it.
            Outlook.AppointmentItem gone = s.Application.CreateItem(Outlook.OlItemType.olAppointmentItem);
            gone.Subject = "Cancelled lunch";
            gone.Start = t.AddDays(4).AddHours(12);
            gone.UserProperties.Add("XEid", Outlook.OlUserPropertyType.olInteger).Value = 9008;
            gone.Save();
            var licence = One(9007);
            // Moving the yearly item's start 40 days ahead takes it outside the synced days. The
            // finally block puts the start back.
            licence.Start = t.AddDays(40);
            // served is the server's count for the synced window, deleted appointments included,
            // which the sync message must report.
            int days = s.AddIn.GetSettings().SyncCalDays, served = f.Api.GetEmployeeAppointments(t, t.AddDays(days), true).Count;
            try
            {
                string said = null;
                // The calendar-sync label starts a sync when clicked. Control.OnClick is
                // protected, so it is raised through reflection. The message box is armed first to
                // capture its text, and OK then closes the status dialog.
                Ui.Answer<StatusDialog>(d =>
                {
                    Ui.AnswerMessageBox("OK", text => said = text);
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Find<Label>(d, "lblCalSync"), new object[] { EventArgs.Empty });
                    Ui.Press(d, "btnOK");
                });
                // Clicking Status opens the dialog whose answer above runs the sync.
                Assert.True(s.Click("btnStatus"));

                Assert.Equal($"Processed {served} TorveRio appointments and 7 Outlook appointments.", said);
                renewal = One(9001);
                // The server's subject and times replace the Outlook edits, and the body comes
                // from the server.
                Assert.Equal(("Renewal review - ClientCo", t.AddDays(1).AddHours(10), t.AddDays(1).AddHours(11), "Review AUTO-2025-001"), (renewal.Subject, renewal.Start, renewal.End, renewal.Body));
                // Each other synced id still has exactly one Outlook item after the second sync.
                foreach (int id in new[] { 9002, 9003, 9004, 9005, 9006 }) Assert.Single(Synced(id));
                Assert.Empty(Synced(9008));
                // The yearly item keeps its moved start, so an item outside the synced days is
                // left alone.
                Assert.Equal(t.AddDays(40), One(9007).Start);
            }
            finally { licence.Start = t.AddDays(12); }
        }

        [Fact]
        public void ImportContactsMakesOutlookContactsWithEmailsPhonesAndAddresses()
        {
            var contacts = Folder(Outlook.OlDefaultFolders.olFolderContacts);
            // The import button has to be visible in the explorer ribbon before it is clicked.
            Assert.True(f.Session.Evaluate(OutlookHost.AddinSession.Explorer).Single(c => c.Id == "btnImport").Visible);
            Ui.Answer<ImportContactForm>(w =>
            {
                Ui.Press(w, "buttonSearch"); // clients' contacts and individuals, any name
                foreach (DataGridViewRow row in Ui.Find<DataGridView>(w, "dataGridView").Rows)
                    row.Cells[0].Value = new[] { 2001, 3001 }.Contains((int)row.Cells["ProfileID"].Value);
                Ui.Press(w, "addSelected");
            });
            Assert.True(f.Session.Click("btnImport"));
            // Single fails if the import created no item for the name or more than one.
            var carol = contacts.Items.OfType<Outlook.ContactItem>().Single(c => c.FullName == "Carol Clark");
            var dave = contacts.Items.OfType<Outlook.ContactItem>().Single(c => c.FullName == "Dave Dawson");
            try
            {
                Assert.Equal(("carol@contacts.example", "carol.clark@clientco.example", "555-0201", "555-0201", "555-0202"),
                    (carol.Email1Address, carol.Email2Address, carol.BusinessTelephoneNumber, carol.PrimaryTelephoneNumber, carol.MobileTelephoneNumber));
                // One imported contact has both a business and a home address, each mapped to its
                // own set of Outlook fields.
                Assert.Equal(("1 Market Street", "Springfield", "IL", "62701"), (carol.BusinessAddressStreet, carol.BusinessAddressCity, carol.BusinessAddressState, carol.BusinessAddressPostalCode));
                Assert.Equal(("9 Elm Court", "Chatham", "IL", "62629"), (carol.HomeAddressStreet, carol.HomeAddressCity, carol.HomeAddressState, carol.HomeAddressPostalCode));
                Assert.Equal(("dave@individuals.example", "555-0301", "12 Oak Avenue", "62565"), (dave.Email1Address, dave.PrimaryTelephoneNumber, dave.HomeAddressStreet, dave.HomeAddressPostalCode));
                // The two lines of the other address are expected joined by a comma and two
                // spaces.
                Assert.Equal(("PO Box 77,  Rural Route 2", "Shelbyville", "IL", "62565"), (dave.OtherAddressStreet, dave.OtherAddressCity, dave.OtherAddressState, dave.OtherAddressPostalCode));
            }
            finally { foreach (var c in new[] { carol, dave }) { c.Delete(); c.Delete(); } }
        }

        [Fact]
        public void OutlookContactsBecomeClientContactAndIndividualOnTheServer()
        {
            var s = f.Session;
            var contacts = Folder(Outlook.OlDefaultFolders.olFolderContacts);
            Outlook.ContactItem henry = s.Application.CreateItem(Outlook.OlItemType.olContactItem);
            henry.FullName = "Henry Hill";
            henry.JobTitle = "Driver";
            henry.Gender = Outlook.OlGender.olMale;
            henry.Email1Address = "henry.hill@homes.example";
            henry.Save();
            try
            {
                // Selects the named contact in the contacts folder and checks that its
                // context-menu button is visible. It then clicks the button, runs check on the
                // form that opens, presses Add, and compares the confirmation box's text with
                // said.
                void Add<TForm>(string fullName, string button, Action<TForm> check, string said) where TForm : Form
                {
                    // Selecting the contact first makes the context-menu command act on it.
                    s.Select(contacts, new object[] { contacts.Items.OfType<Outlook.ContactItem>().Single(c => c.FullName == fullName) });
                    Assert.True(s.Evaluate("ContextMenuContactItem").Single(c => c.Id == button).Visible);
                    string seen = null;
                    // The message-box answer is armed inside the form's answer, just before Add,
                    // because the confirmation appears only after Add is pressed.
                    Ui.Answer<TForm>(form => { check(form); Ui.AnswerMessageBox("OK", t => seen = t); Ui.Press(form, "btnAdd"); });
                    Assert.True(s.Click(button));
                    Assert.Equal(said, seen);
                }

                Add<AddClientProfile>("Frank Foster", "ctxContactClient", form =>
                {
                    // The client form comes pre-filled from the Outlook contact: primary name,
                    // title, company, e-mail and a salutation of the first name.
                    Assert.Equal(("Frank Foster", "Owner", "Foster Freight", "frank@fosterfreight.example", "Frank"), (Ui.Find<TextBox>(form, "txtPrimary").Text,
                        Ui.Find<TextBox>(form, "txtTitle").Text, Ui.Find<TextBox>(form, "txtCompany").Text, Ui.Find<TextBox>(form, "txtEmail").Text, Ui.Find<TextBox>(form, "txtSalutation").Text));
                    var id = Ui.Find<TextBox>(form, "txtClientID");
                    // Blanking the client id shows the validation message and leaves the form
                    // open. The code is then put back so that Add, pressed afterwards, succeeds.
                    string code = id.Text, refused = null;
                    id.Text = "";
                    Ui.AnswerMessageBox("OK", t => refused = t);
                    Ui.Press(form, "btnAdd");
                    Assert.Equal("Please enter a Client ID.", refused);
                    Assert.True(form.Visible);
                    id.Text = code;
                }, "Client successfully added to TorveRio.");
                Add<AddContactProfile>("Grace Green", "ctxContactContact",
                    form => Assert.Equal(("Grace Green", "grace.green@homes.example"), (Ui.Find<TextBox>(form, "txtName").Text, Ui.Find<TextBox>(form, "txtEmail").Text)),
                    "Contact successfully added to TorveRio.");
                // The individual form splits the full name into first and last name and shows the
                // gender as text.
                Add<AddIndividualProfile>("Henry Hill", "ctxContactIndividual", form => Assert.Equal(("Henry", "Hill", "Driver", "Male", "henry.hill@homes.example"),
                    (Ui.Find<TextBox>(form, "txtFirst").Text, Ui.Find<TextBox>(form, "txtLast").Text, Ui.Find<TextBox>(form, "txtTitle").Text,
                    Ui.Find<ComboBox>(form, "cboGender").Text, Ui.Find<TextBox>(form, "txtEmail").Text)), "Individual successfully added to TorveRio.");

                // Each new profile must be found on the server by its e-mail, with the class
                // letter of the form that created it.
                Assert.Contains(f.Api.EmailSearch(1, "frank@fosterfreight.example"), p => p.ProfileClassType == "C" && p.ClientName == "Foster Freight");
                Assert.Contains(f.Api.EmailSearch(1, "grace.green@homes.example"), p => p.ProfileClassType == "K" && p.ClientName == "Grace Green");
                Assert.Contains(f.Api.EmailSearch(1, "henry.hill@homes.example"), p => p.ProfileClassType == "I" && p.ClientName == "Henry Hill");
            }
            finally { henry.Delete(); henry.Delete(); }
        }

        [Fact]
        public void AttachDocumentsDownloadsThePickedDocumentsInChunksIntoTheMessage()
        {
            // 600,000 bytes: three of the window's 256 KiB chunks.
            var big = Enumerable.Range(0, 600000).Select(i => (byte)(i * 7 + i / 1000)).ToArray();
            // A random file name keeps this upload apart from earlier runs.
            string name = "survey-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".bin";
            // The file is uploaded in two 300000-byte sequences, which do not line up with the 256
            // KiB download chunks. The window therefore has to reassemble across a different
            // split.
            f.Api.UploadFile(1, name, 0, big.Take(300000).ToArray());
            f.Api.UploadFile(1, name, 1, big.Skip(300000).ToArray());
            int bigId = f.Api.AddServerFileToTFile(1, name, "Site survey", 1001, 1001, TFObjectTypes.Client, 0, "");
            var mail = Compose("alice@clientco.example");
            // The button must be visible on the compose ribbon for this mail's inspector.
            Assert.True(f.Session.Evaluate(OutlookHost.AddinSession.Compose).Single(c => c.Id == "btnAttachDocuments").Visible);
            try
            {
                Ui.Answer<DocumentListWindow>(w =>
                {
                    Ui.Type(w, "textSearch", "ClientCo");
                    Ui.Press(w, "btnGo");
                    var results = Ui.Find<DataGridView>(w, "gridResults");
                    Assert.Equal("ClientCo Ltd", results.Rows[0].Cells["ClientName"].Value);
                    // Clearing CurrentCell first makes the next assignment a real change of row,
                    // so the document grid loads even if row 0 was already current.
                    results.CurrentCell = null;
                    results.CurrentCell = results.Rows[0].Cells[0];
                    var docs = Ui.Find<DataGridView>(w, "gridDocs");
                    // The certificate and the uploaded file are picked by file name, and both must
                    // be listed.
                    var picked = docs.Rows.Cast<DataGridViewRow>().Where(r => new[] { "certificate.xepdf", name }.Contains(r.Cells["FileName"].Value)).ToList();
                    Assert.Equal(2, picked.Count);
                    // Setting CurrentCell selects that row. ClearSelection then makes the two
                    // picked rows the only selected ones.
                    docs.CurrentCell = picked[0].Cells[0];
                    docs.ClearSelection();
                    picked.ForEach(r => r.Selected = true);
                    Ui.Press(w, "buttonAttach");
                });
                Assert.True(f.Session.Click("btnAttachDocuments"));

                Assert.Equal(2, mail.Attachments.Count);
                foreach (Outlook.Attachment a in mail.Attachments)
                {
                    // The attachment with the uploaded name maps to bigId, and the other one is
                    // the certificate with document id 2.
                    int id = a.DisplayName == name ? bigId : 2;
                    string copy = Path.GetTempFileName();
                    a.SaveAsFile(copy);
                    // A single request with a 16 MiB chunk, 1 << 24, fetches the whole stored
                    // file, which is compared byte for byte with the saved attachment.
                    Assert.Equal(f.Api.GetDocumentContents(1, id, false, 0, false, "", 0, 1 << 24, false).Contents, File.ReadAllBytes(copy));
                    File.Delete(copy);
                }
                Assert.Contains(mail.Attachments.Cast<Outlook.Attachment>(), a => a.DisplayName == "certificate.pdf"); // a certificate goes out as PDF
            }
            finally { mail.Close(Outlook.OlInspectorClose.olDiscard); }
        }

        [Fact]
        public void AddRecipientsAppendsTheChosenAddressesToToCcAndBcc()
        {
            var mail = Compose("dave@individuals.example");
            try
            {
                Ui.Answer<XEAddresses>(w =>
                {
                    Ui.Type(w, "textSearch", "ClientCo");
                    Ui.Press(w, "btnGo");
                    var results = Ui.Find<DataGridView>(w, "gridResults");
                    results.CurrentCell = results.Rows[0].Cells[0];
                    var list = Ui.Find<ListBox>(w, "lstEmails");
                    // For each address, the list item containing it in angle brackets is selected
                    // alone, and the To, Cc or Bcc button then appends it.
                    foreach (var (address, button) in new[] { ("alice@clientco.example", "btnTo"), ("billing@clientco.example", "btnCc"), ("carol@contacts.example", "btnBcc") })
                    {
                        list.ClearSelected();
                        list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains("<" + address + ">"));
                        Ui.Press(w, button);
                    }
                    Ui.Press(w, "btnOK");
                });
                Assert.True(f.Session.Click("btnAddRecipients"));
                // To keeps the address the mail was composed with and adds the chosen one after a
                // semicolon and a space. Cc and Bcc start empty and hold only the chosen
                // addresses.
                Assert.Equal(("dave@individuals.example; alice@clientco.example", "billing@clientco.example", "carol@contacts.example"), (mail.To, mail.CC, mail.BCC));
            }
            finally { mail.Close(Outlook.OlInspectorClose.olDiscard); }
        }

        [Fact]
        public void OptionsAreSavedToTheRegistryAndReadBack()
        {
            var settings = f.Session.AddIn.GetSettings();
            bool pane = settings.ClientDetailsFormRegionReadingPane;
            // newDays always differs from days: 30 becomes 31, and any other value becomes 30.
            int days = settings.SyncCalDays, newDays = days == 30 ? 31 : 30;
            Options(d => { Ui.Find<CheckBox>(d, "chkReadingPane").Checked = !pane; Ui.Find<NumericUpDown>(d, "selectorCalDays").Value = newDays; });
            try
            {
                var key = Registry.CurrentUser.OpenSubKey(@"Software\VELTEVIK\Outlook Addin");
                // Both options are stored as strings in the user's registry key.
                Assert.Equal(((!pane).ToString(), newDays.ToString()), (key.GetValue("ClientDetailsFormReadingPane"), key.GetValue("SyncCalendarDays")));
                // A new Settings reads the registry, so this checks what was stored rather than
                // the add-in's copy in memory.
                var read = new Settings();
                Assert.Equal((!pane, newDays), (read.ClientDetailsFormRegionReadingPane, read.SyncCalDays));
                // The add-in's own settings object has been updated as well.
                Assert.Equal((!pane, newDays), (settings.ClientDetailsFormRegionReadingPane, settings.SyncCalDays));
                (bool, decimal) shown = default;
                // Reopening the dialog and cancelling shows that it opens with the saved values.
                Ui.Answer<OptionsDialog>(d => { shown = (Ui.Find<CheckBox>(d, "chkReadingPane").Checked, Ui.Find<NumericUpDown>(d, "selectorCalDays").Value); Ui.Press(d, "btnCancel"); });
                Assert.True(f.Session.Click("btnOptions"));
                Assert.Equal((!pane, (decimal)newDays), shown);

                settings.SyncCalDays = 0; // an unset stored value, outside the selector's 1 to 90: the dialog still opens, at 1
                decimal unset = 0;
                Ui.Answer<OptionsDialog>(d => { unset = Ui.Find<NumericUpDown>(d, "selectorCalDays").Value; Ui.Press(d, "btnCancel"); });
                Assert.True(f.Session.Click("btnOptions"));
                Assert.Equal(1m, unset);
            }
            finally { Options(d => { Ui.Find<CheckBox>(d, "chkReadingPane").Checked = pane; Ui.Find<NumericUpDown>(d, "selectorCalDays").Value = days; }); }
            // After the finally block restores them, a fresh read from the registry gives the
            // original values.
            Assert.Equal((pane, days), (new Settings().ClientDetailsFormRegionReadingPane, new Settings().SyncCalDays));
        }

        [Fact]
        public void StatusShowsTheStateAndLogoutForgetsTheSavedLogin()
        {
            var s = f.Session;
            var status = s.AddIn.GetStatus();
            Ui.Until(() => status.bCalendarSync, 90); // the start-up timer's sync, so that the times shown stay put
            string[] labels = null;
            Ui.Answer<StatusDialog>(d =>
            {
                labels = new[] { "lblLogin", "lblCategoryValue", "lblFolderValue", "lblCalSyncAttemptValue", "lblCalSyncSuccessValue" }.Select(n => Ui.Find<Label>(d, n).Text).ToArray();
                Ui.Press(d, "btnOK");
            });
            Assert.True(s.Click("btnStatus"));
            // The sync times are shown in the G format of the status object's own attempt and
            // success times.
            Assert.Equal(new[] { "Logged into demoagency as jsmith", "Enabled", "Enabled", status.dtCalendarSyncAttempt.ToString("G"), status.dtCalendarSyncSuccess.ToString("G") }, labels);

            var key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\VELTEVIK\Outlook Addin", true);
            // The two saved log-in values are kept so that the finally block can write them back
            // after the logout clears them.
            object e = key.GetValue("valuee"), c = key.GetValue("valuec");
            var saved = typeof(ThisAddIn).GetMethod("GetProtectedData", BindingFlags.NonPublic | BindingFlags.Instance);
            // The private GetProtectedData returns the saved agency, user and password separated
            // by newlines.
            Assert.Equal("demoagency\njsmith\nPassw0rd!", saved.Invoke(s.AddIn, null));
            try
            {
                string said = null;
                Ui.AnswerMessageBox("OK", t => said = t);
                Assert.True(s.Click("btnLogout"));
                Assert.Contains("restart Outlook", said);
                // Logout deletes both values, so GetValue returns null.
                Assert.Equal((null, null), (key.GetValue("valuee"), key.GetValue("valuec")));
                var data = (string)saved.Invoke(s.AddIn, null);
                Assert.Null(data);
                // A log-in form built from the null data is not logged on.
                Assert.False(new LoginForm(new XEPluginStatus(), data).IsLoggedon); // the next start shows the log-in dialog
            }
            finally { key.SetValue("valuee", e); key.SetValue("valuec", c); }
        }

        [Fact]
        public void ClientDetailsRegionShowsAddressAndPoliciesAndFilesTheMessage()
        {
            var s = f.Session;
            Outlook.MailItem mail = s.Application.CreateItem(Outlook.OlItemType.olMailItem);
            mail.SenderEmailAddress = "alice@clientco.example";
            mail.SenderName = "Alice Archer";
            mail.ReceivedByName = "John Smith";
            mail.ReceivedTime = DateTime.Now;
            mail.To = "jsmith@demoagency.example";
            mail.Subject = "Region " + Guid.NewGuid().ToString("N").Substring(0, 6);
            mail.Body = "Please call me about the renewal.";
            Assert.Null(s.ShowFormRegion(mail, Outlook.OlFormRegionMode.olFormRegionRead)); // off by default
            bool window = s.AddIn.GetSettings().ClientDetailsFormRegionReadingWindow;
            // Turning on the e-mail window option lets the read-mode region show.
            Options(d => Ui.Find<CheckBox>(d, "chkEmailWindow").Checked = true);
            Assert.Null(s.ShowFormRegion(mail, Outlook.OlFormRegionMode.olFormRegionPreview)); // the reading pane's option is still off
            // The region is placed on a plain form that is then shown, so its controls can be read
            // as a user sees them.
            var host = new Form();
            Microsoft.Office.Tools.Outlook.FormRegionBase region = null;
            try
            {
                region = s.ShowFormRegion(mail, Outlook.OlFormRegionMode.olFormRegionRead);
                host.Controls.Add(region);
                host.Show();
                // The detail label joins the name, the address lines, the city line, a blank line
                // and the phone with CRLF.
                Assert.Equal("ClientCo Ltd\r\n1 Market Street\r\nSuite 4\r\nSpringfield, IL 62701\r\n\r\nPhone: 555-0101", Ui.Find<Label>(region, "lblClientDetail").Text);
                var policies = Ui.Find<ListView>(region, "lvPolicies");
                Assert.Equal(new[] { "AUTO-2025-001" }, policies.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Choosing index 1 widens the list to include the policy that is not active.
                Ui.Find<ComboBox>(region, "cbDisplayPolicies").SelectedIndex = 1;
                Assert.Equal(new[] { "AUTO-2025-001", "PROP-2023-017" }, policies.Items.Cast<ListViewItem>().Select(i => i.Text));

                MessageTarget chosen = null;
                // The search dialog is answered once the grid's current row has a Tag, which shows
                // that a result has loaded. theTarget is read after OK.
                Ui.Answer<ClientSearchDialog>(d =>
                {
                    var grid = Ui.Find<DataGridView>(d, "gridResults");
                    Ui.Until(() => grid.CurrentRow?.Tag != null);
                    Ui.Press(d, "btnOK");
                    chosen = d.theTarget;
                });
                // The document name dialog is accepted as it stands. The stored description then
                // starts with the mail's subject, as the next check shows.
                Ui.Answer<DocumentNameDialog>(d => Ui.Press(d, "btnOK"));
                Ui.Press(region, "btnAttach");
                Assert.Equal(1001, chosen.OwnerID);
                Assert.Contains(f.Api.GetDocumentList(1, 1001, "O", "1/1/1970", "1/1/2100", true, 0), d => d.Description.StartsWith(mail.Subject));
                // Filing the mail adds the filing-result category to it.
                Assert.Contains("Message has been added to TorveRio", mail.Categories);

                // The first sent mail addressed to the client is used.
                var sent = Folder(Outlook.OlDefaultFolders.olFolderSentMail).Items.OfType<Outlook.MailItem>().First(m => m.To.Contains("alice@clientco.example"));
                var forSent = s.ShowFormRegion(sent, Outlook.OlFormRegionMode.olFormRegionRead);
                forSent.CloseRegion();
                Assert.StartsWith("ClientCo Ltd\r\n", Ui.Find<Label>(forSent, "lblClientDetail").Text); // sent mail: its recipient's client
                // Clearing bLoggedIn on the shared status object makes the region decline to show.
                // The finally block turns it back on for later tests.
                s.AddIn.GetStatus().bLoggedIn = false;
                try { Assert.Null(s.ShowFormRegion(mail, Outlook.OlFormRegionMode.olFormRegionRead)); }
                finally { s.AddIn.GetStatus().bLoggedIn = true; }
            }
            finally
            {
                region?.CloseRegion();
                host.Close();
                // Puts the e-mail window option back to its value before the test.
                Options(d => Ui.Find<CheckBox>(d, "chkEmailWindow").Checked = window);
                mail.Delete();
                mail.Delete();
            }
        }
    }
}
