/*
 * Builds a fixed-size dialog that shows fixed password-rule text in a label above an OK button,
 * and reads nothing from settings or the server.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>Shows the password policy text (Help menu).</summary>
    public class frmPasswordPolicy : Form
    {
        public frmPasswordPolicy()
        {
            Text = "Password Policy";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            // CenterParent centres the dialog on its owner, which is only known when it is shown
            // with an owner, as with ShowDialog.
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            // Setting DialogResult to OK means a click closes the dialog and returns OK when it is
            // shown with ShowDialog, so no Click handler is needed.
            var btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10),
                // Only what the program itself knows: the server's user-validation errors
                // (Global.UserValidationErrCode 10-15) and its password-expiry flag at login.
                Text = "Password policy\n\n" +
                       "- The login password can't be empty, must be alphanumeric and of the length the server accepts.\n" +
                       "- The transaction password follows the same rules.\n" +
                       "- When the server reports the password as expired, it must be changed at the next login."
            });
            // The button is added after the Fill label, so it docks first and takes the bottom
            // strip, and the label then fills what is left.
            Controls.Add(btnOk);
            // AcceptButton lets Enter close the dialog too.
            AcceptButton = btnOk;
        }
    }
}
