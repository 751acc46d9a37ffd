/*
 * Lists rejected orders. Fetch reads the completed order book on a worker task, for the user's own
 * login id when the user is a client and for "All" otherwise. It keeps the rejected orders, newest
 * first, and replaces the grid rows on the UI thread. Rejected order updates from the market data
 * source are inserted at the top as they arrive. Rows use the pending order book columns, hold the
 * OrderUpdate in their Tag, and are filtered on column 19 by the text box. GetInstance reuses one
 * control until it is disposed, and Dispose detaches the update handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Orders rejected by the risk checks: the rejected ones of the completed book (of every
    /// descendant), and rejections arriving later through the ticker's order updates.
    /// </summary>
    public class ctlRmsRejected : UserControl
    {
        private static ctlRmsRejected _instance;
        private readonly Main _main;
        public DataGridView dgvRejectedOrders;
        private TextBox txtFilter;
        private Button btnFetch;

        public static ctlRmsRejected GetInstance(Main main, MarketWatch marketWatch, PhoenixChannels phoenixChannels)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new ctlRmsRejected(main);
            return _instance;
        }

        private ctlRmsRejected(Main main)
        {
            _main = main;
            InitializeComponent();
            _main._octopusInstance.MarketDataSource.OrderUpdateEvent += MarketDataSource_OrderUpdateEvent;
            Load += (s, e) => Fetch();
        }

        private void InitializeComponent()
        {
            Name = "ctlRmsRejected";
            txtFilter = new TextBox { Width = 140 };
            btnFetch = new Button { Text = "Fetch" };
            var btnExport = new Button { Text = "Export CSV", Width = 90 };
            var top = OrderBook.NewToolbar(new Label { Text = "Client", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, txtFilter, btnFetch, btnExport);
            dgvRejectedOrders = OrderBook.NewGrid("dgvRejectedOrders", Global.PendingOrderBookColmList);
            Controls.Add(dgvRejectedOrders);
            Controls.Add(top);
            Size = new Size(1000, 500);
            btnFetch.Click += (s, e) => Fetch();
            btnExport.Click += (s, e) => dgvRejectedOrders.SaveToCSV();
            // Column 19 is clientId.
            txtFilter.TextChanged += (s, e) => OrderBook.ApplyFilter(dgvRejectedOrders, 19, txtFilter.Text);
        }

        private static bool IsRejected(OrderUpdate order)
        {
            // A status counts as rejected when it contains REJECT in any case, such as "Rejected"
            // or "REJECTED". A null status is treated as empty, so it is not rejected.
            return (order.OrderStatus ?? "").IndexOf("REJECT", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void Fetch()
        {
            btnFetch.Enabled = false;
            Task.Run(() =>
            {
                var orders = OrderBook.FetchOrders(_main, _main.UserDetails.UserType == UserType.CLIENT.ToString() ? _main._httpCalls.loginId : "All", "completed");
                // Read right after the request, so the failure text belongs to this fetch.
                string message = _main._httpCalls.message;
                if (!IsDisposed) BeginInvoke(new MethodInvoker(() =>
                {
                    btnFetch.Enabled = true;
                    if (orders == null)
                    {
                        MessageBox.Show("Unable to fetch orders. " + message, Global.AppName);
                        return;
                    }
                    dgvRejectedOrders.Rows.Clear();
                    // OrderEntryTime is compared as a number, so the most recent order comes
                    // first.
                    foreach (var order in orders.Where(IsRejected).OrderByDescending(o => Convert.ToDouble(o.OrderEntryTime)))
                        dgvRejectedOrders.Rows[dgvRejectedOrders.Rows.Add(OrderBook.OrderValues(order))].Tag = order;
                    OrderBook.ApplyFilter(dgvRejectedOrders, 19, txtFilter.Text);
                }));
            });
        }

        private void MarketDataSource_OrderUpdateEvent(OrderUpdate order)
        {
            // Updates that are not rejections are dropped before anything is posted to the UI
            // thread. BeginInvoke needs a created handle, hence that check.
            if (!IsRejected(order) || IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                // Inserting at index 0 keeps the newest-first order that Fetch set up.
                dgvRejectedOrders.Rows.Insert(0, OrderBook.OrderValues(order));
                dgvRejectedOrders.Rows[0].Tag = order;
                OrderBook.ApplyFilter(dgvRejectedOrders, 19, txtFilter.Text);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _main._octopusInstance.MarketDataSource.OrderUpdateEvent -= MarketDataSource_OrderUpdateEvent;
            base.Dispose(disposing);
        }
    }
}
