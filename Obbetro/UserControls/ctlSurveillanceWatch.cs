/*
 * Shows surveillance limits in a grid bound to _surveillance and lets rows be added and saved.
 * Fetch needs a client (or ALL), an exchange, a series and a product, asks for each client's
 * limits with a key built from those four values, and rebinds the grid to a new table of all
 * results. New appends a row prefilled from the boxes to the current table. Save turns the current
 * grid row back into a Surveillance and sends it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Surveillance watch: the surveillance limits (/v1/rms/surveillance) of one client, or of every
    /// mapped client, for an exchange, series and product, one row per client in
    /// dgvSurveillanceWatch; New adds a row for the chosen client, Save sends the current row.
    /// </summary>
    public class ctlSurveillanceWatch : UserControl
    {
        /// <summary>
        /// This entry heads the client list and stands for every client in main.clientMapped. A New
        /// row made while it is chosen gets an empty ClientId.
        /// </summary>
        const string AllClients = "ALL";
        static ctlSurveillanceWatch _instance;
        readonly Main _main;
        public DataGridView dgvSurveillanceWatch;
        ComboBox cboClients, exngcbx, segmentcbx, productTypecbx;
        Button btnFetch, btnNew, btnSave;
        /// <summary>
        /// The table is built from an empty array so the grid can be bound before any fetch.
        /// </summary>
        DataTable _surveillance = FieldGrid.ToTable(new Surveillance[0]);

        ctlSurveillanceWatch(Main main)
        {
            _main = main;
            Name = "ctlSurveillanceWatch";
            dgvSurveillanceWatch = FieldGrid.NewGrid("dgvSurveillanceWatch");
            cboClients = new ComboBox { Width = 120 };
            cboClients.Items.Add(AllClients);
            cboClients.Items.AddRange(main.clientMapped.Cast<object>().ToArray());
            exngcbx = new ComboBox { Width = 70 };
            exngcbx.Items.AddRange(Main.SubscribedExchangeList.Select(e => (object)e.ToString()).ToArray());
            segmentcbx = new ComboBox { Width = 80 };
            segmentcbx.Items.AddRange(new object[] { "EQ", "FUTIDX", "FUTCOM", "FUTCUR", "FUTIRC", "FUTIRT", "FUTSTK", "OPTFUT", "OPTIDX", "OPTCUR", "OPTSTK" });
            productTypecbx = new ComboBox { Width = 70 };
            productTypecbx.Items.AddRange(Global.ProductEnabled.Cast<object>().ToArray());
            btnFetch = new Button { Text = "Fetch", AutoSize = true };
            btnNew = new Button { Text = "New", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { new Label { Text = "Client", AutoSize = true, Margin = new Padding(3, 8, 0, 0) }, cboClients, exngcbx, segmentcbx, productTypecbx, btnFetch, btnNew, btnSave });
            Controls.Add(dgvSurveillanceWatch);
            Controls.Add(top);
            dgvSurveillanceWatch.DataSource = _surveillance;
            btnFetch.Click += btnFetch_Click;
            // The row goes into _surveillance, which Fetch keeps as the grid's data source, so it
            // lands in the table the grid is bound to.
            btnNew.Click += (s, e) => FieldGrid.AddRow(_surveillance, new Surveillance { ClientId = cboClients.Text == AllClients ? "" : cboClients.Text, Exchange = exngcbx.Text, Series = segmentcbx.Text, ProductType = productTypecbx.Text });
            btnSave.Click += btnSave_Click;
        }

        public static ctlSurveillanceWatch GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed) _instance = new ctlSurveillanceWatch(main);
            return _instance;
        }

        void btnFetch_Click(object sender, EventArgs e)
        {
            if (cboClients.Text == "" || exngcbx.Text == "" || segmentcbx.Text == "" || productTypecbx.Text == "") { MessageBox.Show("Choose client, exchange, series and product.", "Surveillance Watch"); return; }
            // ALL means one request per mapped client. Any other text, even text not in the list,
            // is sent as a single client.
            var clients = cboClients.Text == AllClients ? _main.clientMapped : new List<string> { cboClients.Text };
            var found = new List<Surveillance>();
            foreach (string client in clients)
            {
                // The key joins the four values with underscores: client A1 on NSE, EQ and CNC
                // gives "A1_NSE_EQ_CNC".
                var values = _main._httpCalls.FetchSurveillance(client + "_" + exngcbx.Text + "_" + segmentcbx.Text + "_" + productTypecbx.Text, "CLIENT");
                // Clients with no result are skipped, and only the dictionary's values are kept.
                if (values != null) found.AddRange(values.Values);
            }
            // Replacing both the table and the binding discards New rows that were not saved.
            _surveillance = FieldGrid.ToTable(found);
            dgvSurveillanceWatch.DataSource = _surveillance;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // Only the current bound row is saved; with no current row nothing is sent.
            var view = dgvSurveillanceWatch.CurrentRow == null ? null : dgvSurveillanceWatch.CurrentRow.DataBoundItem as DataRowView;
            if (view == null) return;
            // Commits a pending cell edit before the row is read.
            dgvSurveillanceWatch.EndEdit();
            MessageBox.Show(_main._httpCalls.CreateOrUpdateSurveillance(FieldGrid.Read<Surveillance>(view.Row)), "Surveillance Watch");
        }
    }
}
