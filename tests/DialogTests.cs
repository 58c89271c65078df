/*
 * Drives the login and notes dialogs as a user would, through the Ui helper, which registers a
 * callback for the next form of a given type. The callback has to be registered before ShowDialog,
 * because the modal loop blocks the test thread until the form closes. Both tests share the agency
 * fixture that xUnit injects, and the notes test uses the fixture's API to confirm the note
 * reached the server.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using XEOutlook2007;
using Xunit;

namespace Tests
{
    [Collection("Agency")]
    public class DialogTests
    {
        readonly AgencyFixture f;
        public DialogTests(AgencyFixture f) { this.f = f; }

        [Fact]
        public void LoginRefusesAWrongPasswordAndStaysOpenThenAcceptsTheSeedUser()
        {
            var status = new XEPluginStatus();
            var login = new LoginForm(status, null);
            string refused = null;
            Ui.Answer<LoginForm>(form =>
            {
                Ui.Type(form, "txtAgency", "demoagency");
                Ui.Type(form, "txtUser", "jsmith");
                Ui.Type(form, "txtPassword", "wrong");
                Ui.Press(form, "btnOK");
                // Read between the two attempts so that the assertion after ShowDialog sees the
                // refusal text, not whatever the successful login leaves behind.
                refused = status.sLoginMessage;
                Assert.True(form.Visible);
                Ui.Type(form, "txtPassword", "Passw0rd!");
                Ui.Press(form, "btnOK");
            });
            Assert.Equal(DialogResult.OK, login.ShowDialog());
            Assert.Contains("not correct", refused);
            Assert.True(login.IsLoggedon);
            Assert.Equal("jsmith", status.sLoginUser);
            Assert.True(new LoginForm(new XEPluginStatus(), login.GetUserInfo()).IsLoggedon);
        }

        [Fact]
        public void NoteSavedThroughTheNotesDialogIsOnTheServer()
        {
            var addin = f.Session.AddIn;
            string title = "Dialog note " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var notes = new NotesDialog(f.Api, addin.GetSettings()) { DocumentRecipientProfileID = 1001, DocumentRefID = 1001, DocumentRefIDType = 0 };
            Ui.Answer<NotesDialog>(form =>
            {
                Ui.Type(form, "txtTitle", title);
                Ui.Type(form, "txtText", "Called about the renewal.");
                // Registered before btnAssign is pressed, because that press opens the assignment
                // dialog modally and only returns once the dialog is answered.
                Ui.Answer<AssignToDialog>(assign =>
                {
                    Ui.Find<CheckedListBox>(assign, "clbEmployees").SetItemChecked(0, true);
                    Ui.Press(assign, "btnOK");
                });
                Ui.Press(form, "btnAssign");
                Ui.Press(form, "btnOK");
            });
            Assert.Equal(DialogResult.OK, notes.ShowDialog());
            // The 1970–2100 range is wide enough to find the note whatever date the server stamps
            // on it.
            Assert.Contains(f.Api.GetDocumentList(1, 1001, "O", "1/1/1970", "1/1/2100", true, 0), d => d.Description == title);
        }
    }
}
