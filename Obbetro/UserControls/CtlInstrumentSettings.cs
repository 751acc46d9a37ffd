/*
 * Edits instrument settings held on the server. LoadSettings rebuilds the grid's DataTable from
 * the fetched JSON, and Add appends the picked contract as a local row. Save and Delete both go
 * through Send, which posts the current row as JSON, shows the server's reply and reloads, so any
 * other unsaved row is lost.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Instrument settings (/v1/instrumentSetting): lists the saved settings, adds the instrument
    /// picked in the contract search as a new row (its SecurityInfo record), saves the current row
    /// after editing and deletes it.
    /// </summary>
    public class CtlInstrumentSettings : UserControl
    {
        static CtlInstrumentSettings _instance;
        readonly Main _main;
        ContractSearch contractSearch1;
        DataGridView dgvInstrumentSettings;
        Button btnAdd, btnSave, btnDelete, btnRefresh;
        DataTable _settings;

        CtlInstrumentSettings(Main main)
        {
            _main = main;
            Name = "CtlInstrumentSettings";
            contractSearch1 = new ContractSearch { Dock = DockStyle.Top };
            dgvInstrumentSettings = FieldGrid.NewGrid("dgvInstrumentSettings");
            btnAdd = new Button { Text = "Add Instrument", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            btnDelete = new Button { Text = "Delete", AutoSize = true };
            btnRefresh = new Button { Text = "Refresh", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnSave, btnDelete, btnRefresh });
            // Docked controls lay out in reverse of the order added: contractSearch1 takes the
            // top, the buttons sit below it and the grid fills the rest.
            Controls.Add(dgvInstrumentSettings);
            Controls.Add(buttons);
            Controls.Add(contractSearch1);
            btnAdd.Click += btnAdd_Click;
            btnSave.Click += (s, e) => Send(r => _main._httpCalls.PostInstrumentToken(r));
            btnDelete.Click += (s, e) => Send(r => _main._httpCalls.DltInstrument(r));
            btnRefresh.Click += (s, e) => LoadSettings();
            contractSearch1.Init(main);
            LoadSettings();
        }

        public static CtlInstrumentSettings GetInstance(Main main)
        {
            // A disposed instance is never reused; the replacement fetches the settings again in
            // its constructor.
            if (_instance == null || _instance.IsDisposed) _instance = new CtlInstrumentSettings(main);
            return _instance;
        }

        void LoadSettings()
        {
            // A null reply counts as an empty list, so the grid just shows no rows.
            _settings = FieldGrid.FromJson(_main._httpCalls.FetchInstrumentToken() ?? new System.Collections.Generic.List<string>(), "exchange", "instrument_token", "trading_symbol");
            dgvInstrumentSettings.DataSource = _settings;
        }

        void btnAdd_Click(object sender, EventArgs e)
        {
            // Without a picked contract there is no SecurityInfo record to add, so the user is
            // told and nothing changes.
            if (contractSearch1.Contract == null) { MessageBox.Show("Select an instrument first.", "Instrument Settings"); return; }
            var row = FieldGrid.AddJson(_settings, JObject.FromObject(_main._httpCalls.SecurityInfo(contractSearch1.Contract)));
            dgvInstrumentSettings.DataSource = null; dgvInstrumentSettings.DataSource = _settings; // shows the columns the new row brought
            // Selects the new row because Send acts on the current row.
            dgvInstrumentSettings.CurrentCell = dgvInstrumentSettings.Rows[_settings.Rows.IndexOf(row)].Cells[0];
        }

        void Send(Func<JObject, string> call)
        {
            // With no current row, or one not bound to a DataRowView, nothing is sent.
            var view = dgvInstrumentSettings.CurrentRow == null ? null : dgvInstrumentSettings.CurrentRow.DataBoundItem as DataRowView;
            if (view == null) return;
            // Commits the cell still being typed in, so the JSON carries the last edit.
            dgvInstrumentSettings.EndEdit();
            MessageBox.Show(call(FieldGrid.ToJson(view.Row)), "Instrument Settings");
            LoadSettings();
        }
    }
}
