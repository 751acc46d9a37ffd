/*
 * Shows one option chain with live quotes. Picking a symbol refills the expiry list and selects
 * its first entry, which runs LoadChain. LoadChain clears previous rows and subscriptions through
 * StopData, adds a row per strike, and records each contract of that strike in _shown with its row
 * and side before subscribing it. Ticks are matched through _shown under a lock and written to
 * that side's cells on the UI thread; Dispose leaves the price event and unsubscribes.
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
    /// Option chain of an underlying and expiry: calls on the left, strike in the middle, puts on
    /// the right, from Main.OptionChainDataDictionary, with live prices for every contract shown.
    /// </summary>
    public class CtlOptionChain : UserControl
    {
        private static CtlOptionChain _instance;
        private readonly Main _main;
        // Contract and grid cell prefix ("CE"/"PE") by "EXCH_TOKEN" of the contracts shown.
        private readonly Dictionary<string, Tuple<NewContract, DataGridViewRow, string>> _shown = new Dictionary<string, Tuple<NewContract, DataGridViewRow, string>>();
        private ComboBox cboSymbol, cboExpiry;
        private DataGridView dgvOptionChain;

        public static CtlOptionChain GetInstance(Main main, PhoenixChannels phoenixChannels)
        {
            // While the instance lives, main is ignored and the existing instance is returned.
            if (_instance == null || _instance.IsDisposed)
                _instance = new CtlOptionChain(main);
            return _instance;
        }

        private CtlOptionChain(Main main)
        {
            _main = main;
            InitializeComponent();
            cboSymbol.Items.AddRange(_main.SortOptChainExpiryDic.Keys.OrderBy(k => k).ToArray());
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
        }

        private void InitializeComponent()
        {
            Name = "CtlOptionChain";
            cboSymbol = new ComboBox { Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            cboExpiry = new ComboBox { Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            var top = OrderBook.NewToolbar(new Label { Text = "Symbol", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboSymbol,
                new Label { Text = "Expiry", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboExpiry);
            dgvOptionChain = OrderBook.NewGrid("dgvOptionChain", new[] { "CE_OI", "CE_Volume", "CE_LTP", "CE_Bid", "CE_Ask", "Strike", "PE_Bid", "PE_Ask", "PE_LTP", "PE_Volume", "PE_OI" });
            dgvOptionChain.Columns["Strike"].DefaultCellStyle.BackColor = Color.LightYellow;
            Controls.Add(dgvOptionChain);
            Controls.Add(top);
            Size = new Size(1000, 500);
            cboSymbol.SelectedIndexChanged += (s, e) =>
            {
                cboExpiry.Items.Clear();
                cboExpiry.Items.AddRange(_main.SortOptChainExpiryDic[cboSymbol.Text].ToArray());
                if (cboExpiry.Items.Count > 0) cboExpiry.SelectedIndex = 0;
            };
            cboExpiry.SelectedIndexChanged += (s, e) => LoadChain();
        }

        /// <summary>
        /// The chain key is exchange_type_symbol_expiry; index options are listed under NFO, stock
        /// options under the exchange that lists them.
        /// </summary>
        private void LoadChain()
        {
            StopData();
            // Keys are matched by suffix. The leading underscore keeps "ABC" from matching a key
            // ending in "_XABC_" plus the expiry; if several keys match, the first one enumerated
            // wins.
            string key = _main.OptionChainDataDictionary.Keys.FirstOrDefault(k => k.EndsWith("_" + cboSymbol.Text + "_" + cboExpiry.Text));
            if (key == null) return;
            // The sorted strike list is used when one exists; otherwise strikes follow the chain
            // dictionary's own key order.
            var strikes = _main.SortOptChainStrikeDic.ContainsKey(key) ? _main.SortOptChainStrikeDic[key] : _main.OptionChainDataDictionary[key].Keys.ToList();
            foreach (var strike in strikes)
            {
                // Strikes in the sorted list but missing from the chain are skipped, so no empty
                // rows appear.
                if (!_main.OptionChainDataDictionary[key].ContainsKey(strike)) continue;
                var row = dgvOptionChain.Rows[dgvOptionChain.Rows.Add()];
                row.Cells["Strike"].Value = strike;
                foreach (var contract in _main.OptionChainDataDictionary[key][strike])
                {
                    // Any option type other than "PE" is placed on the call side.
                    string side = contract.OptionTp == "PE" ? "PE" : "CE";
                    string contractKey = MarketWatch.KeyOf(contract);
                    // A contract already shown keeps its first row and is not subscribed twice.
                    if (_shown.ContainsKey(contractKey)) continue;
                    lock (_shown) _shown.Add(contractKey, Tuple.Create(contract, row, side));
                    MarketWatch.SubscribeFeed(_main, contract, MarketDepth.MarketData);
                }
            }
        }

        private void MarketDataSource_PriceUpdateEvent(FullMarketTick tick)
        {
            Tuple<NewContract, DataGridViewRow, string> shown;
            bool found;
            lock (_shown) found = _shown.TryGetValue((Exchange)Convert.ToInt32(tick.Exchange) + "_" + tick.InstrumentToken, out shown);
            if (IsDisposed || !IsHandleCreated || !found) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                var contract = shown.Item1;
                var cells = shown.Item2.Cells;
                string side = shown.Item3;
                // Skips updates queued before StopData removed the row.
                if (shown.Item2.DataGridView == null) return;
                // The side prefix picks the column: "PE" gives "PE_LTP", "PE_Bid" and so on.
                cells[side + "_LTP"].Value = MarketWatch.ToPrice(tick.LastTradedPrice, contract).ToString("0.00");
                cells[side + "_Bid"].Value = MarketWatch.ToPrice(tick.BestBidPrice, contract).ToString("0.00");
                cells[side + "_Ask"].Value = MarketWatch.ToPrice(tick.BestAskPrice, contract).ToString("0.00");
                cells[side + "_Volume"].Value = tick.Volume;
                cells[side + "_OI"].Value = tick.CurrentOpenInterest;
            }));
        }

        private void StopData()
        {
            // Each shown contract is unsubscribed before the map is cleared, so the previous chain
            // stops streaming.
            foreach (var shown in _shown.Values)
                MarketWatch.UnSubscribeFeed(_main, shown.Item1, MarketDepth.MarketData);
            lock (_shown) _shown.Clear();
            dgvOptionChain.Rows.Clear();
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
