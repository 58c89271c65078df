using System.Windows.Forms;

namespace XEOutlook2007
{
    partial class ClientSearchDialog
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
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            this.lblSearch = new Label();
            this.lblEmail = new Label();
            this.cbSearchType = new ComboBox();
            this.textSearch = new TextBox();
            this.btnGo = new Button();
            this.gridResults = new DataGridView();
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
            // lblEmail
            // 
            this.lblEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblEmail.AutoEllipsis = true;
            this.lblEmail.Location = new System.Drawing.Point(70, 7);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(460, 13);
            this.lblEmail.TabIndex = 1;
            // 
            // cbSearchType
            // 
            this.cbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSearchType.FormattingEnabled = true;
            this.cbSearchType.Items.AddRange(new object[] {
            "Clients",
            "Contacts",
            "Individuals",
            "Policy"});
            this.cbSearchType.Location = new System.Drawing.Point(12, 25);
            this.cbSearchType.Name = "cbSearchType";
            this.cbSearchType.Size = new System.Drawing.Size(77, 21);
            this.cbSearchType.TabIndex = 2;
            this.cbSearchType.SelectedIndexChanged += new System.EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // textSearch
            // 
            this.textSearch.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textSearch.Location = new System.Drawing.Point(95, 26);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(399, 20);
            this.textSearch.TabIndex = 3;
            this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
            // 
            // btnGo
            // 
            this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGo.Location = new System.Drawing.Point(500, 25);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(30, 23);
            this.btnGo.TabIndex = 4;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // gridResults
            // 
            this.gridResults.AllowUserToAddRows = false;
            this.gridResults.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.gridResults.AlternatingRowsDefaultCellStyle = alternatingStyle;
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
            this.gridResults.Size = new System.Drawing.Size(518, 250);
            this.gridResults.TabIndex = 5;
            this.gridResults.CellDoubleClick += new DataGridViewCellEventHandler(this.gridResults_CellDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(374, 312);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(455, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // timerSearch
            // 
            this.timerSearch.Interval = 500;
            this.timerSearch.Tick += new System.EventHandler(this.timerSearch_Tick);
            // 
            // ClientSearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(542, 347);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.cbSearchType);
            this.Controls.Add(this.textSearch);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.gridResults);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "ClientSearchDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add to TorveRio";
            this.Shown += new System.EventHandler(this.ClientSearchDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblSearch;
        private Label lblEmail;
        private ComboBox cbSearchType;
        private TextBox textSearch;
        private Button btnGo;
        private DataGridView gridResults;
        private Button btnOK;
        private Button btnCancel;
        private Timer timerSearch;
    }
}
