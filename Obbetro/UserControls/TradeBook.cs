/*
 * Shows a trade grid for the client chosen in cboClient, or for every descendant of the logged-in
 * user when "All" is chosen, and keeps it current. Fetch runs the HTTP request on a worker task
 * and posts the result back to the UI thread, where it replaces all rows, newest first. Trade
 * updates from the market data source are inserted at the top when they match the chosen client.
 * Both paths store the TradeUpdate in the row's Tag and reapply the symbol filter on column 3.
 * GetInstance shares one instance until it is disposed, and disposing detaches the trade handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Trade book: trades of one client, or of every descendant for dealers and admins, fetched
    /// through primeAPI and extended by the ticker's trade updates.
    /// </summary>
    public class TradeBook : UserControl
    {
        private static TradeBook _instance;
        private readonly Main _main;
        public DataGridView dgvTradeBook;
        private ComboBox cboClient;
        private TextBox txtFilter;
        private Button btnFetch;

        public static TradeBook GetInstance(Main main, MarketWatch marketWatch, PhoenixChannels phoenixChannels)
        {
            // A disposed instance is replaced, so a reopened tab gets a fresh control that
            // subscribes to trade updates again.
            if (_instance == null || _instance.IsDisposed)
                _instance = new TradeBook(main);
            return _instance;
        }

        private TradeBook(Main main)
        {
            _main = main;
            InitializeComponent();
            OrderBook.FillClients(cboClient, _main);
            _main._octopusInstance.MarketDataSource.TradeUpdateEvent += MarketDataSource_TradeUpdateEvent;
            // The first fetch runs when the control loads, so the grid fills as soon as it is
            // shown.
            Load += (s, e) => Fetch();
        }

        private void InitializeComponent()
        {
            Name = "TradeBook";
            cboClient = new ComboBox { Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            txtFilter = new TextBox { Width = 140 };
            btnFetch = new Button { Text = "Fetch" };
            var btnExport = new Button { Text = "Export CSV", Width = 90 };
            var top = OrderBook.NewToolbar(new Label { Text = "Client", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboClient,
                new Label { Text = "Symbol", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, txtFilter, btnFetch, btnExport);
            dgvTradeBook = OrderBook.NewGrid("dgvTradeBook", Global.TradeBookColmList);
            Controls.Add(dgvTradeBook);
            Controls.Add(top);
            Size = new Size(1000, 500);
            btnFetch.Click += (s, e) => Fetch();
            btnExport.Click += (s, e) => dgvTradeBook.SaveToCSV();
            txtFilter.TextChanged += (s, e) => OrderBook.ApplyFilter(dgvTradeBook, 3, txtFilter.Text);
        }

        /// <summary>
        /// Cell values in the order of Global.TradeBookColmList.
        /// </summary>
        private static object[] TradeValues(TradeUpdate t)
        {
            // Index 3 is TradingSymbol, which is why every filter call passes 3. The status is
            // derived from RemQty: RemQty 0 gives COMPLETE, and RemQty 40 gives PARTIAL.
            return new object[]
            {
                t.Exchange, t.ProCli, t.Product, t.TradingSymbol, t.OrderSide, t.TradeQuantity, t.RemQty, t.FilledQty, t.TradePrice,
                t.RemQty == 0 ? "COMPLETE" : "PARTIAL", OrderBook.TimeText(t.TradeTime), t.TradeNumber, t.OmsOrderId, t.ExchangeOrderId,
                t.LoginId, t.ClientId, ""
            };
        }

        private void Fetch()
        {
            // The combo text is read here on the UI thread, before the worker task starts. The
            // button stays disabled until the result is shown, so fetches do not overlap.
            string client = cboClient.Text;
            btnFetch.Enabled = false;
            Task.Run(() =>
            {
                List<TradeUpdate> trades = client == "All" ? _main._httpCalls.FetchAllTradesDescendantsRequest(_main._httpCalls.loginId)
                                                           : _main._httpCalls.FetchTradeDetailRequest(client);
                // The message is read right after the request, so the error text shown below is
                // the one this call left.
                string message = _main._httpCalls.message;
                // The grid and the message box must be touched on the UI thread, so the result is
                // posted with BeginInvoke. A control disposed in the meantime is skipped.
                if (!IsDisposed) BeginInvoke(new MethodInvoker(() =>
                {
                    btnFetch.Enabled = true;
                    if (trades == null)
                    {
                        MessageBox.Show("Unable to fetch trades. " + message, Global.AppName);
                        return;
                    }
                    dgvTradeBook.Rows.Clear();
                    // TradeTime is compared as a number, not as text, so "1000" comes before "900"
                    // in this descending order.
                    foreach (var trade in trades.OrderByDescending(t => Convert.ToDouble(t.TradeTime)))
                        dgvTradeBook.Rows[dgvTradeBook.Rows.Add(TradeValues(trade))].Tag = trade;
                    OrderBook.ApplyFilter(dgvTradeBook, 3, txtFilter.Text);
                }));
            });
        }

        private void MarketDataSource_TradeUpdateEvent(TradeUpdate trade)
        {
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                // A live trade is shown only when the combo reads "All" or the trade's ClientId.
                // The check runs inside the invoke because it reads a control.
                if (cboClient.Text != "All" && cboClient.Text != trade.ClientId) return;
                // Inserting at index 0 keeps the newest-first order that Fetch set up.
                dgvTradeBook.Rows.Insert(0, TradeValues(trade));
                dgvTradeBook.Rows[0].Tag = trade;
                OrderBook.ApplyFilter(dgvTradeBook, 3, txtFilter.Text);
            }));
        }

        /// <summary>
        /// Filters the book on a trading symbol (from the F8 shortcut of other modules).
        /// </summary>
        public void ShowDataWithFiltersFromAnyModule(string tradingSymbol)
        {
            txtFilter.Text = tradingSymbol;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching the handler stops the market data source from calling into a disposed
            // control.
            if (disposing)
                _main._octopusInstance.MarketDataSource.TradeUpdateEvent -= MarketDataSource_TradeUpdateEvent;
            base.Dispose(disposing);
        }
    }
}
