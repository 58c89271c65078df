using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace XEOutlook2007
{
    [System.ComponentModel.ToolboxItem(false)]
    partial class ClientFormRegion : Microsoft.Office.Tools.Outlook.FormRegionBase
    {
        private void ClientFormRegion_FormRegionShowing(object sender, System.EventArgs e)
        {
            ThisAddIn addin = ThisAddIn.GetAddin();

            currentEmail = this.OutlookItem as Microsoft.Office.Interop.Outlook.MailItem;
            myFactory = this.Factory as ClientFormRegionFactory;

            if (myFactory != null && myFactory.profileId > 0)
            {
                cbDisplayPolicies.SelectedIndex = 0;

                bool emailIsSender = false;

                if (currentEmail != null)
                {
                    if (currentEmail.ReceivedByName == null) { emailIsSender = true; }
                }

                if (!emailIsSender)
                {
                    if (String.IsNullOrEmpty(addin.ClientDetailsEmail) || !addin.ClientDetailsEmail.Equals(currentEmail.SenderEmailAddress) || addin.ClientDetailsSummary == null)
                    {
                        // Retrieve the client summary
                        clientSummary = addin.Connection().GetClientSummary(addin.Entity(), myFactory.profileId);
                        addin.ClientDetailsEmail = currentEmail.SenderEmailAddress;
                        addin.ClientDetailsSummary = clientSummary;
                    }
                    else
                    {
                        clientSummary = addin.ClientDetailsSummary;
                    }

                    try
                    { 
                        lblClientDetail.Text = GetClientAddressDetail();
                    }
                    catch (Exception) { }
                }
                else
                {
                    if (String.IsNullOrEmpty(addin.ClientDetailsEmail) || !addin.ClientDetailsEmail.Equals(addin.GetRecipientEmailAddress(currentEmail.Recipients[1])) || addin.ClientDetailsSummary == null)
                    {
                        // Retrieve the client summary
                        clientSummary = addin.Connection().GetClientSummary(addin.Entity(), myFactory.profileId);
                        addin.ClientDetailsEmail = addin.GetRecipientEmailAddress(currentEmail.Recipients[1]);
                        addin.ClientDetailsSummary = clientSummary;
                    }
                    else
                    {
                        clientSummary = addin.ClientDetailsSummary;
                    }

                    try
                    { 
                        lblClientDetail.Text = GetClientAddressDetail();
                    }
                    catch (Exception) {}
                }
                
                PopulateActivePolicies();
            }
        }

        private void ClientFormRegion_FormRegionClosed(object sender, System.EventArgs e)
        {
            if (currentEmail != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(currentEmail);
        }

        /// <summary>
        /// This function puts the address details into a string
        /// </summary>
        string GetClientAddressDetail()
        {
            StringBuilder detail = new StringBuilder();
            if (!string.IsNullOrEmpty(clientSummary.Name))
            {
                detail.Append(clientSummary.Name);
                detail.Append("\r\n");
            }
            if (!string.IsNullOrEmpty(clientSummary.Address.AddressLine1))
            {
                detail.Append(clientSummary.Address.AddressLine1);
                detail.Append("\r\n");
            }
            if (!string.IsNullOrEmpty(clientSummary.Address.AddressLine2))
            {
                detail.Append(clientSummary.Address.AddressLine2);
                detail.Append("\r\n");
            }
            if (!string.IsNullOrEmpty(clientSummary.Address.AddressLine3))
            {
                detail.Append(clientSummary.Address.AddressLine3);
                detail.Append("\r\n");
            }
            if (!string.IsNullOrEmpty(clientSummary.Address.AddressLine4))
            {
                detail.Append(clientSummary.Address.AddressLine4);
                detail.Append("\r\n");
            }
            if (!string.IsNullOrEmpty(clientSummary.Address.City) && !string.IsNullOrEmpty(clientSummary.Address.StateCd) && !string.IsNullOrEmpty(clientSummary.Address.PostalCode))
            {
                detail.Append(clientSummary.Address.City + ", " + clientSummary.Address.StateCd + " " + clientSummary.Address.PostalCode);
                detail.Append("\r\n");
            }
            if (!string.IsNullOrEmpty(clientSummary.Phone))
            {
                detail.Append("\r\nPhone: ");
                detail.Append(clientSummary.Phone);
            }
            
            return detail.ToString();
        }

        private void PopulateActivePolicies()
        {
            if (clientSummary != null)
            {
                clientSummary.Policies.Where(p => p.Status.ToLower().Equals("active")).ToList().ForEach(delegate(PxeServices.Crm.ClientSummaryBase.Policy p)
                {
                    try
                    {
                        ListViewItem item = new ListViewItem(p.PolicyNo);
                        item.Tag = p.PolicyID;
                        if (!String.IsNullOrEmpty(p.LOBCd))
                            item.SubItems.Add(p.LOBCd);
                        if (!String.IsNullOrEmpty(p.ProducerName))
                            item.SubItems.Add(p.ProducerName);

                        lvPolicies.Items.Add(item);
                    }
                    catch (Exception) { }
                });
            }
        }

        private void PopulateAllPolicies()
        {
            if (clientSummary != null)
            {
                clientSummary.Policies.ForEach(delegate(PxeServices.Crm.ClientSummaryBase.Policy p)
                {
                    try
                    {
                        ListViewItem item = new ListViewItem(p.PolicyNo);
                        item.Tag = p.PolicyID;
                        if (!String.IsNullOrEmpty(p.LOBCd))
                            item.SubItems.Add(p.LOBCd);
                        if (!String.IsNullOrEmpty(p.ProducerName))
                            item.SubItems.Add(p.ProducerName);

                        lvPolicies.Items.Add(item);
                    }
                    catch (Exception) { }
                });
            }
        }

        private void ShowPolicyDetails(string policyId)
        {
            if (String.IsNullOrEmpty(policyId))
                return;

            if (!ThisAddIn.XEIsRunning())
            {
                MessageBox.Show("Please start TorveRio before displaying policy information.", "Policy");
                return;
            }

            int policyIdAsInt = 0;
            try
            {
                policyIdAsInt = Convert.ToInt32(policyId);
            }
            catch (Exception ex)
            {
                ThisAddIn.HandleError("Error: PolicyId (" + policyId + ") is not valid.", ex.Message, false);
                return;
            }

            if (!System.Environment.Is64BitProcess )
            {
                PTNProfileShim.CProfileShim objShim = new PTNProfileShim.CProfileShimClass();                
                System.Windows.Forms.Application.DoEvents();
                PTNProfileShim.enumInitID initID = PTNProfileShim.enumInitID.FSW2;
                objShim.ShowClient(ref policyIdAsInt, ref initID, ref myFactory.profileId);
            }
            else
            {
                MessageBox.Show("Your Outlook application is set up as a 64-bit version, which does not support this functionality.", "In-Valid System Version", System.Windows.Forms.MessageBoxButtons.OK);
            }

            System.Windows.Forms.Application.DoEvents();
        }

        void lvPolicies_DoubleClick(object sender, EventArgs e)
        {
            ShowPolicyDetails(lvPolicies.SelectedItems[0].Tag.ToString());
        }

        void cbDisplayPolicies_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvPolicies.Items.Clear();
            if (cbDisplayPolicies.SelectedIndex == 0)
            {
                PopulateActivePolicies();
            }
            else
            {
                PopulateAllPolicies();
            }
        }

        void btnAttach_Click(object sender, EventArgs e)
        {
            bool emailIsSender = (currentEmail.ReceivedByName == null);

            ThisAddIn.GetAddin().AddOneEmail(currentEmail, true, !emailIsSender, emailIsSender, false);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Microsoft.Office.Tools.Outlook.FormRegionMessageClass(Microsoft.Office.Tools.Outlook.FormRegionMessageClasses.Note)]
        [Microsoft.Office.Tools.Outlook.FormRegionName("XEOutlook2007.ClientFormRegion")]
        public partial class ClientFormRegionFactory : Microsoft.Office.Tools.Outlook.IFormRegionFactory
        {
            // Occurs before the form region is initialized.
            // To prevent the form region from appearing, set e.Cancel to true.
            // Use e.OutlookItem to get a reference to the current Outlook item.
            private void ClientFormRegionFactory_FormRegionInitializing(object sender, Microsoft.Office.Tools.Outlook.FormRegionInitializingEventArgs e)
            {
                try
                {
                    ThisAddIn addin = ThisAddIn.GetAddin();

                    if (!addin.GetStatus().bLoggedIn) { e.Cancel = true; return; }
                    if (e.FormRegionMode == Microsoft.Office.Interop.Outlook.OlFormRegionMode.olFormRegionPreview && !addin.GetSettings().ClientDetailsFormRegionReadingPane) { e.Cancel = true; return; }
                    if (e.FormRegionMode == Microsoft.Office.Interop.Outlook.OlFormRegionMode.olFormRegionRead && !addin.GetSettings().ClientDetailsFormRegionReadingWindow) { e.Cancel = true; return; }
                    
                    string emailAddressToSearch;

                    Microsoft.Office.Interop.Outlook.MailItem mailItem = e.OutlookItem as Microsoft.Office.Interop.Outlook.MailItem;
                    if (mailItem != null)
                    {
                        // This forms region is not applicable if more than 1 recipient
                        if (mailItem.ReceivedByName == null)
                        {
                            if (mailItem.Recipients.Count > 1) { e.Cancel = true; return; }

                            emailAddressToSearch = addin.GetRecipientEmailAddress(mailItem.Recipients[1]);
                        }
                        else
                        {
                            emailAddressToSearch = ThisAddIn.GetEmailAddress(mailItem);
                        }

                        PxeServices.Crm.ClientEmailSearchResultList list = null;
                        try
                        {
                            list = addin.Connection().EmailSearch(addin.Entity(), emailAddressToSearch);
                        }
                        catch (Exception ex) 
                        {
                            ThisAddIn.HandleError(String.Format("An exception was thrown while performing an email search for '{0}'", mailItem.SenderEmailAddress), ex.ToString(), false);
                            e.Cancel = true; 
                            return; 
                        }

                        if (list != null && list.Count > 0)
                        {
                            PxeServices.Crm.ClientEmailSearchResult record = list.FirstOrDefault(c => c.ProfileClassType.ToUpper().Equals("C"));
                            if (record == null)
                            {
                                e.Cancel = true;
                                return;
                            }

                            profileId = record.ProfileId;
                            return;
                        }
                    }
                   
                    e.Cancel = true;
                }
                catch (Exception ex)
                {
                    ThisAddIn.HandleError("Error initializing client details", ex.Message, false);
                    e.Cancel = true;
                }
           
            }

            public event Microsoft.Office.Tools.Outlook.FormRegionInitializingEventHandler FormRegionInitializing;

            [System.Diagnostics.DebuggerNonUserCode]
            public ClientFormRegionFactory()
            {
                this._Manifest = Globals.Factory.CreateFormRegionManifest();
                ClientFormRegion.InitializeManifest(this._Manifest, Globals.Factory);
                this.FormRegionInitializing += new Microsoft.Office.Tools.Outlook.FormRegionInitializingEventHandler(this.ClientFormRegionFactory_FormRegionInitializing);
            }

            [System.Diagnostics.DebuggerNonUserCode]
            public Microsoft.Office.Tools.Outlook.FormRegionManifest Manifest
            {
                get
                {
                    return this._Manifest;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            Microsoft.Office.Tools.Outlook.IFormRegion Microsoft.Office.Tools.Outlook.IFormRegionFactory.CreateFormRegion(Microsoft.Office.Interop.Outlook.FormRegion formRegion)
            {
                ClientFormRegion form = new ClientFormRegion(formRegion);
                form.Factory = this;
                return form;
            }

            [System.Diagnostics.DebuggerNonUserCode]
            byte[] Microsoft.Office.Tools.Outlook.IFormRegionFactory.GetFormRegionStorage(object outlookItem, Microsoft.Office.Interop.Outlook.OlFormRegionMode formRegionMode, Microsoft.Office.Interop.Outlook.OlFormRegionSize formRegionSize)
            {
                throw new System.NotSupportedException();
            }

            [System.Diagnostics.DebuggerNonUserCode]
            bool Microsoft.Office.Tools.Outlook.IFormRegionFactory.IsDisplayedForItem(object outlookItem, Microsoft.Office.Interop.Outlook.OlFormRegionMode formRegionMode, Microsoft.Office.Interop.Outlook.OlFormRegionSize formRegionSize)
            {
                if (this.FormRegionInitializing != null)
                {
                    Microsoft.Office.Tools.Outlook.FormRegionInitializingEventArgs cancelArgs = Globals.Factory.CreateFormRegionInitializingEventArgs(outlookItem, formRegionMode, formRegionSize, false);
                    this.FormRegionInitializing(this, cancelArgs);
                    return !cancelArgs.Cancel;
                }
                else
                {
                    return true;
                }
            }

            [System.Diagnostics.DebuggerNonUserCode]
            Microsoft.Office.Tools.Outlook.FormRegionKindConstants Microsoft.Office.Tools.Outlook.IFormRegionFactory.Kind
            {
                get
                {
                    return Microsoft.Office.Tools.Outlook.FormRegionKindConstants.WindowsForms;
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblClientDetail = new System.Windows.Forms.Label();
            this.lvPolicies = new System.Windows.Forms.ListView();
            this.policyNo = new System.Windows.Forms.ColumnHeader();
            this.lob = new System.Windows.Forms.ColumnHeader();
            this.producer = new System.Windows.Forms.ColumnHeader();
            this.cbDisplayPolicies = new System.Windows.Forms.ComboBox();
            this.btnAttach = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(262, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Policies:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Client Details:";
            // 
            // lblClientDetail
            // 
            this.lblClientDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClientDetail.Location = new System.Drawing.Point(6, 26);
            this.lblClientDetail.Name = "lblClientDetail";
            this.lblClientDetail.Size = new System.Drawing.Size(253, 92);
            this.lblClientDetail.TabIndex = 4;
            // 
            // lvPolicies
            // 
            this.lvPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPolicies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.policyNo,
            this.lob,
            this.producer});
            this.lvPolicies.FullRowSelect = true;
            this.lvPolicies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvPolicies.Location = new System.Drawing.Point(265, 32);
            this.lvPolicies.MultiSelect = false;
            this.lvPolicies.Name = "lvPolicies";
            this.lvPolicies.Size = new System.Drawing.Size(352, 118);
            this.lvPolicies.TabIndex = 6;
            this.lvPolicies.UseCompatibleStateImageBehavior = false;
            this.lvPolicies.View = System.Windows.Forms.View.Details;
            this.lvPolicies.DoubleClick += new System.EventHandler(lvPolicies_DoubleClick);
            // 
            // policyNo
            // 
            this.policyNo.Text = "Policy Number";
            this.policyNo.Width = 180;
            // 
            // lob
            // 
            this.lob.Text = "LOB";
            this.lob.Width = 51;
            // 
            // producer
            // 
            this.producer.Text = "Producer";
            this.producer.Width = 100;
            // 
            // cbDisplayPolicies
            // 
            this.cbDisplayPolicies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDisplayPolicies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplayPolicies.FormattingEnabled = true;
            this.cbDisplayPolicies.Items.AddRange(new object[] {
            "Active Only",
            "All Policies"});
            this.cbDisplayPolicies.Location = new System.Drawing.Point(456, 6);
            this.cbDisplayPolicies.Name = "cbDisplayPolicies";
            this.cbDisplayPolicies.Size = new System.Drawing.Size(161, 21);
            this.cbDisplayPolicies.TabIndex = 7;
            this.cbDisplayPolicies.SelectedIndexChanged += new System.EventHandler(cbDisplayPolicies_SelectedIndexChanged);
            // 
            // btnAttach
            // 
            this.btnAttach.Location = new System.Drawing.Point(9, 127);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(94, 23);
            this.btnAttach.TabIndex = 8;
            this.btnAttach.Text = "Attach Email...";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(btnAttach_Click);
            // 
            // ClientFormRegion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.btnAttach);
            this.Controls.Add(this.cbDisplayPolicies);
            this.Controls.Add(this.lvPolicies);
            this.Controls.Add(this.lblClientDetail);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ClientFormRegion";
            this.Size = new System.Drawing.Size(629, 169);
            this.FormRegionClosed += new System.EventHandler(ClientFormRegion_FormRegionClosed);
            this.FormRegionShowing += new System.EventHandler(ClientFormRegion_FormRegionShowing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Required method for form region registration.
        /// </summary>
        private static void InitializeManifest(Microsoft.Office.Tools.Outlook.FormRegionManifest manifest, Microsoft.Office.Tools.Outlook.Factory factory)
        {
            manifest.FormRegionName = "TorveRio Client Information";
            manifest.FormRegionType = Microsoft.Office.Tools.Outlook.FormRegionType.Adjoining;
            manifest.ShowInspectorCompose = false;
        }
    }
}
