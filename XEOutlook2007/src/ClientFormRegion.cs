using System;
using System.Windows.Forms;

namespace XEOutlook2007
{
    /// <summary>
    /// The client details form region shown next to a message whose sender (or single recipient)
    /// is a client; the Designer half holds its behaviour, this half its state and controls.
    /// </summary>
    partial class ClientFormRegion
    {
        private System.ComponentModel.IContainer components = null;

        private Microsoft.Office.Interop.Outlook.MailItem currentEmail;
        private ClientFormRegionFactory myFactory;
        private PxeServices.Crm.ClientSummary clientSummary;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblClientDetail;
        private System.Windows.Forms.ListView lvPolicies;
        private System.Windows.Forms.ColumnHeader policyNo;
        private System.Windows.Forms.ColumnHeader lob;
        private System.Windows.Forms.ColumnHeader producer;
        private System.Windows.Forms.ComboBox cbDisplayPolicies;
        private System.Windows.Forms.Button btnAttach;

        public ClientFormRegion(Microsoft.Office.Interop.Outlook.FormRegion formRegion)
            : base(Globals.Factory, formRegion)
        {
            this.InitializeComponent();
        }

        public partial class ClientFormRegionFactory
        {
            private Microsoft.Office.Tools.Outlook.FormRegionManifest _Manifest;

            /// <summary>The client found for the item by FormRegionInitializing (passed by ref to the desktop shim).</summary>
            public int profileId;
        }
    }
}
