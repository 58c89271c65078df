/*
 * Shows a Windows Forms dialog that collects a new client's name, sort name, client code, SSN, tax
 * ID, email and profile type and status, then sends them to the plugin API as a Profile. The
 * constructor looks up the employee ID from the API user name, builds the controls, sets length
 * limits and fills the type and status lists; the caller may then prefill the fields through
 * SetFields. Editing the primary name rebuilds the sort-name choices, and picking a choice from
 * the list generates the client code. On Add, CheckFields validates the input and turns the chosen
 * type and status into IDs, which CreateProfileObject then copies into the Profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PxeServices.PxeSystem;

namespace XEOutlook2007
{
    public class AddClientProfile : Form
    {
        /// <summary>
        /// Outlook message the dialog was opened for; when it is not null, SetFieldRestrictions
        /// copies its address into the email box.
        /// </summary>
        public Microsoft.Office.Interop.Outlook.MailItem theEmail;
        /// <summary>
        /// Plugin connection set by the constructor and used for the employee lookup, the type and
        /// status lists, and creating the client.
        /// </summary>
        PXEPluginClient.PXEPluginAPI PluginAPI = null;
        Dictionary<int, int> branchTable = new Dictionary<int, int>();
        Dictionary<int, int> divisionTable = new Dictionary<int, int>();
        Dictionary<int, int> departmentTable = new Dictionary<int, int>();
        /// <summary>
        /// entityID comes from the caller, and employeeID is looked up once in the constructor and
        /// becomes the tail of each generated client code.
        /// </summary>
        private int entityID, employeeID;
        private string userName;
        /// <summary>
        /// These four values are written by CheckFields and read by CreateProfileObject, so they
        /// are only current right after a validation pass.
        /// </summary>
        private int activeInd, allowAutoAdd, profileTypeID, profileStatusID;
        public System.IServiceProvider serviceProvider;

        private System.ComponentModel.IContainer components = null;
        private GroupBox grpName;
        private TextBox txtSecondary;
        private Label lblSecondary;
        private Label lblPrimary;
        private TextBox txtPrimary;
        private TextBox txtCompany;
        private Label lblCompany;
        private TextBox txtTitle;
        private Label lblTitle;
        private TextBox txtSalutation;
        private Label lblSalutation;
        private GroupBox grpKey;
        private Label lblSort;
        private Label lblClientID;
        private TextBox txtClientID;
        private Label lblSince;
        private Label lblSSN;
        private TextBox txtSSN;
        private Label lblTaxID;
        private TextBox txtTaxID;
        private Button btnCancel;
        private Button btnAdd;
        private DateTimePicker dtpSince;
        private ComboBox cboSort;
        private Label lblEmail;
        private TextBox txtEmail;
        private Label lblEmailDescription;
        private TextBox txtEmailDescription;
        private Label lblType;
        private ComboBox cboType;
        private Label lblStatus;
        private ComboBox cboStatus;
        private CheckBox chkAllowAutoAdd;
        private CheckBox chkActiveInd;

        public AddClientProfile(PXEPluginClient.PXEPluginAPI Connection, int theEntityID, Microsoft.Office.Interop.Outlook.MailItem email)
        {
            PluginAPI = Connection;
            // Keeps the part after the first backslash, so a user name of "DOMAIN\jdoe" gives
            // "jdoe" for the employee lookup.
            userName = PluginAPI.UserName.Split('\\')[1];

            entityID = theEntityID;
            employeeID = PluginAPI.GetEmployeeID(userName);
            // theEmail must be set before SetFieldRestrictions runs, because that method reads it
            // to prefill the email box.
            theEmail = email;
            // The controls have to exist before the next two calls, since both of them write to
            // the controls.
            InitializeComponent();
            SetFieldRestrictions();
            PopulateComboBoxes();
        }

        /// <summary>
        /// Setting txtPrimary.Text already fires TextChanged and rebuilds the sort list, and this
        /// method then calls PopulateSortNames again to learn whether the name was empty. The email
        /// passed here replaces any address taken from the mail item.
        /// </summary>
        public void SetFields(string name, string suffix, string title, string company, string email, string emailType, string salutation)
        {
            txtPrimary.Text = name;
            txtSecondary.Text = suffix;
            txtTitle.Text = title;
            txtCompany.Text = company;
            txtEmail.Text = email;
            txtEmailDescription.Text = emailType;
            txtSalutation.Text = salutation;

            // Selecting index 0 fires cboSort_SelectedIndexChanged, which fills in a client code
            // for the first sort name.
            if (PopulateSortNames(txtPrimary.Text)) cboSort.SelectedIndex = 0;
            // Picks the first type and status loaded by PopulateComboBoxes.
            cboType.SelectedIndex = 0;
            cboStatus.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ThisAddIn.TraceWrite();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Rebuilds the sort-name choices from the words of the name, split on single spaces, and
        /// cuts each one to 20 characters to match cboSort.MaxLength. It returns false and leaves
        /// the list empty when the name is empty.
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
                    // For "John Smith" this adds "John Smith", "John", "Smith" and "Smith John",
                    // and then "J Smith" and "Smith J".
                    case 2:
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[1] + " " + nameArray[0], 20));
                        // The initial-based forms are added only when the first word has at least
                        // two characters.
                        if (!(nameArray[0].Length < 2))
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
                        if (!(nameArray[0].Length < 2))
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
                    // Names of four or more words use only the first four words, so anything after
                    // the fourth word is dropped.
                    default:
                        cboSort.Items.Add(Left(nameArray[0] + " " + nameArray[1] + " " + nameArray[2] + " " + nameArray[3], 20));
                        cboSort.Items.Add(Left(nameArray[3] + " " + nameArray[0] + " " + nameArray[1] + " " + nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[0], 20));
                        cboSort.Items.Add(Left(nameArray[1], 20));
                        cboSort.Items.Add(Left(nameArray[2], 20));
                        cboSort.Items.Add(Left(nameArray[3], 20));
                        if (!(nameArray[0].Length < 2))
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
            return false;
        }

        /// <summary>
        /// Returns false after showing a message when a check fails. The type and status lookups
        /// below still run when validation fails, and each one fetches a fresh list from the API.
        /// </summary>
        private bool CheckFields()
        {
            bool pass = true;

            if (chkActiveInd.Checked) activeInd = 1;
            else activeInd = 0;
            if (chkAllowAutoAdd.Checked) allowAutoAdd = 1;
            else allowAutoAdd = 0;

            // PX-8148 tfs 185 remove
            txtSSN.Text = txtSSN.Text.Replace("-", string.Empty);
            // The cleaned values are written back into the text boxes, so "123-45-6789" turns into
            // "123456789" on screen and in the Profile.
            txtTaxID.Text = txtTaxID.Text.Replace("-", string.Empty);

            // The first three checks are chained, so only the first missing field is reported, and
            // the SSN and tax ID are checked only after all three are present.
            if (txtPrimary.Text.Length == 0)
            {
                MessageBox.Show("Please enter a primary name.");
                pass = false;
            }
            else if (cboSort.Text.Length == 0)
            {
                MessageBox.Show("Please select a sort name.");
                pass = false;
            }
            else if (txtClientID.Text.Length == 0)
            {
                MessageBox.Show("Please enter a Client ID.");
                pass = false;
            }
            else
            {
                double number;
                if (txtSSN.Text.Length > 0)
                {
                    // Requires exactly 9 digits after dash removal.
                    if (!double.TryParse(txtSSN.Text, System.Globalization.NumberStyles.None, null, out number) || txtSSN.Text.Length != 9)
                    {
                        MessageBox.Show("Invalid SSN");
                        pass = false;
                    }
                }
                if (txtTaxID.Text.Length > 0)
                {
                    // NumberStyles.None accepts digits only, with no sign, spaces or decimal
                    // point, so together with the length test the value must be exactly nine
                    // digits.
                    if (!double.TryParse(txtTaxID.Text, System.Globalization.NumberStyles.None, null, out number) || txtTaxID.Text.Length != 9)
                    {
                        MessageBox.Show("Invalid Tax ID");
                        pass = false;
                    }
                }
            }
            // With no type chosen, the type defaults to "Unknown" of class "C". If no entry
            // matches, profileTypeID keeps its previous value, which is 0 on the first call.
            if (cboType.Text.Length == 0)
            {
                ProfileTypeList profileTypes = PluginAPI.GetProfileTypeList();
                ProfileType unknown = profileTypes.FirstOrDefault(x => x.Description == "Unknown" && x.ClassType == "C");
                if (unknown != null)
                {
                    cboType.Text = unknown.Description;
                    profileTypeID = unknown.ID;
                }
            }
            else
            {
                ProfileTypeList profileTypes = PluginAPI.GetProfileTypeList();
                ProfileType theType = profileTypes.FirstOrDefault(x => x.Description == cboType.Text && x.ClassType == "C");
                if (theType != null)
                {
                    profileTypeID = theType.ID;
                }
            }

            // The status is resolved the same way and defaults to "Active"; if nothing matches,
            // profileStatusID is left unchanged.
            if (cboStatus.Text.Length == 0)
            {
                ProfileStatusList profileStatuses = PluginAPI.GetProfileStatusList();
                ProfileStatus active = profileStatuses.FirstOrDefault(x => x.Description == "Active");
                if (active != null)
                {
                    cboStatus.Text = active.Description;
                    profileStatusID = active.ID;
                }
            }
            else
            {
                ProfileStatusList profileStatuses = PluginAPI.GetProfileStatusList();
                ProfileStatus theStatus = profileStatuses.FirstOrDefault(x => x.Description == cboStatus.Text);
                if (theStatus != null)
                {
                    profileStatusID = theStatus.ID;
                }
            }

            return pass;
        }

        /// <summary>
        /// Sets the maximum input length of each text field and fills in the email from the mail
        /// item when one was given.
        /// </summary>
        private void SetFieldRestrictions()
        {
            txtCompany.MaxLength = 60;
            txtTitle.MaxLength = 30;
            txtSalutation.MaxLength = 40;
            txtPrimary.MaxLength = 60;
            txtSecondary.MaxLength = 30;
            txtSSN.MaxLength = 11; //PX-8148 tfs 185 11 allows the user to enter xxx-xx-xxxx
            txtTaxID.MaxLength = 11; //PX-8148 tfs 185 11 allows the user to enter xxx-xx-xxxx
            cboSort.MaxLength = 20;
            txtEmail.MaxLength = 100;
            if (theEmail != null)
            {
                txtEmail.Text = ThisAddIn.GetEmailAddress(theEmail);
            }
            txtEmailDescription.MaxLength = 50;
        }

        /// <summary>
        /// Returns the first length characters of text, or all of text when it is shorter;
        /// Left("Smith John", 2) gives "Sm".
        /// </summary>
        public static string Left(string text, int length)
        {
            if (length == 0 || text.Length == 0) return "";
            if (text.Length > length) return text.Substring(0, length);
            return text;
        }

        private void cboSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            string sortName = (string)cboSort.SelectedItem;
            // The client code is the first two letters of the sort name in upper case, then the
            // time as yyMMddHHmmss, then the employee ID. For sort "Smith John" and employee 42
            // this gives "SM", twelve digits, then "42". HH is the 24-hour clock, so morning and
            // afternoon give different digits.
            txtClientID.Text = Left(sortName.ToUpper(), 2) + DateTime.Now.ToString("yyMMddHHmmss") + employeeID.ToString();
        }

        /// <summary>
        /// The dialog stays open when validation fails or the API reports a failure, so the user
        /// can correct the input and try again.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (CheckFields())
            {
                // CheckFields must run first, because CreateProfileObject reads the IDs and flags
                // that CheckFields sets.
                Profile theClient = CreateProfileObject();
                if (PluginAPI.CreateNewClient(theClient))
                {
                    MessageBox.Show("Client successfully added to TorveRio.");
                    this.Close();
                }
                else MessageBox.Show("Failed to successfully add client to TorveRio.");
            }
        }

        /// <summary>
        /// Copies the form into a new Profile, putting the primary name in FName and the secondary
        /// name in LName.
        /// </summary>
        Profile CreateProfileObject()
        {
            Profile retVal = new Profile();
            retVal.EntityID = entityID;
            retVal.ProfileStatusID = profileStatusID;
            retVal.ProfileTypeID = profileTypeID;
            retVal.ActiveInd = activeInd;
            retVal.Code = txtClientID.Text;
            retVal.FName = txtPrimary.Text;
            retVal.LName = txtSecondary.Text;
            retVal.Salutation = txtSalutation.Text;
            retVal.CompanyName = txtCompany.Text;
            retVal.SortName = cboSort.Text;
            retVal.Title = txtTitle.Text;
            retVal.TaxID = txtTaxID.Text;
            retVal.SSN = txtSSN.Text;
            // When the date box is unchecked, DOB is set to the DateTimePicker minimum instead of
            // a chosen date.
            if (dtpSince.Checked) retVal.DOB = dtpSince.Value.Date; else retVal.DOB = DateTimePicker.MinimumDateTime;
            retVal.Email = txtEmail.Text;
            retVal.EmailDescription = txtEmailDescription.Text;
            retVal.AllowAutoAdd = allowAutoAdd;

            return retVal;
        }

        /// <summary>
        /// Statuses are listed in full, but types are limited to ClassType "C", which is the same
        /// filter CheckFields uses to map the text back to an ID.
        /// </summary>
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
            foreach (ProfileType type in profileTypes.Where(x => x.ClassType == "C"))
            {
                cboType.Items.Add(type.Description);
            }
        }

        /// <summary>
        /// Rebuilds the choices on every change but selects nothing, so the client code is not
        /// regenerated until a sort name is picked.
        /// </summary>
        private void txtPrimary_TextChanged(object sender, EventArgs e)
        {
            PopulateSortNames(txtPrimary.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. Type and status are drop-down lists, so only
        /// listed text can be chosen, while the sort box also accepts typed text. The date picker
        /// starts unchecked, Active starts checked, and Esc triggers btnCancel through
        /// CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpName = new System.Windows.Forms.GroupBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtSalutation = new System.Windows.Forms.TextBox();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.txtSecondary = new System.Windows.Forms.TextBox();
            this.lblSecondary = new System.Windows.Forms.Label();
            this.lblPrimary = new System.Windows.Forms.Label();
            this.txtPrimary = new System.Windows.Forms.TextBox();
            this.grpKey = new System.Windows.Forms.GroupBox();
            this.cboSort = new System.Windows.Forms.ComboBox();
            this.lblClientID = new System.Windows.Forms.Label();
            this.txtClientID = new System.Windows.Forms.TextBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.lblSince = new System.Windows.Forms.Label();
            this.lblSSN = new System.Windows.Forms.Label();
            this.txtSSN = new System.Windows.Forms.TextBox();
            this.lblTaxID = new System.Windows.Forms.Label();
            this.txtTaxID = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dtpSince = new System.Windows.Forms.DateTimePicker();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmailDescription = new System.Windows.Forms.Label();
            this.txtEmailDescription = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.chkAllowAutoAdd = new System.Windows.Forms.CheckBox();
            this.chkActiveInd = new System.Windows.Forms.CheckBox();
            this.grpName.SuspendLayout();
            this.grpKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpName
            // 
            this.grpName.Controls.Add(this.txtCompany);
            this.grpName.Controls.Add(this.lblCompany);
            this.grpName.Controls.Add(this.txtTitle);
            this.grpName.Controls.Add(this.lblTitle);
            this.grpName.Controls.Add(this.txtSalutation);
            this.grpName.Controls.Add(this.lblSalutation);
            this.grpName.Controls.Add(this.txtSecondary);
            this.grpName.Controls.Add(this.lblSecondary);
            this.grpName.Controls.Add(this.lblPrimary);
            this.grpName.Controls.Add(this.txtPrimary);
            this.grpName.Location = new System.Drawing.Point(12, 40);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(504, 107);
            this.grpName.TabIndex = 0;
            this.grpName.TabStop = false;
            this.grpName.Text = "Name";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(70, 77);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(428, 20);
            this.txtCompany.TabIndex = 4;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(10, 80);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(54, 13);
            this.lblCompany.TabIndex = 8;
            this.lblCompany.Text = "Company:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(310, 44);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(188, 20);
            this.txtTitle.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(274, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Title:";
            // 
            // txtSalutation
            // 
            this.txtSalutation.Location = new System.Drawing.Point(70, 48);
            this.txtSalutation.Name = "txtSalutation";
            this.txtSalutation.Size = new System.Drawing.Size(167, 20);
            this.txtSalutation.TabIndex = 2;
            // 
            // lblSalutation
            // 
            this.lblSalutation.AutoSize = true;
            this.lblSalutation.Location = new System.Drawing.Point(7, 51);
            this.lblSalutation.Name = "lblSalutation";
            this.lblSalutation.Size = new System.Drawing.Size(57, 13);
            this.lblSalutation.TabIndex = 4;
            this.lblSalutation.Text = "Salutation:";
            // 
            // txtSecondary
            // 
            this.txtSecondary.Location = new System.Drawing.Point(310, 17);
            this.txtSecondary.Name = "txtSecondary";
            this.txtSecondary.Size = new System.Drawing.Size(188, 20);
            this.txtSecondary.TabIndex = 1;
            // 
            // lblSecondary
            // 
            this.lblSecondary.AutoSize = true;
            this.lblSecondary.Location = new System.Drawing.Point(243, 20);
            this.lblSecondary.Name = "lblSecondary";
            this.lblSecondary.Size = new System.Drawing.Size(61, 13);
            this.lblSecondary.TabIndex = 2;
            this.lblSecondary.Text = "Secondary:";
            // 
            // lblPrimary
            // 
            this.lblPrimary.AutoSize = true;
            this.lblPrimary.Location = new System.Drawing.Point(17, 20);
            this.lblPrimary.Name = "lblPrimary";
            this.lblPrimary.Size = new System.Drawing.Size(44, 13);
            this.lblPrimary.TabIndex = 1;
            this.lblPrimary.Text = "Primary:";
            // 
            // txtPrimary
            // 
            this.txtPrimary.Location = new System.Drawing.Point(70, 17);
            this.txtPrimary.Name = "txtPrimary";
            this.txtPrimary.Size = new System.Drawing.Size(164, 20);
            this.txtPrimary.TabIndex = 0;
            this.txtPrimary.TextChanged += new System.EventHandler(this.txtPrimary_TextChanged);
            // 
            // grpKey
            // 
            this.grpKey.Controls.Add(this.cboSort);
            this.grpKey.Controls.Add(this.lblClientID);
            this.grpKey.Controls.Add(this.txtClientID);
            this.grpKey.Controls.Add(this.lblSort);
            this.grpKey.Location = new System.Drawing.Point(522, 40);
            this.grpKey.Name = "grpKey";
            this.grpKey.Size = new System.Drawing.Size(168, 107);
            this.grpKey.TabIndex = 1;
            this.grpKey.TabStop = false;
            this.grpKey.Text = "Key";
            // 
            // cboSort
            // 
            this.cboSort.FormattingEnabled = true;
            this.cboSort.Location = new System.Drawing.Point(62, 11);
            this.cboSort.Name = "cboSort";
            this.cboSort.Size = new System.Drawing.Size(100, 21);
            this.cboSort.TabIndex = 5;
            this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
            // 
            // lblClientID
            // 
            this.lblClientID.AutoSize = true;
            this.lblClientID.Location = new System.Drawing.Point(6, 43);
            this.lblClientID.Name = "lblClientID";
            this.lblClientID.Size = new System.Drawing.Size(50, 13);
            this.lblClientID.TabIndex = 3;
            this.lblClientID.Text = "Client ID:";
            // 
            // txtClientID
            // 
            this.txtClientID.Location = new System.Drawing.Point(62, 40);
            this.txtClientID.Name = "txtClientID";
            this.txtClientID.Size = new System.Drawing.Size(100, 20);
            this.txtClientID.TabIndex = 6;
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(27, 16);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(29, 13);
            this.lblSort.TabIndex = 1;
            this.lblSort.Text = "Sort:";
            // 
            // lblSince
            // 
            this.lblSince.AutoSize = true;
            this.lblSince.Location = new System.Drawing.Point(66, 157);
            this.lblSince.Name = "lblSince";
            this.lblSince.Size = new System.Drawing.Size(37, 13);
            this.lblSince.TabIndex = 2;
            this.lblSince.Text = "Since:";
            // 
            // lblSSN
            // 
            this.lblSSN.AutoSize = true;
            this.lblSSN.Location = new System.Drawing.Point(315, 157);
            this.lblSSN.Name = "lblSSN";
            this.lblSSN.Size = new System.Drawing.Size(32, 13);
            this.lblSSN.TabIndex = 4;
            this.lblSSN.Text = "SSN:";
            // 
            // txtSSN
            // 
            this.txtSSN.Location = new System.Drawing.Point(353, 153);
            this.txtSSN.Name = "txtSSN";
            this.txtSSN.Size = new System.Drawing.Size(100, 20);
            this.txtSSN.TabIndex = 8;
            // 
            // lblTaxID
            // 
            this.lblTaxID.AutoSize = true;
            this.lblTaxID.Location = new System.Drawing.Point(459, 156);
            this.lblTaxID.Name = "lblTaxID";
            this.lblTaxID.Size = new System.Drawing.Size(42, 13);
            this.lblTaxID.TabIndex = 6;
            this.lblTaxID.Text = "Tax ID:";
            // 
            // txtTaxID
            // 
            this.txtTaxID.Location = new System.Drawing.Point(507, 153);
            this.txtTaxID.Name = "txtTaxID";
            this.txtTaxID.Size = new System.Drawing.Size(100, 20);
            this.txtTaxID.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(616, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(532, 246);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 22);
            this.btnAdd.TabIndex = 15;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dtpSince
            // 
            this.dtpSince.Checked = false;
            this.dtpSince.Location = new System.Drawing.Point(109, 153);
            this.dtpSince.Name = "dtpSince";
            this.dtpSince.ShowCheckBox = true;
            this.dtpSince.Size = new System.Drawing.Size(200, 20);
            this.dtpSince.TabIndex = 7;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(68, 186);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 11;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(109, 183);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(137, 20);
            this.txtEmail.TabIndex = 10;
            // 
            // lblEmailDescription
            // 
            this.lblEmailDescription.AutoSize = true;
            this.lblEmailDescription.Location = new System.Drawing.Point(12, 213);
            this.lblEmailDescription.Name = "lblEmailDescription";
            this.lblEmailDescription.Size = new System.Drawing.Size(91, 13);
            this.lblEmailDescription.TabIndex = 13;
            this.lblEmailDescription.Text = "Email Description:";
            // 
            // txtEmailDescription
            // 
            this.txtEmailDescription.Location = new System.Drawing.Point(109, 210);
            this.txtEmailDescription.Name = "txtEmailDescription";
            this.txtEmailDescription.Size = new System.Drawing.Size(137, 20);
            this.txtEmailDescription.TabIndex = 13;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(252, 186);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 15;
            this.lblType.Text = "Type:";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(289, 183);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(121, 21);
            this.cboType.TabIndex = 11;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(416, 186);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 17;
            this.lblStatus.Text = "Status:";
            // 
            // cboStatus
            // 
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Location = new System.Drawing.Point(457, 183);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(121, 21);
            this.cboStatus.TabIndex = 12;
            // 
            // chkAllowAutoAdd
            // 
            this.chkAllowAutoAdd.AutoSize = true;
            this.chkAllowAutoAdd.Location = new System.Drawing.Point(258, 213);
            this.chkAllowAutoAdd.Name = "chkAllowAutoAdd";
            this.chkAllowAutoAdd.Size = new System.Drawing.Size(98, 17);
            this.chkAllowAutoAdd.TabIndex = 14;
            this.chkAllowAutoAdd.Text = "Allow Auto Add";
            this.chkAllowAutoAdd.UseVisualStyleBackColor = true;
            // 
            // chkActiveInd
            // 
            this.chkActiveInd.AutoSize = true;
            this.chkActiveInd.Checked = true;
            this.chkActiveInd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveInd.Location = new System.Drawing.Point(584, 17);
            this.chkActiveInd.Name = "chkActiveInd";
            this.chkActiveInd.Size = new System.Drawing.Size(56, 17);
            this.chkActiveInd.TabIndex = 17;
            this.chkActiveInd.Text = "Active";
            this.chkActiveInd.UseVisualStyleBackColor = true;
            // 
            // AddClientProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(702, 278);
            this.Controls.Add(this.chkActiveInd);
            this.Controls.Add(this.chkAllowAutoAdd);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.txtEmailDescription);
            this.Controls.Add(this.lblEmailDescription);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.dtpSince);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtTaxID);
            this.Controls.Add(this.lblTaxID);
            this.Controls.Add(this.txtSSN);
            this.Controls.Add(this.lblSSN);
            this.Controls.Add(this.lblSince);
            this.Controls.Add(this.grpKey);
            this.Controls.Add(this.grpName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AddClientProfile";
            this.ShowIcon = false;
            this.Text = "Add Client Profile";
            this.grpName.ResumeLayout(false);
            this.grpName.PerformLayout();
            this.grpKey.ResumeLayout(false);
            this.grpKey.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
