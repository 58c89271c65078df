using System;
using System.Windows.Forms;
using Microsoft.Office.Tools.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using PxeServices.Etran;
using PxeServices;
using PxeServices.Crm;
using PxeServices.Utilities;
using PXEPluginClient;
using System.ServiceModel;
using PxeErrorID = PxeServices.Utilities.ExceptionAsync.ErrorId;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Microsoft.Office.Interop.Outlook;


namespace XEOutlook2007
{
    public partial class ThisAddIn
    {
        #region Members

        #region Static Fields
        static ThisAddIn addin = null;

        const int MAX_CLIPBOARD_DATA_SIZE = 2800;


        #endregion

        
        Boolean initializationComplete = false;

        OPPStorage mOPPStorage;

        Outlook.Accounts objAccounts = null;
        
        int profileId = 0;

        #endregion

        #region Properties
        /// <summary>
        /// Cache shared by client form regions: a summary is reused only while ClientDetailsEmail
        /// matches the email's client address and the summary is non-null; otherwise both are
        /// refetched.
        /// </summary>
        public string ClientDetailsEmail { get; set; }
        /// <summary>
        /// Always set together with ClientDetailsEmail, or a region may show another client's
        /// details.
        /// </summary>
        public ClientSummary ClientDetailsSummary { get; set; }

        long savedPageCount = 0;
        bool isPrinting = false;

        #endregion


        #region VSTO generated code

        void InternalStartup()
        {
            Startup += new EventHandler(ThisAddIn_Startup);
            Shutdown += new EventHandler(ThisAddIn_Shutdown);
        }


        #endregion

    }

}
