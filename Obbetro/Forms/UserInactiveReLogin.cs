using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Lock screen over the main window: the login password unlocks it, Exit closes the
    /// program. On close it remembers its position and clears main.reLogin so the idle lock can
    /// fire again.
    /// </summary>
    public class UserInactiveReLogin : Form
    {
        private readonly Main _main;
        private TextBox txtPassword;
        private Label lblMessage;

        public UserInactiveReLogin(Main main, uint idleMs)
        {
            _main = main;
            Label lblInfo = new Label { Location = new Point(12, 12), Size = new Size(300, 32), Text = Global.AppName + " is locked (idle " + (idleMs / 1000) + " s). Enter the password of " + main.UserId + "." };
            txtPassword = new TextBox { Location = new Point(12, 50), Size = new Size(300, 20), UseSystemPasswordChar = true };
            Button btnUnlock = new Button { Text = "Unlock", Location = new Point(156, 80), Size = new Size(75, 24) };
            Button btnExit = new Button { Text = "Exit", Location = new Point(237, 80), Size = new Size(75, 24) };
            lblMessage = new Label { Location = new Point(12, 110), Size = new Size(300, 18), ForeColor = Color.Firebrick };
            btnUnlock.Click += btnUnlock_Click;
            btnExit.Click += btnExit_Click;
            AcceptButton = btnUnlock;
            Controls.AddRange(new Control[] { lblInfo, txtPassword, btnUnlock, btnExit, lblMessage });
            ClientSize = new Size(324, 136);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Locked";
            TopMost = true;
            FormClosed += UserInactiveReLogin_FormClosed;
            // Mono drops the caption height from the client area of a form without a control box.
            Load += (sender, e) => ClientSize = new Size(324, 136);
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text != _main.LoginPwd)
            {
                lblMessage.Text = "Wrong password.";
                txtPassword.Clear();
                return;
            }
            _main.Enabled = true;
            Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            _main.AppLockExit = true;
            // Mono ignores Close on a disabled form.
            _main.Enabled = true;
            Close();
            _main.BeginInvoke(new MethodInvoker(_main.Close));
        }

        private void UserInactiveReLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.LastPositionLockApp = Location;
            _main.reLogin = null;
        }
    }
}
