/*
 * Searches profiles of the kind picked in cbSearchType, lists the e-mail addresses of the selected
 * result's profile, and lets the user copy them into the To, Cc and Bcc boxes. Typing restarts
 * timerSearch, so a search runs only after a pause; Go and a change of search type search at once.
 * The searching flag keeps grid selection changes from loading addresses while FillResults refills
 * the grid. On OK the three boxes are tidied into toString, ccString and bccString.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PXEPluginClient;
using PxeServices.Crm;

namespace XEOutlook2007
{
    public partial class XEAddresses : Form
    {
        private PXEPluginAPI PluginAPI = null;
        private int Entity = 0;
        private bool searching = false;

        /// <summary>The chosen addresses, "; "-separated; never null ("" when none).</summary>
        public string toString = string.Empty;
        public string ccString = string.Empty;
        public string bccString = string.Empty;

        public XEAddresses(PXEPluginAPI connection, int entity)
        {
            PluginAPI = connection;
            Entity = entity;
            InitializeComponent();
            // Setting the index raises cbSearchType_SelectedIndexChanged, which only clears the
            // lists here because the form is not yet visible.
            cbSearchType.SelectedIndex = ClientSearchDialog.SEARCH_CLIENT;
        }

        private void DoSearch()
        {
            // Stops a pending tick so a search started by Go is not repeated moments later.
            timerSearch.Stop();
            lstEmails.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            // While rows are refilled, each selection change would otherwise query the server for
            // addresses.
            searching = true;
            try
            {
                ClientSearchDialog.FillResults(gridResults, PluginAPI, Entity, cbSearchType.SelectedIndex, textSearch.Text);
                searching = false;
                // Loads the addresses once, for whatever row is current after the refill.
                gridResults_SelectionChanged(gridResults, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                ThisAddIn.HandleError("An error occured while searching TorveRio.", ex.ToString(), true);
            }
            finally
            {
                // Resets the flag on the error path too, so later selection changes still load
                // addresses.
                searching = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>Lists the e-mail addresses associated with the profile of the selected row.</summary>
        private void gridResults_SelectionChanged(object sender, EventArgs e)
        {
            if (searching)
                return;
            lstEmails.Items.Clear();
            // A row whose Tag holds no MessageTarget leaves the address list empty.
            MessageTarget target = gridResults.CurrentRow == null ? null : gridResults.CurrentRow.Tag as MessageTarget;
            if (target == null)
                return;
            try
            {
                // A null result counts as empty, and entries without an address are skipped.
                ClientAssociatedEmailList emails = PluginAPI.GetAssociatedEmailAddresses(Entity, target.OwnerID) ?? new ClientAssociatedEmailList();
                foreach (ClientAssociatedEmail email in emails.Where(x => !string.IsNullOrEmpty(x.Email)))
                {
                    string text = string.IsNullOrEmpty(email.Name) ? email.Email : email.Name + " <" + email.Email + ">";
                    // The list shows "Name <email>", but the item's Value holds the bare address
                    // that AddSelected copies.
                    lstEmails.Items.Add(new DialogItem(target.OwnerID, text, email.Email));
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.HandleError("The e-mail addresses could not be loaded.", ex.ToString(), true);
            }
        }

        /// <summary>Appends the selected addresses to a recipient box, skipping ones already there.</summary>
        private void AddSelected(TextBox box)
        {
            foreach (DialogItem item in lstEmails.SelectedItems)
            {
                if (Split(box.Text).Contains(item.Value, StringComparer.OrdinalIgnoreCase))
                    continue;
                // Existing text is rewritten in tidy form, e.g. " a@x ;;b@y" plus c@z becomes
                // "a@x; b@y; c@z".
                box.Text = box.Text.Trim().Length == 0 ? item.Value : Join(box.Text) + "; " + item.Value;
            }
        }

        private static string[] Split(string addresses)
        {
            return addresses.Split(new char[] { ';' }).Select(a => a.Trim()).Where(a => a.Length > 0).ToArray();
        }

        private static string Join(string addresses)
        {
            return string.Join("; ", Split(addresses));
        }

        private void btnTo_Click(object sender, EventArgs e)
        {
            AddSelected(txtTo);
        }

        private void btnCc_Click(object sender, EventArgs e)
        {
            AddSelected(txtCc);
        }

        private void btnBcc_Click(object sender, EventArgs e)
        {
            AddSelected(txtBcc);
        }

        private void lstEmails_DoubleClick(object sender, EventArgs e)
        {
            AddSelected(txtTo);
        }

        private void textSearch_TextChanged(object sender, EventArgs e)
        {
            timerSearch.Stop();
            timerSearch.Start();
        }

        private void timerSearch_Tick(object sender, EventArgs e)
        {
            timerSearch.Stop();
            // An empty box does not search on the tick, although Go still searches with empty
            // text.
            if (textSearch.TextLength > 0)
                DoSearch();
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            gridResults.Rows.Clear();
            lstEmails.Items.Clear();
            if (textSearch.TextLength > 0 && Visible)
                DoSearch();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A box holding only separators or spaces yields "".
            toString = Join(txtTo.Text);
            ccString = Join(txtCc.Text);
            bccString = Join(txtBcc.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
