/*
 * Gathers the details of a new contact profile, optionally prefilled from an Outlook mail item,
 * checks them and sends them through the plugin API. The constructor resolves the user and
 * employee ID, builds the controls, sets length limits and fills the status and type lists.
 * Editing the name rebuilds the sort-name choices, and picking one generates a contact ID. On Add,
 * CheckFields normalises the input and stores the flag and lookup IDs in fields, which
 * CreateProfileObject then copies into a Profile, so CheckFields must run first.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.Linq;
using PxeServices.PxeSystem;
using Outlook = Microsoft.Office.Interop.Outlook;
using PXEPluginClient;

namespace XEOutlook2007
{
    public partial class AddContactProfile : Form
    {
        public MailItem theEmail;
        private PXEPluginAPI PluginAPI = null;
        private int entityID;
        private int employeeID;
        private string userName;
        /// <summary>
        /// activeInd, allowAutoAdd, profileTypeID and profileStatusID are set only by CheckFields
        /// and read by CreateProfileObject. A type or status with no match keeps its earlier value,
        /// initially 0.
        /// </summary>
        private int activeInd;
        private int allowAutoAdd;
        private int profileTypeID;
        private int profileStatusID;

        public IServiceProvider serviceProvider;

        public void SetFields(string name, string suffix, string title, string company, string email,
            string emailType, string salutation)
        {
            // The space is added only for a non-empty suffix, so "Ann Lee" with "Jr" gives "Ann
            // Lee Jr", and with no suffix gives "Ann Lee". Setting Text also fires
            // txtName_TextChanged, which builds the sort list before the explicit call below.
            txtName.Text = name + (string.IsNullOrEmpty(suffix) ? "" : " ") + suffix;
            txtTitle.Text = title;
            txtCompany.Text = company;
            txtEmail.Text = email;
            txtEmailDescription.Text = emailType;
            txtSalutation.Text = salutation;

            if (PopulateSortNames(txtName.Text))
            {
                // Selecting an item fires cboSort_SelectedIndexChanged, which fills in a generated
                // contact ID.
                cboSort.SelectedIndex = 0;
            }

            // These assume the constructor has already filled both lists with at least one item.
            // Setting index 0 on an empty combo box throws.
            cboType.SelectedIndex = 0;
            cboStatus.SelectedIndex = 0;
        }

        public AddContactProfile(PXEPluginAPI Connection, int theEntityID, MailItem email)
        {
            PluginAPI = Connection;
            // The user name must contain a backslash, and only the text between the first and
            // second backslash is used. The employee ID read here is later part of every generated
            // contact ID.
            userName = PluginAPI.UserName.Split('\\')[1];
            entityID = theEntityID;
            employeeID = PluginAPI.GetEmployeeID(userName);
            theEmail = email;
            // Controls exist only after InitializeComponent, so the restriction and list setup
            // must follow it.
            InitializeComponent();
            SetFieldRestrictions();
            PopulateComboBoxes();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ThisAddIn.TraceWrite();

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Rebuilds the sort-name choices from the space-separated words of the name and returns
        /// false only for an empty name, leaving the list cleared. Consecutive spaces produce empty
        /// words. Names of four or more words use only the first four. Every entry is cut to 20
        /// characters to match cboSort.MaxLength.
        /// </summary>
        private bool PopulateSortNames(string name)
        {
            cboSort.Items.Clear();

            if (name.Length > 0)
            {
                string[] nameArray = name.Split(' ');

                switch (nameArray.Count())
                {
                    case 1:
                        cboSort.Items.Add(Left(nameArray[0], 20));
                        break;
                    case 2:
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[0], 20));
                        // Initial-based forms are offered only when the first word has at least
                        // two characters. For "John Smith" the list is "John Smith", "John",
                        // "Smith", "Smith John", "J Smith", "Smith J".
                        if (nameArray[0].Length >= 2)
                        {
                            cboSort.Items.Add(Left(nameArray[0].Substring(0, 1) + " " + nameArray[1], 20));
                            cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[0].Substring(0, 1), 20));
                        }
                        break;
                    case 3:
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1] + " " + nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[2], 20));
                        if (nameArray[0].Length >= 2)
                        {
                            cboSort.Items.Add(Left(nameArray[0].Substring(0, 1) + " " + nameArray[1] + " " + nameArray[2], 20));
                            cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[2] + " " + nameArray[0].Substring(0, 1), 20));
                        }
                        cboSort.Items.Add(Left(nameArray[2] + " " + nameArray[0] + " " + nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[2] + " " + nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[0], 20));
                        break;
                    default:
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1] + " " + nameArray[2]  + " " + nameArray[3], 20));
                        cboSort.Items.Add(Left(nameArray[3] + " " + nameArray[0] + " " + nameArray[1] + " " + nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[3], 20));
                        if (nameArray[0].Length >= 2)
                        {
                            cboSort.Items.Add(Left(nameArray[0].Substring(0, 1) + " " + nameArray[1] + " " + nameArray[2], 20));
                            cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[2] + " " + nameArray[0].Substring(0, 1), 20));
                        }
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1] + " " + nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[2] + " " + nameArray[0] + " " + nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[3], 20));
                        cboSort.Items.Add(Left(nameArray[3] + " " + nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[2] + " " + nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[0], 20));
                        break;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false and shows a message when input is invalid. It also has side effects: it
        /// sets the flag fields, strips dashes from SSN and Tax ID in place, and resolves the type
        /// and status IDs whether or not validation passed.
        /// </summary>
        private bool CheckFields()
        {
            bool rtnValue = true;

            if (chkActiveInd.Checked == true)
                activeInd = 1;
            else
                activeInd = 0;

            if (chkAllowAutoAdd.Checked == true)
                allowAutoAdd = 1;
            else
                allowAutoAdd = 0;

            // Stripping dashes first lets "123-45-6789", allowed by MaxLength 11, pass as nine
            // digits.
            txtSSN.Text = txtSSN.Text.Replace("-", string.Empty);
            txtTaxID.Text = txtTaxID.Text.Replace("-", string.Empty);

            // Only the first missing required field is reported. The SSN and Tax ID checks run
            // only when all three are present, and each can show its own message.
            if (txtName.Text.Length == 0)
            {
                MessageBox.Show("Please enter a name.");
                rtnValue = false;
            }
            else if (cboSort.Text.Length == 0)
            {
                MessageBox.Show("Please select a sort name.");
                rtnValue = false;
            }
            else if (txtContactID.Text.Length == 0)
            {
                MessageBox.Show("Please enter a Contact ID.");
                rtnValue = false;
            }
            else
            {
                double nbr;
                if (txtSSN.Text.Length > 0)
                {
                    // The value must be nine digits long.
                    if (!double.TryParse(txtSSN.Text, System.Globalization.NumberStyles.None, null, out nbr) || txtSSN.Text.Length != 9)
                    {
                        MessageBox.Show("Invalid SSN");
                        rtnValue = false;
                    }
                }
                if (txtTaxID.Text.Length > 0)
                {
                    // NumberStyles.None accepts digits only, with no sign, spaces or decimal
                    // point, and the length test rejects anything but exactly nine of them.
                    if (!double.TryParse(txtTaxID.Text, System.Globalization.NumberStyles.None, null, out nbr) || txtTaxID.Text.Length != 9)
                    {
                        MessageBox.Show("Invalid Tax ID");
                        rtnValue = false;
                    }
                }
            }

            // An empty type falls back to "Unknown" among class "K" types, matching the filter
            // used in PopulateComboBoxes. The list is fetched from the API on each call.
            if (cboType.Text.Length == 0)
            {
                ProfileTypeList profileTypes = PluginAPI.GetProfileTypeList();
                var theProfileType = profileTypes.FirstOrDefault(x => x.Description == "Unknown" && x.ClassType == "K");
                if (theProfileType != null)
                {
                    cboType.Text = theProfileType.Description;
                    profileTypeID = theProfileType.ID;
                }
            }
            else
            {
                ProfileTypeList profileTypes = PluginAPI.GetProfileTypeList();
                var theProfileType = profileTypes.FirstOrDefault(x => x.Description == cboType.Text && x.ClassType == "K");
                if (theProfileType != null)
                {
                    profileTypeID = theProfileType.ID;
                }
            }

            // An empty status falls back to "Active". Unlike types, statuses are matched by
            // description alone.
            if (cboStatus.Text.Length == 0)
            {
                ProfileStatusList profileStatuses = PluginAPI.GetProfileStatusList();
                var theProfileStatus = profileStatuses.FirstOrDefault(x => x.Description == "Active");
                if (theProfileStatus != null)
                {
                    cboStatus.Text = theProfileStatus.Description;
                    profileStatusID = theProfileStatus.ID;
                }
            }
            else
            {
                ProfileStatusList profileStatuses = PluginAPI.GetProfileStatusList();
                var theProfileStatus = profileStatuses.FirstOrDefault(x => x.Description == cboStatus.Text);
                if (theProfileStatus != null)
                {
                    profileStatusID = theProfileStatus.ID;
                }
            }

            return rtnValue;
        }

        private void SetFieldRestrictions()
        {
            txtCompany.MaxLength = 60;
            txtTitle.MaxLength = 30;
            txtSalutation.MaxLength = 40;
            txtName.MaxLength = 60;
            // SSN and Tax ID allow 11 characters so that dashed input fits; CheckFields strips the
            // dashes and then requires nine digits.
            txtSSN.MaxLength = 11;
            txtTaxID.MaxLength = 11;
            cboSort.MaxLength = 20;
            txtEmail.MaxLength = 100;
            // The email field is prefilled from the mail item through ThisAddIn.GetEmailAddress.
            // SetFields can overwrite it later.
            if (theEmail != null)
                txtEmail.Text = ThisAddIn.GetEmailAddress(theEmail);
            txtEmailDescription.MaxLength = 50;
        }

        /// <summary>
        /// Returns the first length characters of text, the whole text when it is shorter, or an
        /// empty string when either length or text is zero.
        /// </summary>
        public static string Left(string text, int length)
        {
            if (length == 0 || text.Length == 0) return "";
            if (text.Length > length) return text.Substring(0, length); else return text;
        }

        private void cboSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is picked from the list. Text typed into the box
            // therefore never regenerates the ID.
            string sortName = (string)cboSort.SelectedItem;
            if (sortName == null)
                return;

            // The ID is the first two upper-case letters of the sort name, twelve timestamp digits
            // (yyMMddHHmmss) and the employee ID. "Smith J" yields "SM" followed by those digits.
            txtContactID.Text = Left(sortName.ToUpper(), 2) + System.DateTime.Now.ToString("yyMMddHHmmss") + employeeID.ToString();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The form closes only when the API reports success. On failure it stays open with the
            // entered values intact.
            if (CheckFields())
            {
                Profile theProfile = CreateProfileObject();
                if (PluginAPI.CreateNewContact(theProfile))
                {
                    MessageBox.Show("Contact successfully added to TorveRio.");
                    Close();
                }
                else
                    MessageBox.Show("Failed to successfully add contact to TorveRio.");
            }
        }

        /// <summary>
        /// Copies the controls and the fields resolved by CheckFields into a new Profile, so it
        /// must be called only after CheckFields. The full name goes to FName.
        /// </summary>
        private Profile CreateProfileObject()
        {
            Profile theProfile = new Profile();
            theProfile.EntityID = entityID;
            theProfile.ProfileStatusID = profileStatusID;
            theProfile.ProfileTypeID = profileTypeID;
            theProfile.ActiveInd = activeInd;
            theProfile.Code = txtContactID.Text;
            theProfile.FName = txtName.Text;
            theProfile.Salutation = txtSalutation.Text;
            theProfile.CompanyName = txtCompany.Text;
            theProfile.SortName = cboSort.Text;
            theProfile.Title = txtTitle.Text;
            theProfile.TaxID = txtTaxID.Text;
            theProfile.SSN = txtSSN.Text;
            // The "Since" date is stored in DOB. When the picker's check box is cleared,
            // DateTimePicker.MinimumDateTime is sent instead.
            if (dtpSince.Checked)
                theProfile.DOB = dtpSince.Value.Date;
            else
                theProfile.DOB = DateTimePicker.MinimumDateTime;
            theProfile.Email = txtEmail.Text;
            theProfile.EmailDescription = txtEmailDescription.Text;
            theProfile.AllowAutoAdd = allowAutoAdd;

            return theProfile;
        }

        private void PopulateComboBoxes()
        {
            cboStatus.Items.Clear();
            ProfileStatusList profileStatuses = PluginAPI.GetProfileStatusList();
            foreach (ProfileStatus status in profileStatuses)
            {
                cboStatus.Items.Add(status.Description);
            }

            cboType.Items.Clear();
            ProfileTypeList profileTypes = PluginAPI.GetProfileTypeList();
            // Only class "K" profile types are offered, the same filter CheckFields uses to
            // resolve the selected type.
            foreach (ProfileType type in profileTypes.Where(x => x.ClassType == "K"))
            {
                cboType.Items.Add(type.Description);
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, clearing the sort list and its selection. A new contact ID is
            // generated only when the user picks a sort name again.
            PopulateSortNames(txtName.Text);
        }
    }
}
