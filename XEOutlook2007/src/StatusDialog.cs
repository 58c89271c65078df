/*
 * Shows a modal-style summary of the add-in's state, built from an XEPluginStatus snapshot and the
 * ThisAddIn instance passed to the constructor. UpdateStatus copies the snapshot's login, calendar
 * sync times and feature flags into the labels. Clicking a value label pops up the matching detail
 * message stored in the snapshot. Clicking the calendar sync heading asks the add-in to sync, then
 * redraws the labels from the same snapshot object and shows its sync message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace XEOutlook2007
{
    public partial class StatusDialog : Form
    {
        private const string LOGINFAILED = "Not currently logged in.";
        private const string LOGINOK = "Logged into {0} as {1}";
        private const string DIALOGTITLE = "TorveRio (Version: {0})";

        private XEPluginStatus pluginStatus;
        private ThisAddIn plugin;

        /// <summary>
        /// InitializeComponent must run first, because UpdateStatus writes to labels that exist
        /// only after it has run.
        /// </summary>
        public StatusDialog(ThisAddIn currentPlugin, XEPluginStatus currentStatus)
        {
            InitializeComponent();
            plugin = currentPlugin;
            pluginStatus = currentStatus;

            this.Text = string.Format(DIALOGTITLE, Assembly.GetExecutingAssembly().GetName().Version.ToString());

            UpdateStatus();
        }

        /// <summary>
        /// Feature value labels start as "Enabled" from the designer text, and this method only
        /// switches them to "Disabled" when a flag is false.
        /// </summary>
        private void UpdateStatus()
        {
            lblLogin.Visible = true;

            if (pluginStatus.bLoggedIn == false)
            {
                lblLogin.Text = LOGINFAILED;

                // Disabling the group box greys out every label inside it and stops their click
                // handlers from firing.
                grpStatus.Enabled = false;

                lblFolderValue.Text = "Disabled";
                lblContextValue.Text = "Disabled";
                lblCategoryValue.Text = "Disabled";
            }
            else
            {
                lblLogin.Text = string.Format(LOGINOK, pluginStatus.sLoginAgency, pluginStatus.sLoginUser);

                grpStatus.Enabled = true;

                // DateTime.MinValue stands for "no sync yet". In that case the label keeps
                // whatever text it already has, which is "Never" on first display.
                if (pluginStatus.dtCalendarSyncAttempt.Equals(DateTime.MinValue) == false)
                {
                    lblCalSyncAttemptValue.Text = pluginStatus.dtCalendarSyncAttempt.ToString("G");
                }

                // The success label is reset first, so a MinValue time shows "Never" even after an
                // earlier call has filled it in.
                lblCalSyncSuccessValue.Text = "Never";
                if (pluginStatus.dtCalendarSyncSuccess.Equals(DateTime.MinValue) == false)
                {
                    lblCalSyncSuccessValue.Text = pluginStatus.dtCalendarSyncSuccess.ToString("G");
                }
                

                if (pluginStatus.bFolderMonitoring == false)
                {
                    lblFolderValue.Text = "Disabled";
                }

                if (pluginStatus.bContextMenu == false)
                {
                    lblContextValue.Text = "Disabled";
                }

                if (pluginStatus.bCategory == false)
                {
                    lblCategoryValue.Text = "Disabled";
                }

            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A message appears only when the context menu feature is off and a reason is stored.
        /// Clicking while it is enabled does nothing.
        /// </summary>
        private void lblContextValue_Click(object sender, EventArgs e)
        {
            if ((pluginStatus.bContextMenu == false) &&
                (String.IsNullOrEmpty(pluginStatus.sContextMenu) == false))
            {
                MessageBox.Show(pluginStatus.sContextMenu, "Context Menu Status",
                    MessageBoxButtons.OK);
            }
        }

        private void lblFolderValue_Click(object sender, EventArgs e)
        {
            // Unlike the context and category labels, this shows any stored text whether
            // monitoring is on or off.
            if (String.IsNullOrEmpty(pluginStatus.sFolderMonitoring) == false)
            {
                MessageBox.Show(pluginStatus.sFolderMonitoring, "Folder Monitoring Status",
                    MessageBoxButtons.OK);
            }
        }

        private void lblCategoryValue_Click(object sender, EventArgs e)
        {
            if ((pluginStatus.bCategory == false) &&
                (String.IsNullOrEmpty(pluginStatus.sCategory) == false))
            {
                MessageBox.Show(pluginStatus.sCategory, "Category Status",
                    MessageBoxButtons.OK);
            }
        }

        private void lblCalSyncSuccessValue_Click(object sender, EventArgs e)
        {
            MessageBox.Show(pluginStatus.sCalendarSync, "Calendar Sync Status",
                    MessageBoxButtons.OK);
        }

        private void lblCalSyncAttemptValue_Click(object sender, EventArgs e)
        {

        }

        private void lblLogin_Click(object sender, EventArgs e)
        {
            MessageBox.Show(pluginStatus.sLoginMessage, "Login Status",
                    MessageBoxButtons.OK);
        }

        /// <summary>
        /// The labels are refreshed before the message box appears, so the dialog behind it already
        /// shows the new sync times.
        /// </summary>
        private void lblCalSync_Click(object sender, EventArgs e)
        {
            if (plugin != null)
            {
                plugin.SyncCalendar();
                UpdateStatus();
                MessageBox.Show( pluginStatus.sCalendarSync, "Calendar Sync Complete",
                        MessageBoxButtons.OK);
            }
        }
    }
}
