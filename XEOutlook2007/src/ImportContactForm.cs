/*
 * Searches a CRM service for clients, contacts or individuals, lists the results in a grid with an
 * Add check box on each row, and saves an Outlook contact for each checked row. The search-type
 * combo box picks both which grid builder lays out the columns and which API search fills the
 * rows. Typing restarts a 500 ms timer, and its tick runs the search; the Search button runs it at
 * once. Each search fills rows positionally, in the column order the builders create, and the
 * import reads them back by column name. So the builders and every Rows.Add call must agree on
 * that order. After the import, the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PXEPluginClient;
using PxeServices.Crm;

namespace XEOutlook2007
{
    public partial class ImportContactForm : Form
    {
        public MessageTarget theTarget = null;
        /// <summary>
        /// Entity id passed to every API call; set by the constructor, then replaced from the
        /// add-in on each DoSearch.
        /// </summary>
        private int theEntityId;
        PXEPluginAPI PluginAPI = null;
        /// <summary>
        /// Holds the result of the most recent search, overwritten by each Do*Search call.
        /// </summary>
        ContactImportList Contacts = null;
        private Dictionary<string, TreeNode> allNodes;
        private const string POLICY_IND = "Po";
        private const string CLAIM_IND = "Cl";
        private const string PROFILE_IND = "Pr";
        /// <summary>
        /// The connection is stored before InitializeComponent so that event handlers fired during
        /// setup can already reach it.
        /// </summary>
        public ImportContactForm(int entityId, PXEPluginAPI connection)
        {
            allNodes = new Dictionary<string, TreeNode>();
            theEntityId = entityId;
            PluginAPI = connection;
            InitializeComponent();
            // Moving the selection from -1 to 0 raises SelectedIndexChanged, which already calls
            // InitializeGrid; the explicit call below then rebuilds the same columns. This does no
            // harm because InitializeGrid clears the columns first.
            cbSearchType.SelectedIndex = 0;
            InitializeGrid();
            if (theTarget != null)
            {
                textSearch.Text = "";
                textSearch.SelectAll();
                DoContactSearch();
            }
        }
        /// <summary>
        /// Rebuilds the grid's columns for the current search type. Clearing columns and rows first
        /// means switching type never stacks a second set of columns or leaves rows that no longer
        /// match the layout. Single full-row selection is set here because dataGridView_CellClick
        /// relies on the clicked row being the selected CurrentRow.
        /// </summary>
        void InitializeGrid()
        {
            ThisAddIn.TraceWrite();
            dataGridView.Columns.Clear();
            dataGridView.Rows.Clear();  
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.MultiSelect = false;
            dataGridView.AllowUserToResizeRows = false;

            // Search CB
            // 0 - Clients
            // 1 - Contacts
            // 2 - Individuals
            switch (cbSearchType.SelectedIndex)
            {
                // All three builders create the same 15 columns, so the case chosen here changes
                // only which builder runs.
                case 0:
                    InitializeClientGrid();
                    break;
                case 1:
                    InitializeContactGrid();
                    break;
                case 2:
                    InitializeIndividualGrid();
                    break;
                // An index outside 0-2 (for example -1, with nothing selected) falls back to the
                // client layout, matching DoSearch's fallback.
                default:
                    InitializeClientGrid();
                    break;
            }
        }

        /// <summary>
        /// Entry point for every search, from the Search button and from the timer. It stops the
        /// timer so that a pending tick cannot start a second search, empties the rows, refreshes
        /// the entity id from the add-in and then calls the search that matches the combo box.
        /// </summary>
        void DoSearch()
        {
            ThisAddIn.TraceWrite();
            timerSearch.Stop();
            theTarget = null;
            dataGridView.Rows.Clear();
            // GetEntity runs before Entity() is read, so the id used by the searches below comes
            // from the add-in at search time.
            ThisAddIn.GetEntity();
            theEntityId = ThisAddIn.GetAddin().Entity();
            // Search CB
            // 0 - Clients
            // 1 - Contacts
            // 2 - Individuals
            switch (cbSearchType.SelectedIndex)
            {
                case 0:
                    DoClientSearch();
                    break;
                case 1:
                    DoContactSearch();
                    break;
                case 2:
                    DoIndividualSearch();
                    break;
                default:
                    DoClientSearch();
                    break;
            }
        }

        /// <summary>
        /// Fills the grid from the contact search. For each result it makes a second API call for
        /// the client summary to get the address columns, so a search costs one call plus one per
        /// row. Email2 and Email3 must be non-null, because Equals is called on them.
        /// </summary>
        void DoContactSearch()
        {
            ThisAddIn.TraceWrite();
            Contacts = PluginAPI.ContactImportContacts(theEntityId, this.textSearch.Text);
            this.dataGridView.Visible = true;
            foreach (ContactImport c in Contacts)
            {
                ClientSummary client = PluginAPI.GetClientSummary(theEntityId, c.ProfileId);
                if (!c.Email2.Equals(String.Empty))
                {
                    String otherEmailHold = c.Email2;
                    if (!c.Email3.Equals(String.Empty))
                    {
                        otherEmailHold += ", " + c.Email3;
                    }
                    // Values are positional: the false is the Add check box at column 0, then one
                    // value per column in builder order. Email2 and Email3 are also stored in
                    // their own hidden columns so the import can read them separately.
                    dataGridView.Rows.Add(false, c.ProfileId, c.FullName, c.Email1, otherEmailHold, client.Address.AddressLine1, client.Address.City, client.Address.StateCd, client.Address.PostalCode, c.Email2, c.Email3, c.BuisnessPhone, c.PrimaryPhone, c.Fax, c.MobilePhone);
                }
                else
                {
                    dataGridView.Rows.Add(false, c.ProfileId, c.FullName, c.Email1, "", client.Address.AddressLine1, client.Address.City, client.Address.StateCd, client.Address.PostalCode, c.Email2, c.Email3, c.BuisnessPhone, c.PrimaryPhone, c.Fax, c.MobilePhone);
                }
            }
            // Processes pending window messages so the grid, made visible above, paints its rows
            // before control returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Same row-filling as DoContactSearch, but the results come from the individual search;
        /// any change to the column order must be made in all three searches.
        /// </summary>
        void DoIndividualSearch()
        {
            ThisAddIn.TraceWrite();
            Contacts = PluginAPI.IndividualImportContacts(theEntityId, this.textSearch.Text);
            this.dataGridView.Visible = true;
            foreach (ContactImport c in Contacts)
            {
                ClientSummary client = PluginAPI.GetClientSummary(theEntityId, c.ProfileId);
                if (!c.Email2.Equals(String.Empty))
                {
                    String otherEmailHold = c.Email2;
                    if (!c.Email3.Equals(String.Empty))
                    {
                        otherEmailHold += ", " + c.Email3;
                    }
                    dataGridView.Rows.Add(false, c.ProfileId, c.FullName, c.Email1, otherEmailHold, client.Address.AddressLine1, client.Address.City, client.Address.StateCd, client.Address.PostalCode, c.Email2, c.Email3, c.BuisnessPhone, c.PrimaryPhone, c.Fax, c.MobilePhone);
                }
                else
                {
                    dataGridView.Rows.Add(false, c.ProfileId, c.FullName, c.Email1, "", client.Address.AddressLine1, client.Address.City, client.Address.StateCd, client.Address.PostalCode, c.Email2, c.Email3, c.BuisnessPhone, c.PrimaryPhone, c.Fax, c.MobilePhone);

                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Same row-filling as DoContactSearch, but the results come from the client search; this
        /// is also the fallback when no search type is selected.
        /// </summary>
        void DoClientSearch()
        {
            ThisAddIn.TraceWrite();
            Contacts = PluginAPI.ClientImportContacts(theEntityId, this.textSearch.Text);
            this.dataGridView.Visible = true;
            foreach (ContactImport c in Contacts)
            {
                ClientSummary client = PluginAPI.GetClientSummary(theEntityId, c.ProfileId);
                if (!c.Email2.Equals(String.Empty))
                {
                    String otherEmailHold = c.Email2;
                    if (!c.Email3.Equals(String.Empty))
                    {
                        otherEmailHold += ", " + c.Email3;
                    }
                    dataGridView.Rows.Add(false, c.ProfileId, c.FullName, c.Email1, otherEmailHold, client.Address.AddressLine1, client.Address.City, client.Address.StateCd, client.Address.PostalCode, c.Email2, c.Email3, c.BuisnessPhone, c.PrimaryPhone, c.Fax, c.MobilePhone);
                }
                else
                {
                    dataGridView.Rows.Add(false, c.ProfileId, c.FullName, c.Email1, "", client.Address.AddressLine1, client.Address.City, client.Address.StateCd, client.Address.PostalCode, c.Email2, c.Email3, c.BuisnessPhone, c.PrimaryPhone, c.Fax, c.MobilePhone);
                }
            }
            Application.DoEvents();
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        /// <summary>
        /// Builds the 15 columns for the contact search: 14 text columns, then the Add check box
        /// inserted at index 0. Column 0 must stay the check box, because addSelected_Click, the
        /// cell-click toggle and the select-all links all read or write Cells[0].
        /// </summary>
        private void InitializeContactGrid()
        {
            ThisAddIn.TraceWrite();
            dataGridView.Columns.Add("ProfileID", "ID");
            dataGridView.Columns.Add("FullName", "Contact Name");
            dataGridView.Columns.Add("Email1", "Email Address");
            dataGridView.Columns.Add("OtherEmails", "Other Emails");
            dataGridView.Columns.Add("PrimaryAddressLine1", "Address");
            dataGridView.Columns.Add("PrimaryAddressCity", "City");
            dataGridView.Columns.Add("PrimaryAddressState", "State");
            dataGridView.Columns.Add("PrimaryAddressZip", "Zip");
            dataGridView.Columns.Add("Email2", "Email Address2");
            dataGridView.Columns.Add("Email3", "Email Address3");
            dataGridView.Columns.Add("BusinessPhone", "Business Phone");
            dataGridView.Columns.Add("PrimaryPhone", "Primary Phone");
            dataGridView.Columns.Add("Fax", "Fax Number");
            dataGridView.Columns.Add("MobilePhone", "Mobile Phone");

            // Set Read Only
            dataGridView.Columns["FullName"].ReadOnly = true;
            dataGridView.Columns["Email1"].ReadOnly = true;
            dataGridView.Columns["OtherEmails"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressLine1"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressCity"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressState"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressZip"].ReadOnly = true;

            // Set Display
            dataGridView.Columns["OtherEmails"].Width = 400;
            // ProfileID stays hidden but must exist, because the import reads the profile id from
            // it to fetch addresses.
            dataGridView.Columns["ProfileID"].Visible = false;
            dataGridView.Columns["Email2"].Visible = false;
            dataGridView.Columns["Email3"].Visible = false;
            dataGridView.Columns["BusinessPhone"].Visible = false;
            // Primary Phone is the only phone column left visible; the other phone and fax columns
            // are hidden but still feed the import.
            dataGridView.Columns["PrimaryPhone"].Visible = true;
            dataGridView.Columns["Fax"].Visible = false;
            dataGridView.Columns["MobilePhone"].Visible = false;

            // Add Check CheckBox
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            col.HeaderText = "Add";
            col.Name = "Add";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.FlatStyle = FlatStyle.Standard;
            col.ThreeState = false;
            // Each new check box cell gets the beige background from this template, which marks
            // the one editable column.
            col.CellTemplate = new DataGridViewCheckBoxCell();
            col.CellTemplate.Style.BackColor = Color.Beige;
            col.ReadOnly = false;
            // Inserting at 0 shifts every text column one place right, which is why each Rows.Add
            // call starts with the check box value.
            dataGridView.Columns.Insert(0, col);

            // The grid stays hidden until a search fills it; each Do*Search sets Visible back to
            // true.
            dataGridView.Visible = false;
        }

        /// <summary>
        /// Same layout as InitializeContactGrid, used for the Individuals search type.
        /// </summary>
        private void InitializeIndividualGrid()
        {
            ThisAddIn.TraceWrite();
            dataGridView.Columns.Add("ProfileID", "ID");
            dataGridView.Columns.Add("FullName", "Contact Name");
            dataGridView.Columns.Add("Email1", "Email Address");
            dataGridView.Columns.Add("OtherEmails", "Other Emails");
            dataGridView.Columns.Add("PrimaryAddressLine1", "Address");
            dataGridView.Columns.Add("PrimaryAddressCity", "City");
            dataGridView.Columns.Add("PrimaryAddressState", "State");
            dataGridView.Columns.Add("PrimaryAddressZip", "Zip");
            dataGridView.Columns.Add("Email2", "Email Address2");
            dataGridView.Columns.Add("Email3", "Email Address3");
            dataGridView.Columns.Add("BusinessPhone", "Business Phone");
            dataGridView.Columns.Add("PrimaryPhone", "Primary Phone");
            dataGridView.Columns.Add("Fax", "Fax Number");
            dataGridView.Columns.Add("MobilePhone", "Mobile Phone");


            // Set Read Only
            dataGridView.Columns["FullName"].ReadOnly = true;
            dataGridView.Columns["Email1"].ReadOnly = true;
            dataGridView.Columns["OtherEmails"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressLine1"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressCity"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressState"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressZip"].ReadOnly = true;

            // Set Display
            dataGridView.Columns["OtherEmails"].Width = 400;
            dataGridView.Columns["ProfileID"].Visible = false;
            dataGridView.Columns["Email2"].Visible = false;
            dataGridView.Columns["Email3"].Visible = false;
            dataGridView.Columns["BusinessPhone"].Visible = false;
            dataGridView.Columns["PrimaryPhone"].Visible = true;
            dataGridView.Columns["Fax"].Visible = false;
            dataGridView.Columns["MobilePhone"].Visible = false;

            // Add Check CheckBox
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            col.HeaderText = "Add";
            col.Name = "Add";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.FlatStyle = FlatStyle.Standard;
            col.ThreeState = false;
            col.CellTemplate = new DataGridViewCheckBoxCell();
            col.CellTemplate.Style.BackColor = Color.Beige;
            col.ReadOnly = false;
            dataGridView.Columns.Insert(0, col);
            dataGridView.Visible = false;
        }

        /// <summary>
        /// Same layout as InitializeContactGrid, used for the Clients search type and as the
        /// default.
        /// </summary>
        private void InitializeClientGrid()
        {
            ThisAddIn.TraceWrite();
            dataGridView.Columns.Add("ProfileID", "ID");
            dataGridView.Columns.Add("FullName", "Contact Name");
            dataGridView.Columns.Add("Email1", "Email Address");
            dataGridView.Columns.Add("OtherEmails", "Other Emails");
            dataGridView.Columns.Add("PrimaryAddressLine1", "Address");
            dataGridView.Columns.Add("PrimaryAddressCity", "City");
            dataGridView.Columns.Add("PrimaryAddressState", "State");
            dataGridView.Columns.Add("PrimaryAddressZip", "Zip");
            dataGridView.Columns.Add("Email2", "Email Address2");
            dataGridView.Columns.Add("Email3", "Email Address3");
            dataGridView.Columns.Add("BusinessPhone", "Business Phone");
            dataGridView.Columns.Add("PrimaryPhone", "Primary Phone");
            dataGridView.Columns.Add("Fax", "Fax Number");
            dataGridView.Columns.Add("MobilePhone", "Mobile Phone");

            // Set Read Only
            dataGridView.Columns["FullName"].ReadOnly = true;
            dataGridView.Columns["Email1"].ReadOnly = true;
            dataGridView.Columns["OtherEmails"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressLine1"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressCity"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressState"].ReadOnly = true;
            dataGridView.Columns["PrimaryAddressZip"].ReadOnly = true;

            // Set Display
            dataGridView.Columns["OtherEmails"].Width = 400;
            dataGridView.Columns["ProfileID"].Visible = false;
            dataGridView.Columns["Email2"].Visible = false;
            dataGridView.Columns["Email3"].Visible = false;
            dataGridView.Columns["BusinessPhone"].Visible = false;
            dataGridView.Columns["PrimaryPhone"].Visible = true;
            dataGridView.Columns["Fax"].Visible = false;
            dataGridView.Columns["MobilePhone"].Visible = false;

            // Add Check CheckBox
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            col.HeaderText = "Add";
            col.Name = "Add";
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col.FlatStyle = FlatStyle.Standard;
            col.ThreeState = false;
            col.CellTemplate = new DataGridViewCheckBoxCell();
            col.CellTemplate.Style.BackColor = Color.Beige;
            col.ReadOnly = false;
            dataGridView.Columns.Insert(0, col);
            dataGridView.Visible = false;
        }

        /// <summary>
        /// Debounces typing: Stop followed by Start resets the 500 ms interval on every keystroke.
        /// For example, typing "smi" with 200 ms between keys gives a single search, 500 ms after
        /// the "i".
        /// </summary>
        private void textSearch_TextChanged(object sender, EventArgs e)
        {
            ThisAddIn.TraceWrite();
            timerSearch.Stop();
            timerSearch.Start();
        }

        /// <summary>
        /// DoSearch stops the timer, so each pause in typing runs the search only once.
        /// </summary>
        private void timerSearch_Ticks(object sender, EventArgs e)
        {
            ThisAddIn.TraceWrite();
            DoSearch();
        }

        /// <summary>
        /// Collects the checked rows, asks for confirmation above 20, then creates and saves one
        /// Outlook contact per checked row. Finally it closes the form, which also happens when no
        /// rows are checked. The bool cast needs a non-null value in each Add cell; the searches
        /// add every row with false.
        /// </summary>
        private void addSelected_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> selectedList = new List<DataGridViewRow>();
            for (int z = 0; z < dataGridView.Rows.Count; z++)
            {
                if ((bool)dataGridView.Rows[z].Cells[0].Value == true)
                {
                    selectedList.Add(dataGridView.Rows[z]);
                }
            }
            // The threshold is strict: 20 checked rows import without a prompt, 21 show the
            // OK/Cancel box, and Cancel leaves the form open with its checks intact.
            if (selectedList.Count > 20)
            {
                if (MessageBox.Show("You are about to import " + selectedList.Count + " contacts, this may take awhile! During this process, you will be unable to access Outlook. Do you wish to continue?", "Contact Import", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                } 
            }
            for (int y = 0; y < selectedList.Count; y++)
            {
                // The unboxing cast needs the cell to hold a boxed int, as stored from ProfileId
                // by the searches.
                int profileId = (int)selectedList[y].Cells["ProfileID"].Value;
                List<ContactImportAddress> profileCrmAddresses = PluginAPI.GetClientAddresses(profileId);

                // A new Outlook Application object is created for each selected row, and the
                // contact item comes from it.
                Microsoft.Office.Interop.Outlook.Application outlook = new Microsoft.Office.Interop.Outlook.Application();
                Microsoft.Office.Interop.Outlook.ContactItem newContact = (Microsoft.Office.Interop.Outlook.ContactItem)(outlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olContactItem));

                // Cells are read by column name, so this loop does not depend on the column
                // positions, only on the names given in the grid builders.
                newContact.FullName = selectedList[y].Cells["FullName"].FormattedValue.ToString();
                newContact.Email1Address = selectedList[y].Cells["Email1"].FormattedValue.ToString();
                if (selectedList[y].Cells["Email2"].FormattedValue.ToString() != "" && selectedList[y].Cells["Email3"].FormattedValue.ToString() != null)
                {
                    newContact.Email2Address = selectedList[y].Cells["Email2"].FormattedValue.ToString();
                }
                if (selectedList[y].Cells["Email3"].FormattedValue.ToString() != "" && selectedList[y].Cells["Email3"].FormattedValue.ToString() != null)
                {
                    newContact.Email3Address = selectedList[y].Cells["Email3"].FormattedValue.ToString();
                }
                if (selectedList[y].Cells["BusinessPhone"].FormattedValue.ToString() != "" && selectedList[y].Cells["BusinessPhone"].FormattedValue.ToString() != null)
                {
                    newContact.BusinessTelephoneNumber = selectedList[y].Cells["BusinessPhone"].FormattedValue.ToString();
                }
                if (selectedList[y].Cells["PrimaryPhone"].FormattedValue.ToString() != "" && selectedList[y].Cells["PrimaryPhone"].FormattedValue.ToString() != null)
                {
                    newContact.PrimaryTelephoneNumber = selectedList[y].Cells["PrimaryPhone"].FormattedValue.ToString();
                    // The primary phone is written to both the primary and the home number. Here
                    // the raw Value is cast to string instead of the formatted value being used.
                    newContact.HomeTelephoneNumber = (string)selectedList[y].Cells["PrimaryPhone"].Value;
                }
                if (selectedList[y].Cells["Fax"].FormattedValue.ToString() != "" && selectedList[y].Cells["Fax"].FormattedValue.ToString() != null)
                {
                    newContact.BusinessFaxNumber = selectedList[y].Cells["Fax"].FormattedValue.ToString();
                }
                if (selectedList[y].Cells["MobilePhone"].FormattedValue.ToString() != "" && selectedList[y].Cells["MobilePhone"].FormattedValue.ToString() != null)
                {
                    newContact.MobileTelephoneNumber = selectedList[y].Cells["MobilePhone"].FormattedValue.ToString();
                }

                // Only CRM address types 1, 3 and 4 are copied, to the home, other and business
                // fields; other types are ignored. If two addresses share a type, the later one
                // overwrites the earlier.
                foreach (ContactImportAddress address in profileCrmAddresses)
                {
                    switch (address.Type)
                    {
                        case 1:
                            // Home Address
                            newContact.HomeAddressStreet = address.AddressLine1;
                            if (!string.IsNullOrEmpty(address.AddressLine2))
                            {
                                if (!string.IsNullOrEmpty(address.AddressLine1))
                                    newContact.HomeAddressStreet += ",  ";
                                newContact.HomeAddressStreet += address.AddressLine2;
                            }
                            newContact.HomeAddressCity = address.City;
                            newContact.HomeAddressPostalCode = address.Zip;
                            newContact.HomeAddressState = address.State;
                            break;
                        case 3:
                            // Other Address
                            newContact.OtherAddressStreet = address.AddressLine1;
                            if (!string.IsNullOrEmpty(address.AddressLine2))
                            {
                                if (!string.IsNullOrEmpty(address.AddressLine1))
                                    newContact.OtherAddressStreet += ",  ";
                                newContact.OtherAddressStreet += address.AddressLine2;
                            }
                            newContact.OtherAddressCity = address.City;
                            newContact.OtherAddressPostalCode = address.Zip;
                            newContact.OtherAddressState = address.State;
                            break;
                        case 4:
                            // Business Address
                            newContact.BusinessAddressStreet = address.AddressLine1;
                            if (!string.IsNullOrEmpty(address.AddressLine2))
                            {
                                if (!string.IsNullOrEmpty(address.AddressLine1))
                                    newContact.BusinessAddressStreet += ",  ";
                                newContact.BusinessAddressStreet += address.AddressLine2;
                            }
                            newContact.BusinessAddressCity = address.City;
                            newContact.BusinessAddressPostalCode = address.Zip;
                            newContact.BusinessAddressState = address.State;
                            break;
                        default:
                            break;
                    }
                }
                // The contact is saved only after every field and address is set; if any step
                // above throws, this row and the rows after it are not imported.
                newContact.Save();
            }
            // Closing here ends the dialog after a completed import; nothing is passed back to the
            // caller.
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Changing the search type rebuilds the columns and drops the current rows; no new search
        /// starts until the text changes or Search is clicked.
        /// </summary>
        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeGrid();
        }

        /// <summary>
        /// Lets a click anywhere in a row flip that row's Add check box, so the user does not have
        /// to hit the small box itself.
        /// </summary>
        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView senderGrid = sender as DataGridView;

            if (null == senderGrid)
                return;

            // With full-row selection a click on any cell selects the row, so this toggles that
            // row's Add box; a click on a column header (row -1) toggles nothing. The cast needs a
            // non-null bool in that cell.
            if (e.RowIndex >= 0 && senderGrid.CurrentRow.Selected)
            {
                if ((bool)senderGrid.CurrentRow.Cells[0].Value == true)
                {
                    senderGrid.CurrentRow.Cells[0].Value = false;

                }
                else
                {
                    senderGrid.CurrentRow.Cells[0].Value = true;
                }
            }
        }

        /// <summary>
        /// Sets the Add box on every row currently in the grid; rows added by a later search start
        /// unchecked again.
        /// </summary>
        private void selectAllLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                dataGridView.Rows[i].Cells[0].Value = true;
            }
            
        }

        /// <summary>
        /// Clears the Add box on every row currently in the grid, the reverse of
        /// selectAllLabel_LinkClicked.
        /// </summary>
        private void deselectAllLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                dataGridView.Rows[i].Cells[0].Value = false;
            }
        }

    }
}
