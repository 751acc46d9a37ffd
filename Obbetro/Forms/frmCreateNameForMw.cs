using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    /// <summary>
    /// Asks the name of a new market watch and puts it in Main.ClientAddedMktWatchName. The name
    /// ends in "MW", which is how the workspace code recognises market watch boards.
    /// </summary>
    public class frmCreateNameForMw : Form
    {
        /// <summary>
        /// The name is saved only on OK; a cancelled dialog leaves Main.ClientAddedMktWatchName
        /// untouched.
        /// </summary>
        private readonly Main _main;
        private readonly TextBox txtName = new TextBox { Location = new Point(12, 30), Width = 260 };

        public frmCreateNameForMw(Main main)
        {
            _main = main;
            var btnOk = new Button { Text = "OK", Location = new Point(116, 62), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(197, 62), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "Market watch name", Location = new Point(12, 10), AutoSize = true });
            Controls.Add(txtName);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "New Market Watch";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(284, 97);
            btnOk.Click += btnOk_Click;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                // None overrides btnOk's DialogResult.OK, so the dialog stays open and a blank or
                // all-space name can't be confirmed.
                DialogResult = DialogResult.None;
                return;
            }
            // The check is case-sensitive, e.g. "Nifty" becomes "Nifty MW", "Banks MW" is kept,
            // "Banksmw" becomes "Banksmw MW".
            if (!name.EndsWith("MW")) name += " MW";
            _main.ClientAddedMktWatchName = name;
        }
    }
}
