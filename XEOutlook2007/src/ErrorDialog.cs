/*
 * Shows an error message with its details in a read-only box, turns null arguments into empty
 * text, and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace XEOutlook2007
{
    public partial class ErrorDialog : Form
    {
        public ErrorDialog(string message, string details)
        {
            InitializeComponent();
            lblMessage.Text = message ?? string.Empty;
            txtDetails.Text = details ?? string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
