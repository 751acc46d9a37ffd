using System;
using System.Data;
using System.Windows.Forms;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// CTCL settings (/v1/ctclSetting): lists the saved settings; New adds a row for this login,
    /// Save posts the current row after editing.
    /// </summary>
    public class frmCTCLSettings : Form
    {
        readonly Main _main;
        DataGridView dgvCtclSettings;
        Button btnNew, btnSave;
        DataTable _settings;

        frmCTCLSettings(Main main)
        {
            _main = main;
            Text = "CTCL Settings";
            Size = new System.Drawing.Size(600, 350);
            StartPosition = FormStartPosition.CenterParent;
            dgvCtclSettings = FieldGrid.NewGrid("dgvCtclSettings");
            btnNew = new Button { Text = "New", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnNew, btnSave });
            Controls.Add(dgvCtclSettings);
            Controls.Add(buttons);
            btnNew.Click += (s, e) => { var row = _settings.NewRow(); row["user_id"] = _main._httpCalls.loginId; _settings.Rows.Add(row); };
            btnSave.Click += btnSave_Click;
            LoadSettings();
        }

        public static frmCTCLSettings GetInstance(Main main)
        {
            return new frmCTCLSettings(main);
        }

        void LoadSettings()
        {
            _settings = FieldGrid.FromJson(_main._httpCalls.GETCTCLSettings() ?? new System.Collections.Generic.List<string>(), "user_id", "exchange", "ctcl_id");
            dgvCtclSettings.DataSource = _settings;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            var view = dgvCtclSettings.CurrentRow == null ? null : dgvCtclSettings.CurrentRow.DataBoundItem as DataRowView;
            if (view == null) return;
            dgvCtclSettings.EndEdit();
            MessageBox.Show(_main._httpCalls.PostCTCLSettings(FieldGrid.ToJson(view.Row)), Text);
            LoadSettings();
        }
    }
}
