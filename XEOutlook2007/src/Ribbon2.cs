/*
 * Supplies Outlook's ribbon with its markup and with the callbacks that the markup names, for both
 * the main window and the mail compose window. Getter callbacks decide whether each button shows,
 * mostly by asking the add-in whether it is logged in and by looking at the current selection or
 * the right-clicked folder. Action callbacks hand the work to the add-in object returned by
 * ThisAddIn.GetAddin(). vAddToXEQuick and vOpenClient look up targets for the first selected mail
 * and store the first target's name and reference type in fields, which the label getters then
 * read. Only vAddToXEQuick sets the flag that makes those labels non-empty, and getOpenLabel
 * clears it, so the labels depend on the order in which the ribbon invokes these callbacks.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using System;
using System.Reflection;
using System.Collections.Generic;

namespace XEOutlook2007
{
    /// <summary>
    /// Office reaches GetCustomUI and the named callbacks through COM, so the class has to be
    /// visible to COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Ribbon2 : Microsoft.Office.Core.IRibbonExtensibility
    {
        /// <summary>
        /// Outlook application given at construction; each callback that reads the selection falls
        /// back to the add-in's Application when this is null.
        /// </summary>
        Microsoft.Office.Interop.Outlook.Application olApplication;

        /// <summary>
        /// Set only by vAddToXEQuick when it finds a target, and reset by getOpenLabel; while it is
        /// false every label getter returns an empty string.
        /// </summary>
        private bool isVisible = false;
        /// <summary>
        /// Name and reference type of the first target found by vAddToXEQuick or vOpenClient; both
        /// keep their old values when a later call finds no target.
        /// </summary>
        private string name = "";
        private int refID = 0;

        public Ribbon2(Microsoft.Office.Interop.Outlook.Application outlookApplication)
        {
            olApplication = outlookApplication;
        }

        /// <summary>
        /// Office passes the ribbon ID of each window type it builds. The explorer and mail compose
        /// windows get their XML from embedded resources, and any other window gets an empty string
        /// and so no custom ribbon.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            switch (ribbonID)
            {
                case "Microsoft.Outlook.Explorer":
                    return GetResourceText("XEOutlook2007.Ribbon2.xml");
                case "Microsoft.Outlook.Mail.Compose":
                    return GetResourceText("XEOutlook2007.MailCompose.xml");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The tab shows exactly when the add-in reports being logged in.
        /// </summary>
        public bool vTabVisible(IRibbonControl control)
        {
            if (ThisAddIn.GetAddin().IsLoggedIn() == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps the loaded ribbon interface in a static field on ThisAddIn so that other code can
        /// reach it after loading.
        /// </summary>
        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            ThisAddIn.m_Ribbon = ribbonUI;       
        }

        public void AddToXEQuick(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().AddToXEQuick();
        }

        public void AddMessageToNote(Microsoft.Office.Core.IRibbonControl control)
        {
            // Lazy fallback for when the constructor received no application.
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            // Outlook collections start at 1, so this is the first selected item; with nothing
            // selected there is nothing to add.
            if (olApplication.Application.ActiveExplorer().Selection.Count == 0) return;
            MailItem currItem = ThisAddIn.GetAddin().GetMailItem(olApplication.Application.ActiveExplorer().Selection[1]);
            // A folder counts as sent mail when its lower-cased name contains "sent"; for example
            // "Sent Items" becomes "sent items" and matches. The note call receives the inverse of
            // this flag.
            bool sent = olApplication.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent");
            ThisAddIn.GetAddin().AddEmailAsNote(!sent, currItem, false, null);
        }

        /// <summary>
        /// Decides whether the add button shows and, as a side effect, stores the first target's
        /// name and reference type and sets isVisible for the label getters. For sent mail a target
        /// only counts when the message has exactly one recipient, so a sent message with two
        /// recipients returns false. For other folders any target suffices. The result is false
        /// when logged out or when nothing is selected.
        /// </summary>
        public bool vAddToXEQuick(Microsoft.Office.Core.IRibbonControl control)
        {
            bool returnValue = false;
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            if (olApplication.Application.ActiveExplorer().Selection.Count == 0) return returnValue;

            MailItem currItem = ThisAddIn.GetAddin().GetMailItem(olApplication.Application.ActiveExplorer().Selection[1]);

            bool sent = olApplication.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent");

            // The sent flag and its inverse are passed as two of the lookup's arguments, so the
            // lookup differs between sent and received mail.
            List<MessageTarget> targets = ThisAddIn.GetAddin().GetTargetForEmail(currItem, false, !sent, sent, false);

            if (sent)
            {
                if (targets.Count > 0 && currItem.Recipients.Count == 1)
                {
                    name = targets[0].Name;
                    refID = targets[0].RefIDType;
                    returnValue = ThisAddIn.GetAddin().IsLoggedIn();
                    isVisible = ThisAddIn.GetAddin().IsLoggedIn();
                }
                return returnValue;
            }
            else
            {
                if (targets.Count > 0)
                {
                    name = targets[0].Name;
                    refID = targets[0].RefIDType;
                    returnValue = ThisAddIn.GetAddin().IsLoggedIn();
                    isVisible = ThisAddIn.GetAddin().IsLoggedIn();
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Repeats the target lookup of vAddToXEQuick but leaves isVisible alone, so on its own it
        /// never makes the labels non-empty.
        /// </summary>
        public bool vOpenClient(Microsoft.Office.Core.IRibbonControl control)
        {

            bool returnValue = false;
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            if (olApplication.Application.ActiveExplorer().Selection.Count == 0) return returnValue;
            MailItem mItem = ThisAddIn.GetAddin().GetMailItem(olApplication.Application.ActiveExplorer().Selection[1]);
            bool sent = olApplication.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent");

            List<MessageTarget> targets = ThisAddIn.GetAddin().GetTargetForEmail(mItem, false, !sent, sent, false);

            if (sent)
            {
                if (targets.Count > 0 && mItem.Recipients.Count == 1)
                {
                    name = targets[0].Name;
                    refID = targets[0].RefIDType;
                    returnValue = ThisAddIn.GetAddin().IsLoggedIn();
                }
            }
            else
            {
                if (targets.Count > 0)
                {
                    name = targets[0].Name;
                    refID = targets[0].RefIDType;
                    returnValue = ThisAddIn.GetAddin().IsLoggedIn();
                }
            }
            // This reads the field rather than a local, so when this call found no target, the
            // value stored by an earlier call decides. A reference type of 16 hides the button
            // even when returnValue is true.
            if (refID == 16)
                return false;
            else
                return returnValue;
        }

        public void OpenClient(IRibbonControl control)
        {
            ThisAddIn.GetAddin().OpenClient();
        }
        /// <summary>
        /// Search import is offered whenever the add-in is logged in.
        /// </summary>
        public bool vAddToXESearch(Microsoft.Office.Core.IRibbonControl control)
        {
            return ThisAddIn.GetAddin().IsLoggedIn();
        }

        public void MessageToNote(Microsoft.Office.Core.IRibbonControl control)
        {

        }
        /// <summary>
        /// Chooses between the sent-items and inbox imports by the same folder-name test used
        /// elsewhere; this callback reads only the current folder, not the selection.
        /// </summary>
        public void AddToXESearch(Microsoft.Office.Core.IRibbonControl control)
        {
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            bool sent = olApplication.Application.ActiveExplorer().CurrentFolder.Name.ToLower().Contains("sent");
            if (sent)
            {
                ThisAddIn.GetAddin().AddToXEFromSentItems();
            }
            else
            {
                ThisAddIn.GetAddin().AddToXEFromInbox();
            }

        }

        /// <summary>
        /// The right-clicked folder arrives as the control's context and is stored on the add-in
        /// first, so the following import call finds it.
        /// </summary>
        public void AddToXEFromFolder(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().selectedFolder = (Folder)control.Context;
            ThisAddIn.GetAddin().AddToXEFromFolder();
        }

        /// <summary>
        /// Also rejects empty folders, so an empty folder never offers the import.
        /// </summary>
        public bool vAddToXEFromFolder(Microsoft.Office.Core.IRibbonControl control)
        {
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            // The button shows when the right-clicked folder, handed in as the context, has items.
            if (((Folder)control.Context).Items.Count > 0)
            {
                return ThisAddIn.GetAddin().IsLoggedIn();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// As with the folder import, the context folder is stored on the add-in before the call
        /// that uses it.
        /// </summary>
        public void ChangeDefaultFolder(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().selectedDefaultFolder = (Folder)control.Context;
            ThisAddIn.GetAddin().ChangeDefaultFolder();
        }

        public bool vChangeDefaultFolder(Microsoft.Office.Core.IRibbonControl control)
        {
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            // Changing the default folder is offered only when the right-clicked folder's name
            // contains "sent" or "inbox", in any letter case.
            if ((((Folder)control.Context).Name.ToLower().Contains("sent")) ||
            (((Folder)control.Context).Name.ToLower().Contains("inbox")))
            {
                return ThisAddIn.GetAddin().IsLoggedIn();
            }
            else
            {
                return false;
            }
        }

        public void AddGroupToXEQuick(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().AddGroupToXEQuick();
        }

        /// <summary>
        /// Group add is offered only when two or more items are selected and the add-in is logged
        /// in.
        /// </summary>
        public bool vAddGroupToXEQuick(Microsoft.Office.Core.IRibbonControl control)
        {
            if (olApplication == null)
            {
                olApplication = ThisAddIn.GetAddin().Application;
            }
            if (olApplication.Application.ActiveExplorer().Selection.Count > 1)
            {
                return ThisAddIn.GetAddin().IsLoggedIn();
            }
            else
            {
                return false;
            }
        }

        public void DoOptions(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().DoOptions();
        }

        public void DoStatus(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().DoStatus();
        }

        public void DoImport(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().DoImport();
        }
        public void DoLogout(Microsoft.Office.Core.IRibbonControl control)
        {
            ThisAddIn.GetAddin().DoLogout();
        }


        /// <summary>
        /// Builds the label from the stored target name; for example, name "Acme" gives "Add to XE
        /// Acme". The label is empty unless isVisible is set.
        /// </summary>
        public string getAddLabel(Microsoft.Office.Core.IRibbonControl control)
        {
            string label = "";
            if (isVisible)
            {
                label = "Add to XE " + name;
            }
            return label;
        }
        /// <summary>
        /// Same pattern as getAddLabel with note wording, e.g. "Add as Note to XE Acme".
        /// </summary>
        public string getMesssageToNoteLabel(Microsoft.Office.Core.IRibbonControl control)
        {
            string label = "";
            if (isVisible)
            {
                label = "Add as Note to XE " + name;
            }
            return label;
        }

        /// <summary>
        /// Chooses the verb from the stored reference type: Individual and Contact get their own
        /// wording, and any other value gets "Open Client". With name "Acme" and a Contact type the
        /// label is "Open Contact Acme in XE ".
        /// </summary>
        public string getOpenLabel(Microsoft.Office.Core.IRibbonControl control)
        {
            string label = "";
            if (isVisible)
            {
                string type;
                switch (refID)
                {
                    case (int)ReferenceType.Individual:
                        type = "Open Individual ";
                        break;
                    case (int)ReferenceType.Contact:
                        type = "Open Contact ";
                        break;
                    default:
                        type = "Open Client ";
                        break;
                }

                label = type + name + " in XE ";
            }
            // Clearing the flag here means that label getters called after this one return empty
            // text until vAddToXEQuick runs again.
            isVisible = false;
            return label;
        }

        public bool vImport(Microsoft.Office.Core.IRibbonControl control)
        {
            return ThisAddIn.GetAddin().IsLoggedIn();
        }

        /// <summary>
        /// The context is the compose inspector. The To address passed to the document window is
        /// filled only when the mail has exactly one recipient; otherwise it stays empty.
        /// </summary>
        public void buttonAttach_Click(Microsoft.Office.Core.IRibbonControl control)
        {
            string to = "";
            Microsoft.Office.Interop.Outlook.Inspector currInspector = control.Context as Microsoft.Office.Interop.Outlook.Inspector;
            Microsoft.Office.Interop.Outlook.MailItem currMailItem = currInspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;
            if (currMailItem.Recipients.Count == 1)
            {
                to = ThisAddIn.GetAddin().GetRecipientEmailAddress(currMailItem.Recipients[1]).ToString();
            }
            DocumentListWindow documentListWindow = new DocumentListWindow(ThisAddIn.GetAddin().Connection(), to, ThisAddIn.GetAddin().Entity());

            if (currInspector != null && currMailItem != null)
            {
                if (documentListWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (documentListWindow.Filename != null && documentListWindow.Filename.Count > 0)
                    {
                        // Filename and FullPath are read at the same index, so they are parallel
                        // lists. Each file is attached at position i + 1 under its file name and
                        // then deleted from disk. Attaching by value copies the file into the
                        // message first, and a failed delete is ignored.
                        for (int i = 0; i < documentListWindow.Filename.Count; i++)
                        {
                            currMailItem.Attachments.Add(documentListWindow.FullPath[i], Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, (i + 1), documentListWindow.Filename[i]);
                            try
                            {
                                System.IO.File.Delete(documentListWindow.FullPath[i]);
                            }
                            catch { }
                        }
                    }
                }
            }
            // The window is disposed whether or not the dialog returned OK.
            documentListWindow.Dispose();

        }

        /// <summary>
        /// Shows the address picker and, on OK, adds its CC, BCC and To strings to the open mail in
        /// that order. A picked string shorter than two characters is ignored. An existing field
        /// value is kept and joined with "; ", so CC "A" plus picked "B" becomes "A; B". A null
        /// field is simply replaced.
        /// </summary>
        public void buttonRecip_Click(Microsoft.Office.Core.IRibbonControl control)
        {
            XEAddresses addresses = new XEAddresses(ThisAddIn.GetAddin().Connection(), ThisAddIn.GetAddin().Entity());

            if (addresses.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Microsoft.Office.Interop.Outlook.Inspector currInspector = control.Context as Microsoft.Office.Interop.Outlook.Inspector;
                if (currInspector != null)
                {
                    Microsoft.Office.Interop.Outlook.MailItem currMailItem = currInspector.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;
                    if (currMailItem != null)
                    {
                        if (addresses.ccString.Length > 1)
                        {
                            if (currMailItem.CC != null)
                            {
                                currMailItem.CC = string.Format("{0}; {1}", currMailItem.CC, addresses.ccString);
                            }
                            else
                            {
                                currMailItem.CC = addresses.ccString;
                            }
                        }

                        if (addresses.bccString.Length > 1)
                        {
                            if (currMailItem.BCC != null)
                            {
                                currMailItem.BCC = string.Format("{0}; {1}", currMailItem.BCC, addresses.bccString);
                            }
                            else
                            {
                                currMailItem.BCC = addresses.bccString;
                            }
                        }
                        if (addresses.toString.Length > 1)
                        {
                            if (currMailItem.To != null)
                            {
                                currMailItem.To = string.Format("{0}; {1}", currMailItem.To, addresses.toString);
                            }
                            else
                            {
                                currMailItem.To = addresses.toString;
                            }
                        }
                    }
                }
            }
            // The picker is disposed on every path, including cancel.
            addresses.Dispose();
        }
        /// <summary>
        /// Contact creation is offered whenever the add-in is logged in.
        /// </summary>
        public bool vCreateContact(Microsoft.Office.Core.IRibbonControl control)
        {
            return ThisAddIn.GetAddin().IsLoggedIn();
        }

        /// <summary>
        /// Acts only when the context is a selection of exactly one item. A selected item that is
        /// not a contact reaches the add-in as null because of the as cast. The three contact
        /// callbacks differ only in the first argument, which is 1, 2 or 3.
        /// </summary>
        public void OutlookContactToXEClient(Microsoft.Office.Core.IRibbonControl control)
        {
            var selection = control.Context as Microsoft.Office.Interop.Outlook.Selection;
            if (selection != null && selection.Count == 1)
                ThisAddIn.GetAddin().OutlookContactToXE(1, selection[1] as ContactItem);
        }

        public void OutlookContactToXEContact(Microsoft.Office.Core.IRibbonControl control)
        {
            var selection = control.Context as Microsoft.Office.Interop.Outlook.Selection;
            if (selection != null && selection.Count == 1)
                ThisAddIn.GetAddin().OutlookContactToXE(2, selection[1] as ContactItem);
        }

        public void OutlookContactToXEIndividual(Microsoft.Office.Core.IRibbonControl control)
        {
            var selection = control.Context as Microsoft.Office.Interop.Outlook.Selection;
            if (selection != null && selection.Count == 1)
                ThisAddIn.GetAddin().OutlookContactToXE(3, selection[1] as ContactItem);
        }
        /// <summary>
        /// Scans the assembly's embedded resource names and compares them ignoring case, so
        /// "xeoutlook2007.ribbon2.xml" would still find "XEOutlook2007.Ribbon2.xml". The first
        /// match is read whole as text and the reader is disposed. Returns null when no name
        /// matches, which GetCustomUI passes straight back to Office.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (System.IO.StreamReader resourceReader = new System.IO.StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

    }
}
