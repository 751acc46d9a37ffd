using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// Per-client MTM square-off setting (/v1/clientSetting): lists the clients with their
    /// mtm_square_off flag; Add puts a client in the list, Save sends every row, Delete removes the
    /// current client's setting.
    /// </summary>
    public class frmMtmUserSettings : Form
    {
        readonly Main _main;
        DataGridView dgvClientSettings;
        ComboBox cboClients;
        Button btnAdd, btnSave, btnDelete;
        DataTable _settings;

        /// <summary>
        /// Private: GetInstance returns a new form on every call, so each opening reloads from the
        /// server.
        /// </summary>
        frmMtmUserSettings(Main main)
        {
            _main = main;
            Text = "MTM User Settings";
            Size = new System.Drawing.Size(450, 400);
            StartPosition = FormStartPosition.CenterParent;
            dgvClientSettings = FieldGrid.NewGrid("dgvClientSettings");
            cboClients = new ComboBox { Width = 120 };
            cboClients.Items.AddRange(main.clientMapped.Cast<object>().ToArray());
            btnAdd = new Button { Text = "Add", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            btnDelete = new Button { Text = "Delete", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cboClients, btnAdd, btnSave, btnDelete });
            Controls.Add(dgvClientSettings);
            Controls.Add(buttons);
            // New rows default to square-off on and stay local until Save. An empty client box
            // adds nothing.
            btnAdd.Click += (s, e) => { if (cboClients.Text != "") FieldGrid.AddRow(_settings, new http.ClientSettingsMTMBlock { client_id = cboClients.Text, mtm_square_off = true }); };
            btnSave.Click += btnSave_Click;
            btnDelete.Click += btnDelete_Click;
            LoadSettings();
        }

        public static frmMtmUserSettings GetInstance(Main main)
        {
            return new frmMtmUserSettings(main);
        }

        void LoadSettings()
        {
            // A null fetch result shows an empty table.
            _settings = FieldGrid.ToTable(_main._httpCalls.FetchBlockSquareOffClientSetting() ?? new List<http.ClientSettingsMTMBlock>());
            dgvClientSettings.DataSource = _settings;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited so the loop below sees it.
            dgvClientSettings.EndEdit();
            var clients = new Dictionary<string, string>();
            // Keyed by client_id, so duplicate rows collapse into one and the last row wins.
            foreach (DataRow row in _settings.Rows) clients[row["client_id"].ToString()] = row["mtm_square_off"].ToString();
            // An empty table sends no request.
            if (clients.Count == 0) return;
            MessageBox.Show(_main._httpCalls.BlockUsersForSquareoffMTMSettings(clients), Text);
            // Reloading shows the server's state.
            LoadSettings();
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            // No current row, or a row not bound to a DataRowView, deletes nothing.
            var view = dgvClientSettings.CurrentRow == null ? null : dgvClientSettings.CurrentRow.DataBoundItem as DataRowView;
            if (view == null) return;
            MessageBox.Show(_main._httpCalls.DeleteMTMSquareOffClientSetting(new List<string> { view.Row["client_id"].ToString() }), Text);
            LoadSettings();
        }
    }
}
