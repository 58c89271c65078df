/*
 * Lists sent messages that could not be linked, one row per entry, and closes with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace XEOutlook2007
{
    public partial class LinkFailedDialog : Form
    {
        /// <summary>
        /// Each entry is [0] subject, [1] recipient address, [2] reason, [3] counter; one row per
        /// entry shows the first three.
        /// </summary>
        public LinkFailedDialog(List<List<string>> failedLinks)
        {
            InitializeComponent();
            if (failedLinks == null)
                return;
            foreach (List<string> link in failedLinks)
            {
                // Null entries are skipped.
                if (link == null)
                    continue;
                // Short entries leave the missing cells blank and null strings show as empty, so
                // ["Quote"] fills only Subject; element [3] is never shown.
                ListViewItem item = new ListViewItem(link.Count > 0 ? link[0] ?? "" : "");
                item.SubItems.Add(link.Count > 1 ? link[1] ?? "" : "");
                item.SubItems.Add(link.Count > 2 ? link[2] ?? "" : "");
                lvFailed.Items.Add(item);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
