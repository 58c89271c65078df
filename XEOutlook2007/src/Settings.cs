/*
 * Loads the add-in's per-user preferences from the registry into typed properties and writes them
 * back on request. The constructor opens HKEY_CURRENT_USER\Software and creates the add-in subkey
 * if it is absent. It then reads each value as a string, using a hard-coded default when the value
 * is missing. SaveSettings reopens the same key and overwrites all nineteen values from the
 * current fields. Most setters emit a trace line, so building an instance logs the loaded
 * configuration.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;

namespace XEOutlook2007
{
    /// <summary>
    /// DataContract limits data-contract serialization to the DataMember properties.
    /// DataContractSerializer does not run the constructor, so a deserialized instance never reads
    /// the registry. Its tracing setters still fire as members are assigned.
    /// </summary>
    [DataContract]
    public class Settings
    {
        /// <summary>
        /// Subkey path below HKEY_CURRENT_USER\Software. The constructor and SaveSettings both
        /// resolve it with CreateSubKey, so the first load creates it empty and every read falls
        /// back to its default.
        /// </summary>
        private const string OUTLOOK_PLUGIN_REGKEY = @"VELTEVIK\Outlook Addin";
        /// <summary>
        /// Registry value names are persisted data: renaming one strands the stored value, and the
        /// setting reverts to its default on the next load. They differ from the property names;
        /// for example, AddIncoming is stored under AutoAddIncoming.
        /// </summary>
        private const string AUTOADD_INBOX = "AutoAddIncoming";
        private const string AUTOADD_RECEIPTS = "AutoAddReceipts";
        private const string AUTOADD_SENTITEMS = "AutoAddSent";
        private const string SYNC_CALENDAR = "SyncCalendar";
        private const string SYNC_CALENDAR_DAYS = "SyncCalendarDays";
        private const string PROMPT_DOCDESCRIPTION = "PromptDocDescription";
        private const string PROMPT_FOLDERDOCDESCRIPTION = "PromptFolderDocDescription";
        private const string PROMPT_NOTE = "PromptNote";
        private const string CLIENTDETAILS_FORM_REGION_READINGPANE = "ClientDetailsFormReadingPane";
        private const string CLIENTDETAILS_FORM_REGION_READINGWINDOW = "ClientDetailsFormReadingWindow";
        private const string DATE_TIME_DESCRIPTION = "DateTimeDescription";
        private const string DEFAULT_INBOX = "DefaultInbox";
        private const string DEFAULT_SENT_ITEMS = "DefaultSentItems";
        private const string DEFAULT_INBOX_STORE_ID = "DefaultInboxStoreID";
        private const string DEFAULT_SENT_ITEMS_STORE_ID = "DefaultSentItemsStoreID";
        private const string USE_RPOST = "UseRPost";
        private const string ALLOW_CATEGORIES = "AllowCategories";
        private const string AUTOADD_REPLY = "AutoAddReply";
        private const string AUTO_LOGIN = "AutoLogin";

        /// <summary>
        /// The constructor fills most backing fields through their property setters. syncCalDays,
        /// promptNote and allowCategories are written directly and produce no trace line at load.
        /// </summary>
        private bool addIncoming;
        private bool addReceipts;
        private bool addSent;
        private bool syncCalendar;
        private int syncCalDays;
        private bool promptDocDescription;
        private bool promptFolderDocDescription;
        private bool promptNote;
        private bool clientDetailsFormRegionReadingPane;
        private bool clientDetailsFormRegionReadingWindow;
        private bool dateTimeDescription;

        private bool useRPost;
        /// <summary>
        /// These four hold free-form strings with no validation. When a value is absent from the
        /// registry, it loads as the literal string "Default" rather than null.
        /// </summary>
        private string defaultInbox;
        private string defaultSentItems;
        private string defaultInboxStoreID;
        private string defaultSentItemsStoreID;
        private bool allowCategories;
        private bool addReply;
        private bool autoLogin;

        /// <summary>
        /// Every setting is read at construction, so each new instance reflects the registry at
        /// that moment. The header trace comes first, and the setters then emit one line per traced
        /// setting beneath it.
        /// </summary>
        public Settings()
        {
            ThisAddIn.TraceWrite("Settings Values:");

            // The key is opened writable because CreateSubKey below must be able to create the
            // add-in key on first run.
            RegistryKey SWKey = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey VELTEVIKKey = SWKey.CreateSubKey(OUTLOOK_PLUGIN_REGKEY);
            // Booleans are stored as text, and only the exact, case-sensitive string "True" loads
            // as true; "true" or "1" load as false. The string cast requires each value to be
            // stored as a string type.
            string bValue = (string)VELTEVIKKey.GetValue(AUTOADD_INBOX, "False");
            this.AddIncoming = (bValue == "True");
            bValue = (string)VELTEVIKKey.GetValue(AUTOADD_RECEIPTS, "False");
            this.AddReceipts = (bValue == "True");
            bValue = (string)VELTEVIKKey.GetValue(AUTOADD_SENTITEMS, "False");
            this.AddSent = (bValue == "True");

            // An absent value defaults to true here, unlike the three auto-add flags above, which
            // default to false.
            bValue = (string)VELTEVIKKey.GetValue(SYNC_CALENDAR, "True");
            this.SyncCalendar = (bValue == "True");
            // Int32.TryParse sets syncCalDays to 0 on failure, so the explicit reset is needed to
            // restore 16. For example, "30" loads 30 and "abc" loads 16. No range check applies,
            // so "-5" loads -5.
            bValue = (string)VELTEVIKKey.GetValue(SYNC_CALENDAR_DAYS, "16");
            if (!Int32.TryParse(bValue, out syncCalDays) )
            {
                syncCalDays = 16;
            }

            bValue = (string)VELTEVIKKey.GetValue(PROMPT_DOCDESCRIPTION, "True");
            this.PromptDocDescription = (bValue == "True");

            bValue = (string)VELTEVIKKey.GetValue(PROMPT_FOLDERDOCDESCRIPTION, "True");
            this.PromptFolderDocDescription = (bValue == "True");

            // Assigned to the field rather than the property, so this setting is not traced during
            // load.
            bValue = (string)VELTEVIKKey.GetValue(PROMPT_NOTE, "False");
            this.promptNote = (bValue == "True");

            bValue = (string)VELTEVIKKey.GetValue(DATE_TIME_DESCRIPTION, "True");
            this.DateTimeDescription = (bValue == "True");

            bValue = (string)VELTEVIKKey.GetValue(CLIENTDETAILS_FORM_REGION_READINGPANE, "False");
            this.ClientDetailsFormRegionReadingPane = (bValue == "True");

            bValue = (string)VELTEVIKKey.GetValue(CLIENTDETAILS_FORM_REGION_READINGWINDOW, "False");
            this.ClientDetailsFormRegionReadingWindow = (bValue == "True");

            // Taken verbatim with no check against the mail profile's actual folders or stores.
            string sValue = (string)VELTEVIKKey.GetValue(DEFAULT_INBOX, "Default");
            this.DefaultInbox = sValue;

            sValue = (string)VELTEVIKKey.GetValue(DEFAULT_SENT_ITEMS, "Default");
            this.DefaultSentItems = sValue;

            sValue = (string)VELTEVIKKey.GetValue(DEFAULT_INBOX_STORE_ID, "Default");
            this.DefaultInboxStoreID = sValue;

            sValue = (string)VELTEVIKKey.GetValue(DEFAULT_SENT_ITEMS_STORE_ID, "Default");
            this.DefaultSentItemsStoreID = sValue;

            bValue = (string)VELTEVIKKey.GetValue(USE_RPOST, "False");
            this.UseRPost = (bValue == "True");

            // Defaults to true. The AllowCategories setter has no trace line in any case.
            bValue = (string)VELTEVIKKey.GetValue(ALLOW_CATEGORIES, "True");
            this.allowCategories = (bValue == "True");

            bValue = (string)VELTEVIKKey.GetValue(AUTOADD_REPLY, "False");
            this.AddReply = (bValue == "True");

            bValue = (string)VELTEVIKKey.GetValue(AUTO_LOGIN, "True");
            this.AutoLogin = (bValue == "True");
            // Both keys are closed only after all nineteen reads have finished.
            VELTEVIKKey.Close();
            SWKey.Close();
        }
        /// <summary>
        /// Writes every field back without going through the setters, so saving produces no trace
        /// output. RegistryKey.SetValue stores a bool as the string from ToString, "True" or
        /// "False". That is exactly what the constructor's equality test expects, so a save
        /// followed by a load round-trips each flag.
        /// </summary>
        public void SaveSettings()
        {
            RegistryKey SWKey = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey VELTEVIKKey = SWKey.CreateSubKey(OUTLOOK_PLUGIN_REGKEY);
            VELTEVIKKey.SetValue(AUTOADD_INBOX, AddIncoming);
            VELTEVIKKey.SetValue(AUTOADD_RECEIPTS, AddReceipts);
            VELTEVIKKey.SetValue(AUTOADD_SENTITEMS, AddSent);
            VELTEVIKKey.SetValue(SYNC_CALENDAR, SyncCalendar);
            // Converted to text before saving, so the constructor's string cast and TryParse can
            // read it back. For example, 16 is saved as "16".
            VELTEVIKKey.SetValue(SYNC_CALENDAR_DAYS, syncCalDays.ToString());
            VELTEVIKKey.SetValue(PROMPT_DOCDESCRIPTION, PromptDocDescription);
            VELTEVIKKey.SetValue(PROMPT_NOTE, promptNote);
            VELTEVIKKey.SetValue(PROMPT_FOLDERDOCDESCRIPTION, PromptFolderDocDescription);
            VELTEVIKKey.SetValue(CLIENTDETAILS_FORM_REGION_READINGPANE, ClientDetailsFormRegionReadingPane);
            VELTEVIKKey.SetValue(CLIENTDETAILS_FORM_REGION_READINGWINDOW, ClientDetailsFormRegionReadingWindow);
            VELTEVIKKey.SetValue(DATE_TIME_DESCRIPTION, DateTimeDescription);
            // SetValue rejects null, so these string properties must be non-null at save time.
            // Values loaded by the constructor come from GetValue with a default and are non-null
            // unless a caller later assigns null.
            VELTEVIKKey.SetValue(DEFAULT_INBOX, this.DefaultInbox);
            VELTEVIKKey.SetValue(DEFAULT_SENT_ITEMS, this.DefaultSentItems);
            VELTEVIKKey.SetValue(DEFAULT_INBOX_STORE_ID, this.DefaultInboxStoreID);
            VELTEVIKKey.SetValue(DEFAULT_SENT_ITEMS_STORE_ID, this.DefaultSentItemsStoreID);
            VELTEVIKKey.SetValue(USE_RPOST, this.useRPost);
            VELTEVIKKey.SetValue(ALLOW_CATEGORIES, this.allowCategories);
            VELTEVIKKey.SetValue(AUTOADD_REPLY, this.addReply);
            VELTEVIKKey.SetValue(AUTO_LOGIN, this.autoLogin);
            VELTEVIKKey.Close();
            SWKey.Close();
        }

        /// <summary>
        /// The trace fires on every assignment, including those made during construction and
        /// deserialization, not only on user changes.
        /// </summary>
        [DataMember]
        public bool AddIncoming
        {
            get
            {
                return this.addIncoming;
            }
            set
            {
                ThisAddIn.TraceWrite("     Automatically Add Incoming Emails: " + value.ToString());
                addIncoming = value;
            }
        }

        [DataMember]
        public bool AddReceipts
        {
            get
            {
                return this.addReceipts;
            }
            set
            {
                ThisAddIn.TraceWrite("      Automatically Add Incoming Read Receipts: " + value.ToString());
                this.addReceipts = value;
            }
        }

        [DataMember]
        public bool AddSent
        {
            get
            {
                return this.addSent;
            }
            set
            {
                ThisAddIn.TraceWrite("     Automatically Add Sent Emails: " + value.ToString());
                this.addSent = value;
            }
        }

        /// <summary>
        /// No bounds are enforced on assignment; SaveSettings persists whatever integer is held, as
        /// its decimal string.
        /// </summary>
        [DataMember]
        public int SyncCalDays
        {
            get
            {
                return this.syncCalDays;
            }
            set
            {
                ThisAddIn.TraceWrite("     Sync TorveRio Calendar for " + value.ToString() + " days in advance");
                this.syncCalDays = value;
            }
        }

        [DataMember]
        public bool SyncCalendar
        {
            get
            {
                return this.syncCalendar;
            }
            set
            {
                ThisAddIn.TraceWrite("     Sync TorveRio Calendar: " + value.ToString());
                this.syncCalendar = value;
            }
        }

        [DataMember]
        public bool PromptDocDescription
        {
            get
            {
                return this.promptDocDescription;
            }
            set
            {
                ThisAddIn.TraceWrite("     Prompt For Document Description: " + value.ToString());
                this.promptDocDescription = value;
            }
        }

        [DataMember]
        public bool PromptFolderDocDescription { 
            get
            {
                return this.promptFolderDocDescription;
            }
            set
            {
                ThisAddIn.TraceWrite("     Prompt for Folder Document Description: " + value.ToString());
                this.promptFolderDocDescription = value;
            }
        }

        [DataMember]
        public bool PromptNote
        {
            get
            {
                return this.promptNote;
            }
            set
            {
                ThisAddIn.TraceWrite("     Prompt to attach a note: " + value.ToString());
                this.promptNote = value;
            }
        }

        [DataMember]
        public bool ClientDetailsFormRegionReadingPane
        {
            get
            {
                return this.clientDetailsFormRegionReadingPane;
            }
            set
            {
                ThisAddIn.TraceWrite("     Client Form Region Preview: " + value.ToString());
                this.clientDetailsFormRegionReadingPane = value;

            }
        }

        [DataMember]
        public bool ClientDetailsFormRegionReadingWindow
        {
            get
            {
                return this.clientDetailsFormRegionReadingWindow;
            }
            set
            {
                ThisAddIn.TraceWrite("     Client Form Region Window: " + value.ToString());
                this.clientDetailsFormRegionReadingWindow = value;

            }
        }

        [DataMember]
        public bool DateTimeDescription
        {
            get
            {
                return this.dateTimeDescription;
            }
            set
            {
                ThisAddIn.TraceWrite("     Automatically add the recieved date/time to document description: " + value.ToString());
                this.dateTimeDescription = value;
            }
        }

        [DataMember]
        public bool UseRPost
        {
            get 
            {
                return this.useRPost;
            }
            set
            {
                ThisAddIn.TraceWrite("     Automatically Add Incoming RPost Receipts: " + value.ToString());
                this.useRPost = value;
            }
        }

        /// <summary>
        /// Plain accessors with no tracing, unlike most of the boolean settings.
        /// </summary>
        [DataMember]
        public string DefaultInbox
        {
            get
            {
                return this.defaultInbox;
            }
            set
            {
                this.defaultInbox = value;
            }
        }

        [DataMember]
        public string DefaultSentItems
        {
            get
            {
                return this.defaultSentItems;
            }
            set
            {
                this.defaultSentItems = value;
            }
        }

        [DataMember]
        public string DefaultInboxStoreID
        {
            get
            {
                return this.defaultInboxStoreID;
            }
            set
            {
                this.defaultInboxStoreID = value;
            }
        }

        [DataMember]
        public string DefaultSentItemsStoreID
        {
            get
            {
                return this.defaultSentItemsStoreID;
            }
            set
            {
                this.defaultSentItemsStoreID = value;
            }
        }

        /// <summary>
        /// The only boolean setting whose setter writes no trace line.
        /// </summary>
        [DataMember]
        public bool AllowCategories
        {
            get
            {
                return this.allowCategories;
            }
            set
            {
                this.allowCategories = value;
            }
        }

        [DataMember]
        public bool AddReply
        {
            get
            {
                return this.addReply;
            }
            set
            {
                ThisAddIn.TraceWrite("     Automatically Add Reply Emails: " + value.ToString());
                this.addReply = value;
            }
        }
        /// <summary>
        /// Loaded with a default of true, so an absent registry value yields true.
        /// </summary>
        [DataMember]
        public bool AutoLogin
        {
            get
            {
                return this.autoLogin;
            }
            set
            {
                ThisAddIn.TraceWrite("    Automatically login to TorveRio Plug-in on startup: " + value.ToString());
                this.autoLogin = value;
            }
        }

    }
}
