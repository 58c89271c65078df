/*
 * Calls the client API directly against the agency server the fixture connects to. It covers
 * log-in, searches over seeded profiles and policies, contact import, summaries, profile creation,
 * chunked upload and download, duplicate checks, notes, appointments, employees, entities,
 * template data and expired tokens. Tests that create records tag them with Run, so runs against a
 * server that is already running do not collide with each other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PXEPluginClient;
using PxeServices.Crm;
using PxeServices.Documents;
using PxeServices.PxeSystem;
using Xunit;

namespace Tests
{
    [Collection("Agency")]
    public class AgencyServerTests
    {
        readonly PXEPluginAPI api;
        readonly AgencyFixture f;
        /// <summary>
        /// Eight hex characters of a new GUID, fixed for the process because the field is static.
        /// It is appended to codes, e-mail addresses, titles and file names, which keeps each run's
        /// records distinct.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The fixture's api is already connected, so the tests call it without logging in first.
        /// </summary>
        public AgencyServerTests(AgencyFixture f) { this.f = f; api = f.Api; }

        [Fact]
        public void ConnectAcceptsOnlyTheRightPassword()
        {
            // The failing attempts use fresh instances so the shared api's session stays intact.
            // The last line connects the shared one again.
            Assert.False(new PXEPluginAPI().Connect(@"demoagency\jsmith", "wrong"));
            Assert.False(new PXEPluginAPI().Connect(@"otheragency\jsmith", "Passw0rd!"));
            Assert.True(api.Connect(@"demoagency\jsmith", "Passw0rd!"));
        }

        [Fact]
        public void SearchesFindSeededProfilesAndPolicies()
        {
            // The upper-case local part still finds the profile, so the e-mail search ignores
            // case.
            var byMail = api.EmailSearch(1, "ALICE@clientco.example");
            Assert.Equal(new[] { 1001 }, byMail.Select(c => c.ProfileId));
            Assert.Equal("C", byMail[0].ProfileClassType);
            Assert.Equal("PR", api.ProfileSearch(1, 4001, "16").Single().ProfileClassType);
            Assert.Equal(1002, api.SimpleSearchExtClient(1, "bob@builders").Single().ProfileId);
            Assert.Equal(2001, api.SimpleSearchExtContact(1, "carol").Single().ProfileId);
            Assert.Equal(3001, api.SimpleSearchExtIndividual(1, "dawson").Single().ProfileId);
            Assert.Equal("Eve's Events", api.SimpleSearchExtProspect(1, "eve").Single().ProspectName);
            var pol = api.SimpleSearchPolicy(1, "auto-2025").Single();
            Assert.Equal(new[] { 501, 1001 }, new[] { pol.PolicyID, pol.ClientProfileID });
            // An unmatched search must give an empty list; a null would fail Assert.Empty.
            Assert.Empty(api.SimpleSearchExtClient(1, "no such client"));
        }

        [Fact]
        public void ImportContactsAddressesAndAssociatedEmails()
        {
            var carol = api.ClientImportContacts(1, "carol").Single();
            // The order of the first two addresses is fixed, and the unused third slot comes back
            // as an empty string, not null.
            Assert.Equal(new[] { "carol@contacts.example", "carol.clark@clientco.example", "" }, new[] { carol.Email1, carol.Email2, carol.Email3 });
            Assert.Equal(3001, api.IndividualImportContacts(1, "dave").Single().ProfileId);
            Assert.Equal(2001, api.ContactImportContacts(1, "carol").Single().ProfileId);
            // The address types come back in the server's order, 4 then 1, not sorted.
            Assert.Equal(new[] { 4, 1 }, api.GetClientAddresses(2001).Select(a => a.Type));
            Assert.Contains(api.GetAssociatedEmailAddresses(1, 1001), e => e.Email == "billing@clientco.example");
        }

        [Fact]
        public void SummariesCarryAddressAndPolicies()
        {
            var s = api.GetClientSummary(1, 1001);
            Assert.Equal("ClientCo Ltd", s.Name);
            Assert.Equal("Springfield", s.Address.City);
            Assert.Equal(new[] { "AUTO-2025-001" }, s.Policies.Where(p => p.Status.ToLower() == "active").Select(p => p.PolicyNo));
            Assert.Equal("Eve's Events", api.GetProspectSummaryWithTree(1, 4001).Name);
            Assert.Equal(1001, api.GetClientSummaryWithDocTree(1, 1001).ProfileID);
            // An unknown profile id gives null rather than an exception.
            Assert.Null(api.GetClientSummary(1, 999999));
        }

        [Fact]
        public void CreatedProfilesAreFoundByEmail()
        {
            var types = api.GetProfileTypeList();
            Assert.Single(types, t => t.ClassType == "I" && t.Description == "Individual");
            int active = api.GetProfileStatusList().Single(s => s.Description == "Active").ID;
            Func<string, string, Profile> make = (cls, mail) => new Profile
            {
                EntityID = 1, ProfileStatusID = active, ProfileTypeID = types.First(t => t.ClassType == cls).ID, FName = "Test", LName = cls,
                SortName = "TEST " + cls, Code = cls + Run, Email = mail, AllowAutoAdd = 1
            };
            Assert.True(api.CreateNewClient(make("C", "c" + Run + "@new.example")));
            Assert.True(api.CreateNewContact(make("K", "k" + Run + "@new.example")));
            Assert.True(api.CreateNewIndividual(make("I", "i" + Run + "@new.example"), "SPO", 1001, false));
            // Only the e-mail differs from the client created above. The shared code C plus Run
            // makes the server refuse it.
            Assert.False(api.CreateNewClient(make("C", "dup@new.example"))); // same code again
            foreach (var cls in new[] { "C", "K", "I" })
                Assert.Equal(cls, api.EmailSearch(1, cls.ToLower() + Run + "@new.example").Single().ProfileClassType);
            // The individual was created with profile 1001 as its client, so a search on that
            // client's name finds it by its code.
            Assert.Contains(api.SimpleSearchExtIndividual(1, "clientco"), i => i.IndividualCode == "I" + Run);
        }

        [Fact]
        public void UploadedFileComesBackIdentical()
        {
            // 262144 bytes, 256 KiB, is the chunk size both ways. Data of one chunk plus 40000
            // bytes makes two transfers in each direction, the second one partial.
            const int Chunk = 262144;
            var data = new byte[Chunk + 40000];
            // Seed 7 makes the bytes the same on every run.
            new Random(7).NextBytes(data);
            string spec = @"Temp\Big " + Run + ".msg";
            // Sequence 0 sends bytes 0 to 262143 and sequence 1 the last 40000. Sequence 2 would
            // start at 524288, which is past the 302144 bytes, so the loop stops.
            for (int seq = 0; seq * Chunk < data.Length; seq++)
                api.UploadFile(1, spec, seq, data.Skip(seq * Chunk).Take(Chunk).ToArray());
            // The uploaded file becomes a document owned by profile 1002. A positive id means
            // success, while a spec that never received an upload gives 0, as the last line shows.
            int id = api.AddServerFileToTFile(1, spec, "Big mail " + Run, 1002, 1002, TFObjectTypes.Client, 0, null);
            Assert.True(id > 0);
            // The listed file name has lost the Temp folder part of the spec.
            Assert.Contains(api.GetDocumentList(1, 1002, "O", "1/1/1970", "1/1/2100", true, 1), d => d.TFDocumentID == id && d.Filename == "Big " + Run + ".msg");

            var got = new MemoryStream();
            // The first request opens a fetch: false, an empty fetch id and sequence 0. Later
            // requests pass true with the FileFetchID the server returned and the next sequence
            // number.
            DocumentChunk c = api.GetDocumentContents(1, id, false, 0, false, "", 0, Chunk, false);
            for (int seq = 1; ; seq++)
            {
                got.Write(c.Contents, 0, c.Contents.Length);
                // TotalLength ends the loop. After the first chunk 262144 is below 302144, so a
                // second request follows; after it all 302144 bytes are in and the loop breaks.
                if (got.Length >= c.TotalLength) break;
                c = api.GetDocumentContents(1, id, true, 0, false, c.FileFetchID, seq, Chunk, false);
            }
            Assert.Equal(data, got.ToArray());

            // Only the top-level Emails category, ParentID 0, is taken. Its id is then used to
            // filter the document list.
            int emails = api.GetCategories().Single(k => k.Category == "Emails" && k.ParentID == 0).TFCategoryID;
            Assert.True(api.SetAttachmentCount(id, 2));
            Assert.True(api.AssignCategory(id, emails));
            Assert.Contains(api.GetDocumentList(1, 1002, "O", "1/1/1970", "1/1/2100", true, emails), d => d.TFDocumentID == id);
            api.UpdateDocPrintDate(id, new DateTime(2026, 3, 4, 10, 30, 0));
            // DocumentInfo has no PrintDate, so the stored time is read from the raw JSON through
            // the fixture.
            Assert.Equal(new DateTime(2026, 3, 4, 10, 30, 0), (DateTime)f.RawDocuments(1002).Single(d => (int)d["TFDocumentID"] == id)["PrintDate"]);
            // An unknown category id is refused with false rather than an exception.
            Assert.False(api.AssignCategory(id, 9999));
            Assert.Equal(0, api.AddServerFileToTFile(1, @"Temp\never uploaded.msg", "x", 1002, 1002, TFObjectTypes.Client, 0, null));
        }

        [Fact]
        public void DuplicateCheckLooksAtStoredDocuments()
        {
            // The check is true only when the file name and description match a stored document of
            // profile 1001. A different description gives false.
            Assert.True(api.CheckForDocumentDuplicates(1, "auto-declarations.txt", "Auto policy declarations", "", 1001, 0, 3));
            Assert.False(api.CheckForDocumentDuplicates(1, "auto-declarations.txt", "Something else", "", 1001, 0, 3));
        }

        [Fact]
        public void NoteLandsInTheProfilesDocuments()
        {
            var note = new Note { Title = "Call " + Run, Text = "Spoke to Alice", Assigned = api.GetEmployeeID(@"demoagency\jsmith") };
            // The call returns the new document's id, and an unknown profile gives -1, as the last
            // assertion shows.
            int id = api.InsertNoteWIDs(1, 1001, 0, 0, note, new List<int> { 0, 103 });
            Assert.True(id > 0);
            Assert.Contains(api.GetDocumentList(1, 1001, "O", "1/1/1970", "1/1/2100", true, 0), d => d.TFDocumentID == id && d.Description == note.Title);
            Assert.Equal(-1, api.InsertNoteWIDs(1, 999999, 0, 0, note, new List<int> { 0 }));
        }

        [Fact]
        public void AppointmentsInRangeIncludeRecurringAndDeleted()
        {
            // The window is the next thirty days, with deleted appointments included because the
            // last argument is true.
            var all = api.GetEmployeeAppointments(DateTime.Today, DateTime.Today.AddDays(30), true);
            Assert.Contains(all, a => a.Deleted);
            Assert.Contains(all, a => a.ReocurringInd && a.Recurrence.DayFlags == 62);
            Assert.Contains(all, a => a.ReocurringInd && a.Recurrence.PatternCde == 4 && a.Recurrence.EndDt == DateTime.MaxValue);
            Assert.Contains(all, a => a.AllDayInd && !a.ReocurringInd);
            // With false, no deleted appointment may appear in the same window.
            Assert.DoesNotContain(api.GetEmployeeAppointments(DateTime.Today, DateTime.Today.AddDays(30), false), a => a.Deleted);
            // A window 60 to 50 days in the past must be empty, so the server filters by date and
            // does not return every seeded appointment.
            Assert.Empty(api.GetEmployeeAppointments(DateTime.Today.AddDays(-60), DateTime.Today.AddDays(-50), true));
        }

        [Fact]
        public void EmployeesAndEmployeeIds()
        {
            Assert.Contains(api.GetEmployees(), e => e.EmployeeID == 102 && e.Name == "Mary Jones");
            Assert.Equal(101, api.GetEmployeeID("jsmith"));
            // The domain-qualified and bare user names give the same id, and an unknown name gives
            // 0, not an exception.
            Assert.Equal(101, api.GetEmployeeID(@"demoagency\jsmith"));
            Assert.Equal(0, api.GetEmployeeID("nobody"));
        }

        [Fact]
        public void EntitiesAndCurrentEntity()
        {
            Assert.Equal(new[] { "Main Office", "North Branch" }, api.GetEntities().Select(e => e.Name));
            // Setting takes the bare user name, while reading accepts both forms. Setting 1 and
            // then 2 shows that the stored entity follows the last call.
            api.SetUserCurrentEntity("mjones", 1);
            Assert.Equal(1, api.GetUserCurrentEntity(@"demoagency\mjones").EntityID);
            api.SetUserCurrentEntity("mjones", 2);
            Assert.Equal(2, api.GetUserCurrentEntity("mjones").EntityID);
        }

        [Fact]
        public void TemplatesFieldsAndPermissions()
        {
            Assert.Equal(new[] { 1, 2, 4 }, api.GetTemplate(1, @"C:\Templates\Welcome.docx"));
            Assert.True(api.CheckLEPermissions(3, 1, 101, "jsmith"));
            Assert.False(api.CheckLEPermissions(3, 2, 102, "mjones"));
            Assert.Equal(2, api.GetLEFieldTags("Letter", "Client").Count);
            Assert.Equal(2, api.GetLEFieldType("Letter").Count);
            Assert.Single(api.GetLEUniqueDataFields(2));
            Assert.Equal(2, api.GetLETemplateCategories().Count);
            // Comparing counts before and after allows for tags left by earlier runs. Run keeps
            // the new tag's name unique.
            int before = api.GetLEInputFieldTags(1, false).Count;
            api.InsertInputFieldTag(1, "Tag" + Run);
            Assert.Equal(before + 1, api.GetLEInputFieldTags(1, false).Count);
        }

        [Fact]
        public void StaleTokenGets401AndGetLogsInAgain()
        {
            // A separate instance lets its private token be corrupted while the shared api keeps
            // working.
            var a = new PXEPluginAPI();
            Assert.True(a.Connect(@"demoagency\mjones", "Welcome2!"));
            typeof(PXEPluginAPI).GetField("token", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(a, "expired"); // a token the server no longer knows
            var note = new Note { Title = "Stale " + Run, Text = "" };
            Assert.Equal(-1, a.InsertNoteWIDs(2, 1003, 0, 0, note, new List<int>())); // POST: 401, no retry
            Assert.NotNull(a.GetEmployees());                                         // GET: 401, log in, retry
            // The GET's retry stored a fresh token, so the same POST now succeeds.
            Assert.True(a.InsertNoteWIDs(2, 1003, 0, 0, note, new List<int>()) > 0);

            // The service address is read from this machine registry value. Altering it sends
            // calls to a path the server does not serve, and the finally block restores it so
            // later tests still reach the server.
            const string Key = @"HKEY_LOCAL_MACHINE\SOFTWARE\VELTEVIK\TorveRio\Install\";
            object address = Microsoft.Win32.Registry.GetValue(Key, "WebServiceAddress", "");
            Microsoft.Win32.Registry.SetValue(Key, "WebServiceAddress", address + "gone/"); // a path the server does not serve: HTTP 404
            try { Assert.Equal(-1, a.InsertNoteWIDs(2, 1003, 0, 0, note, new List<int>())); } // POST: the failure value, no exception
            finally { Microsoft.Win32.Registry.SetValue(Key, "WebServiceAddress", address); }
        }
    }
}
