/*
 * Holds the add-in's shared state and start-up logic. A one-shot start-up timer logs in, reads the
 * entity and starts the initialisation and calendar timers. Folder monitoring attaches ItemAdd
 * handlers to the chosen Inbox, the chosen Sent Items and a "Receipts" subfolder of that Inbox.
 * ChangeDefaultFolder saves a newly picked folder and then reruns SetupFolderMonitoring, which
 * removes the earlier handlers before attaching new ones. ClientDetailsEmail and
 * ClientDetailsSummary cache the last client summary so the client form region can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using PxeServices;
using PxeServices.Crm;
using PXEPluginClient;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Microsoft.Office.Interop.Outlook;


namespace XEOutlook2007
{
    public partial class ThisAddIn
    {
        #region Members

        #region Static Fields
        static ThisAddIn gAddin = null;
        static int entity = 0;
        internal static Microsoft.Office.Core.IRibbonUI m_Ribbon = null;

        const int MAX_CLIPBOARD_DATA_SIZE = 2800;
        const int CHUNK_SIZE = 262144;

        const string TORVERIO_CATEGORY = "Message has been added to TorveRio";
        const string TORVERIO_CATEGORY_NOTE = "Message has been added as a note to TorveRio";
        const string TORVERIO_NOTE_FAILED = "Message could not be added as a note to TorveRio";
        const string TORVERIO_LINK_FAILED = "Message could not be added to TorveRio: Target not found";
        const string TORVERIO_LINK_DUPLICATE = "Message could not be added to TorveRio: Multiple targets found";
        const string MULTIPLE_RECIPIENTS_FAIL = "Message could not be added to some recipients";

        /// <summary>
        /// Each property name below is this prefix plus a suffix, so MAPI_PROPERTY_TORVERIO_EMAIL
        /// ends in "/TorveRioEmail".
        /// </summary>
        const string MAPI_PROPERTY_SET = "http://schemas.microsoft.com/mapi/string/{00020329-0000-0000-C000-000000000046}/";
        const string MAPI_PROPERTY_TORVERIO_EMAIL = MAPI_PROPERTY_SET + "TorveRioEmail";
        const string MAPI_PROPERTY_TORVERIO_OBJECTID = MAPI_PROPERTY_SET + "TorveRioObjectID";
        const string MAPI_PROPERTY_TORVERIO_OBJECTYPE = MAPI_PROPERTY_SET + "TorveRioObjectType";
        const string MAPI_PROPERTY_TORVERIO_OWNERID = MAPI_PROPERTY_SET + "TorveRioOwnerID";
        const string MAPI_PROPERTY_TORVERIO_ALREADYEXISTS = MAPI_PROPERTY_SET + "TorveRioAlreadyExists";

        /// <summary>
        /// Win32 INI reader: copies at most nSize characters of the value into lpReturnedString, or
        /// lpDefault when the key is absent, and returns the number of characters copied.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault,
                                                   System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName);


        #endregion

        
        Boolean initializationComplete = false;

        Outlook.Accounts objAccounts = null;
        
        int profileId = 0;

        Settings mySettings;
        XEPluginStatus pluginStatus;
        List<int> EmployeeIDs;

        Outlook.Application m_Application;
        Outlook.Explorers m_Explorers;
        Outlook.Inspectors m_Inspectors;
        Outlook.MAPIFolder rootFolder;
        internal Outlook.Folder selectedFolder;
        internal Outlook.Folder selectedDefaultFolder;

        // ItemAdd stops firing once its Items object is collected, so the monitored ones are kept here.
        Outlook.Items inboxItems;
        Outlook.Items sentItems;
        Outlook.Items receiptItems;

        System.Timers.Timer tmrStartUp;
        System.Timers.Timer tmrInitialize;
        System.Timers.Timer tmrInitCalSync;
        System.Timers.Timer tmrCalSync;

        #endregion

        #region Properties
        /// <summary>
        /// The client form region refetches the summary only when the mail's address differs from
        /// ClientDetailsEmail or ClientDetailsSummary is null; otherwise it reuses the cached
        /// summary.
        /// </summary>
        public string ClientDetailsEmail { get; set; }
        public ClientSummary ClientDetailsSummary { get; set; }

        long savedPageCount = 0;
        bool isPrinting = false;

        #endregion


        #region Start-up and folder monitoring

        /// <summary>
        /// Runs once, from tmrStartUp: logs in (silently with the saved log-in when AutoLogin is on),
        /// reads the entity and starts the initialisation and calendar timers.
        /// </summary>
        private void ThisAddIn_StartupCont(object sender, System.Timers.ElapsedEventArgs e)
        {
            TraceWrite();
            // Disabled first so that later Elapsed ticks do not repeat the log-in and timer
            // set-up.
            tmrStartUp.Enabled = false;

            if (!IsLoggedIn())
            {
                LoginForm LF = new LoginForm(pluginStatus, GetProtectedData());
                // IsLoggedon being true skips the dialog. Credentials are saved and bLoggedIn is
                // set only on that path or on OK; a cancelled log-in still falls through to the
                // rest of start-up.
                if (LF.IsLoggedon || LF.ShowDialog() == DialogResult.OK)
                {
                    SetProtectedData(LF.GetUserInfo());
                    pluginStatus.bLoggedIn = true;
                }
            }
            IsOutlookOpen = true;
            GetEntity();

            // Interval of 1000 ms, so the first initialisation tick comes about one second after
            // start-up.
            tmrInitialize = new System.Timers.Timer(1000);
            tmrInitialize.Elapsed += new System.Timers.ElapsedEventHandler(tmrInitialize_Elapsed);
            tmrInitialize.Enabled = true;

            // tmrCalSync is created only here, so it stays null when calendar sync is off.
            if (mySettings.SyncCalendar)
            {
                // 30 × 60 × 1000 = 1,800,000 ms, a sync every 30 minutes.
                tmrCalSync = new System.Timers.Timer(30 * 60 * 1000);
                tmrCalSync.Elapsed += new System.Timers.ElapsedEventHandler(tmrCalSync_Elapsed);
                tmrCalSync.Enabled = true;
            }
        }

        /// <summary>
        /// Hooks the Inbox, Sent Items and receipts handlers to the folders chosen in the settings
        /// ("Default" meaning the mailbox's own), dropping any earlier hooks first.
        /// </summary>
        private void SetupFolderMonitoring()
        {
            TraceWrite();
            try
            {
                // A new delegate for the same method compares equal to the one added earlier, so
                // each -= removes the previous hook and a rerun never double-fires a handler.
                if (inboxItems != null)
                    inboxItems.ItemAdd -= new Outlook.ItemsEvents_ItemAddEventHandler(ItemAddedToInbox);
                if (sentItems != null)
                    sentItems.ItemAdd -= new Outlook.ItemsEvents_ItemAddEventHandler(ItemAddedToSentItems);
                if (receiptItems != null)
                    receiptItems.ItemAdd -= new Outlook.ItemsEvents_ItemAddEventHandler(ItemsAddedToReceipts);

                // Kept as a local because the Receipts folder is looked up beneath this Inbox, not
                // beneath the default one.
                Outlook.MAPIFolder inbox = GetMonitoredFolder(mySettings.DefaultInbox, Outlook.OlDefaultFolders.olFolderInbox);
                inboxItems = inbox.Items;
                inboxItems.ItemAdd += new Outlook.ItemsEvents_ItemAddEventHandler(ItemAddedToInbox);

                sentItems = GetMonitoredFolder(mySettings.DefaultSentItems, Outlook.OlDefaultFolders.olFolderSentMail).Items;
                sentItems.ItemAdd += new Outlook.ItemsEvents_ItemAddEventHandler(ItemAddedToSentItems);

                // A missing Receipts folder leaves receiptItems null, so no receipts handler is
                // attached.
                Outlook.Folder receipts = GetFolder(inbox.Folders, "Receipts");
                receiptItems = receipts == null ? null : receipts.Items;
                if (receiptItems != null)
                    receiptItems.ItemAdd += new Outlook.ItemsEvents_ItemAddEventHandler(ItemsAddedToReceipts);

                pluginStatus.bFolderMonitoring = true;
            }
            catch (System.Exception ex)
            {
                // Any failure above, including a folder lookup, lands here; handlers already
                // removed stay removed, and the message and stack trace are kept for the status
                // display.
                pluginStatus.bFolderMonitoring = false;
                pluginStatus.sFolderMonitoring = ex.Message + ex.StackTrace;
            }
        }

        /// <summary>
        /// Finds the named folder first among the default folder's subfolders, then among the
        /// top-level folders of its store, and otherwise falls back to the default folder. For
        /// example, a saved Inbox name of "Clients" that exists in neither place monitors the
        /// default Inbox.
        /// </summary>
        private Outlook.MAPIFolder GetMonitoredFolder(string name, Outlook.OlDefaultFolders defaultFolder)
        {
            Outlook.MAPIFolder folder = Application.Session.GetDefaultFolder(defaultFolder);
            if (string.IsNullOrEmpty(name) || name == "Default")
                return folder;
            return GetFolder(folder.Folders, name) ?? GetFolder(folder.Store.GetRootFolder().Folders, name) ?? folder;
        }

        /// <summary>
        /// Makes the folder picked from the folder menu the monitored Sent Items (when its name says
        /// so) or Inbox, saves that choice and moves monitoring there.
        /// </summary>
        internal void ChangeDefaultFolder()
        {
            TraceWrite();
            // The name is matched case-insensitively, so "Sent Items" or "Client Sent" becomes the
            // Sent Items choice, and any other folder becomes the Inbox choice.
            if (selectedDefaultFolder.Name.ToLower().Contains("sent"))
            {
                mySettings.DefaultSentItems = selectedDefaultFolder.Name;
                mySettings.DefaultSentItemsStoreID = selectedDefaultFolder.StoreID;
            }
            else
            {
                mySettings.DefaultInbox = selectedDefaultFolder.Name;
                mySettings.DefaultInboxStoreID = selectedDefaultFolder.StoreID;
            }
            // Settings are saved before monitoring moves, and SetupFolderMonitoring rereads the
            // folder names from mySettings.
            mySettings.SaveSettings();
            SetupFolderMonitoring();
        }

        #endregion

        #region VSTO generated code

        internal Outlook.Application Application;
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;


        #endregion

    }

}
