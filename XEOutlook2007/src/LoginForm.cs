using System;
using System.Windows.Forms;
using PXEPluginClient;

namespace XEOutlook2007
{
    public partial class LoginForm : Form
    {
        private XEPluginStatus pluginStatus;

        /// <summary>True once a log-in succeeded, either silently in the constructor or from the dialog.</summary>
        public bool IsLoggedon = false;

        /// <summary>
        /// savedInfo is a previous GetUserInfo() result ("agency\nuser\npassword") or null. When it is
        /// complete and Settings.AutoLogin is on, the log-in is tried silently here; the caller reads
        /// IsLoggedon and shows the dialog only when that failed.
        /// </summary>
        public LoginForm(XEPluginStatus currentStatus, string savedInfo)
        {
            InitializeComponent();
            pluginStatus = currentStatus ?? new XEPluginStatus();

            string[] parts = (savedInfo ?? string.Empty).Split('\n');
            if (parts.Length == 3)
            {
                txtAgency.Text = parts[0];
                txtUser.Text = parts[1];
                txtPassword.Text = parts[2];

                if (AutoLogin() && parts[0].Length > 0 && parts[1].Length > 0)
                {
                    IsLoggedon = TryLogin(parts[0], parts[1], parts[2]);
                }
            }
        }

        /// <summary>The log-in details as one string the constructor can read back.</summary>
        public string GetUserInfo()
        {
            return txtAgency.Text.Trim() + "\n" + txtUser.Text.Trim() + "\n" + txtPassword.Text;
        }

        private static bool AutoLogin()
        {
            try
            {
                return new Settings().AutoLogin;
            }
            catch (Exception)
            {
                // The registry default of AutoLogin is True.
                return true;
            }
        }

        /// <summary>
        /// Connects with "agency\user" and, on success, hands the client to the add-in and records the
        /// log-in in the plugin status. A failure (including an HTTP error thrown by Connect) is
        /// shown in lblMessage and recorded in sLoginMessage.
        /// </summary>
        private bool TryLogin(string agency, string user, string password)
        {
            string message;
            bool connected = false;
            PXEPluginAPI api = null;
            try
            {
                api = new PXEPluginAPI();
                connected = api.Connect(agency + "\\" + user, password);
                message = connected ? null : "The agency, user name or password is not correct.";
            }
            catch (Exception ex)
            {
                message = "Could not connect to TorveRio: " + ex.GetBaseException().Message;
                ThisAddIn.HandleError("Login to TorveRio failed.", ex.ToString(), false);
            }

            if (!connected)
            {
                pluginStatus.sLoginMessage = message;
                lblMessage.Text = message;
                return false;
            }

            ThisAddIn addin = ThisAddIn.GetAddin();
            if (addin != null)
                addin.PluginAPI = api;

            pluginStatus.bLoggedIn = true;
            pluginStatus.sLoginAgency = agency;
            pluginStatus.sLoginUser = user;
            pluginStatus.sLoginMessage = string.Format("Logged into {0} as {1}", agency, user);
            lblMessage.Text = string.Empty;
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string agency = txtAgency.Text.Trim();
            string user = txtUser.Text.Trim();
            if (agency.Length == 0 || user.Length == 0 || agency.Contains("\\") || user.Contains("\\"))
            {
                lblMessage.Text = "Please enter the agency and the user name.";
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                IsLoggedon = TryLogin(agency, user, txtPassword.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (IsLoggedon)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
