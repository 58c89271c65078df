/*
 * A reusable employee picker for note notifications: Load fills a checked list once from
 * GetEmployees, OK pushes the checked ids to the add-in, Cancel restores the checks from the ids
 * the add-in still holds, and resetIDs clears both. The add-in's list is the confirmed selection,
 * and the dialog's checks only mirror it after OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PXEPluginClient;
using PxeServices.PxeSystem;

namespace XEOutlook2007
{
    public partial class AssignToDialog : Form
    {
        private PXEPluginAPI PluginAPI = null;
        /// <summary>
        /// If Load runs again on this instance, this flag stops the list from being filled a second
        /// time; it is set before the server call, so a failed load is not retried.
        /// </summary>
        private bool loaded = false;

        /// <summary>No server call here: ThisAddIn.addNoteToClient creates one only to call resetIDs().</summary>
        public AssignToDialog(PXEPluginAPI connection)
        {
            PluginAPI = connection;
            InitializeComponent();
        }

        /// <summary>The names of the employees chosen with the last OK, "; "-separated.</summary>
        internal string SelectedNames
        {
            get { return string.Join("; ", clbEmployees.CheckedItems.Cast<DialogItem>().Select(i => i.Text)); }
        }

        /// <summary>Clears the selection here and the employee ids held by the add-in.</summary>
        public void resetIDs()
        {
            for (int i = 0; i < clbEmployees.Items.Count; i++)
                clbEmployees.SetItemChecked(i, false);
            ThisAddIn addin = ThisAddIn.GetAddin();
            if (addin != null)
                addin.SetEmployeeIDs(null);
        }

        private void AssignToDialog_Load(object sender, EventArgs e)
        {
            if (loaded)
                return;
            loaded = true;
            try
            {
                EmployeeList employees = PluginAPI.GetEmployees() ?? new EmployeeList();
                foreach (Employee employee in employees.OrderBy(x => x.Name))
                    clbEmployees.Items.Add(new DialogItem(employee.EmployeeID, employee.Name ?? string.Empty, null));
            }
            catch (Exception ex)
            {
                ThisAddIn.HandleError("The employee list could not be loaded.", ex.ToString(), true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty list, not null, when nothing is checked; resetIDs passes null instead.
            List<int> ids = clbEmployees.CheckedItems.Cast<DialogItem>().Select(i => i.ID).ToList();
            ThisAddIn addin = ThisAddIn.GetAddin();
            if (addin != null)
                addin.SetEmployeeIDs(ids);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Undo unconfirmed changes: the checks go back to the ids the add-in holds.
            ThisAddIn addin = ThisAddIn.GetAddin();
            // Example: the add-in holds [7] and the items are 3, 7 and 9, so only 7 stays checked;
            // with no add-in or no ids, every item is unchecked.
            List<int> ids = (addin == null ? null : addin.GetEmployeeIDs()) ?? new List<int>();
            for (int i = 0; i < clbEmployees.Items.Count; i++)
                clbEmployees.SetItemChecked(i, ids.Contains(((DialogItem)clbEmployees.Items[i]).ID));
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
