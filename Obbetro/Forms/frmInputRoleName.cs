using System;
using System.Drawing;
using System.Windows.Forms;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// Asks for the name of a new role and hands it back through ctlManageRoles.RoleName; the
    /// name stays null when the dialog is cancelled or left empty.
    /// </summary>
    public class frmInputRoleName : Form
    {
        private readonly ctlManageRoles _manageRoles;
        private Label lblRoleName;
        private TextBox txtRoleName;
        private Button btnOk;
        private Button btnCancel;

        public frmInputRoleName(ctlManageRoles manageRolesThis)
        {
            _manageRoles = manageRolesThis;
            // Cleared up front so closing by the title bar leaves RoleName null and not a name
            // from an earlier use.
            _manageRoles.RoleName = null;
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string roleName = txtRoleName.Text.Trim();
            // The name is checked after Trim, so "   " counts as empty; DialogResult isn't set, so
            // the dialog stays open.
            if (string.IsNullOrEmpty(roleName))
            {
                MessageBox.Show("Please enter the role name.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            _manageRoles.RoleName = roleName;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _manageRoles.RoleName = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            lblRoleName = new Label { Text = "Role Name", Location = new Point(12, 17), AutoSize = true };
            txtRoleName = new TextBox { Location = new Point(100, 14), Size = new Size(200, 22), MaxLength = 50 };
            btnOk = new Button { Text = "OK", Location = new Point(130, 50), Size = new Size(80, 27) };
            btnOk.Click += btnOk_Click;
            btnCancel = new Button { Text = "Cancel", Location = new Point(220, 50), Size = new Size(80, 27) };
            btnCancel.Click += btnCancel_Click;

            Controls.AddRange(new Control[] { lblRoleName, txtRoleName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(314, 90);
            Font = new Font("Open Sans", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmInputRoleName";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "New Role";
        }
    }
}
