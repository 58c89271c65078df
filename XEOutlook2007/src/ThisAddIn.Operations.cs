#region Using
using System;
using System.IO;
using System.Windows.Forms;
using XEOutlook2007;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Timers;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System.Threading;
using PXEPluginClient;
using PxeServices.Documents;
using PxeServices.Crm;
using PTNProfileShim;
using Microsoft.Office.Core;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
#endregion

namespace XEOutlook2007
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        #region Properties and Globals

        public PXEPluginAPI PluginAPI;
        public void SetEmployeeIDs(List<int> empIDs)
        {
            EmployeeIDs = new List<int>();
            if (empIDs != null)
                foreach (int id in empIDs)
                    EmployeeIDs.Add(id);
        }
        public List<int> GetEmployeeIDs()
        {
            if (EmployeeIDs != null)
            {
                List<int> empIDs = new List<int>();
                foreach (int id in EmployeeIDs)
                    empIDs.Add(id);
                return empIDs;
            }
            else
                return null;
        }
        public int Entity()
        {
            return entity;
        }
        public bool IsLoggedIn()
        {
            return pluginStatus.bLoggedIn;
        }
        public PXEPluginAPI Connection()
        {
            return PluginAPI;
        }
        public static ThisAddIn GetAddin()
        {
            return gAddin;
        }
        public XEPluginStatus GetStatus()
        {
            return pluginStatus;
        }
        public Settings GetSettings()
        {
            return mySettings;
        }

        private string MenuTag = "TorveRio Menu2";

        private int iCounter = 0;
        private bool bInitialized = false;

        public bool bCancel = false;
        public bool bHasFailed = false;
        public bool bSentHasFailed = false;
        public bool bFromContextMenu = true;
        private bool bSent = false;
        public bool bMultRecipFail = false;
        public bool bHasPassed = false;
        private bool bMultTar = false;
        private bool bNoTar = false;
        private bool bAddQuick = false;
        private bool showSyncErrors = true;
        private bool changeInboxFolders = true;     // did the user add an inbox folder to their inbox, if they did
                                                    // we should stop monitoring that inbox
        private bool changeSentItemsFolders = true;
        private int EmailOwnerID = 0;
        private bool IsUnderlyingEmailTorveRio = false;
        private int UnderlyingObjectID = 0;
        private int UnderlyingObjectType = 0;
        private bool IsOutlookOpen = false;

        private List<List<string>> failedLinks = new List<List<string>>();
        #endregion

        #region Add-In Code

        private void tmrCalSync_Elapsed(object sender, ElapsedEventArgs e)
        {
            TraceWrite();
            SyncCalendar();
        }

        private void tmrInitCalSync_Elapsed(object sender, ElapsedEventArgs e)
        {
            TraceWrite();
            tmrInitCalSync.Stop();
            TraceWrite();
            SyncCalendar();
        }

        #region Add-In Startup/Shutdown Functions

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // create new settings
            mySettings = new Settings();

            string LastProcedure = "";
            try
            {
                m_Application = this.Application;
                m_Explorers = m_Application.Explorers;
                m_Inspectors = m_Application.Inspectors;

                InitializeTracing();

                gAddin = this;
                pluginStatus = new XEPluginStatus();
                pluginStatus.bLoggedIn = false;

                SetUnderlyingProperties();
            }
            catch (System.Exception ex)
            {
                bool show = !LastProcedure.Equals("creating the menu");

                HandleError(string.Format("An error occured in initializing the TorveRio plugin while {0}.", LastProcedure),
                            ex.ToString(), show);
            }

            tmrStartUp = new System.Timers.Timer();
            tmrStartUp.Interval = 3000;
            tmrStartUp.Elapsed += new System.Timers.ElapsedEventHandler(ThisAddIn_StartupCont);
            tmrStartUp.Enabled = true;
        }

        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new Ribbon2(this.Application);
        }

        public void SetUnderlyingProperties()
        {
            Outlook.Inspector Insp = this.Application.ActiveInspector();
            if (Insp != null)
            {
                object ThisItem = Insp.CurrentItem;
                Outlook.MailItem ThisMessage = GetMailItem(ThisItem);
                if (ThisMessage != null)
                {
                    if (!IsLoggedIn() && !IsOutlookOpen)
                    {
                        pluginStatus = new XEPluginStatus();
                        pluginStatus.bLoggedIn = false;
                        mySettings = new Settings();
                        LoginForm LF = new LoginForm(pluginStatus, GetProtectedData());
                        if (LF.IsLoggedon)
                        {
                            SetProtectedData(LF.GetUserInfo());
                            pluginStatus.bLoggedIn = true;

                            if (IsTorveRioEmail(ThisMessage) && mySettings.AddReply)
                                MessageBox.Show("Login to TorveRio Plugin succeeded.", "Connection Established", MessageBoxButtons.OK);
                        }
                        else
                        {
                            if (LF.ShowDialog() == DialogResult.OK)
                            {
                                SetProtectedData(LF.GetUserInfo());
                                pluginStatus.bLoggedIn = true;

                                if (IsTorveRioEmail(ThisMessage) && mySettings.AddReply)
                                    MessageBox.Show("Login to TorveRio Plugin succeeded.", "Connection Established", MessageBoxButtons.OK);
                            }
                        }
                    }
                }
            }
        }

        private void InitializeTracing()
        {
            try
            {
                string traceFile = Path.Combine(GetEnvTempDir(), "XEOutlookTrace.txt");

                Trace.Listeners.Add(new TextWriterTraceListener(traceFile));

                TraceWrite("-----------------------------------------------------------");
                TraceWrite("TorveRio Outlook Plug-in Starting Up...");
            }
            catch (System.Exception ex)
            {
                HandleError(string.Format("An error occurred initializing tracing. Message: {0}",
                                          ex.Message), ex.ToString(), false);
            }
        }

        private void tmrInitialize_Elapsed(object sender, ElapsedEventArgs e)
        {
            TraceWrite();
            InitializePlugin();
        }

        public static void GetEntity()
        {
            try
            {
                uint nBufferMaxLen = 30000;
                StringBuilder sb = new StringBuilder((int)nBufferMaxLen);

                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\VELTEVIK\TorveRio\Install", false);
                string configFile = Convert.ToString(rk.GetValue("Path", "Fail"));
                if (configFile != "Fail")
                {
                    configFile += @"Data\Config\TorveRio.cfg";
                    string strEntity;
                    uint copiedLength = GetPrivateProfileString("Login", "LastBranch", "", sb, nBufferMaxLen, configFile);
                    strEntity = sb.ToString().Substring(0, (int)copiedLength);
                    entity = Convert.ToInt32(strEntity);
                }
            }
            catch { }

        }

        public static int CompareVersions(string strA, string strB)
        {
            Version Av = new Version(strA.Replace(",", "."));
            Version Bv = new Version(strB.Replace(",", "."));

            return Av.CompareTo(Bv);
        }

        #endregion       

        #region Tracing

        internal static void TraceWrite()
        {
            try
            {
                StackTrace stackTrace = new StackTrace();
                string method_name = stackTrace.GetFrame(1).GetMethod().Name;
                TraceWrite("Executing: " + method_name);
            }
            catch { }
        }

        internal static void TraceWrite(string message)
        {
            try
            {
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                rk = rk.OpenSubKey(@"SOFTWARE\VELTEVIK\TorveRio\Install", false);
                int traceMode = (int)rk.GetValue("PluginTraceLevel", 0);

                StackTrace stackTrace = new StackTrace();
                string method_name = stackTrace.GetFrame(1).GetMethod().Name;

                Trace.WriteLineIf(traceMode.Equals(4), DateTime.Now.ToString() + ": " + message);

                Trace.Flush();
            }
            catch
            {
                //Do Nothing
            }
        }
        #endregion

        #region Plugin Initialization and Monitoring

        private void InitializePlugin()
        {
            TraceWrite();
            GetEntity();

            //Make sure everything is set up and try to set things up that fail
            if (pluginStatus.bCategory &&
                pluginStatus.bFolderMonitoring &&
                pluginStatus.bContextMenu && (pluginStatus.bCalendarSync || !mySettings.SyncCalendar) &&
                m_Ribbon != null)
            {
                tmrInitialize.Enabled = false;
                return;
            }

            // Force ribbon to redraw
            if (m_Ribbon != null)
                m_Ribbon.Invalidate();
            else
                TraceWrite("The ribbon is null.");

            if (pluginStatus.bCategory == false)
                SetupCategory();

            if (bInitialized == false && pluginStatus.bCalendarSync == false && mySettings.SyncCalendar)
            {
                bInitialized = true;
                tmrInitCalSync = new System.Timers.Timer();
                tmrInitCalSync.Interval = 15000;
                tmrInitCalSync.Elapsed += new System.Timers.ElapsedEventHandler(this.tmrInitCalSync_Elapsed);
                tmrInitCalSync.Enabled = true;
            }

            if (pluginStatus.bFolderMonitoring == false)
                SetupFolderMonitoring();

            if (pluginStatus.bContextMenu == false)
                CreateContextMenu();
        }

        private void SetupCategory()
        {
            TraceWrite();

            pluginStatus.bCategory = false;

            try
            {
                Outlook.Categories categories = Application.GetNamespace("MAPI").Categories;
                if (categories[TORVERIO_CATEGORY] == null)
                    categories.Add(TORVERIO_CATEGORY,
                                   Outlook.OlCategoryColor.olCategoryColorDarkTeal,
                                   null);

                if (categories[TORVERIO_CATEGORY_NOTE] == null)
                    categories.Add(TORVERIO_CATEGORY_NOTE,
                                   Outlook.OlCategoryColor.olCategoryColorGreen,
                                   null);

                if (categories[TORVERIO_NOTE_FAILED] == null)
                    categories.Add(TORVERIO_NOTE_FAILED,
                                   Outlook.OlCategoryColor.olCategoryColorDarkRed,
                                   null);

                if (categories[TORVERIO_LINK_FAILED] == null)
                    categories.Add(TORVERIO_LINK_FAILED,
                                   Outlook.OlCategoryColor.olCategoryColorDarkRed,
                                   null);

                if (categories[TORVERIO_LINK_DUPLICATE] == null)
                    categories.Add(TORVERIO_LINK_DUPLICATE,
                                   Outlook.OlCategoryColor.olCategoryColorDarkRed,
                                   null);

                if (categories[MULTIPLE_RECIPIENTS_FAIL] == null)
                    categories.Add(MULTIPLE_RECIPIENTS_FAIL,
                                   Outlook.OlCategoryColor.olCategoryColorDarkYellow,
                                   null);

                pluginStatus.bCategory = true;
            }
            catch (System.Exception ex)
            {
                pluginStatus.sCategory = ex.Message + ex.StackTrace;
            }
        }
        #endregion

        #region Commands

        public void DoOptions()
        {
            TraceWrite();
            OptionsDialog optionsDlg = new OptionsDialog(mySettings);
            if (optionsDlg.ShowDialog() == DialogResult.OK)
            {
                mySettings = optionsDlg.theSettings;
            }

        }

        public void DoStatus()
        {
            TraceWrite();
            StatusDialog status = new StatusDialog(GetAddin(), GetStatus());
            status.ShowDialog();
        }
        public void DoImport()
        {
            TraceWrite();
            ImportContactForm importForm = new ImportContactForm(entity, PluginAPI);
            importForm.ShowDialog();
        }

        public void DoLogout()
        {
            TraceWrite();
            DeleteProtectedData();
            MessageBox.Show("In order for the logout process to complete, please restart Outlook.",
                "Complete Logout");
        }
        #endregion

        #region Outlook Folder Monitoring

        public Outlook.Folder GetFolder(Outlook.Folders folderList, string FolderName)
        {
            for (int i = 1; i <= folderList.Count; i++)
                if (folderList[i].Name.Contains(FolderName) == true)
                    return (Outlook.Folder)folderList[i];

            return null;
        }

        private string GetPropertyValue(Outlook.MailItem email, string property)
        {
            try
            {
                object value = null;
                try { value = email.PropertyAccessor.GetProperty(property); }
                catch (COMException) { } // Outlook throws for a property the item lacks: the old user property may hold it
                if (value == null)
                {
                    Outlook.UserProperty XEproperty = email.UserProperties.Find(GetOldPropertyName(property), true);
                    if (XEproperty == null)
                        return null;
                    else
                    {
                        if (XEproperty.Value != null)
                            return XEproperty.Value.ToString();
                        else
                            return null;
                    }
                }
                else
                    return value.ToString();
            }
            catch (Exception ex)
            {
                HandleError("Error returning property value: ", ex.Message, false);
                return null;
            }
        }

        private string GetOldPropertyName(string newName)
        {
            string oldProperty = string.Empty;

            switch (newName)
            {
                case MAPI_PROPERTY_TORVERIO_EMAIL:
                    oldProperty = "TorveRioEmail";
                    break;

                case MAPI_PROPERTY_TORVERIO_OBJECTID:
                    oldProperty = "ObjectID";
                    break;

                case MAPI_PROPERTY_TORVERIO_OBJECTYPE:
                    oldProperty = "ObjectType";
                    break;
            }

            return oldProperty;
        }
        private bool IsTorveRioEmail(Outlook.MailItem email)
        {
            return GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_EMAIL) != null;
        }

        private void ItemAddedToInbox(object Item)
        {
            TraceWrite();

            int? emailsCategoryId = GetTFCategoryID("Emails", 0);

            if (mySettings.AddReceipts && !(Item is Outlook.MailItem))
            {
                try
                {
                    Outlook.ReportItem report = Item as Outlook.ReportItem;

                    if (report == null) return;

                    report.MessageClass = "IPM.Note";
                    string fileName = MakeValidFileName(report.Subject + "_readreciept");
                    string fileSpec = GetSafeFilenameForMessage(fileName);

                    report.SaveAs(fileSpec, Outlook.OlSaveAsType.olMSG);

                    var mailItem = (Outlook.MailItem)Application.Session.OpenSharedItem(fileSpec);
                    bool successfulAdd = AddOneEmail(mailItem, false, true, false, true, emailsCategoryId);

                    if (successfulAdd)
                    {
                        report.Categories = mailItem.Categories;
                        report.Save();
                    }
                }
                catch (Exception ex)
                {
                    HandleError("Error processing Inbox item (non MailItem)", ex.Message, false);
                }

                return;
            }

            try
            {
                if (!mySettings.AddIncoming && !IsTorveRioEmail((Outlook.MailItem)Item) && !mySettings.UseRPost)
                    return;

                if (Item is Outlook.MailItem)
                {
                    if (mySettings.AddIncoming == false && !IsTorveRioEmail((Outlook.MailItem)Item))
                        AddOneEmail((Item as Outlook.MailItem).Subject, Item as Outlook.MailItem, false, true, false, true, null, true, emailsCategoryId);
                    else
                        AddOneEmail((Item as Outlook.MailItem).Subject, Item as Outlook.MailItem, false, true, false, true, null, false, emailsCategoryId);
                }
            }
            catch (Exception ex)
            {
                HandleError("Error processing Inbox item", ex.Message, false);
            }
        }

        private void ItemAddedToSentItems(object Item)
        {
            bool allreadyexists = false;
            TraceWrite();

            try
            {
                int? emailsCategoryId = GetTFCategoryID("Emails", 0);

                if (Item is Outlook.MailItem)
                {
                    Outlook.MailItem thisItem = Item as Outlook.MailItem;


                    allreadyexists = IsTorveRioEmail(thisItem);

                    if (allreadyexists == false && mySettings.AddReply)
                    {
                        Outlook.Conversation conversation = thisItem.GetConversation();
                        if (conversation != null)
                        {
                            Outlook.Table table = conversation.GetTable();
                            Outlook.SimpleItems rootItems = conversation.GetRootItems();

                            foreach (object thing in rootItems)
                            {
                                if (thing is Outlook.MailItem)
                                {
                                    Outlook.MailItem item = thing as Outlook.MailItem;

                                    int ownerID = Convert.ToInt32(GetPropertyValue(item, MAPI_PROPERTY_TORVERIO_OWNERID));

                                    allreadyexists = IsTorveRioEmail(item);
                                    if (allreadyexists && ownerID != 0)
                                    {
                                        AddReplyForwardToPartner(ownerID, thisItem, emailsCategoryId);
                                        return;
                                    }
                                    else
                                    {
                                        bool success = EnumerateConversation(thisItem, thing, conversation, emailsCategoryId);
                                        if (success) return;
                                    }
                                }
                            }
                        }
                    }

                    if (IsTorveRioEmail(thisItem) && mySettings.AddReply)
                    {
                        AddReplyForwardToPartner(0, thisItem, emailsCategoryId);
                        return;
                    }
                    if (IsTorveRioEmail(thisItem))
                    {
                        AddTorveRioEmail(thisItem, emailsCategoryId);
                        return;
                    }

                    if (mySettings.AddSent)
                        AddOneEmail(thisItem, false, false, true, true, emailsCategoryId);
                }
            }
            catch (Exception ex)
            {
                HandleError("Error processing Sent Items item", ex.Message, false);
            }

        }

        private bool EnumerateConversation(Outlook.MailItem thisItem, object item,
                                           Outlook.Conversation conversation, int? emailsCategoryId)
        {
            bool emailAdded = false;
            Outlook.SimpleItems children = conversation.GetChildren(item);

            if (children.Count > 0)
            {
                foreach (object thing in children)
                {
                    if ((thing is Outlook.MailItem) && !emailAdded)
                    {
                        Outlook.MailItem child = thing as Outlook.MailItem;
                        int ownerID = Convert.ToInt32(GetPropertyValue(child, MAPI_PROPERTY_TORVERIO_OWNERID));
                        if (IsTorveRioEmail(child) && ownerID != 0)
                        {
                            AddReplyForwardToPartner(ownerID, thisItem, emailsCategoryId);
                            emailAdded = true;
                            break;
                        }
                    }

                    if (emailAdded == false)
                    {
                        emailAdded = EnumerateConversation(thisItem, thing, conversation, emailsCategoryId);
                    }
                }
            }
            return emailAdded;
        }

        private void AddReplyForwardToPartner(int OwnerProfileID, Outlook.MailItem email, int? categoryId)
        {
            TraceWrite();
            ClientEmailSearchResultList Clients = null;
            MessageTarget checkThisClient = null;
            bool success = false;

            int id = 0;
            string idType = "";

            if (OwnerProfileID == 0)
            {
                id = Convert.ToInt32(GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_OWNERID));
                idType = GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_OBJECTYPE);
            }
            else
                id = OwnerProfileID;

            //NOTE: We should know the document type for this email because we added it to the
            // TorveRio system in the first place. As such we should also know if it was added 
            // as a client or just a general contact. For now we will use this assumption
            if (string.IsNullOrEmpty(idType) || idType == "0")
                idType = "CLIENT";

            Clients = PluginAPI.ProfileSearch(entity, id, idType);

            if (Clients == null || !(Clients.Count == 1))
            {
                string theError = ((Clients == null) || Clients.Count == 0) ? "No matching profile was found, ID = " + id.ToString()
                                                                            : "Multiple matches found, ID = " + id.ToString();
                HandleError("Error: An email was sent from TorveRio but the profile could not be found. Reason: " + theError,
                            string.Empty, false);
                return;
            }

            this.bFromContextMenu = true;
            checkThisClient = new MessageTarget();

            checkThisClient.OwnerID = Clients[0].ProfileId;
            checkThisClient.RefID = id;
            checkThisClient.RefIDType = GetDocumentType(Clients, Clients[0].ProfileId);

            checkThisClient.Name = Clients[0].ClientName;
            checkThisClient.Address = GetRecipientEmailAddress(email.Recipients[1]);

            success = AddEmailToSystem(email.Subject, email, checkThisClient, false, categoryId);

            bHasPassed = false;
            bMultTar = false;
            bNoTar = false;
            bCancel = false;
        }

        private void ItemsAddedToReceipts(object Item)
        {
            TraceWrite();

            try
            {
                if (!mySettings.UseRPost)
                    return;

                if (Item is Outlook.MailItem)
                {
                    int? emailsCategoryId = GetTFCategoryID("Emails", 0);
                    AddOneRPostReceipt(Item as Outlook.MailItem, false, emailsCategoryId);
                }
            }
            catch (Exception ex)
            {
                HandleError("Error processing Sent Items item", ex.Message, false);
            }
        }
        #endregion

        #region Outlook Operations

        private bool UploadMessage(string fileSpec)
        {
            TraceWrite();
            GetEntity();

            FileStream fsSource = null;
            fsSource = new FileStream(fileSpec, FileMode.Open);
            try
            {
                if (fsSource.Length <= CHUNK_SIZE)
                {
                    byte[] bytes = new byte[fsSource.Length];
                    fsSource.Read(bytes, 0, (int)fsSource.Length);
                    PluginAPI.UploadFile(entity, @"Temp\" + Path.GetFileName(fileSpec), 0, bytes);
                }
                else
                {
                    int chunkIndex = 0;
                    int totalBytes = 0;
                    byte[] bytes = new byte[CHUNK_SIZE];
                    while (totalBytes < fsSource.Length)
                    {
                        int bytesRead = fsSource.Read(bytes, 0, CHUNK_SIZE);
                        PluginAPI.UploadFile(entity, @"Temp\" + Path.GetFileName(fileSpec), chunkIndex, bytes.Take(bytesRead).ToArray());

                        totalBytes += CHUNK_SIZE;
                        chunkIndex++;
                    }
                }
            }
            finally
            {
                fsSource.Close();

                //uploaded to server or not, now delete temp message from temp directory:
                File.Delete(fileSpec);
            }
            return true;
        }

        private int GetDocumentType(ClientEmailSearchResultList Clients, int profileID)
        {
            int DocType;
            int i = 0;
            bool keepSearching = true;
            while (keepSearching == true)
            {
                if (Clients[i].ProfileId == profileID)
                    break;
                else
                    i++;
            }

            if (Clients[i].ProfileClassType == "C")
                DocType = 0;
            else if (Clients[i].ProfileClassType == "K")
                DocType = 14;
            else if (Clients[i].ProfileClassType == "I")
                DocType = 15;
            else if (Clients[i].ProfileClassType == "CL")
                DocType = 2;
            else if (Clients[i].ProfileClassType == "P")
                DocType = 3;
            else if (Clients[i].ProfileClassType == "PR")
                DocType = 16;
            else
                DocType = 0;

            return DocType;
        }

        private List<MessageTarget> GetTargetsForTorveRioEmail(Outlook.MailItem email)
        {
            TraceWrite();
            GetEntity();

            ClientEmailSearchResultList Clients = null;

            List<MessageTarget> checkThisClients = new List<MessageTarget>();

            MessageTarget checkThisClient = null;

            int objectID = Convert.ToInt32(GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_OWNERID));
            string doctype = GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_OBJECTYPE);

            //some times os emails come through and we don't get the OwnerID property, if that happens let's just use
            //the objectID property
            if (objectID == 0)
            {
                objectID = Convert.ToInt32(GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_OBJECTID));
                if (objectID == 0)
                {
                    HandleError("Error: An email was sent from TorveRio but does not contain a profileID",
                                string.Empty, false);
                    return checkThisClients; //empty
                }
            }

            Clients = PluginAPI.ProfileSearch(entity, objectID, doctype);

            if (Clients == null || !(Clients.Count == 1))
            {
                string theError = ((Clients == null) || Clients.Count == 0) ?
                                  "No matching profile was found, ID = " + objectID.ToString() :
                                  "Multiple matches found, ID = " + objectID.ToString();
                HandleError("Error: An email was sent from TorveRio but the profile could not be found. Reason: " + theError,
                            string.Empty, false);
                return checkThisClients;
            }

            checkThisClient = new MessageTarget();

            checkThisClient.OwnerID = Clients[0].ProfileId;
            checkThisClient.RefID = objectID;
            checkThisClient.RefIDType = GetDocumentType(Clients, Clients[0].ProfileId);

            checkThisClient.Name = Clients[0].ClientName;
            checkThisClient.Address = GetRecipientEmailAddress(email.Recipients[1]);

            checkThisClients.Add(checkThisClient);
            return checkThisClients;
        }

        public List<MessageTarget> GetTargetForEmail(Outlook.MailItem email, bool interactive, bool trySender, bool tryRecipients, bool autoAddOnly)
        {
            return GetTargetForEmail(email, interactive, trySender, tryRecipients, autoAddOnly, false);
        }

        public List<MessageTarget> GetTargetForEmail(Outlook.MailItem email, bool interactive, bool trySender,
                                                      bool tryRecipients, bool autoAddOnly, bool allowNote)
        {
            TraceWrite();
            GetEntity();

            List<MessageTarget> checkThisClient = new List<MessageTarget>();

            MessageTarget result = null;
            ClientEmailSearchResultList Clients = null;
            ClientSearchDialog theDialog;
            string lastProcedure = "";

            string recipientAddress = "";

            if (IsLoggedIn())
            {
                if (trySender)
                {
                    try
                    {
                        string email_address = GetEmailAddress(email) ?? string.Empty;

                        email_address = email_address.Replace("rpost.org", "");

                        Clients = PluginAPI.EmailSearch(entity, email_address);
                    }
                    catch (Exception ex)
                    {
                        HandleError(string.Format("An exception was thrown while performing an email search for '{0}'", email.SenderEmailAddress), ex.ToString(), false);
                    }

                    if (Clients != null)
                    {
                        if (Clients.Count >= 0)
                        {
                            if (autoAddOnly)
                            {
                                List<ClientEmailSearchResult> autoAddClients = Clients.Where(c => c.AllowAutoAdd).ToList();

                                if (autoAddClients.Count == 1)
                                {
                                    result = new MessageTarget();

                                    result.OwnerID = autoAddClients[0].ProfileId;
                                    result.RefID = autoAddClients[0].ProfileId;
                                    result.RefIDType = GetDocumentType(Clients, autoAddClients[0].ProfileId);

                                    result.Name = autoAddClients[0].ClientName;
                                    result.Address = GetEmailAddress(email);

                                    checkThisClient.Add(result);
                                }
                                bHasPassed = true;
                                return checkThisClient;
                            }

                            if (Clients.Count == 1)
                            {
                                result = new MessageTarget();

                                result.OwnerID = Clients[0].ProfileId;
                                result.RefID = Clients[0].ProfileId;
                                result.RefIDType = GetDocumentType(Clients, Clients[0].ProfileId);

                                result.Name = Clients[0].ClientName;
                                result.Address = GetEmailAddress(email);

                                if (interactive == false)
                                {
                                    checkThisClient.Add(result);
                                    bHasPassed = true;
                                    return checkThisClient;
                                }
                            }
                            else if (Clients.Count == 0 && !autoAddOnly && bCancel == false &&
                                     bFromContextMenu == false && interactive == false)
                            {
                                if (email.Categories == null || email.Categories.Contains(TORVERIO_LINK_FAILED) == false)
                                {
                                    email.Categories = email.Categories
                                                       + ",Message could not be added to TorveRio: Target not found";
                                    email.Save();
                                }
                                bNoTar = true;
                                bHasFailed = true;
                            }
                            else if (Clients.Count > 1 && !autoAddOnly && bCancel == false &&
                                     bFromContextMenu == false && interactive == false)
                            {
                                if (email.Categories == null || email.Categories.Contains(TORVERIO_LINK_DUPLICATE) == false)
                                {
                                    email.Categories = email.Categories
                                                       + ",Message could not be added to TorveRio: Multiple targets found";
                                    email.Save();
                                }
                                bMultTar = true;
                                bHasFailed = true;
                            }

                        }
                    }
                }

                if (tryRecipients)
                {
                    foreach (Outlook.Recipient r in email.Recipients)
                    {
                        try
                        {
                            string email_address = GetRecipientEmailAddress(r);
                            Clients = PluginAPI.EmailSearch(entity, email_address);
                        }
                        catch (Exception ex)
                        {
                            HandleError(string.Format("An exception was thrown while performing an email search for '{0}'", r.Address), ex.ToString(), false);
                        }

                        if (Clients != null)
                        {
                            if (Clients.Count >= 0)
                            {
                                bool email_is_xe = IsTorveRioEmail(email);

                                if (autoAddOnly)
                                {
                                    List<ClientEmailSearchResult> autoAddClients = Clients.Where(c => c.AllowAutoAdd).ToList();

                                    if (autoAddClients.Count == 1 && email_is_xe == false)
                                    {
                                        result = new MessageTarget();

                                        result.OwnerID = autoAddClients[0].ProfileId;
                                        result.RefID = autoAddClients[0].ProfileId;
                                        result.RefIDType = GetDocumentType(Clients, autoAddClients[0].ProfileId);

                                        result.Name = autoAddClients[0].ClientName;
                                        result.Address = GetRecipientEmailAddress(r);

                                        checkThisClient.Add(result);
                                        bHasPassed = true;
                                    }
                                    else if (autoAddClients.Count > 1)
                                    {
                                        email.Categories = email.Categories
                                                           + ",Message could not be added to TorveRio: Multiple targets found";
                                    }
                                }
                                else
                                {
                                    if (Clients.Count == 1)
                                    {
                                        result = new MessageTarget();

                                        result.RefID = Clients[0].ProfileId;
                                        result.OwnerID = Clients[0].ProfileId;
                                        result.RefIDType = GetDocumentType(Clients, Clients[0].ProfileId);

                                        result.Name = Clients[0].ClientName;
                                        result.Address = GetRecipientEmailAddress(r);

                                        bHasPassed = true;
                                        checkThisClient.Add(result);

                                        if (this.bAddQuick == true)
                                            return checkThisClient;
                                    }
                                    else if (Clients.Count == 0 && autoAddOnly == false && bCancel == false &&
                                             bFromContextMenu == false && bAddQuick == false && interactive == false)
                                    {
                                        List<string> lstFailedLinks = new List<string>();
                                        if (email.Categories == null || email.Categories.Contains(TORVERIO_LINK_FAILED) == false)
                                        {
                                            email.Categories = email.Categories
                                                + ",Message could not be added to TorveRio: Target not found";
                                            email.Save();
                                        }
                                        bNoTar = true;
                                        lstFailedLinks.Add(email.Subject.ToString());
                                        recipientAddress = GetRecipientEmailAddress(r);
                                        lstFailedLinks.Add(recipientAddress);
                                        lstFailedLinks.Add("Target not found");
                                        lstFailedLinks.Add(iCounter.ToString());
                                        bSentHasFailed = true;
                                        failedLinks.Add(lstFailedLinks);
                                    }
                                    else if (Clients.Count > 1 && autoAddOnly == false && bCancel == false &&
                                             bFromContextMenu == false && bAddQuick == false && interactive == false)
                                    {
                                        List<string> lstFailedLinks = new List<string>();
                                        if (email.Categories == null || email.Categories.Contains(TORVERIO_LINK_DUPLICATE) == false)
                                        {
                                            email.Categories = email.Categories + ",Message could not be added to TorveRio: Multiple targets found";
                                            email.Save();
                                        }
                                        bMultTar = true;
                                        lstFailedLinks.Add(email.Subject.ToString());
                                        recipientAddress = GetRecipientEmailAddress(r);
                                        lstFailedLinks.Add(recipientAddress);
                                        lstFailedLinks.Add("Multiple targets found");
                                        lstFailedLinks.Add(iCounter.ToString());
                                        bSentHasFailed = true;
                                        failedLinks.Add(lstFailedLinks);
                                    }
                                }
                            }
                        }
                    }
                    iCounter++;
                    if (interactive == false)
                        return checkThisClient;
                }



                if (interactive)
                {
                    try
                    {
                        checkThisClient.Clear();

                        lastProcedure = "creating the client search dialog";
                        theDialog = new ClientSearchDialog(result, entity, PluginAPI, email, allowNote);

                        lastProcedure = "showing the client search dialog";
                        if (theDialog.ShowDialog() == DialogResult.OK)
                        {
                            lastProcedure = "setting the message target";
                            checkThisClient.Add(theDialog.theTarget);
                            bHasPassed = true;
                        }
                        else
                        {
                            bCancel = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        HandleError(string.Format("An exception was thrown while '{0}'", lastProcedure), ex.ToString(), true);
                    }
                }
            }

            return checkThisClient;
        }

        public string GetSafeFilenameForMessage(string SanitizedTitle)
        {
            TraceWrite();
            if (SanitizedTitle == null || SanitizedTitle.Length == 0)
            {
                SanitizedTitle = "(No Subject)";
            }

            string fileSpec = Path.Combine(GetEnvTempDir(), string.Format("{0}.msg", SanitizedTitle));

            if (File.Exists(fileSpec) == false)
                return fileSpec;

            for (int n = 1; n <= 100; n++)
            {
                fileSpec = Path.Combine(GetEnvTempDir(), string.Format("{0} ({1}).msg", SanitizedTitle, n));

                if (File.Exists(fileSpec) == false)
                    return fileSpec;
            }
            return "";
        }

        internal static string MakeValidFileName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;

            string invalidChars = System.Text.RegularExpressions.Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            string invalidRegStr = string.Format(@"[{0}]", invalidChars);

            string modName = System.Text.RegularExpressions.Regex.Replace(name, invalidRegStr, "_");

            return modName.Length > 100 ? modName.Substring(0, 100) : modName;
        }
        #endregion

        private bool AddTorveRioEmail(Outlook.MailItem email, int? tfCategoryId)
        {
            TraceWrite();

            bool success = true;
            List<MessageTarget> targets = GetTargetsForTorveRioEmail(email);

            if (targets.Count > 0)
            {
                foreach (MessageTarget target in targets)
                {
                    success = success && AddEmailToSystem(email.Subject, email, target, false, tfCategoryId);
                }
            }
            else
            {
                if (mySettings.AllowCategories)
                {
                    if (!string.IsNullOrEmpty(email.Categories) && email.Categories.Contains(TORVERIO_LINK_FAILED))
                        return false;

                    email.Categories = email.Categories
                        + ",Message could not be added to TorveRio: Target not found";
                    email.Save();
                    return false;
                }
            }

            return success;
        }

        internal bool AddOneEmail(Outlook.MailItem email, bool interactive, bool trySender, bool tryRecip, bool autoAddOnly, int? tfCategoryId = null)
        {
            return AddOneEmail(email, interactive, trySender, tryRecip, autoAddOnly, null, tfCategoryId);
        }



        internal bool AddOneEmail(Outlook.MailItem email, bool interactive, bool trySender, bool tryRecip, bool autoAddOnly, List<MessageTarget> targs, int? tfCategoryId)
        {

            string alreadyExists = GetPropertyValue(email, MAPI_PROPERTY_TORVERIO_ALREADYEXISTS);
            if (alreadyExists != null && (autoAddOnly))
                return false;
            else
            {
                TraceWrite();
                GetEntity();

                return AddOneEmail(email.Subject, email, interactive, trySender, tryRecip, autoAddOnly, targs, false, tfCategoryId);
            }
        }

        internal bool AddOneEmail(string description, Outlook.MailItem email, bool interactive, bool trySender,
                                  bool tryRecip, bool autoAddOnly)
        {
            return AddOneEmail(description, email, interactive, trySender, tryRecip, autoAddOnly, null, false, null);
        }

        internal bool AddOneEmail(string description, Outlook.MailItem email, bool interactive, bool trySender,
                                  bool tryRecip, bool autoAddOnly, int? tfCategoryId)
        {
            return AddOneEmail(description, email, interactive, trySender, tryRecip, autoAddOnly, null, false, tfCategoryId);
        }

        private bool AddOneEmail(string description, Outlook.MailItem email, bool interactive, bool trySender,
                                  bool tryRecip, bool autoAddOnly, List<MessageTarget> targs, bool onlyRPost,
                                  int? tfCategoryId)
        {
            TraceWrite();

            if (mySettings.UseRPost && trySender && email.SenderEmailAddress != null)
            {
                if (email.SenderEmailAddress.ToLower() == "receipt@r1.rpost.net"
                    || email.SenderEmailAddress.ToLower() == "receipt@r2.rpost.net")
                {
                    return AddOneRPostReceipt(email, interactive, tfCategoryId);
                }
            }

            if (onlyRPost)
                return false;

            List<MessageTarget> theTargets;

            bFromContextMenu = false;
            theTargets = targs;     // use supplied targets
            if (theTargets == null) // didn't supply any targets, then ask the server for them
                theTargets = GetTargetForEmail(email, interactive, trySender, tryRecip, autoAddOnly, true);

            bFromContextMenu = true;

            bool success = true;

            if (theTargets.Count > 0)
            {
                foreach (MessageTarget target in theTargets)
                {
                    this.bSent = trySender;
                    success = success && AddEmailToSystem(description, email, target, interactive, tfCategoryId);
                }
            }

            bHasPassed = false;
            bMultTar = false;
            bNoTar = false;
            bCancel = false;

            return success;
        }

        private bool AddOneRPostReceipt(Outlook.MailItem email, bool interactive, int? tfCategoryId)
        {
            List<MessageTarget> theTargets = new List<MessageTarget>();

            bool success = true;
            theTargets = GetRPostTargets(email, interactive, true);

            if (theTargets.Count > 0)
            {
                foreach (MessageTarget target in theTargets)
                {
                    success = success && AddEmailToSystem(email.Subject, email, target, interactive, tfCategoryId);
                }
            }
            return success && theTargets.Count > 0;
        }

        public List<MessageTarget> GetRPostTargets(Outlook.MailItem email, bool interactive, bool autoAddOnly)
        {
            string fileSpec = System.IO.Path.GetTempFileName();
            List<string> emailAddresses = new List<string>();
            List<MessageTarget> theTargets = new List<MessageTarget>();
            MessageTarget result = null;
            ClientEmailSearchResultList Clients = null;

            var attachments = email.Attachments;

            Outlook.Attachment attachment = null;

            //look through all attachments to find the one we saved:
            for (int i = 1; i <= attachments.Count; i++)
            {
                if (attachments[i].FileName.Contains("DeliveryReceipt"))
                {
                    attachment = attachments[i];
                }
            }

            if (attachment != null && !interactive)
            {
                attachment.SaveAsFile(fileSpec);

                StreamReader sr = new StreamReader(fileSpec);
                string content = sr.ReadToEnd();
                sr.Close();

                int toCount = System.Text.RegularExpressions.Regex.Matches(content, "<address type=\"to\">").Count;

                int startAddr;
                int endAddr;
                int addrLength;
                string newAddr;

                int searchFrom = 0;

                for (int i = 0; i < toCount; i++)
                {
                    startAddr = content.IndexOf("<address type=\"to\">", searchFrom) + 19;
                    endAddr = content.IndexOf(@"</address>", startAddr);
                    addrLength = endAddr - startAddr;

                    newAddr = content.Substring(startAddr, addrLength);

                    if (newAddr.Trim() != "")
                    {
                        searchFrom = endAddr;
                        newAddr = newAddr.Replace("<", "");
                        newAddr = newAddr.Replace(">", "");
                        emailAddresses.Add(newAddr);
                    }
                }

                int ccCount = System.Text.RegularExpressions.Regex.Matches(content, "<address type=\"cc\">").Count;
                searchFrom = 0;

                for (int i = 0; i < ccCount; i++)
                {
                    startAddr = content.IndexOf("<address type=\"cc\">", searchFrom) + 19;
                    endAddr = content.IndexOf(@"</address>", startAddr);
                    addrLength = endAddr - startAddr;

                    newAddr = content.Substring(startAddr, addrLength);

                    if (newAddr.Trim() != "")
                    {
                        searchFrom = endAddr;
                        newAddr = newAddr.Replace("<", "");
                        newAddr = newAddr.Replace(">", "");
                        emailAddresses.Add(newAddr);
                    }
                }

                int bccCount = System.Text.RegularExpressions.Regex.Matches(content, "<address type=\"bcc\">").Count;

                searchFrom = 0;
                for (int i = 0; i < bccCount; i++)
                {
                    startAddr = content.IndexOf("<address type=\"bcc\">", searchFrom) + 20;
                    endAddr = content.IndexOf(@"</address>", startAddr);
                    addrLength = endAddr - startAddr;

                    newAddr = content.Substring(startAddr, addrLength);

                    if (newAddr.Trim() != "")
                    {
                        searchFrom = endAddr;
                        newAddr = newAddr.Replace("<", "");
                        newAddr = newAddr.Replace(">", "");
                        emailAddresses.Add(newAddr);
                    }
                }

                for (int i = 0; i < emailAddresses.Count; i++)
                {
                    try
                    {
                        Clients = PluginAPI.EmailSearch(entity, emailAddresses[i]);
                    }
                    catch (Exception ex)
                    {
                        HandleError(string.Format("An exception was thrown while performing an email search for '{0}'", emailAddresses[i]), ex.ToString(), false);
                    }

                    if (Clients != null)
                    {
                        if (mySettings.UseRPost)
                        {
                            var autoAddClients = Clients.Where(c => c.AllowAutoAdd).ToList();

                            if (autoAddClients.Count == 1)
                            {
                                result = new MessageTarget();

                                result.OwnerID = autoAddClients[0].ProfileId;
                                result.RefID = autoAddClients[0].ProfileId;
                                result.RefIDType = GetDocumentType(Clients, autoAddClients[0].ProfileId);

                                result.Name = autoAddClients[0].ClientName;
                                result.Address = emailAddresses[i];

                                theTargets.Add(result);
                            }

                            bHasPassed = true;
                        }

                        if (Clients.Count == 0 && mySettings.UseRPost == false && bCancel == false &&
                            this.bFromContextMenu == false && interactive == false)
                        {
                            if (email.Categories == null || email.Categories.Contains(TORVERIO_LINK_FAILED) == false)
                            {
                                email.Categories = email.Categories + ",Message could not be added to TorveRio: Target not found";
                                email.Save();
                            }
                            bNoTar = true;
                            bHasFailed = true;
                        }
                        else if (Clients.Count > 1 && mySettings.UseRPost == false && bCancel == false &&
                            this.bFromContextMenu == false && interactive == false)
                        {
                            if (email.Categories == null || email.Categories.Contains(TORVERIO_LINK_DUPLICATE) == false)
                            {
                                email.Categories = email.Categories + ",Message could not be added to TorveRio: Multiple targets found";
                                email.Save();
                            }
                            bMultTar = true;
                            bHasFailed = true;
                        }
                    }
                }
            }

            if (interactive)
            {
                string lastProcedure = "";
                try
                {
                    theTargets.Clear();

                    lastProcedure = "creating the client search dialog";
                    var theDialog = new ClientSearchDialog(result, entity, PluginAPI, email, false);

                    lastProcedure = "showing the client search dialog";
                    if (theDialog.ShowDialog() == DialogResult.OK)
                    {
                        lastProcedure = "setting the message target";
                        theTargets.Add(theDialog.theTarget);
                        bHasPassed = true;
                    }
                    else
                    {
                        bCancel = true;
                    }
                }
                catch (Exception ex)
                {
                    HandleError(string.Format("An exception was thrown while '{0}'", lastProcedure), ex.ToString(), true);
                }
            }
            System.IO.File.Delete(fileSpec);
            return theTargets;
        }

        private bool AddEmailToSystem(Outlook.MailItem email, MessageTarget target, bool interactive)
        {
            TraceWrite();
            GetEntity();

            return AddEmailToSystem(email.Subject, email, target, interactive, null);
        }



        private DocumentNameDialog GetProfileType(MessageTarget target, DocumentNameDialog dnd)
        {
            string refType = target.RefIDType.ToString();

            if (!string.IsNullOrEmpty(refType))
            {
                if (refType == "16")
                {
                    var prospect = PluginAPI.GetProspectSummaryWithTree(entity, target.OwnerID);
                    dnd.DocumentRecipient = string.IsNullOrEmpty(prospect.Name) ? string.Empty : prospect.Name.Trim();
                    dnd.DocumentRecipientProfileID = prospect.ProfileID;
                }
                else
                {
                    var client = PluginAPI.GetClientSummary(entity, target.OwnerID);
                    dnd.DocumentRecipient = string.IsNullOrEmpty(client.Name) ? string.Empty : client.Name.Trim();
                    dnd.DocumentRecipientProfileID = client.ProfileID;
                }
            }
            else
            {
                HandleError("An error occured while using the refTypeID to determine profile type, ID is either null or empty.", "GetProfileType", true);
            }

            return dnd;
        }

        private bool AddEmailToSystem(string description, Outlook.MailItem email, MessageTarget target, bool interactive, int? tfCategoryId)
        {
            TraceWrite();

            string fileSpec, fileName;

            if (email == null || target == null) return false;

            fileName = MakeValidFileName(email.Subject);

            fileSpec = GetSafeFilenameForMessage(fileName);

            string dateTimeString;

            if (bSent == false)
            {
                dateTimeString = " (" + email.SentOn.ToString() + ")";
            }
            else
            {
                dateTimeString = " (" + email.ReceivedTime.ToString() + ")";
            }

            string docDescription = description;

            if (interactive)
            {
                if (mySettings.PromptDocDescription)
                {
                    var dnd = new DocumentNameDialog(PluginAPI, mySettings, false);
                    dnd = GetProfileType(target, dnd);
                    dnd.DocumentDescription = string.IsNullOrEmpty(email.Subject) ? string.Empty : email.Subject.Trim();
                    dnd.DocumentRecipientType = target.RefIDType;
                    dnd.DocumentRecipientRefID = target.RefID;
                    if (dnd.ShowDialog() == DialogResult.Cancel)
                        return false;

                    docDescription = dnd.DocumentDescription;
                    tfCategoryId = dnd.TFCategoryID;

                }
                else if (interactive && mySettings.PromptNote)
                {
                    NotesDialog nd = new NotesDialog(PluginAPI, mySettings);

                    nd.DocumentRecipientProfileID = target.OwnerID;
                    nd.DocumentRefID = target.RefID;
                    nd.DocumentRefIDType = target.RefIDType;

                    if (nd.ShowDialog() == DialogResult.Cancel)
                    {
                    }

                    tfCategoryId = nd.TFCategoryID;
                }
                else
                {
                    CategoryDialog cd = new CategoryDialog(PluginAPI);

                    if (cd.ShowDialog() == DialogResult.Cancel)
                    {
                    }
                    tfCategoryId = cd.TFCategoryID;
                }
            }

            if (mySettings.DateTimeDescription)
            {
                if (docDescription.Length + dateTimeString.Length > 255)
                {
                    docDescription = docDescription.Substring(0, (255 - dateTimeString.Length)) + dateTimeString;
                }
                else
                {
                    docDescription = docDescription + dateTimeString;
                }
            }

            string lastProcedure = "";

            try
            {
                lastProcedure = "saving the message to your temp folder. (" + fileSpec + ")";
                email.SaveAs(fileSpec, Outlook.OlSaveAsType.olMSG);

                lastProcedure = "uploading the message to the server.";
                UploadMessage(fileSpec);

                lastProcedure = "adding the message to the T-File.";
                AddToTFile(@"Temp\" + Path.GetFileName(fileSpec), docDescription, target, GetRealAttachmentsCount(email.Attachments), tfCategoryId);

                bHasPassed = true;
                bMultTar = false;
                bNoTar = false;

                AddXECategoryToMessage(email);

                Outlook.PropertyAccessor accessor = email.PropertyAccessor;
                accessor.SetProperty(MAPI_PROPERTY_TORVERIO_OWNERID, target.OwnerID.ToString());
                accessor.SetProperty(MAPI_PROPERTY_TORVERIO_EMAIL, true);
                accessor.SetProperty(MAPI_PROPERTY_TORVERIO_OBJECTID, target.RefID.ToString());
                accessor.SetProperty(MAPI_PROPERTY_TORVERIO_OBJECTYPE, target.RefIDType.ToString());
                accessor.SetProperty(MAPI_PROPERTY_TORVERIO_ALREADYEXISTS, true);

            }
            catch (Exception ex)
            {
                HandleError(string.Format("An exception was thrown while '{0}'", lastProcedure), ex.ToString(), interactive);
                return false;
            }

            return true;
        }

        private void AddXECategoryToMessage(Outlook.MailItem email)
        {
            TraceWrite();
            if (!mySettings.AllowCategories) return;

            try
            {
                if (email.Categories != null && email.Categories.Contains(TORVERIO_CATEGORY))
                {
                    //We already did this, don't do it again
                    return;
                }

                if (bHasPassed == true && bMultTar == false && bNoTar == false)
                    email.Categories = email.Categories + ",Message has been added to TorveRio";

                if (bHasPassed == false && bMultTar == true && bNoTar == false)
                    email.Categories = email.Categories +
                    ",Message could not be added to TorveRio: Multiple targets found";

                if (bHasPassed == false && bMultTar == false && bNoTar == true)
                    email.Categories = email.Categories +
                         ",Message could not be added to TorveRio: Target not found";

                if (bHasPassed == false && bMultTar == true && bNoTar == true)
                {
                    email.Categories = email.Categories +
                    ",Message could not be added to TorveRio: Multiple targets found";
                    email.Categories = email.Categories +
                         ",Message could not be added to TorveRio: Target not found";
                }

                if ((bHasPassed == true && bMultTar == true) || (bHasPassed == true && bNoTar == true))
                {
                    email.Categories = email.Categories + ",Message could not be added to some recipients";
                }
                email.Save();
            }
            catch (Exception ex)
            {
                HandleError("An exception was thrown while adding XE category to message.", ex.ToString(), false);
            }



        }

        private bool HaveMailSelected()
        {
            TraceWrite();

            if (this.Application.ActiveExplorer().Selection.Count > 1)
                return false;

            if (this.Application.ActiveExplorer().Selection[1] is Outlook.MailItem == false)
                return false;

            return true;
        }

        private int GetRealAttachmentsCount(Outlook.Attachments attachments)
        {
            int count = attachments.Count;

            foreach (Outlook.Attachment attachment in attachments)
            {
                string contentId = (string)attachment.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x3712001E");
                string mimeType = attachment.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x370E001E") != null ? attachment.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x370E001E").ToString() : "";

                if (attachment.Type.Equals(Outlook.OlAttachmentType.olOLE) ||
                    mimeType.ToLower().Contains("image") && !string.IsNullOrEmpty(contentId))
                    count--;

            }

            return count;
        }

        private void AddToTFile(string sPath, string sDesc, MessageTarget target, int noOfAttachments, int? tfCategoryId)
        {
            TraceWrite();
            GetEntity();

            long tFileId = PluginAPI.AddServerFileToTFile(entity, sPath, sDesc, target.OwnerID, target.RefID,
                                        (TFObjectTypes)target.RefIDType, target.GroupID, target.GroupName);

            if (noOfAttachments > 0)
                PluginAPI.SetAttachmentCount((int)tFileId, noOfAttachments);

            if (tfCategoryId != null)
                PluginAPI.AssignCategory((int)tFileId, (int)tfCategoryId);
        }

        public void AddToXEFromFolder()
        {
            TraceWrite();
            GetEntity();

            string GroupName = string.Empty;
            int? category = null;

            if (selectedFolder == null) return;

            if (selectedFolder.Items.Count == 0) return;

            DialogResult dlgResult = MessageBox.Show("You are about to add " + selectedFolder.Items.Count.ToString() + " emails to TorveRio, continue to Search Screen?", "Add Folder to TorveRio", MessageBoxButtons.YesNo);
            if (dlgResult == DialogResult.No) return;

            bFromContextMenu = false;
            var theTargets = GetTargetForEmail(null, true, false, false, false);
            bFromContextMenu = true;

            if (theTargets.Count == 0) return;

            MessageTarget theTarget = theTargets[0];

            if (mySettings.PromptFolderDocDescription)
            {
                var dnd = new DocumentNameDialog(PluginAPI, mySettings, true);

                var client = PluginAPI.GetClientSummary(entity, theTarget.OwnerID);
            
                dnd.DocumentRecipient = string.IsNullOrEmpty(client.Name) ? string.Empty : client.Name.Trim();
                dnd.DocumentRecipientProfileID = client.ProfileID;
                dnd.DocumentRecipientType = theTarget.RefIDType;
                dnd.DocumentRecipientRefID = theTarget.RefID;
                
                if (dnd.ShowDialog() == DialogResult.Cancel)
                    return;

                theTarget.GroupName = GroupName = dnd.DocumentDescription;
                category = dnd.TFCategoryID;

            }
            else if (mySettings.PromptNote)
            {
                NotesDialog nd = new NotesDialog(PluginAPI, mySettings);
                
                nd.DocumentRecipientProfileID = theTarget.OwnerID;
                nd.DocumentRefID = theTarget.RefID;
                nd.DocumentRefIDType = theTarget.RefIDType;

                if (nd.ShowDialog() == DialogResult.Cancel)
                {
                }
                category = nd.TFCategoryID;
            }
            else
            {
                CategoryDialog cd = new CategoryDialog(PluginAPI);

                if (cd.ShowDialog() == DialogResult.Cancel)
                {
                }
                category = cd.TFCategoryID;
            }

            Outlook.Items itemsToAdd = selectedFolder.Items;
            foreach (Object itemToAdd in itemsToAdd)
            {
                try
                {
                    if (itemToAdd is Outlook.MailItem)
                    {
                        string description = string.IsNullOrEmpty(GroupName) ? ((Outlook.MailItem)itemToAdd).Subject : GroupName;
                        AddEmailToSystem(description, itemToAdd as Outlook.MailItem, theTarget, false, category);
                    }
                }
                catch (Exception ex)
                {
                    HandleError("An exception was thrown while processing selected item", ex.ToString(), true);
                }
            }

            selectedFolder = null;
        }

        public void AddToXEFromInbox()
        {
            TraceWrite();

            AddToXEWithSearch(false);
        }

        public void AddToXEFromSentItems()
        {
            TraceWrite();

            AddToXEWithSearch(true);
        }

        private void AddToXEWithSearch(bool isSentItem)
        {
            TraceWrite();
            GetEntity();

            List<MessageTarget> theTargets = null;
            string category = null;

            for (int i = 1; i <= this.Application.ActiveExplorer().Selection.Count; i++)
            {
                Outlook.MailItem item = this.Application.ActiveExplorer().Selection[i] as Outlook.MailItem;

                if (item != null && i == 1 && this.Application.ActiveExplorer().Selection.Count > 1)
                {
                    theTargets = GetTargetForEmail(item, true, !isSentItem, isSentItem, false);
                    category = item.Categories;
                }
                else if (item != null && this.Application.ActiveExplorer().Selection.Count > 1)
                {
                    item.Categories = category;
                    bHasPassed = true;
                }

                if (item != null)
                {
                    try
                    {
                        bFromContextMenu = true;
                        AddOneEmail(item, true, !isSentItem, isSentItem, false, theTargets, null);
                    }
                    catch (Exception ex)
                    {
                        HandleError("An exception was thrown while processing selected item", ex.ToString(), true);
                    }
                    failedLinks = new List<List<string>>();
                }
                else
                {
                    Outlook.ReportItem reportItem = this.Application.ActiveExplorer().Selection[i] as Outlook.ReportItem;

                    if (reportItem != null)
                    {
                        try
                        {
                            bFromContextMenu = true;

                            reportItem.MessageClass = "IPM.Note";
                            string fileName = MakeValidFileName(reportItem.Subject + "_readreciept");
                            string fileSpec = GetSafeFilenameForMessage(fileName);

                            reportItem.SaveAs(fileSpec, Outlook.OlSaveAsType.olMSG);

                            var mailItem = (Outlook.MailItem)Application.Session.OpenSharedItem(fileSpec);
                            bool successfulAdd = AddOneEmail(mailItem, true, !isSentItem, isSentItem, false, theTargets, null);

                            if (successfulAdd)
                            {
                                reportItem.Categories = mailItem.Categories;
                                reportItem.Save();
                            }
                        }
                        catch (Exception ex)
                        {
                            HandleError("An exception was thrown while processing selected item", ex.ToString(), true);
                        }
                    }
                }
            }
            if (this.Application.ActiveExplorer().Selection.Count > 1)
            {
                bHasPassed = true;

            }
        }
        #region AddEmailAsNote
        public Note EmailToNote(Outlook.MailItem email)
        {
            Note theNote = new Note();

            string description;

            description = email.Subject;
            string dateTimeString;

            if (bSent == false)
            {
                dateTimeString = " (" + email.SentOn.ToString() + ")";
            }
            else
            {
                dateTimeString = " (" + email.ReceivedTime.ToString() + ")";
            }


            if (mySettings.DateTimeDescription)
            {
                if (description.Length + dateTimeString.Length > 255)
                {
                    description = description.Substring(0, (255 - dateTimeString.Length)) + dateTimeString;
                }
                else
                {
                    description = description + dateTimeString;
                }
            }

            theNote.Title = description;
            theNote.Text = email.Body;

            return theNote;
        }

        public bool AddEmailAsNote(bool fromInbox, Outlook.MailItem email, bool interactive, List<MessageTarget> preTargets)
        {
            var theTargets = new List<MessageTarget>();

            if (interactive)
            {

                if (fromInbox)
                    theTargets = GetTargetForEmail(email, true, true, false, false, true);
                else
                    theTargets = GetTargetForEmail(email, true, false, true, false, true);

            }
            else if (interactive == false && (preTargets == null || preTargets.Count <= 0))
            {
                if (fromInbox)
                    theTargets = GetTargetForEmail(email, false, true, false, false);
                else
                    theTargets = GetTargetForEmail(email, false, false, true, false);
            }
            else
            {
                theTargets = preTargets;
            }

            if (theTargets != null && theTargets.Count > 0 && theTargets.Count <= 1)
            {
                MessageTarget target = theTargets[0];
                Note theNote = EmailToNote(email);

                if (!string.IsNullOrEmpty(theNote.Text.ToString()))
                {
                    if (theNote.Text.Length > 5000)
                    {
                        DialogResult answer = MessageBox.Show("This email exceeds the note limit and therefore will be cutoff at 5000 characters.  Do you wish to continue adding the email as a note?",
                                                             "Warning", MessageBoxButtons.YesNo);
                        if (answer == DialogResult.No)
                        {
                            return false;
                        }
                        theNote.Text = theNote.Text.Substring(0, 5000);
                    }
                }

                try
                {
                    NotesDialog nd = new NotesDialog(PluginAPI, theNote, mySettings);
                    nd.DocumentRecipientProfileID = target.OwnerID;
                    nd.DocumentRefID = target.RefID;
                    nd.DocumentRefIDType = target.RefIDType;
                    if (nd.ShowDialog() == DialogResult.Cancel)
                    {
                    }
                    else
                    {
                        if (mySettings.AllowCategories)
                        {
                            email.Categories = email.Categories + ",Message has been added as a note to TorveRio";
                            email.Save();
                        }
                    }
                }
                catch
                {
                    if (mySettings.AllowCategories)
                    {
                        email.Categories = email.Categories + ",Message could not be added as a note to TorveRio";
                        email.Save();
                    }
                    return false;
                }

                return true;
            }
            else
            {
                if (mySettings.AllowCategories)
                {
                    email.Categories = email.Categories + ",Message could not be added as a note to TorveRio";
                    email.Save();
                }
                return false;
            }
        }
        #endregion

        public void AddToXEQuick()
        {
            TraceWrite();
            GetEntity();
            if (Application.ActiveExplorer().Selection.Count == 0) return;

            bAddQuick = true;

            object item = Application.ActiveExplorer().Selection[1];

            Outlook.MailItem email = GetMailItem(item);

            if (email != null)
            {
                string description = email.Subject;
                int? category = null;
                description = String.IsNullOrEmpty(description) ? string.Empty : description.Trim();

                if (mySettings.PromptDocDescription)
                {
                    List<MessageTarget> Targets;
                    if (this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent"))
                        Targets = GetTargetForEmail(email, false, false, true, false);
                    else
                        Targets = GetTargetForEmail(email, false, true, false, false);

                    var dnd = new DocumentNameDialog(PluginAPI, mySettings, false);
                    dnd.DocumentDescription = description.Trim();

                    if (Targets.Count == 1)
                    {
                        MessageTarget theTarget = Targets[0];

                        var client = PluginAPI.GetClientSummary(entity, theTarget.OwnerID);
                  
                        dnd.DocumentRecipient = string.IsNullOrEmpty(client.Name) ? string.Empty : client.Name.Trim();
                        dnd.DocumentRecipientProfileID = client.ProfileID;
                        dnd.DocumentRecipientType = theTarget.RefIDType;
                        dnd.DocumentRecipientRefID = theTarget.RefID;
                       
                    }

                    if (dnd.ShowDialog() == DialogResult.Cancel)
                    {
                        bAddQuick = false;
                        return;
                    }

                    description = dnd.DocumentDescription;
                    category = dnd.TFCategoryID;

                }
                else if (mySettings.PromptNote)
                {
                    List<MessageTarget> Targets;
                    if (this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent"))
                        Targets = GetTargetForEmail(email, false, false, true, false);
                    else
                        Targets = GetTargetForEmail(email, false, true, false, false);

                    var dnd = new DocumentNameDialog(PluginAPI, mySettings, false);
                    dnd.DocumentDescription = description.Trim();

                    if (Targets.Count == 1)
                    {
                        MessageTarget theTarget = Targets[0];

                        NotesDialog nd = new NotesDialog(PluginAPI, mySettings);
                        nd.DocumentRecipientProfileID = theTarget.OwnerID;
                        nd.DocumentRefID = theTarget.RefID;
                        nd.DocumentRefIDType = theTarget.RefIDType;

                        if (nd.ShowDialog() == DialogResult.Cancel)
                        {
                        }
                        category = nd.TFCategoryID;
                    }
                }
                else
                {
                    CategoryDialog cd = new CategoryDialog(PluginAPI);

                    if (cd.ShowDialog() == DialogResult.Cancel)
                    {
                    }
                    category = cd.TFCategoryID;
                }

                if (this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent"))
                    AddOneEmail(description, email, false, false, true, false, category);
                else
                    AddOneEmail(description, email, false, true, false, false, category);

                if (item is Outlook.ReportItem)
                {
                    ((Outlook.ReportItem)item).Categories = email.Categories;
                    ((Outlook.ReportItem)item).Save();
                }
            }

            bAddQuick = false;
            failedLinks = new List<List<string>>();
        }

        public void AddGroupToXEQuick()
        {
            TraceWrite();
            GetEntity();

            List<Outlook.MailItem> selectedItems = new List<Outlook.MailItem>();
            for (int j = 1; j <= this.Application.ActiveExplorer().Selection.Count; j++)
            {
                Outlook.MailItem email = this.Application.ActiveExplorer().Selection[j] as Outlook.MailItem;

                if (email != null)
                {
                    string description = email.Subject;
                    int? category = null;
                    description = String.IsNullOrEmpty(description) ? string.Empty : description.Trim();

                    if (mySettings.PromptDocDescription)
                    {
                        List<MessageTarget> Targets;
                        if (this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent"))
                            Targets = GetTargetForEmail(email, false, false, true, false);
                        else
                            Targets = GetTargetForEmail(email, false, true, false, false);

                        var dnd = new DocumentNameDialog(PluginAPI, mySettings, false);

                        dnd.DocumentDescription = description.Trim();

                        if (Targets.Count == 1)
                        {
                            MessageTarget theTarget = Targets[0];

                            var client = PluginAPI.GetClientSummary(entity, theTarget.OwnerID);
                           
                            dnd.DocumentRecipient = string.IsNullOrEmpty(client.Name) ? string.Empty : client.Name.Trim();
                            dnd.DocumentRecipientProfileID = client.ProfileID;
                            dnd.DocumentRecipientType = theTarget.RefIDType;
                            dnd.DocumentRecipientRefID = theTarget.RefID;
                        }

                        if (dnd.ShowDialog() == DialogResult.Cancel)
                            return;

                        description = dnd.DocumentDescription;
                        category = dnd.TFCategoryID;

                    }
                    else if (mySettings.PromptNote)
                    {
                        List<MessageTarget> Targets;
                        if (this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent"))
                            Targets = GetTargetForEmail(email, false, false, true, false);
                        else
                            Targets = GetTargetForEmail(email, false, true, false, false);

                        var dnd = new DocumentNameDialog(PluginAPI, mySettings, false);

                        dnd.DocumentDescription = description.Trim();

                        if (Targets.Count == 1)
                        {
                            MessageTarget theTarget = Targets[0];

                            NotesDialog nd = new NotesDialog(PluginAPI, mySettings);
                            nd.DocumentRecipientProfileID = theTarget.OwnerID;
                            nd.DocumentRefID = theTarget.RefID;
                            nd.DocumentRefIDType = theTarget.RefIDType;

                            if (nd.ShowDialog() == DialogResult.Cancel)
                            {
                            }
                            category = nd.TFCategoryID;
                        }
                    }
                    else
                    {
                        CategoryDialog cd = new CategoryDialog(PluginAPI);

                        if (cd.ShowDialog() == DialogResult.Cancel)
                        {
                        }
                        category = cd.TFCategoryID;
                    }

                    if (this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent"))
                        AddOneEmail(description, email, false, false, true, false, category);
                    else
                        AddOneEmail(description, email, false, true, false, false, category);
                }
            }

            iCounter = 0;
            if (bHasFailed)
            {
                MessageBox.Show("Some of the selected emails could not be added to TorveRio. " +
                                "See the email categories for details.", "Message Link Failed");
                bHasFailed = false;
            }
            else if (bSentHasFailed)
            {
                LinkFailedDialog failedDlg = new LinkFailedDialog(failedLinks);
                failedDlg.ShowDialog();
                failedLinks = new List<List<string>>();
            }
        }
        #endregion

        #region Search the XE

        internal static bool XEIsRunning()
        {
            Process[] processes = Process.GetProcesses();

            // Check All Processes For TorveRio
            foreach (Process p in processes)
            {
                if (p.ProcessName.ToLower() == "torverio")
                    return true;
            }

            return false;
        }

        public void OpenClientFromSearch(int profileID, int type, int ownerID)
        {
            TraceWrite();
            GetEntity();

            if (!XEIsRunning())
            {
                MessageBox.Show("Please start TorveRio before opening a client folder.", "Open Client");
            }
            else
            {
                PTNProfileShim.enumInitID initID = new enumInitID();

                switch (type)
                {
                    case 0: //inividual
                        initID = (PTNProfileShim.enumInitID)DocTypes.dtInvidualType;
                        break;
                    case 1: //client
                        break;
                    case 2: //contact
                        initID = (PTNProfileShim.enumInitID)DocTypes.dtClientContact;
                        break;
                    case 3: //prospect
                        initID = (PTNProfileShim.enumInitID)DocTypes.dtIndividual;
                        break;
                    case 4: //employee
                        initID = (PTNProfileShim.enumInitID)DocTypes.dtEmployee;
                        break;
                }
                if (!Environment.Is64BitProcess)
                {
                    CProfileShim shim = new CProfileShim();

                    System.Windows.Forms.Application.DoEvents();

                    shim.ShowClient(ref profileID, ref initID, ref ownerID);

                    System.Windows.Forms.Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("Your Outlook application is set up as a 64-bit version, which does not support this functionality.",
                                    "In-Valid System Version", MessageBoxButtons.OK);
                }
            }
        }
        #endregion

        #region LaunchXE
        public Outlook.MailItem GetMailItem(object selected)
        {
            Outlook.MailItem Email;
            if (selected is Outlook.MailItem)
            {
                Email = (Outlook.MailItem)selected;
            }
            else
            {
                Outlook.ReportItem report = (Outlook.ReportItem)selected;
                report.MessageClass = "IPM.Note";
                string Filename = MakeValidFileName(report.Subject + "_readreciept");
                string FileSpec = GetAddin().GetSafeFilenameForMessage(Filename);
                report.SaveAs(FileSpec, Outlook.OlSaveAsType.olMSG);
                Email = (Outlook.MailItem)Application.Session.OpenSharedItem(FileSpec);
            }
            return Email;
        }
        public void OpenClient()
        {
            TraceWrite();
            GetEntity();
            if (!XEIsRunning())
            {
                MessageBox.Show("Please start TorveRio before opening a client folder.", "Open Client");
            }
            else
            {
                bool sent = this.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent");
                if (this.Application.ActiveExplorer().Selection.Count == 0) return;

                Outlook.MailItem email = GetMailItem(this.Application.ActiveExplorer().Selection[1]);

                bFromContextMenu = false;
                List<MessageTarget> checkThisClient = GetTargetForEmail(email, false, !sent, sent, false);
                bFromContextMenu = true;

                if (checkThisClient.Count > 0)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        CProfileShim shim = new CProfileShim();

                        System.Windows.Forms.Application.DoEvents();

                        int ownerID = checkThisClient[0].OwnerID;
                        PTNProfileShim.enumInitID initID = new enumInitID();

                        switch (checkThisClient[0].RefIDType)
                        {
                            case (int)ReferenceType.Individual: //prospects
                                initID = (PTNProfileShim.enumInitID)DocTypes.dtIndividual;
                                break;
                            case (int)ReferenceType.Contact: //contacts
                                initID = (PTNProfileShim.enumInitID)DocTypes.dtClientContact;
                                break;
                            default: //clients
                                initID = (PTNProfileShim.enumInitID)DocTypes.dtClient;
                                break;
                        }

                        System.Windows.Forms.Application.DoEvents();

                        shim.ShowClient(ref ownerID, ref initID, ref ownerID);

                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        MessageBox.Show("Your Outlook application is set up as a 64-bit version, which does not support this functionality.",
                                        "In-Valid System Version", MessageBoxButtons.OK);
                    }
                }
            }
        }
        #endregion

        #region Add-in Shutdown

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            TraceWrite();
            TraceWrite("TorveRio Outlook Plug-in Shutting Down");
            TraceWrite("-----------------------------------------------------------");
        }

        #endregion

        #region Miscellaneous supporting functions
        private void CreateContextMenu()
        {
            //Done from within the Ribbon
            TraceWrite();

            try
            {
                pluginStatus.bContextMenu = true;
            }
            catch (Exception ex)
            {
                pluginStatus.bContextMenu = false;
                pluginStatus.sContextMenu = ex.Message + ex.StackTrace;
            }
        }

        public void SyncCalendar()
        {
            TraceWrite();
            GetEntity();

            Outlook.Items mAppointments = null;
            Outlook.Items mAllEvents = null;
            Outlook.AppointmentItem outlookAppointment;

            int prevAppointments = 0;

            pluginStatus.bCalendarSync = false;
            pluginStatus.dtCalendarSyncAttempt = DateTime.Now;

            if (!mySettings.SyncCalendar)
            {
                pluginStatus.sCalendarSync = "Calendar syncing is disabled. Enable calendar syncing in TorveRio -> Options menu";
                return;
            }

            try
            {
                int DaysOut = mySettings.SyncCalDays;

                var xeAppointments = PluginAPI.GetEmployeeAppointments(DateTime.Today, DateTime.Today.AddDays(DaysOut), true);

                mAppointments = GetOutlookCalendarItems(DateTime.Today, DateTime.Today.AddDays(DaysOut));

                mAllEvents = GetOutlookCalendarItems(DateTime.Today.AddDays(DaysOut + 1), DateTime.Today.AddMonths(12));

                if (mAppointments != null)
                {
                    prevAppointments = mAppointments.Count;
                    if (prevAppointments.Equals(int.MaxValue))
                        prevAppointments = 0;

                    if (prevAppointments > 0)
                    {
                        for (int i = prevAppointments; i > 0; i--)
                        {
                            outlookAppointment = mAppointments[i] as Outlook.AppointmentItem;

                            if (outlookAppointment != null)
                            {
                                Outlook.UserProperties up = outlookAppointment.UserProperties;
                                if (up["XEid"] != null)
                                {
                                    var xeAppointment = xeAppointments.FirstOrDefault(a => a.AppointmentId.Equals((int)up["XEid"].Value));
                                    if (xeAppointment != null)
                                    {
                                        UpdateAppointment(xeAppointment, outlookAppointment);
                                        xeAppointment.Description = "***UPDATEDBYOUTLOOKPLUGIN***";
                                    }
                                    else
                                    {
                                        outlookAppointment.Close(Outlook.OlInspectorClose.olDiscard);
                                    }
                                }
                                else
                                {
                                    outlookAppointment.Close(Outlook.OlInspectorClose.olDiscard);
                                }

                                System.Runtime.InteropServices.Marshal.ReleaseComObject(outlookAppointment);
                                outlookAppointment = null;
                            }
                        }
                    }
                }
                for (int i = mAllEvents.Count; i > 0; i--)
                {
                    outlookAppointment = mAllEvents[i] as Outlook.AppointmentItem;

                    if (outlookAppointment.RecurrenceState != Outlook.OlRecurrenceState.olApptNotRecurring)
                    {
                        Outlook.UserProperties up = outlookAppointment.UserProperties;
                        if (up["XEid"] != null)
                        {
                            var xeAppointment = xeAppointments.FirstOrDefault(a => a.AppointmentId.Equals((int)up["XEid"].Value));
                            if (xeAppointment != null)
                            {
                                xeAppointment.Description = "***FUTURERUCURRENCE***";
                            }
                        }
                    }
                }

                //Add appointments from the XE
                foreach (Appointment appt in xeAppointments)
                {
                    System.Windows.Forms.Application.DoEvents();

                    if (!string.IsNullOrEmpty(appt.Description) && (appt.Description.Equals("***UPDATEDBYOUTLOOKPLUGIN***") || appt.Description.Equals("***FUTURERUCURRENCE***")))
                    {
                        //skip all the ones we just updated!
                        continue;
                    }

                    if (appt.Deleted)
                        continue;

                    CreateAppointment(appt);
                }
                pluginStatus.bCalendarSync = true;
                pluginStatus.dtCalendarSyncSuccess = System.DateTime.Now;
                pluginStatus.dtCalendarSyncAttempt = pluginStatus.dtCalendarSyncSuccess;
                pluginStatus.sCalendarSync = "Processed " + xeAppointments.Count.ToString() + " TorveRio appointments and " +
                                             prevAppointments.ToString() + " Outlook appointments.";

            }
            catch (Exception ex)
            {
                HandleError("An exception was thrown while syncing the TorveRio calendar to Outlook.",
                            ex.ToString(), false);
                showSyncErrors = false;
                pluginStatus.bCalendarSync = false;
                pluginStatus.sCalendarSync = ex.Message + ex.StackTrace;
            }
        }

        public void CreateAppointment(Appointment appt)
        {
            TraceWrite();
            GetEntity();

            Outlook.AppointmentItem outlookAppointment = null;

            outlookAppointment = Application.CreateItem(Outlook.OlItemType.olAppointmentItem);

            outlookAppointment.UserProperties.Add("XEid", Outlook.OlUserPropertyType.olInteger, true, Outlook.OlFormatInteger.olFormatIntegerPlain);
            outlookAppointment.UserProperties["XEid"].Value = appt.AppointmentId;

            outlookAppointment.UserProperties.Add("Sync with XE", Outlook.OlUserPropertyType.olYesNo, true, 1);
            outlookAppointment.UserProperties["Sync with XE"].Value = true;

            outlookAppointment.Subject = appt.Title;
            outlookAppointment.Start = appt.StartDt;
            outlookAppointment.AllDayEvent = appt.AllDayInd;
            outlookAppointment.Body = appt.Description;
            outlookAppointment.Location = appt.Location;

            if (appt.AllDayInd == true)
            {
                outlookAppointment.End = appt.StartDt + new TimeSpan(appt.Duration + 1, 0, 0, 0);
            }

            if (appt.AllDayInd == false)
            {
                outlookAppointment.End = appt.EndDt;
            }

            //reminders:
            outlookAppointment.ReminderSet = false;
            if (appt.ReminderCde > 0)
            {
                outlookAppointment.ReminderSet = true;
                switch (appt.ReminderCde)
                {
                    case 1:
                        outlookAppointment.ReminderMinutesBeforeStart = appt.ReminderValue;
                        break;
                    case 2:
                        outlookAppointment.ReminderMinutesBeforeStart = appt.ReminderValue * 60;
                        break;
                    case 3:
                        outlookAppointment.ReminderMinutesBeforeStart = appt.ReminderValue * 12 * 60;
                        break;
                    default:
                        outlookAppointment.ReminderSet = false;
                        break;
                }
            }

            if (appt.ReocurringInd == true)
            {
                Outlook.RecurrencePattern pattern = outlookAppointment.GetRecurrencePattern();
                pattern.PatternStartDate = appt.StartDt;
                pattern.StartTime = appt.StartDt;
                pattern.EndTime = appt.EndDt;

                pattern.NoEndDate = true; //let's always default this to true, we'll check to set EndDt properly below

                //We need to determine recurrence pattern type:

                switch (appt.Recurrence.PatternCde)
                {
                    case 1: // daily recurrence
                        if (appt.Recurrence.DayFlags == 62)
                        {
                            //Weekdays only
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursWeekly;
                            pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                            pattern.Interval = 1; //weekdays are every 1 week
                        }
                        else
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursDaily;
                            pattern.Interval = (appt.Recurrence.Every != 0 ? appt.Recurrence.Every : 1);
                        }
                        break;
                    case 2: // weekly recurrence
                        pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursWeekly;
                        pattern.Interval = (appt.Recurrence.Every != 0 ? appt.Recurrence.Every : 1);
                        pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                        break;
                    case 3: // monthly recurrence
                        if (appt.Recurrence.DayNo != 0 || (appt.Recurrence.IterationCde < 5 && appt.Recurrence.IntervalCde == 1))
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthly;
                            pattern.Interval = appt.Recurrence.Every;
                            pattern.DayOfMonth = (appt.Recurrence.DayNo == 0 ? appt.Recurrence.IterationCde : appt.Recurrence.DayNo);
                        }
                        else
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthNth;
                            pattern.Interval = appt.Recurrence.Every;
                            pattern.Instance = appt.Recurrence.IterationCde;

                            switch (appt.Recurrence.IntervalCde)
                            {
                                case 2: //weekdays only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)62;
                                    break;
                                case 3: //weekend days only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)65;
                                    break;
                                default:
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                                    break;
                            }
                        }
                        break;
                    case 4: // yearly recurrence
                        if (appt.Recurrence.DayNo != 0 || (appt.Recurrence.IterationCde < 5 && appt.Recurrence.IntervalCde == 1))
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursYearly;
                            pattern.DayOfMonth = (appt.Recurrence.DayNo == 0 ? appt.Recurrence.IterationCde : appt.Recurrence.DayNo);
                            pattern.MonthOfYear = appt.Recurrence.MonthNo;
                        }
                        else
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursYearNth;
                            pattern.MonthOfYear = appt.Recurrence.MonthNo;
                            pattern.Instance = appt.Recurrence.IterationCde;

                            switch (appt.Recurrence.IntervalCde)
                            {
                                case 2: //weekdays only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)62;
                                    break;
                                case 3: //weekend days only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)65;
                                    break;
                                default:
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                                    break;
                            }
                        }
                        break;
                }

                if (!appt.Recurrence.EndDt.Equals(DateTime.MaxValue))
                {
                    pattern.NoEndDate = false;
                    pattern.PatternEndDate = appt.Recurrence.EndDt;
                }

                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(pattern);
            }

            outlookAppointment.Save();
            outlookAppointment.Close(Outlook.OlInspectorClose.olDiscard);
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(outlookAppointment);
            outlookAppointment = null;
        }

        private void UpdateAppointment(Appointment appt, Outlook.AppointmentItem olAppoint)
        {
            TraceWrite();
            GetEntity();

            if (appt.Deleted)
            {
                try
                {
                    olAppoint.Delete();
                }
                catch (Exception ex)
                {
                    HandleError("An exception was thrown while deleting an item from Outlook calendar.", ex.ToString(), false);
                }
                return;
            }

            olAppoint.Subject = appt.Title;
            
            if(!appt.ReocurringInd)
            {
                olAppoint.Start = appt.StartDt;
                if (appt.AllDayInd == false)
                {
                    olAppoint.End = appt.EndDt;
                }
                olAppoint.AllDayEvent = appt.AllDayInd;
            }
            olAppoint.Body = appt.Description;
            olAppoint.Location = appt.Location;

            if (appt.ReocurringInd == true)
            {
                Outlook.RecurrencePattern pattern = olAppoint.GetRecurrencePattern();
                pattern.PatternStartDate = appt.StartDt;
                pattern.StartTime = appt.StartDt;
                pattern.EndTime = appt.EndDt;

                pattern.NoEndDate = true; //let's always default this to true, we'll check to set EndDt properly below

                if (!appt.Recurrence.EndDt.Equals(DateTime.MaxValue))
                {
                    pattern.NoEndDate = false;
                    pattern.PatternEndDate = appt.Recurrence.EndDt;
                }

                //We need to determine recurrence pattern type:
                switch (appt.Recurrence.PatternCde)
                {
                    case 1: // daily recurrence
                        if (appt.Recurrence.DayFlags == 62)
                        {
                            //Weekdays only
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursWeekly;
                            pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                            pattern.Interval = 1; //weekdays are every 1 week
                        }
                        else
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursDaily;
                            pattern.Interval = (appt.Recurrence.Every != 0 ? appt.Recurrence.Every : 1);
                        }
                        break;
                    case 2: // weekly recurrence
                        pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursWeekly;
                        pattern.Interval = (appt.Recurrence.Every != 0 ? appt.Recurrence.Every : 1);
                        pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                        break;
                    case 3: // monthly recurrence
                        if (appt.Recurrence.DayNo != 0 || (appt.Recurrence.IterationCde < 5 && appt.Recurrence.IntervalCde == 1))
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthly;
                            pattern.Interval = appt.Recurrence.Every;
                            pattern.DayOfMonth = (appt.Recurrence.DayNo == 0 ? appt.Recurrence.IterationCde : appt.Recurrence.DayNo);
                        }
                        else
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursMonthNth;
                            pattern.Interval = appt.Recurrence.Every;
                            pattern.Instance = appt.Recurrence.IterationCde;

                            switch (appt.Recurrence.IntervalCde)
                            {
                                case 2: //weekdays only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)62;
                                    break;
                                case 3: //weekend days only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)65;
                                    break;
                                default:
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                                    break;
                            }
                        }
                        break;
                    case 4: // yearly recurrence
                        if (appt.Recurrence.DayNo != 0 || (appt.Recurrence.IterationCde < 5 && appt.Recurrence.IntervalCde == 1))
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursYearly;
                            pattern.DayOfMonth = (appt.Recurrence.DayNo == 0 ? appt.Recurrence.IterationCde : appt.Recurrence.DayNo);
                            pattern.MonthOfYear = appt.Recurrence.MonthNo;
                        }
                        else
                        {
                            pattern.RecurrenceType = Outlook.OlRecurrenceType.olRecursYearNth;
                            pattern.MonthOfYear = appt.Recurrence.MonthNo;
                            pattern.Instance = appt.Recurrence.IterationCde;

                            switch (appt.Recurrence.IntervalCde)
                            {
                                case 2: //weekdays only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)62;
                                    break;
                                case 3: //weekend days only
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)65;
                                    break;
                                default:
                                    pattern.DayOfWeekMask = (Outlook.OlDaysOfWeek)appt.Recurrence.DayFlags;
                                    break;
                            }
                        }
                        break;
                }
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(pattern);
            }

            olAppoint.Save();
            olAppoint.Close(Outlook.OlInspectorClose.olDiscard);

            return;
        }

        private Outlook.Items GetOutlookCalendarItems(DateTime startTime, DateTime endTime)
        {
            TraceWrite();
            GetEntity();

            Outlook.Items appointments = null;
            Outlook.MAPIFolder calFolder = null;

            calFolder = Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);

            if (calFolder == null)
            {
                MessageBox.Show("TorveRio was unable to obtain the calendar. Please click OK and then select your calendar folder in the dialog box that is displayed.",
                                "Calendar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                calFolder = Application.Session.PickFolder();
                if (calFolder == null)
                {
                    if (showSyncErrors == true)
                    {
                        MessageBox.Show("TorveRio Outlook plug-in was unable to retrieve calendar information at this time. The plug-in will continue trying.",
                                        "TorveRio Outlook Calendar Synchronization", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        showSyncErrors = false;
                    }
                    return null;
                }

                rootFolder = calFolder.Store.GetRootFolder();
            }

            string filter = string.Format(@"[Start] < '{0}' AND [End] > '{1}'",
                                          endTime.AddDays(1).ToString("MM/dd/yyyy hh:mm tt"),
                                          startTime.ToString("MM/dd/yyyy hh:mm tt"));

            appointments = calFolder.Items;
            appointments.Sort("[Start]", Type.Missing);
            appointments = appointments.Restrict(filter);
            return appointments;
        }
        #endregion

        #region Error Logging
        internal static void HandleError(string message, string exceptionText, bool showUser)
        {
            if (showUser == true)
            {
                ErrorDialog errorDlg = new ErrorDialog(message, exceptionText);
                errorDlg.ShowDialog();
            }

            LogToFile(message, exceptionText);
        }

        private static void LogToFile(string message, string exceptionText)
        {
            try
            {
                string logFilePath = Path.Combine(GetEnvTempDir(), "XE2007.log");
                using (StreamWriter sw = new StreamWriter(logFilePath, true))
                {
                    sw.WriteLine(DateTime.Now.ToString() + ": " + message);
                    sw.WriteLine("\t" + exceptionText);
                }
            }
            catch
            {
                //Do nothing, if it fails we don't want to know...
            }
        }
        #endregion

        public static string GetEnvTempDir()
        {
            return Environment.GetEnvironmentVariable("TEMP");
        }

        public static string GetEmailAddress(Outlook.MailItem email)
        {
            string email_addr;

            if (email.SenderEmailType == "EX")
            {
                Outlook._MailItem reply;
                reply = email.Reply();
                try {
                    email_addr = reply.Recipients[1].AddressEntry.GetExchangeUser().PrimarySmtpAddress;
                } catch {
                    return "";
                }
                reply.Delete();
            }
            else
            {
                email_addr = email.SenderEmailAddress;
            }

            return email_addr;
        }

        public string GetRecipientEmailAddress(Outlook.Recipient recip)
        {
            string email_address = recip.Address;
            try
            {
                switch (recip.AddressEntry.AddressEntryUserType.ToString())
                {
                    case "olOutlookContactAddressEntry":
                        email_address = recip.AddressEntry.GetContact().Email1Address;
                        break;
                    case "olExchangeUserAddressEntry":
                        email_address = recip.AddressEntry.GetExchangeUser().PrimarySmtpAddress;
                        break;
                    default:
                        email_address = recip.Address;
                        break;
                }
            }
            catch
            {
            }

            return email_address;
        }

        private string EmptyIfNull(string source)
        {
            return string.IsNullOrEmpty(source) ? "" : source;
        }

        private string GetExchangeEmailAddress(Outlook.ContactItem contact)
        {
            string email_address = "";
            Outlook.PropertyAccessor prop = contact.PropertyAccessor;

            // MAPI Property - Outlook VBA example at:
            // http://msdn.microsoft.com/en-us/library/bb618755.aspx
            object entryIdBinary = prop.GetProperty("http://schemas.microsoft.com/mapi/id/{00062004-0000-0000-C000-000000000046}/80850102");
            string entryId = prop.BinaryToString(entryIdBinary);

            Outlook.Recipient recipient = Application.Session.GetRecipientFromID(entryId);

            if (recipient != null && recipient.Resolve() && recipient.AddressEntry != null)
                email_address = recipient.AddressEntry.GetExchangeUser().PrimarySmtpAddress;

            return email_address;
        }

        public bool OutlookContactToXE(int clientType, Outlook.ContactItem contact)
        {
            bool bAddedSuccessfully = true;

            string email_addr = "";
            if (contact.Email1AddressType == "EX")
            {
                email_addr = GetExchangeEmailAddress(contact);
            }
            else
            {
                email_addr = contact.Email1Address;
            }

            string title = contact.JobTitle;
            string fullName = string.Concat(EmptyIfNull(contact.FirstName), string.IsNullOrEmpty(contact.FirstName) ? "" : " ",
                                            EmptyIfNull(contact.MiddleName), string.IsNullOrEmpty(contact.MiddleName) ? "" : " ",
                                            EmptyIfNull(contact.LastName));
            string nickname = string.IsNullOrEmpty(contact.NickName) ? EmptyIfNull(contact.FirstName) : contact.NickName;

            switch (clientType)
            {
                case 1: //Direct Client
                    var clientDialog = new AddClientProfile(PluginAPI, entity, null);
                    clientDialog.SetFields(fullName, EmptyIfNull(contact.Suffix), EmptyIfNull(title), EmptyIfNull(contact.CompanyName),
                                  EmptyIfNull(email_addr), "Primary Email", EmptyIfNull(nickname));
                    clientDialog.ShowDialog();
                    break;
                case 2: //Direct Contact
                    var contactDialog = new AddContactProfile(PluginAPI, entity, null);
                    contactDialog.SetFields(fullName, EmptyIfNull(contact.Suffix), EmptyIfNull(title), EmptyIfNull(contact.CompanyName),
                                   EmptyIfNull(email_addr), "Primary Email", EmptyIfNull(nickname));
                    contactDialog.ShowDialog();
                    break;
                case 3: //Direct Prospect
                    char gender = 'U';
                    if (contact.Gender == Outlook.OlGender.olMale)
                        gender = 'M';
                    else if (contact.Gender == Outlook.OlGender.olFemale)
                        gender = 'F';

                    var individualDialog = new AddIndividualProfile(PluginAPI, entity, null, 0, "skip");
                    individualDialog.SetFields(EmptyIfNull(contact.FirstName), EmptyIfNull(contact.MiddleName), EmptyIfNull(contact.LastName),
                                   EmptyIfNull(contact.Suffix), EmptyIfNull(title), EmptyIfNull(contact.CompanyName),
                                   EmptyIfNull(email_addr), "Primary Email", contact.Birthday, gender, EmptyIfNull(nickname));
                    individualDialog.ShowDialog();
                    break;
                default:
                    var blankClientDialog = new AddClientProfile(PluginAPI, entity, null);
                    blankClientDialog.SetFields("", "", "", "", "", "", "");
                    blankClientDialog.ShowDialog();
                    break;
            }

            return bAddedSuccessfully;
        }

        public bool addNoteToClient(Note note, int clientID, int refID, int refIDType)
        {
            AssignToDialog aTDialog = new AssignToDialog(PluginAPI);
            bool result = true;

            note.Assigned = PluginAPI.GetEmployeeID(PluginAPI.UserName);

            if (this.EmployeeIDs == null || this.EmployeeIDs.Count == 0)
            {
                this.EmployeeIDs = new List<int>();

                this.EmployeeIDs.Add(0);
            }

            PluginAPI.InsertNoteWIDs(entity, clientID, refID, refIDType, note, EmployeeIDs);

            this.EmployeeIDs = null;

            aTDialog.resetIDs();

            return result;
        }

        public int? GetTFCategoryID(string categoryName, int? parentId)
        {
            IList<DocCategory> categories = PluginAPI.GetCategories();

            var matching_cats = from c in categories
                                where c.Category == categoryName
                                select c;

            if (parentId.HasValue)
                matching_cats = from c in matching_cats
                                where c.ParentID == parentId.Value
                                select c;

            if (matching_cats.Count() == 1)
                return matching_cats.First().TFCategoryID;
            else
                return null;
        }
        private void SetProtectedData(string value)
        {
            byte[] bytesToProtect = Encoding.Unicode.GetBytes(value);
            byte[] entropy = new byte[20];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(entropy);
            }
            byte[] protectedBytes = ProtectedData.Protect(
                bytesToProtect, entropy, DataProtectionScope.CurrentUser);

            RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VELTEVIK\Outlook Addin", true);
            regkey.SetValue("valuee", Convert.ToBase64String(entropy));
            regkey.SetValue("valuec", Convert.ToBase64String(protectedBytes));
        }

        private string GetProtectedData()
        {
            try
            {
                RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VELTEVIK\Outlook Addin", false);
                string data_e = regkey.GetValue("valuee", string.Empty) as string;
                if (string.IsNullOrWhiteSpace(data_e))
                {
                    return null;
                }
                byte[] entropy = Convert.FromBase64String(data_e);

                string data_c = regkey.GetValue("valuec", string.Empty) as string;
                if (string.IsNullOrWhiteSpace(data_c))
                {
                    return null;
                }
                byte[] protectedBytes = Convert.FromBase64String(data_c);

                var bytes = ProtectedData.Unprotect(protectedBytes, entropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(bytes);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void DeleteProtectedData()
        {
            try
            {
                RegistryKey regkey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\VELTEVIK\Outlook Addin", true);
                regkey.DeleteValue("valuee", true);
                regkey.DeleteValue("valuec", true);
            }
            catch (Exception ex) {
                LogToFile("Error when deleting protected data from registry: ", ex.Message);
            }
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public ThisAddIn(Microsoft.Office.Tools.Outlook.Factory factory, IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Outlook.Application>(typeof(Outlook.Application), "Application");
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (this.DataHost == null)
            {
                return;
            }
            if (this.DataHost.IsCacheInitialized)
            {
                this.DataHost.FillCachedData(this);
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            this.DataHost.StartCaching(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            this.DataHost.StopCaching(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return this.DataHost.IsCached(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls()
        {
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool NeedsFill(string MemberName)
        {
            return this.DataHost.NeedsFill(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            this.CustomTaskPanes.Dispose();
            base.OnShutdown();
        }

        #endregion
    }
}
