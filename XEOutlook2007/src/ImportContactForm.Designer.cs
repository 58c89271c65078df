namespace XEOutlook2007
{
    partial class ImportContactForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.textSearch = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.addSelected = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.cbSearchType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timerSearch = new System.Windows.Forms.Timer(this.components);
            this.selectAllLabel = new System.Windows.Forms.LinkLabel();
            this.deselectAllLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // textSearch
            // 
            this.textSearch.Location = new System.Drawing.Point(95, 29);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(353, 20);
            this.textSearch.TabIndex = 1;
            this.textSearch.TextChanged += new System.EventHandler(this.textSearch_TextChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(454, 29);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(61, 21);
            this.buttonSearch.TabIndex = 3;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.dataGridView.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(12, 65);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(501, 342);
            this.dataGridView.TabIndex = 4;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellClick);
            // 
            // addSelected
            // 
            this.addSelected.Location = new System.Drawing.Point(347, 413);
            this.addSelected.Name = "addSelected";
            this.addSelected.Size = new System.Drawing.Size(81, 23);
            this.addSelected.TabIndex = 5;
            this.addSelected.Text = "Add Selected";
            this.addSelected.UseVisualStyleBackColor = true;
            this.addSelected.Click += new System.EventHandler(this.addSelected_Click);
            // 
            // Cancel
            // 
            this.Cancel.Location = new System.Drawing.Point(434, 413);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(81, 23);
            this.Cancel.TabIndex = 6;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // cbSearchType
            // 
            this.cbSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearchType.FormattingEnabled = true;
            this.cbSearchType.Items.AddRange(new object[] {
            "Clients",
            "Contacts",
            "Individuals"});
            this.cbSearchType.Location = new System.Drawing.Point(12, 28);
            this.cbSearchType.Name = "cbSearchType";
            this.cbSearchType.Size = new System.Drawing.Size(77, 21);
            this.cbSearchType.TabIndex = 18;
            this.cbSearchType.SelectedIndexChanged += new System.EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Search:";
            // 
            // timerSearch
            // 
            this.timerSearch.Interval = 500;
            this.timerSearch.Tick += new System.EventHandler(this.timerSearch_Ticks);
            // 
            // selectAllLabel
            // 
            this.selectAllLabel.AutoSize = true;
            this.selectAllLabel.Location = new System.Drawing.Point(15, 422);
            this.selectAllLabel.Name = "selectAllLabel";
            this.selectAllLabel.Size = new System.Drawing.Size(51, 13);
            this.selectAllLabel.TabIndex = 20;
            this.selectAllLabel.TabStop = true;
            this.selectAllLabel.Text = "Select All";
            this.selectAllLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLabel_LinkClicked);
            // 
            // deselectAllLabel
            // 
            this.deselectAllLabel.AutoSize = true;
            this.deselectAllLabel.Location = new System.Drawing.Point(73, 422);
            this.deselectAllLabel.Name = "deselectAllLabel";
            this.deselectAllLabel.Size = new System.Drawing.Size(65, 13);
            this.deselectAllLabel.TabIndex = 21;
            this.deselectAllLabel.TabStop = true;
            this.deselectAllLabel.Text = "UnSelect All";
            this.deselectAllLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deselectAllLabel_LinkClicked);
            // 
            // ImportContactForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 442);
            this.Controls.Add(this.deselectAllLabel);
            this.Controls.Add(this.selectAllLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSearchType);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.addSelected);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textSearch);
            this.Name = "ImportContactForm";
            this.Text = "Import Contacts";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textSearch;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button addSelected;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.ComboBox cbSearchType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerSearch;
        private System.Windows.Forms.LinkLabel selectAllLabel;
        private System.Windows.Forms.LinkLabel deselectAllLabel;
    }
}
