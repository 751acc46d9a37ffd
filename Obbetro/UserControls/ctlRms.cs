/*
 * Loads the risk limits of the client typed or chosen in cboClients into an editable grid, one row
 * per exchange. Update sends the current row back. The grid is bound to a table from
 * FieldGrid.ToTable, and Update reads the edited row back into a RiskParamsPerExchange with
 * FieldGrid.Read.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// RMS view: a client's risk limits per exchange (FetchRiskParamForAClient) in RiskValueDGV;
    /// Update sends the edited row back (UpdateClientRMLimitRequest).
    /// </summary>
    public class ctlRms : UserControl
    {
        readonly Main _main;
        public DataGridView RiskValueDGV;
        ComboBox cboClients;
        Button btnFetch, btnUpdate;

        public ctlRms(Main main)
        {
            _main = main;
            Name = "ctlRms";
            RiskValueDGV = FieldGrid.NewGrid("RiskValueDGV");
            cboClients = new ComboBox { Width = 120 };
            // The client list is taken from main.clientMapped once, when the control is built.
            cboClients.Items.AddRange(main.clientMapped.Cast<object>().ToArray());
            btnFetch = new Button { Text = "Fetch", AutoSize = true };
            btnUpdate = new Button { Text = "Update", AutoSize = true };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { new Label { Text = "Client", AutoSize = true, Margin = new Padding(3, 8, 0, 0) }, cboClients, btnFetch, btnUpdate });
            Controls.Add(RiskValueDGV);
            Controls.Add(top);
            btnFetch.Click += btnFetch_Click;
            btnUpdate.Click += btnUpdate_Click;
        }

        void btnFetch_Click(object sender, EventArgs e)
        {
            if (cboClients.Text == "") return;
            // A null result binds an empty list, so the previous client's rows are not left on
            // screen.
            RiskValueDGV.DataSource = FieldGrid.ToTable(_main._httpCalls.FetchRiskParamForAClient(cboClients.Text) ?? new System.Collections.Generic.List<RiskParamsPerExchange>());
        }

        void btnUpdate_Click(object sender, EventArgs e)
        {
            // Only the current row is sent; with no current row, or one not bound to a
            // DataRowView, the click does nothing.
            var view = RiskValueDGV.CurrentRow == null ? null : RiskValueDGV.CurrentRow.DataBoundItem as DataRowView;
            if (view == null) return;
            // Commits a pending cell edit into the bound row before it is read.
            RiskValueDGV.EndEdit();
            MessageBox.Show(_main._httpCalls.UpdateClientRMLimitRequest(FieldGrid.Read<RiskParamsPerExchange>(view.Row)), "RMS");
        }
    }
}
