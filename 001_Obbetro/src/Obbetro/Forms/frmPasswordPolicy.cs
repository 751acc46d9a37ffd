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
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            var btnOk = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10),
                Text = "Password policy\n\n" +
                       "- A password must be at least 8 characters long.\n" +
                       "- It must contain an upper-case letter, a lower-case letter, a digit and a special character.\n" +
                       "- It must not contain the login id.\n" +
                       "- A new password must differ from the current one.\n" +
                       "- When the password expires it must be changed at the next login."
            });
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
