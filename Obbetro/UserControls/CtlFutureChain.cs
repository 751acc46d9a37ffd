/*
 * Shows the futures of one chosen underlying with live quotes. Picking an underlying runs
 * LoadChain, which clears the previous rows and feed subscriptions through StopData, then adds and
 * subscribes one row per contract. Ticks from the shared price event are matched to rows through
 * _shown under a lock and written on the UI thread. Dispose leaves the event and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Futures of an underlying, one row per expiry, from Main.FutureChainDataDictionary, with live
    /// prices.
    /// </summary>
    public class CtlFutureChain : UserControl
    {
        private static CtlFutureChain _instance;
        private readonly Main _main;
        /// <summary>
        /// Keyed by MarketWatch.KeyOf; that text must equal the exchange-name_token key the tick
        /// handler builds, or the row never gets prices.
        /// </summary>
        private readonly Dictionary<string, Tuple<NewContract, DataGridViewRow>> _shown = new Dictionary<string, Tuple<NewContract, DataGridViewRow>>();
        private ComboBox cboUnderlying;
        private DataGridView dgvFutureChain;

        public static CtlFutureChain GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new CtlFutureChain(main);
            return _instance;
        }

        private CtlFutureChain(Main main)
        {
            _main = main;
            InitializeComponent();
            cboUnderlying.Items.AddRange(_main.FutureChainDataDictionary.Keys.OrderBy(k => k).ToArray());
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
        }

        private void InitializeComponent()
        {
            Name = "CtlFutureChain";
            cboUnderlying = new ComboBox { Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            var top = OrderBook.NewToolbar(new Label { Text = "Underlying", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboUnderlying);
            dgvFutureChain = OrderBook.NewGrid("dgvFutureChain", new[] { "TradingSymbol", "Expiry", "LTP", "ChangePercentage", "Bid", "Ask", "Volume", "OpenInterest" });
            Controls.Add(dgvFutureChain);
            Controls.Add(top);
            Size = new Size(1000, 500);
            cboUnderlying.SelectedIndexChanged += (s, e) => LoadChain();
        }

        private void LoadChain()
        {
            StopData();
            // Contracts are ordered by ascending raw_expiry. The combo's DropDownList style keeps
            // its text to listed keys, so the index lookup finds a chain.
            foreach (var contract in _main.FutureChainDataDictionary[cboUnderlying.Text].Values.OrderBy(c => c.raw_expiry))
            {
                var row = dgvFutureChain.Rows[dgvFutureChain.Rows.Add(contract.TrdSymbol, contract.expiry_string)];
                lock (_shown) _shown[MarketWatch.KeyOf(contract)] = Tuple.Create(contract, row);
                MarketWatch.SubscribeFeed(_main, contract, MarketDepth.MarketData);
            }
        }

        private void MarketDataSource_PriceUpdateEvent(FullMarketTick tick)
        {
            Tuple<NewContract, DataGridViewRow> shown;
            bool found;
            // The lock pairs with the writes in LoadChain and StopData. For example, tick exchange
            // "1" and token 500 look up the Exchange enum name for 1 followed by "_500".
            lock (_shown) found = _shown.TryGetValue((Exchange)Convert.ToInt32(tick.Exchange) + "_" + tick.InstrumentToken, out shown);
            if (IsDisposed || !IsHandleCreated || !found) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                var contract = shown.Item1;
                var cells = shown.Item2.Cells;
                // A row cleared by StopData before this queued update runs has no grid, so the
                // stale tick is dropped.
                if (shown.Item2.DataGridView == null) return;
                double ltp = MarketWatch.ToPrice(tick.LastTradedPrice, contract), close = MarketWatch.ToPrice(tick.ClosePrice, contract);
                cells["LTP"].Value = ltp.ToString("0.00");
                // Change is measured against the close: LTP 105 with close 100 gives "5.00"; a
                // zero close leaves the cell blank instead of dividing by zero.
                cells["ChangePercentage"].Value = close > 0 ? ((ltp - close) * 100 / close).ToString("0.00") : "";
                cells["Bid"].Value = MarketWatch.ToPrice(tick.BestBidPrice, contract).ToString("0.00");
                cells["Ask"].Value = MarketWatch.ToPrice(tick.BestAskPrice, contract).ToString("0.00");
                cells["Volume"].Value = tick.Volume;
                cells["OpenInterest"].Value = tick.CurrentOpenInterest;
            }));
        }

        private void StopData()
        {
            foreach (var shown in _shown.Values)
                MarketWatch.UnSubscribeFeed(_main, shown.Item1, MarketDepth.MarketData);
            lock (_shown) _shown.Clear();
            dgvFutureChain.Rows.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _main._octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;
                StopData();
            }
            base.Dispose(disposing);
        }
    }
}
