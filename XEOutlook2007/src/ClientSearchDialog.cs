/*
 * A modal picker that searches profiles (clients, contacts, individuals or policies) through the
 * plugin API and returns the chosen one as a MessageTarget in theTarget. The constructor turns a
 * preset target's RefIDType into the starting search type. On Shown, the preset's name is
 * searched, and its row is found or inserted at the top and then made current. Typing restarts a
 * timer whose tick calls DoSearch, which rebuilds the grid through the static FillResults and tags
 * each row with its target. OK or a double-click returns the current row's Tag, and a row without
 * one makes OK warn and keep the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using PXEPluginClient;
using PxeServices.Crm;
using PxeServices.Insurance;

namespace XEOutlook2007
{
    public partial class ClientSearchDialog : Form
    {
        // Search types, in the order of cbSearchType (as in DocumentListWindow).
        internal const int SEARCH_CLIENT = 0;
        internal const int SEARCH_CONTACT = 1;
        internal const int SEARCH_INDIVIDUAL = 2;
        internal const int SEARCH_POLICY = 3;

        private PXEPluginAPI PluginAPI = null;
        private int Entity = 0;
        /// <summary>
        /// Kept for the Shown handler, which searches for this target and selects or inserts its
        /// row.
        /// </summary>
        private MessageTarget presetTarget;

        /// <summary>The profile chosen when the dialog closes with OK.</summary>
        public MessageTarget theTarget;

        /// <summary>
        /// target is null or the one profile already matched to the message; it is shown and
        /// preselected. email may be null (folder filing).
        /// </summary>
        public ClientSearchDialog(MessageTarget target, int entity, PXEPluginAPI connection, Outlook.MailItem email, bool allowNote)
        {
            PluginAPI = connection;
            Entity = entity;
            presetTarget = target;
            InitializeComponent();

            if (email != null)
            {
                // A failing Subject read is ignored, and the label keeps its earlier text.
                try
                {
                    lblEmail.Text = "Message: " + email.Subject;
                }
                catch (Exception) { }
            }

            int searchType = SEARCH_CLIENT;
            if (target != null)
            {
                // Uses the same RefIDType codes that FillResults tags rows with; for example 15
                // opens on the individual search, and any other code, including 0, stays a client
                // search.
                switch (target.RefIDType)
                {
                    case 14: searchType = SEARCH_CONTACT; break;
                    case 15: searchType = SEARCH_INDIVIDUAL; break;
                    case 3: searchType = SEARCH_POLICY; break;
                }
            }
            // A SelectedIndexChanged raised here does not search, because the form is not yet
            // Visible.
            cbSearchType.SelectedIndex = searchType;
        }

        private void ClientSearchDialog_Shown(object sender, EventArgs e)
        {
            // With no preset target, the grid stays empty until the user searches.
            if (presetTarget == null)
                return;

            // Setting Text starts the search timer through TextChanged; DoSearch stops it.
            textSearch.Text = presetTarget.Name ?? string.Empty;
            // The search runs synchronously, so the rows exist for the loop below.
            DoSearch();

            int index = -1;
            foreach (DataGridViewRow row in gridResults.Rows)
            {
                MessageTarget t = row.Tag as MessageTarget;
                // All three keys must match, so a policy whose id equals a profile id is not
                // mistaken for that profile because its RefIDType differs.
                if (t != null && t.OwnerID == presetTarget.OwnerID && t.RefID == presetTarget.RefID && t.RefIDType == presetTarget.RefIDType)
                {
                    index = row.Index;
                    break;
                }
            }
            // If no row matches, an otherwise empty row is inserted at the top with only the name,
            // in column 0 (Client Name) for a policy search and column 1 (Name) otherwise.
            if (index < 0)
            {
                gridResults.Rows.Insert(0, 1);
                index = 0;
                gridResults.Rows[0].Cells[cbSearchType.SelectedIndex == SEARCH_POLICY ? 0 : 1].Value = presetTarget.Name;
            }
            // A matching row gets its Tag replaced with the preset object itself, so OK returns
            // that instance.
            gridResults.Rows[index].Tag = presetTarget;
            // Setting CurrentCell makes this the CurrentRow that btnOK_Click reads; Selected only
            // highlights it.
            gridResults.CurrentCell = gridResults.Rows[index].Cells[0];
            gridResults.Rows[index].Selected = true;
        }

        private void DoSearch()
        {
            // Stopping the timer keeps a pending tick, such as the one started by setting Text in
            // the Shown handler, from running the same search again.
            timerSearch.Stop();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                FillResults(gridResults, PluginAPI, Entity, cbSearchType.SelectedIndex, textSearch.Text);
            }
            catch (Exception ex)
            {
                // The grid keeps whatever rows FillResults had added before the failure.
                ThisAddIn.HandleError("An error occured while searching TorveRio.", ex.ToString(), true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the profile search of the given type and fills the grid, one row per profile (one per
        /// policy for a policy search). Each row's Tag is the MessageTarget it stands for:
        /// OwnerID = RefID = profile id with RefIDType 0 client, 14 contact, 15 individual; for a
        /// policy OwnerID is the client's profile id, RefID the policy id and RefIDType 3.
        /// </summary>
        internal static void FillResults(DataGridView grid, PXEPluginAPI api, int entity, int searchType, string text)
        {
            // Columns are cleared as well because policy searches use a different column set from
            // profile searches.
            grid.Rows.Clear();
            grid.Columns.Clear();
            string[] headers = searchType == SEARCH_POLICY
                ? new string[] { "Client Name", "Policy Number", "LOB", "Effective Date", "Expiration Date", "Status" }
                : new string[] { "Sort Name", "Name", "ID", "Address", "City", "State", "Zip Code" };
            foreach (string header in headers)
                grid.Columns.Add(header.Replace(" ", ""), header);

            switch (searchType)
            {
                case SEARCH_CONTACT:
                    // A null result from the API is treated as an empty list, leaving only the
                    // headers.
                    foreach (ContactSearchResult2 c in api.SimpleSearchExtContact(entity, text) ?? new ContactSearchResultList2())
                        AddRow(grid, NewTarget(c.ProfileId, c.ProfileId, 14, c.ContactName),
                            c.SortName, c.ContactName, c.ContactId, c.Address, c.City, c.State, c.ZipCode);
                    break;
                case SEARCH_INDIVIDUAL:
                    foreach (IndividualSearchResult2 c in api.SimpleSearchExtIndividual(entity, text) ?? new IndividualSearchResultList2())
                        AddRow(grid, NewTarget(c.ProfileId, c.ProfileId, 15, c.IndividualName),
                            c.SortName, c.IndividualName, c.IndividualCode, c.Address, c.City, c.State, c.ZipCode);
                    break;
                case SEARCH_POLICY:
                    PolicySearchResultList policies = api.SimpleSearchPolicy(entity, text) ?? new PolicySearchResultList();
                    // Keeps the first result for each PolicyID in order of first appearance, so
                    // results with ids 7, 9, 7 give two rows, for 7 and 9.
                    foreach (PolicySearchResult p in policies.GroupBy(p => p.PolicyID).Select(g => g.First()))
                        AddRow(grid, NewTarget(p.ClientProfileID, p.PolicyID, 3, p.ClientName),
                            p.ClientName, p.PolicyNo, p.LOBCd, p.EffDt.ToShortDateString(), p.ExpDt.ToShortDateString(), p.PolicyStatus);
                    break;
                // Covers SEARCH_CLIENT and any other index, including -1.
                default:
                    foreach (ClientSearchResult2 c in api.SimpleSearchExtClient(entity, text) ?? new ClientSearchResultList2())
                        AddRow(grid, NewTarget(c.ProfileId, c.ProfileId, 0, c.ClientName),
                            c.SortName, c.ClientName, c.ClientId, c.Address, c.City, c.State, c.ZipCode);
                    break;
            }
        }

        private static MessageTarget NewTarget(int ownerID, int refID, int refIDType, string name)
        {
            MessageTarget target = new MessageTarget();
            target.OwnerID = ownerID;
            target.RefID = refID;
            target.RefIDType = refIDType;
            target.Name = name;
            return target;
        }

        private static void AddRow(DataGridView grid, MessageTarget target, params object[] cells)
        {
            // Rows.Add returns the new row's index, which is used to set its Tag.
            grid.Rows[grid.Rows.Add(cells)].Tag = target;
        }

        /// <summary>Restarting the timer on each keystroke searches 500 ms after typing stops.</summary>
        private void textSearch_TextChanged(object sender, EventArgs e)
        {
            timerSearch.Stop();
            timerSearch.Start();
        }

        private void timerSearch_Tick(object sender, EventArgs e)
        {
            timerSearch.Stop();
            // An empty box never searches from the timer, but btnGo_Click searches whatever the
            // text is.
            if (textSearch.TextLength > 0)
                DoSearch();
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only rows are cleared here, so the old column headers stay until the next search,
            // while rows of the previous type can no longer be picked.
            gridResults.Rows.Clear();
            // The Visible check keeps the constructor's SelectedIndex assignment from searching.
            if (textSearch.TextLength > 0 && Visible)
                DoSearch();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If there is no current row, or the row has no MessageTarget tag, the user is warned
            // and the dialog stays open.
            MessageTarget target = gridResults.CurrentRow == null ? null : gridResults.CurrentRow.Tag as MessageTarget;
            if (target == null)
            {
                MessageBox.Show("Please select a profile.", "TorveRio", MessageBoxButtons.OK);
                return;
            }
            theTarget = target;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void gridResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, so double-clicking a header does not choose
            // anything.
            if (e.RowIndex >= 0)
                btnOK_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // theTarget is left as it was, which is null unless an earlier OK set it.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
