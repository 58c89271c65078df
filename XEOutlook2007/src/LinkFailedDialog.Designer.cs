using System.Windows.Forms;

namespace XEOutlook2007
{
    partial class LinkFailedDialog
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
            this.lblInfo = new Label();
            this.lvFailed = new ListView();
            this.subject = new ColumnHeader();
            this.recipient = new ColumnHeader();
            this.reason = new ColumnHeader();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(300, 13);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "The following sent messages could not be added to TorveRio:";
            // 
            // lvFailed
            // 
            this.lvFailed.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvFailed.Columns.AddRange(new ColumnHeader[] {
            this.subject,
            this.recipient,
            this.reason});
            this.lvFailed.FullRowSelect = true;
            this.lvFailed.Location = new System.Drawing.Point(12, 28);
            this.lvFailed.Name = "lvFailed";
            this.lvFailed.Size = new System.Drawing.Size(520, 200);
            this.lvFailed.TabIndex = 1;
            this.lvFailed.UseCompatibleStateImageBehavior = false;
            this.lvFailed.View = View.Details;
            // 
            // subject
            // 
            this.subject.Text = "Subject";
            this.subject.Width = 200;
            // 
            // recipient
            // 
            this.recipient.Text = "Recipient";
            this.recipient.Width = 160;
            // 
            // reason
            // 
            this.reason.Text = "Reason";
            this.reason.Width = 150;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(457, 237);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // LinkFailedDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(544, 272);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lvFailed);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.Name = "LinkFailedDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Message Link Failed";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblInfo;
        private ListView lvFailed;
        private ColumnHeader subject;
        private ColumnHeader recipient;
        private ColumnHeader reason;
        private Button btnOK;
    }
}
