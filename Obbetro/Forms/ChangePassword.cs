/*
 * Shows three masked fields for the old, new and confirming password. Change requires the old and
 * new passwords and a confirmation that matches, sends the change through primeAPI, shows the
 * server's text and closes the form. GetInstance builds a new window on every call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obbetro.http;

namespace Obbetro.Forms
{
    /// <summary>Changes the logged-in user's password through primeAPI.ChangePassword.</summary>
    public class ChangePassword : Form
    {
        readonly primeAPI _httpCalls;
        TextBox txtOldPassword, txtNewPassword, txtConfirmPassword;
        Button btnChange, btnCancel;

        ChangePassword(Main main, primeAPI httpCalls)
        {
            _httpCalls = httpCalls;
            Text = "Change Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 150);
            txtOldPassword = new TextBox { UseSystemPasswordChar = true, Width = 170 };
            txtNewPassword = new TextBox { UseSystemPasswordChar = true, Width = 170 };
            txtConfirmPassword = new TextBox { UseSystemPasswordChar = true, Width = 170 };
            btnChange = new Button { Text = "Change", AutoSize = true };
            // The button's DialogResult ends a dialog shown with ShowDialog, and CancelButton maps
            // Esc to it.
            btnCancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
            var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            fields.Controls.AddRange(new Control[] { Caption("Old password"), txtOldPassword, Caption("New password"), txtNewPassword, Caption("Confirm password"), txtConfirmPassword });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnChange });
            Controls.Add(fields);
            Controls.Add(buttons);
            AcceptButton = btnChange;
            CancelButton = btnCancel;
            btnChange.Click += btnChange_Click;
        }

        /// <summary>
        /// Unlike the single-window forms, every call gives a fresh, empty form.
        /// </summary>
        public static ChangePassword GetInstance(Main main, primeAPI httpCalls)
        {
            return new ChangePassword(main, httpCalls);
        }

        static Label Caption(string text) { return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 6, 3, 0) }; }

        void btnChange_Click(object sender, EventArgs e)
        {
            // An empty confirmation is caught by the match check below, because the new password
            // is already known to be non-empty.
            if (txtOldPassword.Text == "" || txtNewPassword.Text == "") { MessageBox.Show("Enter the old and the new password.", Text); return; }
            if (txtNewPassword.Text != txtConfirmPassword.Text) { MessageBox.Show("The new passwords do not match.", Text); return; }
            MessageBox.Show(_httpCalls.ChangePassword(txtOldPassword.Text, txtNewPassword.Text), Text);
            // The form closes whatever the server answered, so a refused change must be retried
            // from a reopened window.
            Close();
        }
    }
}
