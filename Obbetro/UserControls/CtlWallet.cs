/*
 * Lists wallet transactions in a grid and lets non-client users change a transaction's status.
 * Fetch makes the HTTP call on a worker thread and fills the grid back on the UI thread, keeping
 * each row's parsed object in its Tag. SetStatus reads the id and client from that Tag, sends the
 * new status and then calls Fetch again, so the grid shows the server's current state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Wallet (fund) transactions of a client, or of all clients, from GETWallet. Each transaction
    /// object becomes a row and its keys the columns. Dealers and admins approve or reject the
    /// selected transaction with PUTWallet.
    /// </summary>
    public class CtlWallet : UserControl
    {
        private static CtlWallet _instance;
        private readonly Main _main;
        public DataGridView dgvWallet;
        private ComboBox cboClient;
        private Button btnFetch, btnApprove, btnReject;

        public static CtlWallet GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new CtlWallet(main);
            return _instance;
        }

        private CtlWallet(Main main)
        {
            _main = main;
            InitializeComponent();
            OrderBook.FillClients(cboClient, _main);
            // Clients only see the list; every other user type also gets Approve and Reject.
            btnApprove.Visible = btnReject.Visible = _main.UserDetails.UserType != UserType.CLIENT.ToString();
            // The first fetch waits for Load, when the control has the window handle that
            // BeginInvoke in Fetch needs.
            Load += (s, e) => Fetch();
        }

        private void InitializeComponent()
        {
            Name = "CtlWallet";
            cboClient = new ComboBox { Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            btnFetch = new Button { Text = "Fetch" };
            btnApprove = new Button { Text = "Approve" };
            btnReject = new Button { Text = "Reject" };
            var btnExport = new Button { Text = "Export CSV", Width = 90 };
            var top = OrderBook.NewToolbar(new Label { Text = "Client", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboClient, btnFetch, btnApprove, btnReject, btnExport);
            dgvWallet = OrderBook.NewGrid("dgvWallet", new string[0]);
            Controls.Add(dgvWallet);
            Controls.Add(top);
            Size = new Size(1000, 500);
            btnFetch.Click += (s, e) => Fetch();
            btnApprove.Click += (s, e) => SetStatus("APPROVED");
            btnReject.Click += (s, e) => SetStatus("REJECTED");
            btnExport.Click += (s, e) => dgvWallet.SaveToCSV();
        }

        /// <summary>
        /// GETWallet appends its argument to the path: "" lists every client's transactions, a
        /// query string one client's.
        /// </summary>
        private void Fetch()
        {
            // For example "C1" gives "?client_id=C1", and "All" gives "".
            string client = cboClient.Text == "All" ? "" : "?client_id=" + cboClient.Text;
            // Stays disabled until the result is back, so a second click cannot start an
            // overlapping fetch.
            btnFetch.Enabled = false;
            Task.Run(() =>
            {
                var transactions = _main._httpCalls.GETWallet(client);
                string message = _main._httpCalls.message;
                // If the control was disposed while the call ran, the result is dropped.
                if (!IsDisposed) BeginInvoke(new MethodInvoker(() =>
                {
                    btnFetch.Enabled = true;
                    if (transactions == null)
                    {
                        MessageBox.Show("Unable to fetch wallet transactions. " + message, Global.AppName);
                        return;
                    }
                    // Only the rows are cleared and the columns are kept, so keys from earlier
                    // fetches stay as columns and rows lacking them show empty cells.
                    dgvWallet.Rows.Clear();
                    foreach (var text in transactions)
                    {
                        JObject transaction;
                        try { transaction = JObject.Parse(text); }
                        catch (Exception) { transaction = new JObject { ["transaction"] = text }; }
                        foreach (var property in transaction.Properties().Where(p => !dgvWallet.Columns.Contains(p.Name)))
                            dgvWallet.Columns.Add(property.Name, property.Name);
                        var row = dgvWallet.Rows[dgvWallet.Rows.Add()];
                        foreach (var property in transaction.Properties())
                            row.Cells[property.Name].Value = property.Value.ToString();
                        row.Tag = transaction;
                    }
                }));
            });
        }

        private void SetStatus(string status)
        {
            var transaction = dgvWallet.CurrentRow?.Tag as JObject;
            if (transaction == null) return;
            // The id is taken from the first of "id", "transaction_id" or "transaction" that the
            // object has.
            string id = (string)(transaction["id"] ?? transaction["transaction_id"] ?? transaction["transaction"]);
            string client = (string)(transaction["client_id"] ?? transaction["user_id"]);
            if (MessageBox.Show(status + " transaction " + id + " of " + client + "?", Global.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            // This call runs on the UI thread, so the screen waits for the server's answer.
            string message = _main._httpCalls.PUTWallet(_main._httpCalls.loginId, status, id);
            MessageBox.Show(string.IsNullOrEmpty(message) ? "No response from server." : message, Global.AppName);
            Fetch();
        }
    }
}
