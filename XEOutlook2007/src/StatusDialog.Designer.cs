namespace XEOutlook2007
{
    partial class StatusDialog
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
            this.btnOK = new System.Windows.Forms.Button();
            this.grpStatus = new System.Windows.Forms.GroupBox();
            this.lblCategoryValue = new System.Windows.Forms.Label();
            this.lblCategory = new System.Windows.Forms.Label();
            this.lblFolderValue = new System.Windows.Forms.Label();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblContextValue = new System.Windows.Forms.Label();
            this.lblContext = new System.Windows.Forms.Label();
            this.lblCalSyncSuccessValue = new System.Windows.Forms.Label();
            this.lblCalSyncAttemptValue = new System.Windows.Forms.Label();
            this.lblCalSyncSuccess = new System.Windows.Forms.Label();
            this.lblCalSyncAttempt = new System.Windows.Forms.Label();
            this.lblCalSync = new System.Windows.Forms.Label();
            this.lblLogin = new System.Windows.Forms.Label();
            this.grpStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(149, 230);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpStatus
            // 
            this.grpStatus.Controls.Add(this.lblCategoryValue);
            this.grpStatus.Controls.Add(this.lblCategory);
            this.grpStatus.Controls.Add(this.lblFolderValue);
            this.grpStatus.Controls.Add(this.lblFolder);
            this.grpStatus.Controls.Add(this.lblContextValue);
            this.grpStatus.Controls.Add(this.lblContext);
            this.grpStatus.Controls.Add(this.lblCalSyncSuccessValue);
            this.grpStatus.Controls.Add(this.lblCalSyncAttemptValue);
            this.grpStatus.Controls.Add(this.lblCalSyncSuccess);
            this.grpStatus.Controls.Add(this.lblCalSyncAttempt);
            this.grpStatus.Controls.Add(this.lblCalSync);
            this.grpStatus.Location = new System.Drawing.Point(12, 32);
            this.grpStatus.Name = "grpStatus";
            this.grpStatus.Size = new System.Drawing.Size(346, 189);
            this.grpStatus.TabIndex = 8;
            this.grpStatus.TabStop = false;
            // 
            // lblCategoryValue
            // 
            this.lblCategoryValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCategoryValue.AutoSize = true;
            this.lblCategoryValue.Location = new System.Drawing.Point(279, 149);
            this.lblCategoryValue.Name = "lblCategoryValue";
            this.lblCategoryValue.Size = new System.Drawing.Size(46, 13);
            this.lblCategoryValue.TabIndex = 18;
            this.lblCategoryValue.Text = "Enabled";
            this.lblCategoryValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCategoryValue.Click += new System.EventHandler(this.lblCategoryValue_Click);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategory.Location = new System.Drawing.Point(12, 149);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 17;
            this.lblCategory.Text = "Category:";
            // 
            // lblFolderValue
            // 
            this.lblFolderValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFolderValue.AutoSize = true;
            this.lblFolderValue.Location = new System.Drawing.Point(279, 121);
            this.lblFolderValue.Name = "lblFolderValue";
            this.lblFolderValue.Size = new System.Drawing.Size(46, 13);
            this.lblFolderValue.TabIndex = 16;
            this.lblFolderValue.Text = "Enabled";
            this.lblFolderValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblFolderValue.Click += new System.EventHandler(this.lblFolderValue_Click);
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFolder.Location = new System.Drawing.Point(12, 121);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(91, 13);
            this.lblFolder.TabIndex = 15;
            this.lblFolder.Text = "Folder Monitoring:";
            // 
            // lblContextValue
            // 
            this.lblContextValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblContextValue.AutoSize = true;
            this.lblContextValue.Location = new System.Drawing.Point(279, 95);
            this.lblContextValue.Name = "lblContextValue";
            this.lblContextValue.Size = new System.Drawing.Size(46, 13);
            this.lblContextValue.TabIndex = 14;
            this.lblContextValue.Text = "Enabled";
            this.lblContextValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblContextValue.Click += new System.EventHandler(this.lblContextValue_Click);
            // 
            // lblContext
            // 
            this.lblContext.AutoSize = true;
            this.lblContext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContext.Location = new System.Drawing.Point(12, 95);
            this.lblContext.Name = "lblContext";
            this.lblContext.Size = new System.Drawing.Size(81, 13);
            this.lblContext.TabIndex = 13;
            this.lblContext.Text = "Context Menus:";
            // 
            // lblCalSyncSuccessValue
            // 
            this.lblCalSyncSuccessValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCalSyncSuccessValue.Location = new System.Drawing.Point(190, 65);
            this.lblCalSyncSuccessValue.Name = "lblCalSyncSuccessValue";
            this.lblCalSyncSuccessValue.Size = new System.Drawing.Size(135, 13);
            this.lblCalSyncSuccessValue.TabIndex = 12;
            this.lblCalSyncSuccessValue.Text = "Never";
            this.lblCalSyncSuccessValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCalSyncSuccessValue.Click += new System.EventHandler(this.lblCalSyncSuccessValue_Click);
            // 
            // lblCalSyncAttemptValue
            // 
            this.lblCalSyncAttemptValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCalSyncAttemptValue.Location = new System.Drawing.Point(187, 40);
            this.lblCalSyncAttemptValue.Name = "lblCalSyncAttemptValue";
            this.lblCalSyncAttemptValue.Size = new System.Drawing.Size(138, 13);
            this.lblCalSyncAttemptValue.TabIndex = 11;
            this.lblCalSyncAttemptValue.Text = "Never";
            this.lblCalSyncAttemptValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblCalSyncAttemptValue.Click += new System.EventHandler(this.lblCalSyncAttemptValue_Click);
            // 
            // lblCalSyncSuccess
            // 
            this.lblCalSyncSuccess.AutoSize = true;
            this.lblCalSyncSuccess.Location = new System.Drawing.Point(46, 65);
            this.lblCalSyncSuccess.Name = "lblCalSyncSuccess";
            this.lblCalSyncSuccess.Size = new System.Drawing.Size(74, 13);
            this.lblCalSyncSuccess.TabIndex = 10;
            this.lblCalSyncSuccess.Text = "Last Success:";
            // 
            // lblCalSyncAttempt
            // 
            this.lblCalSyncAttempt.AutoSize = true;
            this.lblCalSyncAttempt.Location = new System.Drawing.Point(46, 40);
            this.lblCalSyncAttempt.Name = "lblCalSyncAttempt";
            this.lblCalSyncAttempt.Size = new System.Drawing.Size(69, 13);
            this.lblCalSyncAttempt.TabIndex = 9;
            this.lblCalSyncAttempt.Text = "Last Attempt:";
            // 
            // lblCalSync
            // 
            this.lblCalSync.AutoSize = true;
            this.lblCalSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalSync.Location = new System.Drawing.Point(12, 17);
            this.lblCalSync.Name = "lblCalSync";
            this.lblCalSync.Size = new System.Drawing.Size(79, 13);
            this.lblCalSync.TabIndex = 8;
            this.lblCalSync.Text = "Calendar Sync:";
            this.lblCalSync.Click += new System.EventHandler(this.lblCalSync_Click);
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogin.Location = new System.Drawing.Point(12, 13);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(140, 13);
            this.lblLogin.TabIndex = 9;
            this.lblLogin.Text = LOGINFAILED;
            this.lblLogin.Click += new System.EventHandler(this.lblLogin_Click);
            // 
            // StatusDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 262);
            this.ControlBox = false;
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.grpStatus);
            this.Controls.Add(this.btnOK);
            this.Name = "StatusDialog";
            this.Text = "TorveRio Status";
            this.grpStatus.ResumeLayout(false);
            this.grpStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpStatus;
        private System.Windows.Forms.Label lblCalSyncSuccessValue;
        private System.Windows.Forms.Label lblCalSyncAttemptValue;
        private System.Windows.Forms.Label lblCalSyncSuccess;
        private System.Windows.Forms.Label lblCalSyncAttempt;
        private System.Windows.Forms.Label lblCalSync;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.Label lblFolderValue;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.Label lblContextValue;
        private System.Windows.Forms.Label lblContext;
        private System.Windows.Forms.Label lblCategoryValue;
        private System.Windows.Forms.Label lblCategory;
    }
}
