using System;
using System.Windows.Forms;
using PXEPluginClient;

namespace XEOutlook2007
{
    public partial class DocumentNameDialog : Form
    {
        private PXEPluginAPI PluginAPI = null;
        private string recipient = string.Empty;

        public int DocumentRecipientProfileID;
        public int DocumentRecipientType;
        public int DocumentRecipientRefID;

        /// <summary>The chosen document category (the "Emails" category under the root by default).</summary>
        public int? TFCategoryID = null;

        /// <summary>
        /// In folder mode the description is used for every message of the folder; left empty, each
        /// message keeps its own subject. No server call is made until the dialog is shown.
        /// </summary>
        public DocumentNameDialog(PXEPluginAPI connection, Settings settings, bool folderMode)
        {
            PluginAPI = connection;
            InitializeComponent();
            if (folderMode)
            {
                Text = "TorveRio Folder Description";
                lblDescription.Text = "Description for every message in the folder (leave empty to use each subject):";
            }
        }

        public string DocumentRecipient
        {
            get { return recipient; }
            set
            {
                recipient = value ?? string.Empty;
                lblRecipient.Text = "Recipient: " + recipient;
            }
        }

        public string DocumentDescription
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value ?? string.Empty; }
        }

        private void DocumentNameDialog_Load(object sender, EventArgs e)
        {
            CategoryDialog.FillCategories(cbCategory, PluginAPI);
            TFCategoryID = CategoryDialog.SelectedCategory(cbCategory);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TFCategoryID = CategoryDialog.SelectedCategory(cbCategory);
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
