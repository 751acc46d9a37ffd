/*
 * Logs in with the typed user id and password, then works through the server's flags in order. An
 * expired password asks for a new one and ends the attempt. Security questions are asked one by
 * one and validated. A two-factor reset request opens frmModity2FaQuestions, and the login
 * continues only if it returns OK. After these steps it loads the user's details and the users
 * mapped to the login by type, fills the public lists, stores the user type, role and credentials,
 * hides itself and opens Main with this form and the shared API. Prompt is the one-line input
 * dialog that Main also uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obbetro.http;

namespace Obbetro.Forms
{
    /// <summary>
    /// Login window: logs in through primeAPI, handles an expired password, the security
    /// questions and their first-time setup, loads the profile and the mapped user lists, then
    /// opens the main window (which disposes this form when it exits).
    /// </summary>
    public class BackendLogin : Form
    {
        /// <summary>
        /// For a client this holds only its own id; for anyone else, the mapped clients followed by
        /// the dealers, branches and admins.
        /// </summary>
        public List<string> AllTypesOfUserList = new List<string>();
        /// <summary>
        /// Holds only the mapped clients, or a client's own id.
        /// </summary>
        public List<string> AllUsersForOrderPlacement = new List<string>();
        public List<string> AllUsersExceptClients = new List<string>();
        public List<string> clientMappedList = new List<string>();
        public List<string> dealersMappedList = new List<string>();
        public List<string> AdminMappedList = new List<string>();
        public List<string> BranchMappedList = new List<string>();
        public UserDetails UserDetail;

        /// <summary>
        /// The shared primeAPI instance; its loginId, message and flags are read after
        /// LoginRequest.
        /// </summary>
        private readonly primeAPI _api;
        private TextBox txtUserId;
        private TextBox txtPassword;
        private Button btnLogin;
        private LinkLabel lnkForgotPassword;
        private Label lblMessage;

        public BackendLogin()
        {
            InitializeComponent();
            _api = primeAPI.GetInstance(Global.SettingsDictionary);
            Text = Global.AppName + " Login";
            // Fills in the user id saved by the last successful login.
            txtUserId.Text = Properties.Settings.Default.Userid;
        }

        private void InitializeComponent()
        {
            Label lblUserId = new Label { Text = "User ID", Location = new Point(20, 23), AutoSize = true };
            Label lblPassword = new Label { Text = "Password", Location = new Point(20, 58), AutoSize = true };
            txtUserId = new TextBox { Name = "txtUserId", Location = new Point(100, 20), Size = new Size(200, 20) };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(100, 55), Size = new Size(200, 20), UseSystemPasswordChar = true };
            btnLogin = new Button { Name = "btnLogin", Text = "Login", Location = new Point(100, 90), Size = new Size(90, 26) };
            lnkForgotPassword = new LinkLabel { Name = "lnkForgotPassword", Text = "Forgot password?", Location = new Point(200, 96), AutoSize = true };
            lblMessage = new Label { Name = "lblMessage", Location = new Point(20, 125), Size = new Size(290, 40), ForeColor = Color.Firebrick };
            btnLogin.Click += btnLogin_Click;
            lnkForgotPassword.LinkClicked += lnkForgotPassword_LinkClicked;
            AcceptButton = btnLogin;
            ClientSize = new Size(330, 170);
            Controls.AddRange(new Control[] { lblUserId, lblPassword, txtUserId, txtPassword, btnLogin, lnkForgotPassword, lblMessage });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "BackendLogin";
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            // The user id is trimmed; the password is sent exactly as typed.
            if (!_api.LoginRequest(txtUserId.Text.Trim(), txtPassword.Text))
            {
                lblMessage.Text = _api.message;
                return;
            }
            if (_api.resetPassword)
            {
                // Whether the new password is given or cancelled, the password box is cleared and
                // the attempt ends, so the user must log in again.
                string newPassword = Prompt("Password expired", "Your password has expired. New password", true);
                if (newPassword != null)
                    MessageBox.Show(_api.ResetPasswordExpiry(txtPassword.Text, newPassword), Global.AppName);
                txtPassword.Clear();
                lblMessage.Text = "Log in with the new password.";
                return;
            }
            // Answers are keyed by question id. Cancelling any question ends the attempt with no
            // message shown.
            if (_api.twofaEnabled && _api.IdAndQuestionDic.Count > 0)
            {
                Dictionary<int, string> answers = new Dictionary<int, string>();
                foreach (KeyValuePair<int, string> question in _api.IdAndQuestionDic)
                {
                    string answer = Prompt("Security question", question.Value, false);
                    // Only Cancel gives null; an empty answer confirmed with OK is still sent.
                    if (answer == null)
                        return;
                    answers.Add(question.Key, answer);
                }
                if (!_api.ValidateTwofaRequest(answers))
                {
                    lblMessage.Text = _api.message;
                    return;
                }
            }
            // Reached once the security questions have passed or were not required.
            if (_api.resetTwoFa)
            {
                using (frmModity2FaQuestions questions = new frmModity2FaQuestions(_api))
                {
                    if (questions.ShowDialog(this) != DialogResult.OK)
                        return;
                }
            }

            string loginId = _api.loginId;
            UserDetail = _api.FetchUserDetails(loginId);
            clientMappedList = _api.FetchUserBasedOnTypeWithLoggedInId(loginId, UserType.CLIENT.ToString());
            dealersMappedList = _api.FetchUserBasedOnTypeWithLoggedInId(loginId, UserType.DEALER.ToString());
            BranchMappedList = _api.FetchUserBasedOnTypeWithLoggedInId(loginId, UserType.BRANCH.ToString());
            AdminMappedList = _api.FetchUserBasedOnTypeWithLoggedInId(loginId, UserType.ADMIN.ToString());
            // For example, dealers [D1], branches [B1] and admins [A1] give [D1, B1, A1].
            AllUsersExceptClients = dealersMappedList.Concat(BranchMappedList).Concat(AdminMappedList).ToList();
            // The server's user type string is compared with the enum name.
            if (UserDetail.UserType == UserType.CLIENT.ToString())
            {
                AllTypesOfUserList = new List<string> { loginId };
                AllUsersForOrderPlacement = new List<string> { loginId };
            }
            else
            {
                AllTypesOfUserList = clientMappedList.Concat(AllUsersExceptClients).ToList();
                AllUsersForOrderPlacement = new List<string>(clientMappedList);
            }
            Global.UserType = UserDetail.UserType;
            Global.RoleName = UserDetail.role.Name;
            // The id and the password, as typed, are kept in the user settings for the next start.
            Properties.Settings.Default.Userid = loginId;
            Properties.Settings.Default.LoginPwd = txtPassword.Text;
            Properties.Settings.Default.Save();

            // The form is hidden, not closed, because Main is given this form and reads its lists.
            Hide();
            new Main(this, _api).Show();
        }

        private void lnkForgotPassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When the user id box is empty, the id is asked for in a prompt instead.
            string userId = txtUserId.Text.Trim();
            if (userId == "")
                userId = Prompt("Forgot password", "User ID", false);
            // Covers both a cancelled prompt and an empty id.
            if (string.IsNullOrEmpty(userId))
                return;
            // An empty PAN confirmed with OK is still sent; only Cancel stops the request.
            string pan = Prompt("Forgot password", "PAN of " + userId, false);
            if (pan == null)
                return;
            MessageBox.Show(_api.ForgetPasswordRequest(userId, pan), Global.AppName);
        }

        /// <summary>
        /// Asks for one line of text; returns null when cancelled.
        /// </summary>
        internal static string Prompt(string title, string label, bool secret)
        {
            // The using block disposes the dialog; input.Text is read on the return before
            // disposal.
            using (Form form = new Form())
            {
                Label text = new Label { Text = label, Location = new Point(12, 12), Size = new Size(316, 32) };
                TextBox input = new TextBox { Location = new Point(12, 48), Size = new Size(316, 20), UseSystemPasswordChar = secret };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(172, 80), Size = new Size(75, 24) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(253, 80), Size = new Size(75, 24) };
                form.Text = title;
                form.ClientSize = new Size(340, 114);
                form.Controls.AddRange(new Control[] { text, input, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                // AcceptButton and CancelButton map Enter to OK and Esc to Cancel.
                return form.ShowDialog() == DialogResult.OK ? input.Text : null;
            }
        }
    }
}
