/*
 * Collects the details of a new individual profile in a modal Windows Forms dialog and sends them
 * through the plugin connection to create it, optionally linking it to an existing client or
 * contact profile. The constructor asks whether to link, stores the connection, the current
 * employee ID and any source mail item, then builds the controls and applies field limits. Typing
 * a name rebuilds a list of candidate sort names, and picking one generates the Individual ID. On
 * Add, CheckFields validates and sets the active and auto-add flags, CreateProfileObject turns the
 * form into a profile object, and the plugin call saves it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PXEPluginClient;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace XEOutlook2007
{
    public partial class AddIndividualProfile : Form
    {
        private PXEPluginAPI PluginAPI = null;
        /// <summary>
        /// Zero means no related profile was passed in; the constructor then hides the relationship
        /// field, and the value is also handed to the create call on Add.
        /// </summary>
        private int profileID = 0;
        private int entityID;

        private int employeeID;
        private string userName;
        public Outlook.MailItem theEmail;

        /// <summary>
        /// Holds 0 or 1 taken from the Active check box; it is set only in CheckFields, so
        /// CreateProfileObject must run after it.
        /// </summary>
        private int activeInd;
        private int allowAutoAdd;
        private int profileTypeID;
        private int profileStatusID;

        /// <summary>
        /// Set only when the caller passed a client or contact profile and the user answered Yes to
        /// the linking prompt.
        /// </summary>
        private bool linkToProfile = false;
        public IServiceProvider serviceProvider;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order here matters: the connection is stored before the employee lookup, the mail
        /// item is stored before SetFieldRestrictions reads it, and InitializeComponent runs before
        /// any control is touched.
        /// </summary>
        public AddIndividualProfile(PXEPluginAPI Connection, int theEntityID, Outlook.MailItem email, int theProfileID, string searchType)
        {
            // The linking question is shown before the form itself appears, and only for client or
            // contact searches with a real profile ID.
            if ((searchType == "Clients" || searchType == "Contacts") && theProfileID > 0)
            {
                DialogResult addAssoc = MessageBox.Show("Would you like to attach the new individual to the selected profile?", "Attach to Client/Contact", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (addAssoc.ToString())
                {
                    case "Yes":
                        linkToProfile = true;
                        break;
                    case "No":
                        linkToProfile = false;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                linkToProfile = false;
            }

            PluginAPI = Connection;

            // Keeps the part after the first backslash of a backslash-separated login, so
            // "DOMAIN\jdoe" becomes "jdoe", which is then used to look up the employee ID.
            userName = PluginAPI.UserName.Split('\\')[1];

            entityID = theEntityID;
            employeeID = PluginAPI.GetEmployeeID(userName);
            theEmail = email;

            profileID = theProfileID;

            InitializeComponent();

            if (profileID == 0)
            {
                lblRelationship.Visible = false;
                txtRelationship.Visible = false;
            }

            SetFieldRestrictions();
        }

        /// <summary>
        /// The designer also sets this button as the form's CancelButton, so pressing Esc takes
        /// this path too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ThisAddIn.TraceWrite();

            this.DialogResult = DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// Rebuilds the sort-name drop-down from the three name parts and returns false when all
        /// three are blank. Each candidate is cut to 20 characters, which matches the MaxLength set
        /// on the combo box. For "John" and "Smith" the list is "John Smith", "John", "Smith",
        /// "Smith John", "J Smith" and "Smith J". The initial forms are added only when the first
        /// word has at least two characters.
        /// </summary>
        private bool PopulateSortNames(string fName, string mName, string lName)
        {
            cboSort.Items.Clear();

            // Trimming after each join drops the gap left by an empty middle name, so "John", ""
            // and "Smith" give "John Smith" rather than "John  Smith".
            string fullName = (((fName + " " + mName).Trim()) + " " + lName).Trim();

            if (fullName.Length > 0)
            {
                string[] nameArray = fullName.Split(' ');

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
                        if (nameArray[0].Length >= 2)
                        {
                            cboSort.Items.Add(Left(nameArray[0].Substring(0, 1) + " " + nameArray[1], 20));
                            cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[0].Substring(0, 1), 20));
                        }
                        break;
                    // Three or more words fall through to here; words past the third are ignored
                    // when building the candidates.
                    default:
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
                }

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns true only when the input passes every check, and shows a message for each
        /// failure. As a side effect, it also sets activeInd and allowAutoAdd and writes
        /// dash-stripped SSN and Tax ID text back into their boxes. The required-field checks are
        /// an else-if chain, so only the first missing field is reported, and SSN and Tax ID are
        /// checked only once all three required fields are present.
        /// </summary>
        private bool CheckFields()
        {
            bool goodFields = true;

            if (chkActiveInd.Checked)
                activeInd = 1;
            else
                activeInd = 0;

            if (chkAllowAutoAdd.Checked)
                allowAutoAdd = 1;
            else
                allowAutoAdd = 0;

            // Dashes are removed first so a formatted entry like "123-45-6789" (11 characters, the
            // box's MaxLength) becomes the 9 digits the checks below expect.
            txtSSN.Text = txtSSN.Text.Replace("-", String.Empty);
            txtTaxID.Text = txtTaxID.Text.Replace("-", String.Empty);

            //required fields
            if (txtFirst.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please enter a first name.");
                goodFields = false;
            }

            else if (cboSort.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please select a sort name.");
                goodFields = false;
            }

            else if (txtIndividualID.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Please enter an Individual ID.");
                goodFields = false;
            }

            //must be number-based
            else
            {
                double number;

                if (txtSSN.Text.Length > 0)
                {
                    // NumberStyles.None accepts digits only, with no sign, spaces or decimal
                    // point, so together with the length test only exactly nine digits pass.
                    bool isNumber = double.TryParse(txtSSN.Text, System.Globalization.NumberStyles.None, null, out number);

                    if (!isNumber || txtSSN.Text.Length != 9)
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid SSN");
                        goodFields = false;
                    }
                }

                if (txtTaxID.Text.Length > 0)
                {
                    bool isNumber = double.TryParse(txtTaxID.Text, System.Globalization.NumberStyles.None, null, out number);

                    if (!isNumber || txtTaxID.Text.Length != 9)
                    {
                        System.Windows.Forms.MessageBox.Show("Invalid Tax ID");
                        goodFields = false;
                    }
                }

            }

            return goodFields;
        }

        /// <summary>
        /// Runs after InitializeComponent. Besides setting length limits, it fills the email box
        /// from the mail item when the form was opened with one.
        /// </summary>
        private void SetFieldRestrictions()
        {
            txtPrefix.MaxLength = 8;
            txtFirst.MaxLength = 60;
            txtMiddle.MaxLength = 30;
            txtLast.MaxLength = 30;
            txtSalutation.MaxLength = 40;
            txtTitle.MaxLength = 30;
            txtEmployer.MaxLength = 60;
            txtSSN.MaxLength = 11;
            txtTaxID.MaxLength = 11;
            txtLicense.MaxLength = 25;
            txtRelationship.MaxLength = 21;

            //email
            cboSort.MaxLength = 20;
            txtEmail.MaxLength = 100;

            if(theEmail != null)
                txtEmail.Text = ThisAddIn.GetEmailAddress(theEmail);

            txtEmailDescription.MaxLength = 50;
        }

        /// <summary>
        /// Returns at most the first length characters, or the whole text if it is shorter; for
        /// example, Left("Alexander Montgomery-Smith", 20) gives "Alexander Montgomery". Zero
        /// length or empty text gives "".
        /// </summary>
        public static string Left(string text, int length)
        {
            if (length == 0 || text.Length == 0)
                return "";
            else if (text.Length > length)
                return text.Substring(0, length);
            return text;
        }

        /// <summary>
        /// Builds the profile from the current control values. It expects CheckFields to have run
        /// first so that activeInd and allowAutoAdd are current. Status and type IDs are resolved
        /// by matching description text in lists fetched from the plugin connection on each call.
        /// </summary>
        private PxeServices.PxeSystem.Profile CreateProfileObject()
        {
            PxeServices.PxeSystem.Profile newProfile = new PxeServices.PxeSystem.Profile();

            newProfile.EntityID = entityID;

            PxeServices.PxeSystem.ProfileStatusList profileStatusList = new PxeServices.PxeSystem.ProfileStatusList();
            PxeServices.PxeSystem.ProfileStatus profileStatus = new PxeServices.PxeSystem.ProfileStatus();

            profileStatusList = PluginAPI.GetProfileStatusList();

            // Any nonzero activeInd selects the status described as "Active", and zero selects
            // "Inactive".
            switch (activeInd)
            {
                case 0:
                    profileStatus = profileStatusList.Where(x => x.Description == "Inactive")
                        .FirstOrDefault();
                    break;
                default:
                    profileStatus = profileStatusList.Where(x => x.Description == "Active")
                        .FirstOrDefault();
                    break;
            }

            PxeServices.PxeSystem.ProfileTypeList profileTypeList = new PxeServices.PxeSystem.ProfileTypeList();
            PxeServices.PxeSystem.ProfileType profileType;

            profileTypeList = PluginAPI.GetProfileTypeList();

            profileType= profileTypeList.Where(x => x.ClassType == "I" && x.Description == "Individual")
                .FirstOrDefault();

            newProfile.ProfileTypeID = profileType.ID;

            newProfile.ActiveInd = activeInd;
            newProfile.ProfileStatusID = profileStatus.ID;
            newProfile.Prefix = txtPrefix.Text;
            newProfile.FName = txtFirst.Text;
            newProfile.MName = txtMiddle.Text;
            newProfile.LName = txtLast.Text;
            newProfile.Salutation = txtSalutation.Text;
            newProfile.Title = txtTitle.Text;
            newProfile.CompanyName = txtEmployer.Text;
            newProfile.SortName = cboSort.Text;
            newProfile.Code = txtIndividualID.Text;

            // The DOB picker shows a check box; when it is unchecked, the picker's minimum date is
            // sent instead of the displayed value.
            if (dtpDOB.Checked)
                newProfile.DOB = dtpDOB.Value.Date;
            else
                newProfile.DOB = DateTimePicker.MinimumDateTime;

            newProfile.SSN = txtSSN.Text;
            newProfile.TaxID = txtTaxID.Text;
            newProfile.LicenseNo = txtLicense.Text;
            newProfile.Gender = GetGenderCode(cboGender.Text);
            newProfile.MaritalStatus = GetMaritalStatusCode(cboMaritalStatus.Text);

            //email
            newProfile.Email = txtEmail.Text;
            newProfile.EmailDescription = txtEmailDescription.Text;
            newProfile.AllowAutoAdd = allowAutoAdd;

            return newProfile;
        }

        /// <summary>
        /// Maps the gender combo text to a one-letter code, and any other text, including the blank
        /// first item, to a space.
        /// </summary>
        private char GetGenderCode(string gender)
        {
            if (gender.Length > 0)
            {
                switch (gender)
                {
                    case "Male":
                        return 'M';
                    case "Female":
                        return 'F';
                    default:
                        return ' ';
                }
            }
            else
                return ' ';
        }

        /// <summary>
        /// The cases must match the marital-status combo items exactly; the blank item and any
        /// unmatched text fall through to a space. Note the non-obvious codes: "Domestic Partner
        /// (Unmarried)" maps to 'C' and "Separated" maps to 'P'.
        /// </summary>
        private char GetMaritalStatusCode(string maritalStatus)
        {
            if (maritalStatus.Length > 0)
            {
                switch (maritalStatus)
                {
                    case "Single":
                        return 'S';
                    case "Domestic Partner (Unmarried)":
                        return 'C';
                    case "Divorced":
                        return 'D';
                    case "Married":
                        return 'M';
                    case "Separated":
                        return 'P';
                    case "Widowed":
                        return 'W';
                }
            }

            return ' ';
        }

        /// <summary>
        /// All three name boxes rebuild the sort list on every keystroke, so the candidates always
        /// reflect the current name.
        /// </summary>
        private void txtFirst_TextChanged(object sender, EventArgs e)
        {
            PopulateSortNames(txtFirst.Text, txtMiddle.Text, txtLast.Text);
        }

        private void txtMiddle_TextChanged(object sender, EventArgs e)
        {
            PopulateSortNames(txtFirst.Text, txtMiddle.Text, txtLast.Text);
        }

        private void txtLast_TextChanged(object sender, EventArgs e)
        {
            PopulateSortNames(txtFirst.Text, txtMiddle.Text, txtLast.Text);
        }

        /// <summary>
        /// This fires on every selection, including the one SetFields makes, so each pick
        /// overwrites any Individual ID typed by hand.
        /// </summary>
        private void cboSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selected = (string)cboSort.SelectedItem;

            // Builds the ID from the first two letters of the chosen sort name in upper case, a
            // 12-digit timestamp and the employee ID. For "Smith John" and employee 42 that is
            // "SM", then twelve digits, then "42". "HH" is the 24-hour clock hour.
            txtIndividualID.Text = Left(selected.ToUpper(), 2) + DateTime.Now.ToString("yyMMddHHmmss") + employeeID.ToString();
        }

        /// <summary>
        /// Nothing is saved unless validation passes. The form closes only when the create call
        /// reports success; otherwise it stays open with the entered data so the user can try
        /// again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (CheckFields())
            {
                PxeServices.PxeSystem.Profile newProfile = CreateProfileObject();

                // The relationship text, the passed-in profile ID and the user's linking choice go
                // along with the new profile so the plugin call can attach it.
                if (PluginAPI.CreateNewIndividual(newProfile, txtRelationship.Text, profileID, linkToProfile))
                {
                    MessageBox.Show("Individual successfully added to TorveRio.");

                    Close();
                }
                else
                    MessageBox.Show("Failed to successfully add individual to TorveRio.");
            }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpName = new System.Windows.Forms.GroupBox();
            this.txtEmployer = new System.Windows.Forms.TextBox();
            this.lblEmployer = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtSalutation = new System.Windows.Forms.TextBox();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.txtLast = new System.Windows.Forms.TextBox();
            this.lblLast = new System.Windows.Forms.Label();
            this.txtMiddle = new System.Windows.Forms.TextBox();
            this.lblMiddle = new System.Windows.Forms.Label();
            this.txtFirst = new System.Windows.Forms.TextBox();
            this.lblFirst = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.lblDOB = new System.Windows.Forms.Label();
            this.dtpDOB = new System.Windows.Forms.DateTimePicker();
            this.lblSSN = new System.Windows.Forms.Label();
            this.txtSSN = new System.Windows.Forms.TextBox();
            this.lblTaxID = new System.Windows.Forms.Label();
            this.txtTaxID = new System.Windows.Forms.TextBox();
            this.lblGender = new System.Windows.Forms.Label();
            this.cboGender = new System.Windows.Forms.ComboBox();
            this.lblMaritalStatus = new System.Windows.Forms.Label();
            this.cboMaritalStatus = new System.Windows.Forms.ComboBox();
            this.lblLicenseNumber = new System.Windows.Forms.Label();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.grpKey = new System.Windows.Forms.GroupBox();
            this.cboSort = new System.Windows.Forms.ComboBox();
            this.txtIndividualID = new System.Windows.Forms.TextBox();
            this.lblIndividualID = new System.Windows.Forms.Label();
            this.lblSort = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.chkActiveInd = new System.Windows.Forms.CheckBox();
            this.lblEmailDescription = new System.Windows.Forms.Label();
            this.txtEmailDescription = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.chkAllowAutoAdd = new System.Windows.Forms.CheckBox();
            this.lblRelationship = new System.Windows.Forms.Label();
            this.txtRelationship = new System.Windows.Forms.TextBox();
            this.grpName.SuspendLayout();
            this.grpKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpName
            // 
            this.grpName.Controls.Add(this.txtEmployer);
            this.grpName.Controls.Add(this.lblEmployer);
            this.grpName.Controls.Add(this.txtTitle);
            this.grpName.Controls.Add(this.lblTitle);
            this.grpName.Controls.Add(this.txtSalutation);
            this.grpName.Controls.Add(this.lblSalutation);
            this.grpName.Controls.Add(this.txtLast);
            this.grpName.Controls.Add(this.lblLast);
            this.grpName.Controls.Add(this.txtMiddle);
            this.grpName.Controls.Add(this.lblMiddle);
            this.grpName.Controls.Add(this.txtFirst);
            this.grpName.Controls.Add(this.lblFirst);
            this.grpName.Controls.Add(this.txtPrefix);
            this.grpName.Controls.Add(this.lblPrefix);
            this.grpName.Location = new System.Drawing.Point(12, 33);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(541, 100);
            this.grpName.TabIndex = 0;
            this.grpName.TabStop = false;
            this.grpName.Text = "Name";
            // 
            // txtEmployer
            // 
            this.txtEmployer.Location = new System.Drawing.Point(70, 73);
            this.txtEmployer.Name = "txtEmployer";
            this.txtEmployer.Size = new System.Drawing.Size(465, 20);
            this.txtEmployer.TabIndex = 7;
            // 
            // lblEmployer
            // 
            this.lblEmployer.AutoSize = true;
            this.lblEmployer.Location = new System.Drawing.Point(11, 76);
            this.lblEmployer.Name = "lblEmployer";
            this.lblEmployer.Size = new System.Drawing.Size(53, 13);
            this.lblEmployer.TabIndex = 12;
            this.lblEmployer.Text = "Employer:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(310, 46);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(225, 20);
            this.txtTitle.TabIndex = 6;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(272, 49);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 10;
            this.lblTitle.Text = "Title:";
            // 
            // txtSalutation
            // 
            this.txtSalutation.Location = new System.Drawing.Point(70, 46);
            this.txtSalutation.Name = "txtSalutation";
            this.txtSalutation.Size = new System.Drawing.Size(185, 20);
            this.txtSalutation.TabIndex = 5;
            // 
            // lblSalutation
            // 
            this.lblSalutation.AutoSize = true;
            this.lblSalutation.Location = new System.Drawing.Point(7, 49);
            this.lblSalutation.Name = "lblSalutation";
            this.lblSalutation.Size = new System.Drawing.Size(57, 13);
            this.lblSalutation.TabIndex = 8;
            this.lblSalutation.Text = "Salutation:";
            // 
            // txtLast
            // 
            this.txtLast.Location = new System.Drawing.Point(419, 17);
            this.txtLast.Name = "txtLast";
            this.txtLast.Size = new System.Drawing.Size(116, 20);
            this.txtLast.TabIndex = 4;
            this.txtLast.TextChanged += new System.EventHandler(this.txtLast_TextChanged);
            // 
            // lblLast
            // 
            this.lblLast.AutoSize = true;
            this.lblLast.Location = new System.Drawing.Point(383, 20);
            this.lblLast.Name = "lblLast";
            this.lblLast.Size = new System.Drawing.Size(30, 13);
            this.lblLast.TabIndex = 6;
            this.lblLast.Text = "Last:";
            // 
            // txtMiddle
            // 
            this.txtMiddle.Location = new System.Drawing.Point(310, 17);
            this.txtMiddle.Name = "txtMiddle";
            this.txtMiddle.Size = new System.Drawing.Size(67, 20);
            this.txtMiddle.TabIndex = 3;
            this.txtMiddle.TextChanged += new System.EventHandler(this.txtMiddle_TextChanged);
            // 
            // lblMiddle
            // 
            this.lblMiddle.AutoSize = true;
            this.lblMiddle.Location = new System.Drawing.Point(261, 20);
            this.lblMiddle.Name = "lblMiddle";
            this.lblMiddle.Size = new System.Drawing.Size(41, 13);
            this.lblMiddle.TabIndex = 4;
            this.lblMiddle.Text = "Middle:";
            // 
            // txtFirst
            // 
            this.txtFirst.Location = new System.Drawing.Point(155, 17);
            this.txtFirst.Name = "txtFirst";
            this.txtFirst.Size = new System.Drawing.Size(100, 20);
            this.txtFirst.TabIndex = 2;
            this.txtFirst.TextChanged += new System.EventHandler(this.txtFirst_TextChanged);
            // 
            // lblFirst
            // 
            this.lblFirst.AutoSize = true;
            this.lblFirst.Location = new System.Drawing.Point(120, 20);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new System.Drawing.Size(29, 13);
            this.lblFirst.TabIndex = 2;
            this.lblFirst.Text = "First:";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(70, 17);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(32, 20);
            this.txtPrefix.TabIndex = 1;
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(24, 20);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(36, 13);
            this.lblPrefix.TabIndex = 0;
            this.lblPrefix.Text = "Prefix:";
            // 
            // lblDOB
            // 
            this.lblDOB.AutoSize = true;
            this.lblDOB.Location = new System.Drawing.Point(39, 150);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(33, 13);
            this.lblDOB.TabIndex = 1;
            this.lblDOB.Text = "DOB:";
            // 
            // dtpDOB
            // 
            this.dtpDOB.Checked = false;
            this.dtpDOB.Location = new System.Drawing.Point(78, 147);
            this.dtpDOB.Name = "dtpDOB";
            this.dtpDOB.ShowCheckBox = true;
            this.dtpDOB.Size = new System.Drawing.Size(214, 20);
            this.dtpDOB.TabIndex = 10;
            // 
            // lblSSN
            // 
            this.lblSSN.AutoSize = true;
            this.lblSSN.Location = new System.Drawing.Point(298, 150);
            this.lblSSN.Name = "lblSSN";
            this.lblSSN.Size = new System.Drawing.Size(32, 13);
            this.lblSSN.TabIndex = 3;
            this.lblSSN.Text = "SSN:";
            // 
            // txtSSN
            // 
            this.txtSSN.Location = new System.Drawing.Point(336, 147);
            this.txtSSN.Name = "txtSSN";
            this.txtSSN.Size = new System.Drawing.Size(100, 20);
            this.txtSSN.TabIndex = 11;
            // 
            // lblTaxID
            // 
            this.lblTaxID.AutoSize = true;
            this.lblTaxID.Location = new System.Drawing.Point(454, 150);
            this.lblTaxID.Name = "lblTaxID";
            this.lblTaxID.Size = new System.Drawing.Size(42, 13);
            this.lblTaxID.TabIndex = 5;
            this.lblTaxID.Text = "Tax ID:";
            // 
            // txtTaxID
            // 
            this.txtTaxID.Location = new System.Drawing.Point(502, 147);
            this.txtTaxID.Name = "txtTaxID";
            this.txtTaxID.Size = new System.Drawing.Size(100, 20);
            this.txtTaxID.TabIndex = 12;
            // 
            // lblGender
            // 
            this.lblGender.AutoSize = true;
            this.lblGender.Location = new System.Drawing.Point(27, 177);
            this.lblGender.Name = "lblGender";
            this.lblGender.Size = new System.Drawing.Size(45, 13);
            this.lblGender.TabIndex = 7;
            this.lblGender.Text = "Gender:";
            // 
            // cboGender
            // 
            this.cboGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGender.FormattingEnabled = true;
            this.cboGender.Items.AddRange(new object[] {
            "",
            "Male",
            "Female"});
            this.cboGender.Location = new System.Drawing.Point(78, 174);
            this.cboGender.Name = "cboGender";
            this.cboGender.Size = new System.Drawing.Size(108, 21);
            this.cboGender.TabIndex = 14;
            // 
            // lblMaritalStatus
            // 
            this.lblMaritalStatus.AutoSize = true;
            this.lblMaritalStatus.Location = new System.Drawing.Point(192, 177);
            this.lblMaritalStatus.Name = "lblMaritalStatus";
            this.lblMaritalStatus.Size = new System.Drawing.Size(74, 13);
            this.lblMaritalStatus.TabIndex = 9;
            this.lblMaritalStatus.Text = "Marital Status:";
            // 
            // cboMaritalStatus
            // 
            this.cboMaritalStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMaritalStatus.FormattingEnabled = true;
            this.cboMaritalStatus.Items.AddRange(new object[] {
            "",
            "Domestic Partner (Unmarried)",
            "Divorced",
            "Married",
            "Separated",
            "Single",
            "Widowed"});
            this.cboMaritalStatus.Location = new System.Drawing.Point(276, 173);
            this.cboMaritalStatus.Name = "cboMaritalStatus";
            this.cboMaritalStatus.Size = new System.Drawing.Size(142, 21);
            this.cboMaritalStatus.TabIndex = 15;
            // 
            // lblLicenseNumber
            // 
            this.lblLicenseNumber.AutoSize = true;
            this.lblLicenseNumber.Location = new System.Drawing.Point(611, 150);
            this.lblLicenseNumber.Name = "lblLicenseNumber";
            this.lblLicenseNumber.Size = new System.Drawing.Size(57, 13);
            this.lblLicenseNumber.TabIndex = 11;
            this.lblLicenseNumber.Text = "License #:";
            // 
            // txtLicense
            // 
            this.txtLicense.Location = new System.Drawing.Point(674, 147);
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.Size = new System.Drawing.Size(100, 20);
            this.txtLicense.TabIndex = 13;
            // 
            // grpKey
            // 
            this.grpKey.Controls.Add(this.cboSort);
            this.grpKey.Controls.Add(this.txtIndividualID);
            this.grpKey.Controls.Add(this.lblIndividualID);
            this.grpKey.Controls.Add(this.lblSort);
            this.grpKey.Location = new System.Drawing.Point(560, 33);
            this.grpKey.Name = "grpKey";
            this.grpKey.Size = new System.Drawing.Size(220, 100);
            this.grpKey.TabIndex = 1;
            this.grpKey.TabStop = false;
            this.grpKey.Text = "Key";
            // 
            // cboSort
            // 
            this.cboSort.FormattingEnabled = true;
            this.cboSort.Location = new System.Drawing.Point(86, 22);
            this.cboSort.Name = "cboSort";
            this.cboSort.Size = new System.Drawing.Size(128, 21);
            this.cboSort.TabIndex = 8;
            this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
            // 
            // txtIndividualID
            // 
            this.txtIndividualID.Location = new System.Drawing.Point(86, 49);
            this.txtIndividualID.Name = "txtIndividualID";
            this.txtIndividualID.Size = new System.Drawing.Size(128, 20);
            this.txtIndividualID.TabIndex = 9;
            // 
            // lblIndividualID
            // 
            this.lblIndividualID.AutoSize = true;
            this.lblIndividualID.Location = new System.Drawing.Point(11, 52);
            this.lblIndividualID.Name = "lblIndividualID";
            this.lblIndividualID.Size = new System.Drawing.Size(69, 13);
            this.lblIndividualID.TabIndex = 2;
            this.lblIndividualID.Text = "Individual ID:";
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(51, 26);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(29, 13);
            this.lblSort.TabIndex = 0;
            this.lblSort.Text = "Sort:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(706, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(625, 230);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 20;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chkActiveInd
            // 
            this.chkActiveInd.AutoSize = true;
            this.chkActiveInd.Checked = true;
            this.chkActiveInd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveInd.Location = new System.Drawing.Point(646, 12);
            this.chkActiveInd.Name = "chkActiveInd";
            this.chkActiveInd.Size = new System.Drawing.Size(56, 17);
            this.chkActiveInd.TabIndex = 22;
            this.chkActiveInd.Text = "Active";
            this.chkActiveInd.UseVisualStyleBackColor = true;
            // 
            // lblEmailDescription
            // 
            this.lblEmailDescription.AutoSize = true;
            this.lblEmailDescription.Location = new System.Drawing.Point(192, 206);
            this.lblEmailDescription.Name = "lblEmailDescription";
            this.lblEmailDescription.Size = new System.Drawing.Size(91, 13);
            this.lblEmailDescription.TabIndex = 17;
            this.lblEmailDescription.Text = "Email Description:";
            // 
            // txtEmailDescription
            // 
            this.txtEmailDescription.Location = new System.Drawing.Point(289, 203);
            this.txtEmailDescription.Name = "txtEmailDescription";
            this.txtEmailDescription.Size = new System.Drawing.Size(100, 20);
            this.txtEmailDescription.TabIndex = 18;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(37, 206);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 19;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(78, 203);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(100, 20);
            this.txtEmail.TabIndex = 17;
            // 
            // chkAllowAutoAdd
            // 
            this.chkAllowAutoAdd.AutoSize = true;
            this.chkAllowAutoAdd.Location = new System.Drawing.Point(404, 205);
            this.chkAllowAutoAdd.Name = "chkAllowAutoAdd";
            this.chkAllowAutoAdd.Size = new System.Drawing.Size(98, 17);
            this.chkAllowAutoAdd.TabIndex = 19;
            this.chkAllowAutoAdd.Text = "Allow Auto Add";
            this.chkAllowAutoAdd.UseVisualStyleBackColor = true;
            // 
            // lblRelationship
            // 
            this.lblRelationship.AutoSize = true;
            this.lblRelationship.Location = new System.Drawing.Point(428, 177);
            this.lblRelationship.Name = "lblRelationship";
            this.lblRelationship.Size = new System.Drawing.Size(68, 13);
            this.lblRelationship.TabIndex = 22;
            this.lblRelationship.Text = "Relationship:";
            // 
            // txtRelationship
            // 
            this.txtRelationship.Location = new System.Drawing.Point(502, 173);
            this.txtRelationship.Name = "txtRelationship";
            this.txtRelationship.Size = new System.Drawing.Size(100, 20);
            this.txtRelationship.TabIndex = 16;
            // 
            // AddIndividualProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(793, 265);
            this.Controls.Add(this.txtRelationship);
            this.Controls.Add(this.lblRelationship);
            this.Controls.Add(this.chkAllowAutoAdd);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmailDescription);
            this.Controls.Add(this.lblEmailDescription);
            this.Controls.Add(this.chkActiveInd);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpKey);
            this.Controls.Add(this.txtLicense);
            this.Controls.Add(this.lblLicenseNumber);
            this.Controls.Add(this.cboMaritalStatus);
            this.Controls.Add(this.lblMaritalStatus);
            this.Controls.Add(this.cboGender);
            this.Controls.Add(this.lblGender);
            this.Controls.Add(this.txtTaxID);
            this.Controls.Add(this.lblTaxID);
            this.Controls.Add(this.txtSSN);
            this.Controls.Add(this.lblSSN);
            this.Controls.Add(this.dtpDOB);
            this.Controls.Add(this.lblDOB);
            this.Controls.Add(this.grpName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AddIndividualProfile";
            this.ShowIcon = false;
            this.Text = "Add Individual Profile";
            this.grpName.ResumeLayout(false);
            this.grpName.PerformLayout();
            this.grpKey.ResumeLayout(false);
            this.grpKey.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls; the code above reads their Text, Checked and selection values
        /// directly, so renaming one here means updating those uses.
        /// </summary>
        private GroupBox grpName;
        private Label lblMiddle;
        private TextBox txtFirst;
        private Label lblFirst;
        private TextBox txtPrefix;
        private Label lblPrefix;
        private TextBox txtSalutation;
        private Label lblSalutation;
        private TextBox txtLast;
        private Label lblLast;
        private TextBox txtMiddle;
        private TextBox txtEmployer;
        private Label lblEmployer;
        private TextBox txtTitle;
        private Label lblTitle;
        private Label lblDOB;
        private DateTimePicker dtpDOB;
        private Label lblSSN;
        private TextBox txtSSN;
        private Label lblTaxID;
        private TextBox txtTaxID;
        private Label lblGender;
        private ComboBox cboGender;
        private Label lblMaritalStatus;
        private ComboBox cboMaritalStatus;
        private Label lblLicenseNumber;
        private TextBox txtLicense;
        private GroupBox grpKey;
        private TextBox txtIndividualID;
        private Label lblIndividualID;
        private Label lblSort;
        private Button btnCancel;
        private Button btnAdd;
        private ComboBox cboSort;
        private CheckBox chkActiveInd;
        private Label lblEmailDescription;
        private TextBox txtEmailDescription;
        private Label lblEmail;
        private TextBox txtEmail;
        private CheckBox chkAllowAutoAdd;
        private Label lblRelationship;
        private TextBox txtRelationship;

        /// <summary>
        /// Pre-fills the form from caller-supplied contact data. Setting the name boxes fires their
        /// TextChanged handlers, and the final sort-list rebuild plus selecting index 0 then fires
        /// cboSort_SelectedIndexChanged, which generates an Individual ID.
        /// </summary>
        public void SetFields(string firstName, string middleName, string lastName, string suffix, string title, string company, string email, string emailType, DateTime DOB, char gender, string salutation)
        {
            txtFirst.Text = firstName;
            txtMiddle.Text = middleName;
            // The suffix is joined with a space only when both parts are present, so "Smith" and
            // "Jr." give "Smith Jr.", while an empty last name leaves just "Jr.".
            txtLast.Text = lastName + ((!String.IsNullOrEmpty(lastName) && !String.IsNullOrEmpty(suffix)) ? " " : "") + suffix;
            txtTitle.Text = title;
            txtEmployer.Text = company;
            txtEmail.Text = email;
            txtEmailDescription.Text = emailType;

            // The DOB check box is always turned on here, so the passed date will be saved unless
            // the user clears it.
            dtpDOB.Checked = true;
            dtpDOB.Value = DOB;
            dtpDOB.Update();

            txtSalutation.Text = salutation;

            // The indexes follow the gender combo items "", "Male", "Female", so any character
            // other than 'M' or 'F' selects the blank entry.
            switch (gender)
            {
                case 'M':
                    cboGender.SelectedIndex = 1;
                    break;
                case 'F':
                    cboGender.SelectedIndex = 2;
                    break;
                default:
                    cboGender.SelectedIndex = 0;
                    break;
            }

            if (PopulateSortNames(txtFirst.Text, txtMiddle.Text, txtLast.Text))
            {
                cboSort.SelectedIndex = 0;
            }
        }
    }
}
