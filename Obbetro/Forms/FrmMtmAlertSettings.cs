/*
 * Fetches the alert settings as JSON strings, turns each into an MTMAlertSettings object, and
 * binds a DataTable built by FieldGrid to the grid. New appends a blank row locally. Save reads
 * back the current row, requires mtm_name, posts the row and reloads. Delete asks for
 * confirmation, deletes by mtm_name and reloads. Each reload rebuilds the whole table, so unsaved
 * edits in other rows are lost.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// MTM alert settings (/v1/mtmWorkStation): one row per named setting (which margin components
    /// count, release/alert/disable/square-off levels); New, Save (the current row) and Delete.
    /// </summary>
    public class FrmMtmAlertSettings : Form
    {
        readonly Main _main;
        DataGridView dgvMtmAlertSettings;
        Button btnNew, btnSave, btnDelete;
        /// <summary>
        /// The bound table, replaced by each LoadSettings call.
        /// </summary>
        DataTable _settings;

        FrmMtmAlertSettings(Main main)
        {
            _main = main;
            Text = "MTM Alert Settings";
            Size = new System.Drawing.Size(900, 350);
            StartPosition = FormStartPosition.CenterParent;
            dgvMtmAlertSettings = FieldGrid.NewGrid("dgvMtmAlertSettings");
            btnNew = new Button { Text = "New", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            btnDelete = new Button { Text = "Delete", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnNew, btnSave, btnDelete });
            Controls.Add(dgvMtmAlertSettings);
            Controls.Add(buttons);
            // A new row exists only in the table until Save posts it.
            btnNew.Click += (s, e) => FieldGrid.AddRow(_settings, new MTMAlertSettings());
            btnSave.Click += btnSave_Click;
            btnDelete.Click += btnDelete_Click;
            LoadSettings();
        }

        public static FrmMtmAlertSettings GetInstance(Main main)
        {
            return new FrmMtmAlertSettings(main);
        }

        void LoadSettings()
        {
            // A null answer is treated as no settings, which shows an empty grid.
            var settings = _main._httpCalls.FetchMTMAlertDetail() ?? new System.Collections.Generic.List<string>();
            _settings = FieldGrid.ToTable(settings.Select(s => JsonConvert.DeserializeObject<MTMAlertSettings>(s)));
            dgvMtmAlertSettings.DataSource = _settings;
        }

        DataRow CurrentRow()
        {
            // EndEdit commits the cell being edited, so Read sees its value.
            dgvMtmAlertSettings.EndEdit();
            // Gives null when there is no current row or it is not bound to a DataRowView, such as
            // the grid's new-row placeholder.
            var view = dgvMtmAlertSettings.CurrentRow == null ? null : dgvMtmAlertSettings.CurrentRow.DataBoundItem as DataRowView;
            return view == null ? null : view.Row;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentRow();
            if (row == null) return;
            var setting = FieldGrid.Read<MTMAlertSettings>(row);
            // mtm_name is also the key Delete sends, so it must be present before saving.
            if (string.IsNullOrEmpty(setting.mtm_name)) { MessageBox.Show("mtm_name is required.", Text); return; }
            MessageBox.Show(_main._httpCalls.PostMTMAlerts(setting), Text);
            LoadSettings();
        }

        void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow row = CurrentRow();
            // Rows without a name, such as unsaved New rows, are ignored here and vanish at the
            // next reload.
            if (row == null || row["mtm_name"].ToString() == "") return;
            if (MessageBox.Show("Delete " + row["mtm_name"] + "?", Text, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            MessageBox.Show(_main._httpCalls.DeleteMTMAlerts(row["mtm_name"].ToString()), Text);
            LoadSettings();
        }
    }
}
