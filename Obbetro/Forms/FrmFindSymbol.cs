/*
 * Every change to the search box reruns Search. Search scans each exchange's symbol-to-token map
 * in Main, keeps the symbols that start with the text ignoring case and that also have a contract
 * in ContractDictionary, and lists at most 200, shortest symbol first. Enter or a double-click
 * adds the selected row, or the first row if none is selected, to the market watch passed to the
 * last GetInstance call. One window is reused, and a null market watch gets no window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    /// <summary>
    /// Finds contracts by trading symbol over every loaded exchange; Enter or a double-click adds
    /// the chosen contract to the market watch.
    /// </summary>
    public class FrmFindSymbol : Form
    {
        private static FrmFindSymbol _instance;
        private readonly Main _main;
        private MarketWatch _marketWatch;
        private TextBox txtSearch;
        private ListView lvResults;

        public static FrmFindSymbol GetInstance(MarketWatch marketWatch, Main main)
        {
            // Callers get null here and must check for it before showing the window.
            if (marketWatch == null) return null;
            if (_instance == null || _instance.IsDisposed)
                _instance = new FrmFindSymbol(main);
            // The target is reset on every call, so later adds go to the most recently passed
            // market watch.
            _instance._marketWatch = marketWatch;
            return _instance;
        }

        private FrmFindSymbol(Main main)
        {
            _main = main;
            txtSearch = new TextBox { Dock = DockStyle.Top };
            lvResults = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
            lvResults.Columns.Add("Exchange", 70);
            lvResults.Columns.Add("Trading Symbol", 220);
            lvResults.Columns.Add("Instrument", 90);
            lvResults.Columns.Add("Expiry", 100);
            Controls.Add(lvResults);
            Controls.Add(txtSearch);
            Text = "Find Symbol";
            Size = new Size(520, 400);
            StartPosition = FormStartPosition.CenterScreen;
            KeyPreview = true;
            txtSearch.TextChanged += (s, e) => Search();
            lvResults.DoubleClick += (s, e) => AddSelected();
            // KeyPreview lets the form see these keys first. Down moves from the search box into
            // the list and selects the first row.
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) AddSelected();
                else if (e.KeyCode == Keys.Escape) Close();
                else if (e.KeyCode == Keys.Down && txtSearch.Focused && lvResults.Items.Count > 0)
                {
                    lvResults.Focus();
                    lvResults.Items[0].Selected = true;
                }
                else return;
                // Only Enter, Escape and the handled Down are marked handled; any other key
                // returns early and reaches the focused control.
                e.Handled = true;
            };
        }

        /// <summary>
        /// Lists up to 200 contracts whose trading symbol starts with the text, shortest first.
        /// </summary>
        private void Search()
        {
            lvResults.Items.Clear();
            string text = txtSearch.Text.Trim();
            // An empty or blank search leaves the list empty.
            if (text.Length == 0) return;
            var matches = new List<NewContract>();
            // Each entry maps an exchange to symbol-to-token pairs; a token with no contract for
            // that exchange is skipped.
            foreach (var exchange in _main.TradingSymbolTokenMapDictionary)
                foreach (var symbol in exchange.Value.Where(s => s.Key.StartsWith(text, StringComparison.OrdinalIgnoreCase)))
                    if (_main.ContractDictionary.ContainsKey(exchange.Key) && _main.ContractDictionary[exchange.Key].ContainsKey(symbol.Value))
                        matches.Add(_main.ContractDictionary[exchange.Key][symbol.Value]);
            // The sort runs before Take, so "NIFTY" lists before "NIFTY24JANFUT" and the 200
            // shortest matches are kept.
            foreach (var contract in matches.OrderBy(c => c.TrdSymbol.Length).ThenBy(c => c.TrdSymbol).Take(200))
                lvResults.Items.Add(new ListViewItem(new[] { contract.Exchange.ToString(), contract.TrdSymbol, contract.InstName, contract.expiry_string }) { Tag = contract });
        }

        private void AddSelected()
        {
            // With nothing selected, Enter or a double-click falls back to the first listed
            // contract.
            var item = lvResults.SelectedItems.Count > 0 ? lvResults.SelectedItems[0] : (lvResults.Items.Count > 0 ? lvResults.Items[0] : null);
            // Does nothing if the list is empty or the target market watch has been closed.
            if (item == null || _marketWatch == null || _marketWatch.IsDisposed) return;
            // Each row's Tag holds its NewContract, set in Search.
            _marketWatch.AddContractToDatagrid(MarketDepth.MarketData, (NewContract)item.Tag);
        }
    }
}
