namespace XEOutlook2007
{
    partial class AddContactProfile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtSalutation = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.grpKey = new System.Windows.Forms.GroupBox();
            this.cboSort = new System.Windows.Forms.ComboBox();
            this.txtContactID = new System.Windows.Forms.TextBox();
            this.lblContactID = new System.Windows.Forms.Label();
            this.lblSort = new System.Windows.Forms.Label();
            this.lblSince = new System.Windows.Forms.Label();
            this.lblSSN = new System.Windows.Forms.Label();
            this.txtSSN = new System.Windows.Forms.TextBox();
            this.lblTaxID = new System.Windows.Forms.Label();
            this.txtTaxID = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.dtpSince = new System.Windows.Forms.DateTimePicker();
            this.chkActiveInd = new System.Windows.Forms.CheckBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.lblEmailDescription = new System.Windows.Forms.Label();
            this.txtEmailDescription = new System.Windows.Forms.TextBox();
            this.chkAllowAutoAdd = new System.Windows.Forms.CheckBox();
            this.grpName.SuspendLayout();
            this.grpKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpName
            // 
            this.grpName.Controls.Add(this.txtTitle);
            this.grpName.Controls.Add(this.lblTitle);
            this.grpName.Controls.Add(this.txtCompany);
            this.grpName.Controls.Add(this.txtSalutation);
            this.grpName.Controls.Add(this.txtName);
            this.grpName.Controls.Add(this.lblCompany);
            this.grpName.Controls.Add(this.lblSalutation);
            this.grpName.Controls.Add(this.lblName);
            this.grpName.Location = new System.Drawing.Point(12, 31);
            this.grpName.Name = "grpName";
            this.grpName.Size = new System.Drawing.Size(469, 105);
            this.grpName.TabIndex = 0;
            this.grpName.TabStop = false;
            this.grpName.Text = "Name";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(302, 45);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(161, 20);
            this.txtTitle.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(266, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Title:";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(69, 71);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(394, 20);
            this.txtCompany.TabIndex = 3;
            // 
            // txtSalutation
            // 
            this.txtSalutation.Location = new System.Drawing.Point(69, 45);
            this.txtSalutation.Name = "txtSalutation";
            this.txtSalutation.Size = new System.Drawing.Size(190, 20);
            this.txtSalutation.TabIndex = 1;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(69, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(394, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(9, 74);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(54, 13);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "Company:";
            // 
            // lblSalutation
            // 
            this.lblSalutation.AutoSize = true;
            this.lblSalutation.Location = new System.Drawing.Point(6, 48);
            this.lblSalutation.Name = "lblSalutation";
            this.lblSalutation.Size = new System.Drawing.Size(57, 13);
            this.lblSalutation.TabIndex = 1;
            this.lblSalutation.Text = "Salutation:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(25, 22);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // grpKey
            // 
            this.grpKey.Controls.Add(this.cboSort);
            this.grpKey.Controls.Add(this.txtContactID);
            this.grpKey.Controls.Add(this.lblContactID);
            this.grpKey.Controls.Add(this.lblSort);
            this.grpKey.Location = new System.Drawing.Point(488, 31);
            this.grpKey.Name = "grpKey";
            this.grpKey.Size = new System.Drawing.Size(183, 105);
            this.grpKey.TabIndex = 1;
            this.grpKey.TabStop = false;
            this.grpKey.Text = "Key";
            // 
            // cboSort
            // 
            this.cboSort.FormattingEnabled = true;
            this.cboSort.Location = new System.Drawing.Point(77, 16);
            this.cboSort.Name = "cboSort";
            this.cboSort.Size = new System.Drawing.Size(100, 21);
            this.cboSort.TabIndex = 4;
            this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
            // 
            // txtContactID
            // 
            this.txtContactID.Location = new System.Drawing.Point(77, 43);
            this.txtContactID.Name = "txtContactID";
            this.txtContactID.Size = new System.Drawing.Size(100, 20);
            this.txtContactID.TabIndex = 5;
            // 
            // lblContactID
            // 
            this.lblContactID.AutoSize = true;
            this.lblContactID.Location = new System.Drawing.Point(10, 47);
            this.lblContactID.Name = "lblContactID";
            this.lblContactID.Size = new System.Drawing.Size(61, 13);
            this.lblContactID.TabIndex = 2;
            this.lblContactID.Text = "Contact ID:";
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(42, 19);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(29, 13);
            this.lblSort.TabIndex = 0;
            this.lblSort.Text = "Sort:";
            // 
            // lblSince
            // 
            this.lblSince.AutoSize = true;
            this.lblSince.Location = new System.Drawing.Point(66, 145);
            this.lblSince.Name = "lblSince";
            this.lblSince.Size = new System.Drawing.Size(37, 13);
            this.lblSince.TabIndex = 2;
            this.lblSince.Text = "Since:";
            // 
            // lblSSN
            // 
            this.lblSSN.AutoSize = true;
            this.lblSSN.Location = new System.Drawing.Point(314, 146);
            this.lblSSN.Name = "lblSSN";
            this.lblSSN.Size = new System.Drawing.Size(32, 13);
            this.lblSSN.TabIndex = 4;
            this.lblSSN.Text = "SSN:";
            // 
            // txtSSN
            // 
            this.txtSSN.Location = new System.Drawing.Point(352, 143);
            this.txtSSN.Name = "txtSSN";
            this.txtSSN.Size = new System.Drawing.Size(83, 20);
            this.txtSSN.TabIndex = 7;
            // 
            // lblTaxID
            // 
            this.lblTaxID.AutoSize = true;
            this.lblTaxID.Location = new System.Drawing.Point(441, 145);
            this.lblTaxID.Name = "lblTaxID";
            this.lblTaxID.Size = new System.Drawing.Size(42, 13);
            this.lblTaxID.TabIndex = 6;
            this.lblTaxID.Text = "Tax ID:";
            // 
            // txtTaxID
            // 
            this.txtTaxID.Location = new System.Drawing.Point(489, 142);
            this.txtTaxID.Name = "txtTaxID";
            this.txtTaxID.Size = new System.Drawing.Size(75, 20);
            this.txtTaxID.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(597, 219);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(516, 219);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 14;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dtpSince
            // 
            this.dtpSince.Checked = false;
            this.dtpSince.Location = new System.Drawing.Point(109, 143);
            this.dtpSince.Name = "dtpSince";
            this.dtpSince.ShowCheckBox = true;
            this.dtpSince.Size = new System.Drawing.Size(201, 20);
            this.dtpSince.TabIndex = 6;
            // 
            // chkActiveInd
            // 
            this.chkActiveInd.AutoSize = true;
            this.chkActiveInd.Checked = true;
            this.chkActiveInd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveInd.Location = new System.Drawing.Point(565, 8);
            this.chkActiveInd.Name = "chkActiveInd";
            this.chkActiveInd.Size = new System.Drawing.Size(56, 17);
            this.chkActiveInd.TabIndex = 16;
            this.chkActiveInd.Text = "Active";
            this.chkActiveInd.UseVisualStyleBackColor = true;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(68, 175);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 12;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(109, 172);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(140, 20);
            this.txtEmail.TabIndex = 9;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(255, 174);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 14;
            this.lblType.Text = "Type:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(419, 175);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 16;
            this.lblStatus.Text = "Status:";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(292, 172);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(121, 21);
            this.cboType.TabIndex = 10;
            // 
            // cboStatus
            // 
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Location = new System.Drawing.Point(465, 171);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(121, 21);
            this.cboStatus.TabIndex = 11;
            // 
            // lblEmailDescription
            // 
            this.lblEmailDescription.AutoSize = true;
            this.lblEmailDescription.Location = new System.Drawing.Point(12, 200);
            this.lblEmailDescription.Name = "lblEmailDescription";
            this.lblEmailDescription.Size = new System.Drawing.Size(91, 13);
            this.lblEmailDescription.TabIndex = 20;
            this.lblEmailDescription.Text = "Email Description:";
            // 
            // txtEmailDescription
            // 
            this.txtEmailDescription.Location = new System.Drawing.Point(109, 197);
            this.txtEmailDescription.Name = "txtEmailDescription";
            this.txtEmailDescription.Size = new System.Drawing.Size(140, 20);
            this.txtEmailDescription.TabIndex = 12;
            // 
            // chkAllowAutoAdd
            // 
            this.chkAllowAutoAdd.AutoSize = true;
            this.chkAllowAutoAdd.Location = new System.Drawing.Point(258, 199);
            this.chkAllowAutoAdd.Name = "chkAllowAutoAdd";
            this.chkAllowAutoAdd.Size = new System.Drawing.Size(98, 17);
            this.chkAllowAutoAdd.TabIndex = 13;
            this.chkAllowAutoAdd.Text = "Allow Auto-Add";
            this.chkAllowAutoAdd.UseVisualStyleBackColor = true;
            // 
            // AddContactProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 254);
            this.Controls.Add(this.chkAllowAutoAdd);
            this.Controls.Add(this.txtEmailDescription);
            this.Controls.Add(this.lblEmailDescription);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.chkActiveInd);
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
            this.Name = "AddContactProfile";
            this.ShowIcon = false;
            this.Text = "Add Contact Profile";
            this.grpName.ResumeLayout(false);
            this.grpName.PerformLayout();
            this.grpKey.ResumeLayout(false);
            this.grpKey.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpName;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.TextBox txtSalutation;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblSalutation;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox grpKey;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.TextBox txtContactID;
        private System.Windows.Forms.Label lblContactID;
        private System.Windows.Forms.Label lblSince;
        private System.Windows.Forms.Label lblSSN;
        private System.Windows.Forms.TextBox txtSSN;
        private System.Windows.Forms.Label lblTaxID;
        private System.Windows.Forms.TextBox txtTaxID;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DateTimePicker dtpSince;
        private System.Windows.Forms.ComboBox cboSort;
        private System.Windows.Forms.CheckBox chkActiveInd;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Label lblEmailDescription;
        private System.Windows.Forms.TextBox txtEmailDescription;
        private System.Windows.Forms.CheckBox chkAllowAutoAdd;
    }
}
