using System;
using System.Windows.Forms;
using PXEPluginClient;
using PxeServices.Crm;

namespace XEOutlook2007
{
    public partial class NotesDialog : Form
    {
        private PXEPluginAPI PluginAPI = null;
        private Note theNote;
        private AssignToDialog assignTo;

        public int DocumentRecipientProfileID;
        public int DocumentRefID;
        public int DocumentRefIDType;

        /// <summary>The chosen document category; null after Cancel.</summary>
        public int? TFCategoryID = null;

        /// <summary>A new note, built from the text boxes on OK.</summary>
        public NotesDialog(PXEPluginAPI connection, Settings settings)
            : this(connection, null, settings)
        {
        }

        /// <summary>Edits the given note (Title and Text) before it is saved on OK.</summary>
        public NotesDialog(PXEPluginAPI connection, Note note, Settings settings)
        {
            PluginAPI = connection;
            theNote = note;
            InitializeComponent();
            if (note != null)
            {
                txtTitle.Text = note.Title ?? string.Empty;
                txtText.Text = note.Text ?? string.Empty;
            }
        }

        private void NotesDialog_Load(object sender, EventArgs e)
        {
            CategoryDialog.FillCategories(cbCategory, PluginAPI);
        }

        private void btnAssign_Click(object sender, EventArgs e)
        {
            if (assignTo == null)
                assignTo = new AssignToDialog(PluginAPI);
            assignTo.ShowDialog(this);
            lblAssigned.Text = assignTo.SelectedNames;
        }

        /// <summary>
        /// Saves the note for the recipient through ThisAddIn.addNoteToClient, which also notifies
        /// the employees chosen with the Notify button. A failure is shown and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txtTitle.Text.Trim().Length == 0 && txtText.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a title or a text for the note.", "TorveRio Note", MessageBoxButtons.OK);
                return;
            }

            Note note = theNote ?? new Note();
            note.Title = txtTitle.Text;
            note.Text = txtText.Text;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ThisAddIn.GetAddin().addNoteToClient(note, DocumentRecipientProfileID, DocumentRefID, DocumentRefIDType);
            }
            catch (Exception ex)
            {
                ThisAddIn.HandleError("The note could not be added to TorveRio.", ex.ToString(), true);
                return;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            theNote = note;
            TFCategoryID = CategoryDialog.SelectedCategory(cbCategory);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void NotesDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Employees chosen for a note that was not saved must not carry over to the next note.
            if (DialogResult != DialogResult.OK && assignTo != null)
                assignTo.resetIDs();
            if (assignTo != null)
                assignTo.Dispose();
        }
    }
}
