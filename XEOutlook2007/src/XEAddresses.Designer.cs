using System.Windows.Forms;

namespace XEOutlook2007
{
    partial class XEAddresses
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSearch = new Label();
            this.cbSearchType = new ComboBox();
            this.textSearch = new TextBox();
            this.btnGo = new Button();
            this.gridResults = new DataGridView();
            this.lblEmails = new Label();
            this.lstEmails = new ListBox();
            this.btnTo = new Button();
            this.txtTo = new TextBox();
            this.btnCc = new Button();
            this.txtCc = new TextBox();
            this.btnBcc = new Button();
            this.txtBcc = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.timerSearch = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearch.Location = new System.Drawing.Point(12, 7);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(49, 13);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Search:";
            // 
            // cbSearchType
            // 
            this.cbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSearchType.FormattingEnabled = true;
            this.cbSearchType.Items.AddRange(new object[] {
            "Clients",
            "Contacts",
            "Individuals"});
            this.cbSearchType.Location = new System.Drawing.Point(12, 25);
            this.cbSearchType.Name = "cbSearchType";
            this.cbSearchType.Size = new System.Drawing.Size(77, 21);
            this.cbSearchType.TabIndex = 1;
            this.cbSearchType.SelectedIndexChanged += new System.EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // textSearch
            // 
            this.textSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textSearch.Location = new System.Drawing.Point(95, 26);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(399, 20);
            this.textSearch.TabIndex = 2;
            this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
            // 
            // btnGo
            // 
            this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGo.Location = new System.Drawing.Point(500, 25);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(30, 23);
            this.btnGo.TabIndex = 3;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // gridResults
            // 
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            this.gridResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResults.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridResults.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.gridResults.Location = new System.Drawing.Point(12, 54);
            this.gridResults.MultiSelect = false;
            this.gridResults.Name = "gridResults";
            this.gridResults.ReadOnly = true;
            this.gridResults.RowHeadersVisible = false;
            this.gridResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridResults.Size = new System.Drawing.Size(518, 160);
            this.gridResults.TabIndex = 4;
            this.gridResults.SelectionChanged += new System.EventHandler(this.gridResults_SelectionChanged);
            // 
            // lblEmails
            // 
            this.lblEmails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblEmails.AutoSize = true;
            this.lblEmails.Location = new System.Drawing.Point(12, 222);
            this.lblEmails.Name = "lblEmails";
            this.lblEmails.Size = new System.Drawing.Size(91, 13);
            this.lblEmails.TabIndex = 5;
            this.lblEmails.Text = "E-mail addresses:";
            // 
            // lstEmails
            // 
            this.lstEmails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstEmails.FormattingEnabled = true;
            this.lstEmails.IntegralHeight = false;
            this.lstEmails.Location = new System.Drawing.Point(12, 238);
            this.lstEmails.Name = "lstEmails";
            this.lstEmails.SelectionMode = SelectionMode.MultiExtended;
            this.lstEmails.Size = new System.Drawing.Size(518, 90);
            this.lstEmails.TabIndex = 6;
            this.lstEmails.DoubleClick += new System.EventHandler(this.lstEmails_DoubleClick);
            // 
            // btnTo
            // 
            this.btnTo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnTo.Location = new System.Drawing.Point(12, 336);
            this.btnTo.Name = "btnTo";
            this.btnTo.Size = new System.Drawing.Size(60, 23);
            this.btnTo.TabIndex = 7;
            this.btnTo.Text = "To ->";
            this.btnTo.UseVisualStyleBackColor = true;
            this.btnTo.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // txtTo
            // 
            this.txtTo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTo.Location = new System.Drawing.Point(78, 337);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(452, 20);
            this.txtTo.TabIndex = 8;
            // 
            // btnCc
            // 
            this.btnCc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnCc.Location = new System.Drawing.Point(12, 365);
            this.btnCc.Name = "btnCc";
            this.btnCc.Size = new System.Drawing.Size(60, 23);
            this.btnCc.TabIndex = 9;
            this.btnCc.Text = "Cc ->";
            this.btnCc.UseVisualStyleBackColor = true;
            this.btnCc.Click += new System.EventHandler(this.btnCc_Click);
            // 
            // txtCc
            // 
            this.txtCc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCc.Location = new System.Drawing.Point(78, 366);
            this.txtCc.Name = "txtCc";
            this.txtCc.Size = new System.Drawing.Size(452, 20);
            this.txtCc.TabIndex = 10;
            // 
            // btnBcc
            // 
            this.btnBcc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnBcc.Location = new System.Drawing.Point(12, 394);
            this.btnBcc.Name = "btnBcc";
            this.btnBcc.Size = new System.Drawing.Size(60, 23);
            this.btnBcc.TabIndex = 11;
            this.btnBcc.Text = "Bcc ->";
            this.btnBcc.UseVisualStyleBackColor = true;
            this.btnBcc.Click += new System.EventHandler(this.btnBcc_Click);
            // 
            // txtBcc
            // 
            this.txtBcc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtBcc.Location = new System.Drawing.Point(78, 395);
            this.txtBcc.Name = "txtBcc";
            this.txtBcc.Size = new System.Drawing.Size(452, 20);
            this.txtBcc.TabIndex = 12;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(374, 428);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(455, 428);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timerSearch
            // 
            this.timerSearch.Interval = 500;
            this.timerSearch.Tick += new System.EventHandler(this.timerSearch_Tick);
            // 
            // XEAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(542, 463);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.cbSearchType);
            this.Controls.Add(this.textSearch);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.gridResults);
            this.Controls.Add(this.lblEmails);
            this.Controls.Add(this.lstEmails);
            this.Controls.Add(this.btnTo);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.btnCc);
            this.Controls.Add(this.txtCc);
            this.Controls.Add(this.btnBcc);
            this.Controls.Add(this.txtBcc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "XEAddresses";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TorveRio Addresses";
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblSearch;
        private ComboBox cbSearchType;
        private TextBox textSearch;
        private Button btnGo;
        private DataGridView gridResults;
        private Label lblEmails;
        private ListBox lstEmails;
        private Button btnTo;
        private TextBox txtTo;
        private Button btnCc;
        private TextBox txtCc;
        private Button btnBcc;
        private TextBox txtBcc;
        private Button btnOK;
        private Button btnCancel;
        private Timer timerSearch;
    }
}
