/*
 * Shows a settings object's values in checkboxes and a day counter, and on OK writes every control
 * back to the same object, calls SaveSettings and closes with DialogResult OK. Cancel closes
 * through CancelButton and has no handler, so nothing is written back. The receipts box depends on
 * the incoming box: it is unticked and disabled whenever incoming is off, both at load and through
 * chkIncoming_CheckedChanged. That keeps AddReceipts false whenever AddIncoming is saved as false.
 */
using System;
using System.Windows.Forms;

namespace XEOutlook2007
{
  public class OptionsDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.CheckBox chkIncoming;
    private System.Windows.Forms.CheckBox chkSent;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.CheckBox chkSync;
    private System.Windows.Forms.CheckBox chkDescriptionPrompt;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkEmailWindow;
    private System.Windows.Forms.CheckBox chkReadingPane;
    private System.Windows.Forms.CheckBox chkFolderDescriptionPrompt;
    private System.Windows.Forms.CheckBox chkDateTimeDesc;
    private System.Windows.Forms.CheckBox chkRPost;
    /// <summary>
    /// Enabled only while chkIncoming is ticked; its stored value is ignored otherwise.
    /// </summary>
    private System.Windows.Forms.CheckBox chkReceipts;
    /// <summary>
    /// Limited to 1 to 90 days, defaulting to 14, by InitializeComponent.
    /// </summary>
    private System.Windows.Forms.NumericUpDown selectorCalDays;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox chkPromptNote;
    private System.Windows.Forms.CheckBox chkAllowCategories;
    private System.Windows.Forms.CheckBox chkReply;
    private System.Windows.Forms.CheckBox chkAutoLogin;

    /// <summary>
    /// The caller's object itself, so changes made on OK are visible to the caller after the dialog
    /// closes.
    /// </summary>
    public Settings theSettings;

    public OptionsDialog(Settings settings)
    {
      this.theSettings = settings;

      // Must run before any control is touched, since the fields stay null until it creates them.
      InitializeComponent();

      this.chkIncoming.Checked = this.theSettings.AddIncoming;
      // Setting Checked to false on a box already false raises no CheckedChanged, so the handler
      // cannot disable receipts here; this branch does it explicitly.
      if (this.theSettings.AddIncoming)
      {
        this.chkReceipts.Checked = this.theSettings.AddReceipts;
        this.chkReceipts.Enabled = true;
      }
      else
      {
        this.chkReceipts.Checked = false;
        this.chkReceipts.Enabled = false;
      }

      this.chkSent.Checked = this.theSettings.AddSent;

      this.chkSync.Checked = this.theSettings.SyncCalendar;

      // NumericUpDown throws ArgumentOutOfRangeException outside the 1 to 90 range set in
      // InitializeComponent, so a stored SyncCalDays outside it is shown at the nearest end.
      this.selectorCalDays.Value = Math.Max(this.selectorCalDays.Minimum, Math.Min(this.selectorCalDays.Maximum, this.theSettings.SyncCalDays));

      this.chkDescriptionPrompt.Checked = this.theSettings.PromptDocDescription;

      this.chkFolderDescriptionPrompt.Checked = this.theSettings.PromptFolderDocDescription;

      this.chkPromptNote.Checked = this.theSettings.PromptNote;

      this.chkReadingPane.Checked = this.theSettings.ClientDetailsFormRegionReadingPane;

      this.chkEmailWindow.Checked = this.theSettings.ClientDetailsFormRegionReadingWindow;

      this.chkDateTimeDesc.Checked = this.theSettings.DateTimeDescription;

      this.chkRPost.Checked = this.theSettings.UseRPost;

      this.chkAllowCategories.Checked = this.theSettings.AllowCategories;

      this.chkReply.Checked = this.theSettings.AddReply;

      this.chkAutoLogin.Checked = this.theSettings.AutoLogin;
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      ThisAddIn.TraceWrite();

      this.theSettings.AddIncoming = this.chkIncoming.Checked;

      // Already false whenever incoming is unticked, because the handler clears it.
      this.theSettings.AddReceipts = this.chkReceipts.Checked;

      this.theSettings.AddSent = this.chkSent.Checked;

      this.theSettings.SyncCalendar = this.chkSync.Checked;

      // Math.Ceiling turns the decimal into a whole day count, rounding any fraction up, so 14.2
      // becomes 15; the 1 to 90 range always fits an int.
      this.theSettings.SyncCalDays = (int) Math.Ceiling(this.selectorCalDays.Value);

      this.theSettings.PromptDocDescription = this.chkDescriptionPrompt.Checked;

      this.theSettings.PromptFolderDocDescription = this.chkFolderDescriptionPrompt.Checked;

      this.theSettings.PromptNote = this.chkPromptNote.Checked;

      this.theSettings.ClientDetailsFormRegionReadingPane = this.chkReadingPane.Checked;

      this.theSettings.ClientDetailsFormRegionReadingWindow = this.chkEmailWindow.Checked;

      this.theSettings.DateTimeDescription = this.chkDateTimeDesc.Checked;

      this.theSettings.UseRPost = this.chkRPost.Checked;

      this.theSettings.AllowCategories = this.chkAllowCategories.Checked;

      this.theSettings.AddReply = this.chkReply.Checked;

      this.theSettings.AutoLogin = this.chkAutoLogin.Checked;

      // Runs after every assignment, so the saved state holds all the values from this dialog.
      this.theSettings.SaveSettings();

      this.DialogResult = DialogResult.OK;

      this.Close();
    }

    /// <summary>
    /// Wired only to chkIncoming in InitializeComponent, so sender is that box.
    /// </summary>
    private void chkIncoming_CheckedChanged(object sender, System.EventArgs e)
    {
      var checkBox = sender as CheckBox;

      // Turning incoming off clears receipts. Turning it back on only re-enables receipts and
      // leaves it unticked, so an earlier tick is not restored.
      if (!checkBox.Checked)
      {
        this.chkReceipts.Checked = false;
        this.chkReceipts.Enabled = false;
      }
      else
      {
        this.chkReceipts.Enabled = true;
      }

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      // Called on both paths so the base form releases its own resources.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.chkIncoming = new System.Windows.Forms.CheckBox();
      this.chkSent = new System.Windows.Forms.CheckBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.chkSync = new System.Windows.Forms.CheckBox();
      this.chkDescriptionPrompt = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.chkEmailWindow = new System.Windows.Forms.CheckBox();
      this.chkReadingPane = new System.Windows.Forms.CheckBox();
      this.chkFolderDescriptionPrompt = new System.Windows.Forms.CheckBox();
      this.chkDateTimeDesc = new System.Windows.Forms.CheckBox();
      this.chkRPost = new System.Windows.Forms.CheckBox();
      this.chkReceipts = new System.Windows.Forms.CheckBox();
      this.selectorCalDays = new System.Windows.Forms.NumericUpDown();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.chkPromptNote = new System.Windows.Forms.CheckBox();
      this.chkAllowCategories = new System.Windows.Forms.CheckBox();
      this.chkReply = new System.Windows.Forms.CheckBox();
      this.chkAutoLogin = new System.Windows.Forms.CheckBox();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.selectorCalDays)).BeginInit();
      this.SuspendLayout();
      // 
      // chkIncoming
      // 
      this.chkIncoming.AutoSize = true;
      this.chkIncoming.Location = new System.Drawing.Point(12, 12);
      this.chkIncoming.Name = "chkIncoming";
      this.chkIncoming.Size = new System.Drawing.Size(244, 17);
      this.chkIncoming.TabIndex = 0;
      this.chkIncoming.Text = "Automatically add incoming mail to TorveRio.";
      this.chkIncoming.UseVisualStyleBackColor = true;
      this.chkIncoming.CheckedChanged += new System.EventHandler(chkIncoming_CheckedChanged);
      // 
      // chkSent
      // 
      this.chkSent.AutoSize = true;
      this.chkSent.Location = new System.Drawing.Point(12, 59);
      this.chkSent.Name = "chkSent";
      this.chkSent.Size = new System.Drawing.Size(222, 17);
      this.chkSent.TabIndex = 1;
      this.chkSent.Text = "Automatically add sent mail to TorveRio.";
      this.chkSent.UseVisualStyleBackColor = true;
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(222, 405);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(141, 405);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // chkSync
      // 
      this.chkSync.AutoSize = true;
      this.chkSync.Location = new System.Drawing.Point(12, 223);
      this.chkSync.Name = "chkSync";
      this.chkSync.Size = new System.Drawing.Size(219, 17);
      this.chkSync.TabIndex = 4;
      this.chkSync.Text = "Sync TorveRio Calendar to Outlook for ";
      this.chkSync.UseVisualStyleBackColor = true;
      // 
      // chkDescriptionPrompt
      // 
      this.chkDescriptionPrompt.AutoSize = true;
      this.chkDescriptionPrompt.Location = new System.Drawing.Point(12, 107);
      this.chkDescriptionPrompt.Name = "chkDescriptionPrompt";
      this.chkDescriptionPrompt.Size = new System.Drawing.Size(401, 17);
      this.chkDescriptionPrompt.TabIndex = 5;
      this.chkDescriptionPrompt.Text = "Prompt to set document description when manually adding emails to TorveRio.";
      this.chkDescriptionPrompt.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.chkEmailWindow);
      this.groupBox1.Controls.Add(this.chkReadingPane);
      this.groupBox1.Location = new System.Drawing.Point(12, 315);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(401, 71);
      this.groupBox1.TabIndex = 9;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Show Client Details In Emails";
      // 
      // chkEmailWindow
      // 
      this.chkEmailWindow.AutoSize = true;
      this.chkEmailWindow.Location = new System.Drawing.Point(22, 46);
      this.chkEmailWindow.Name = "chkEmailWindow";
      this.chkEmailWindow.Size = new System.Drawing.Size(157, 17);
      this.chkEmailWindow.TabIndex = 9;
      this.chkEmailWindow.Text = "Show in open email window";
      this.chkEmailWindow.UseVisualStyleBackColor = true;
      // 
      // chkReadingPane
      // 
      this.chkReadingPane.AutoSize = true;
      this.chkReadingPane.Location = new System.Drawing.Point(22, 23);
      this.chkReadingPane.Name = "chkReadingPane";
      this.chkReadingPane.Size = new System.Drawing.Size(129, 17);
      this.chkReadingPane.TabIndex = 8;
      this.chkReadingPane.Text = "Show in reading pane";
      this.chkReadingPane.UseVisualStyleBackColor = true;
      // 
      // chkFolderDescriptionPrompt
      // 
      this.chkFolderDescriptionPrompt.AutoSize = true;
      this.chkFolderDescriptionPrompt.Location = new System.Drawing.Point(12, 130);
      this.chkFolderDescriptionPrompt.Name = "chkFolderDescriptionPrompt";
      this.chkFolderDescriptionPrompt.Size = new System.Drawing.Size(412, 17);
      this.chkFolderDescriptionPrompt.TabIndex = 10;
      this.chkFolderDescriptionPrompt.Text = "Prompt to set document descriptions when adding a folder of emails to TorveRio.";
      this.chkFolderDescriptionPrompt.UseVisualStyleBackColor = true;
      // 
      // chkDateTimeDesc
      // 
      this.chkDateTimeDesc.AutoSize = true;
      this.chkDateTimeDesc.Location = new System.Drawing.Point(12, 199);
      this.chkDateTimeDesc.Name = "chkDateTimeDesc";
      this.chkDateTimeDesc.Size = new System.Drawing.Size(320, 17);
      this.chkDateTimeDesc.TabIndex = 11;
      this.chkDateTimeDesc.Text = "Automatically add received date/time to document description.";
      this.chkDateTimeDesc.UseVisualStyleBackColor = true;
      // 
      // chkRPost
      // 
      this.chkRPost.AutoSize = true;
      this.chkRPost.Location = new System.Drawing.Point(12, 176);
      this.chkRPost.Name = "chkRPost";
      this.chkRPost.Size = new System.Drawing.Size(318, 17);
      this.chkRPost.TabIndex = 12;
      this.chkRPost.TabStop = false;
      this.chkRPost.Text = "Automatically add incoming receipts from RPost to TorveRio.";
      this.chkRPost.UseVisualStyleBackColor = true;
      // 
      // chkReceipts
      // 
      this.chkReceipts.AutoSize = true;
      this.chkReceipts.Location = new System.Drawing.Point(34, 36);
      this.chkReceipts.Name = "chkReceipts";
      this.chkReceipts.Size = new System.Drawing.Size(125, 17);
      this.chkReceipts.TabIndex = 13;
      this.chkReceipts.Text = "Include read receipts";
      this.chkReceipts.UseVisualStyleBackColor = true;
      // 
      // selectorCalDays
      // 
      this.selectorCalDays.Location = new System.Drawing.Point(229, 222);
      this.selectorCalDays.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
      this.selectorCalDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.selectorCalDays.Name = "selectorCalDays";
      this.selectorCalDays.Size = new System.Drawing.Size(46, 20);
      this.selectorCalDays.TabIndex = 16;
      this.selectorCalDays.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(281, 224);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(88, 13);
      this.label1.TabIndex = 15;
      this.label1.Text = "days in advance.";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.label2.Location = new System.Drawing.Point(31, 245);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(285, 13);
      this.label2.TabIndex = 17;
      this.label2.Text = "Please note, the more days you sync, the longer it will take.";
      // 
      // chkPromptNote
      // 
      this.chkPromptNote.AutoSize = true;
      this.chkPromptNote.Location = new System.Drawing.Point(12, 153);
      this.chkPromptNote.Name = "chkPromptNote";
      this.chkPromptNote.Size = new System.Drawing.Size(241, 17);
      this.chkPromptNote.TabIndex = 18;
      this.chkPromptNote.Text = "Prompt to attach a note after adding an email.";
      this.chkPromptNote.UseVisualStyleBackColor = true;
      // 
      // chkAllowCategories
      // 
      this.chkAllowCategories.AutoSize = true;
      this.chkAllowCategories.Location = new System.Drawing.Point(12, 83);
      this.chkAllowCategories.Name = "chkAllowCategories";
      this.chkAllowCategories.Size = new System.Drawing.Size(227, 17);
      this.chkAllowCategories.TabIndex = 19;
      this.chkAllowCategories.Text = "Allow TorveRio to apply email categories.";
      this.chkAllowCategories.UseVisualStyleBackColor = true;
      // 
      // chkReply
      // 
      this.chkReply.AutoSize = true;
      this.chkReply.Location = new System.Drawing.Point(12, 264);
      this.chkReply.Name = "chkReply";
      this.chkReply.Size = new System.Drawing.Size(279, 17);
      this.chkReply.TabIndex = 20;
      this.chkReply.Text = "Automatically add Reply or Foward mail to TorveRio.";
      this.chkReply.UseVisualStyleBackColor = true;
      // 
      // chkAutoLogin
      // 
      this.chkAutoLogin.AutoSize = true;
      this.chkAutoLogin.Location = new System.Drawing.Point(12, 288);
      this.chkAutoLogin.Name = "chkAutoLogin";
      this.chkAutoLogin.Size = new System.Drawing.Size(113, 17);
      this.chkAutoLogin.TabIndex = 21;
      this.chkAutoLogin.Text = "Automatically login to TorveRio Plug-in on startup.";
      this.chkAutoLogin.UseVisualStyleBackColor = true;
      // 
      // OptionsDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(442, 441);
      this.ControlBox = false;
      this.Controls.Add(this.chkAutoLogin);
      this.Controls.Add(this.chkReply);
      this.Controls.Add(this.chkAllowCategories);
      this.Controls.Add(this.chkPromptNote);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.selectorCalDays);
      this.Controls.Add(this.chkReceipts);
      this.Controls.Add(this.chkRPost);
      this.Controls.Add(this.chkDateTimeDesc);
      this.Controls.Add(this.chkFolderDescriptionPrompt);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.chkDescriptionPrompt);
      this.Controls.Add(this.chkSync);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.chkSent);
      this.Controls.Add(this.chkIncoming);
      this.Name = "OptionsDialog";
      this.Text = "TorveRio Settings";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.selectorCalDays)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
