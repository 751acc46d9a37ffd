using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obbetro.PrimeApi;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// Small window with the user's market indices (Main.userAddedIndicesListInSettings, saved in
    /// indices.csv) and their live value and change. Closing only hides it; Main toggles it.
    /// </summary>
    public class frmMarketIndices : Form
    {
        private static frmMarketIndices _instance;
        private readonly Main _main;
        private readonly Dictionary<string, Tuple<NewContract, DataGridViewRow>> _shown = new Dictionary<string, Tuple<NewContract, DataGridViewRow>>();
        private DataGridView dgvIndices;

        /// <summary>
        /// A new form is made only after the old one is disposed; user closes only hide it. Main's
        /// reference is refreshed on every call so it points at the live form.
        /// </summary>
        public static frmMarketIndices Instance(Main main)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new frmMarketIndices(main);
            main._frmMktIndices = _instance;
            return _instance;
        }

        private frmMarketIndices(Main main)
        {
            _main = main;
            // These column names must match the cell names written in
            // MarketDataSource_PriceUpdateEvent.
            dgvIndices = OrderBook.NewGrid("dgvIndices", new[] { "Index", "Value", "Change", "ChangePercentage" });
            dgvIndices.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            var ctmIndices = new ContextMenuStrip();
            ctmIndices.Items.Add("Remove", null, (s, e) => RemoveSelected());
            ctmIndices.Items.Add("Index Settings", null, (s, e) => { using (var settings = IndexSettings.GetInstance()) settings.ShowDialog(this); });
            dgvIndices.ContextMenuStrip = ctmIndices;
            Controls.Add(dgvIndices);
            Text = "Market Indices";
            Size = new Size(420, 160);
            TopMost = true;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // Bottom-right of the primary screen's working area, 10 px from the right edge and 40
            // px from the bottom.
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - Width - 10, Screen.PrimaryScreen.WorkingArea.Bottom - Height - 40);
            FormClosing += (s, e) =>
            {
                // Only a user close is turned into Hide; any other close reason goes ahead and
                // disposes the form.
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                Hide();
            };
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
        }

        /// <summary>
        /// The saved indices as "EXCH_TOKEN" to trading symbol.
        /// </summary>
        public Dictionary<string, string> LoadIndexList
        {
            // ToDictionary throws if two saved contracts give the same KeyOf.
            get { return _main.userAddedIndicesListInSettings.ToDictionary(kvp => MarketWatch.KeyOf(kvp.Value), kvp => kvp.Key); }
        }

        /// <summary>
        /// Adds a row for the index (once) and subscribes its feed.
        /// </summary>
        public void AddContractToDatagrid(NewContract contract)
        {
            string key = MarketWatch.KeyOf(contract);
            // A repeat add is ignored, so each index gets at most one row and one feed
            // subscription.
            if (_shown.ContainsKey(key)) return;
            var row = dgvIndices.Rows[dgvIndices.Rows.Add(contract.TrdSymbol)];
            // Writes take the same lock as the lookup in the price handler.
            lock (_shown) _shown.Add(key, Tuple.Create(contract, row));
            if (!_main.userAddedIndicesListInSettings.ContainsKey(contract.TrdSymbol))
                _main.userAddedIndicesListInSettings.Add(contract.TrdSymbol, contract);
            MarketWatch.SubscribeFeed(_main, contract, MarketDepth.IndexData);
        }

        internal void RemoveContract(NewContract contract)
        {
            string key = MarketWatch.KeyOf(contract);
            // This is dropped from the saved list even when no row is shown.
            _main.userAddedIndicesListInSettings.Remove(contract.TrdSymbol);
            if (!_shown.ContainsKey(key)) return;
            dgvIndices.Rows.Remove(_shown[key].Item2);
            lock (_shown) _shown.Remove(key);
            MarketWatch.UnSubscribeFeed(_main, contract, MarketDepth.IndexData);
        }

        private void RemoveSelected()
        {
            var row = dgvIndices.CurrentRow;
            // Matched by row reference; with no current row or no match, nothing is removed.
            var shown = _shown.Values.FirstOrDefault(t => t.Item2 == row);
            if (shown != null) RemoveContract(shown.Item1);
        }

        private void MarketDataSource_PriceUpdateEvent(FullMarketTick tick)
        {
            Tuple<NewContract, DataGridViewRow> shown;
            bool found;
            // The key must have the same "EXCH_TOKEN" form as MarketWatch.KeyOf, or every tick is
            // dropped.
            lock (_shown) found = _shown.TryGetValue((Exchange)Convert.ToInt32(tick.Exchange) + "_" + tick.InstrumentToken, out shown);
            // BeginInvoke needs a window handle, so ticks arriving before the handle exists or
            // after disposal are dropped.
            if (!found || IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                // The row may have been removed after the update was posted; a removed row has no
                // DataGridView.
                if (shown.Item2.DataGridView == null) return;
                double value = MarketWatch.ToPrice(tick.LastTradedPrice, shown.Item1), close = MarketWatch.ToPrice(tick.ClosePrice, shown.Item1);
                var cells = shown.Item2.Cells;
                cells["Value"].Value = value.ToString("0.00");
                // With no close price (0 or less), both cells are left blank, which avoids
                // dividing by zero. For value 105 and close 100: Change 5.00, ChangePercentage
                // 5.00.
                cells["Change"].Value = close > 0 ? (value - close).ToString("0.00") : "";
                cells["ChangePercentage"].Value = close > 0 ? ((value - close) * 100 / close).ToString("0.00") : "";
                // An unchanged value shows in the up colour.
                shown.Item2.DefaultCellStyle.ForeColor = value >= close ? Global.MwupPrice : Global.MwdownPrice;
            }));
        }
    }
}
