/*
 * A chained contract picker: eight combo boxes (exchange, normal/spread, instrument, symbol,
 * expiry, option type, strike, trading symbol) are filled one after another from lookup
 * dictionaries on the Main parent, each keyed by the earlier boxes' texts joined with underscores.
 * Choosing a value clears the boxes after it, refills the next one and usually selects its first
 * item, which raises that box's SelectedIndexChanged and carries the cascade down the chain. Init
 * must run with the parent before selections can do anything. The chosen texts are copied into the
 * public string fields, and picking a trading symbol resolves a token and looks up its
 * NewContract. All eight boxes share one keypress handler that autocompletes by prefix against the
 * box's items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;
namespace Obbetro.UserControls
{
    public partial class ContractSearch : UserControl
    {
        /// <summary>
        /// Set by cboTradeSymbol_SelectedIndexChanged from the parent's ContractDictionary; reset
        /// to null there before each lookup, so it stays null when the token has no entry.
        /// </summary>
        public NewContract Contract;
        /// <summary>
        /// Assigned by Init; supplies every dictionary the handlers read.
        /// </summary>
        Main _cgvParent;
        /// <summary>
        /// These fields hold each box's text as of the last time that box's handler ran; clearing
        /// the boxes does not reset them, so they can still hold values from an earlier selection.
        /// </summary>
        public string Exng;
        public string NormOrSpread;
        public string Instrument;
        public string Symbol;
        public string Expiry;
        public string Strike;
        public string OptType;
        public string TradingSymbol;
        public ContractSearch()
        {
            InitializeComponent();
            // Every box starts disabled; Init enables only the exchange box, and each later box is
            // enabled by the handler of the box before it.
            cboExng.Enabled = false;
            cboNormOrSpd.Enabled = false;
            cboInstName.Enabled = false;
            cboSymbol.Enabled =false;
            cboExpiry.Enabled = false;
            cboOpType.Enabled = false;
            cboStrike.Enabled = false;
            cboTradeSymbol.Enabled = false;
        }
        public void Init(Main cgvParent)
        {
            cboExng.Enabled = true;
            this._cgvParent = cgvParent;
            // Exchanges are listed by their enum names; the handlers parse that text back with
            // Enum.Parse, so the box text must match an Exchange member name.
            this.Populatecbos(Main.SubscribedExchangeList);
        }
        /// <summary>
        /// Appends without clearing, so a second Init lists each exchange twice.
        /// </summary>
        void Populatecbos(List<Exchange> exchangeList)
        {
            foreach (Exchange exg in exchangeList)
            {
                cboExng.Items.Add(exg.ToString());
            }
            cboNormOrSpd.Enabled = false;
        }
        /// <summary>
        /// Leaves cboExng and cboNormOrSpd items alone, and cboOpType keeps its fixed CE/PE items
        /// from the designer.
        /// </summary>
        public void ClearAndDisablecbs()
        {
            cboInstName.Items.Clear();
            cboSymbol.Items.Clear();
            cboExpiry.Items.Clear();
            cboStrike.Items.Clear();
            cboTradeSymbol.Items.Clear();
            cboInstName.Enabled = false;
            cboSymbol.Enabled = false;
            cboExpiry.Enabled = false;
            cboOpType.Enabled = false;
            cboStrike.Enabled = false;
            cboTradeSymbol.Enabled = false;
        }
        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox )== null) return;
            AutoSearch((ComboBox)sender, e, false);
        }
        /// <summary>
        /// Backspace with the caret at position 0 or 1 empties the box. Any other key builds the
        /// text as it would read after the key, finds the first item starting with it, selects that
        /// item and highlights the part not yet typed. E.g. text "NI", caret 2, typing 'F' gives
        /// "NIF"; if "NIFTY" is found it becomes the text with "TY" highlighted. The key is marked
        /// handled whether or not a match exists, so only characters that keep the text a prefix of
        /// some item get in.
        /// </summary>
        static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            // Character code 8 is backspace; it is not marked handled, so the box's own backspace
            // editing still runs.
            if (e.KeyChar == 8)
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                }
            }
            else
            {
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0) return;

                string strTypedText;
                // With nothing highlighted the key is appended to the whole text, wherever the
                // caret is; with a highlight, everything from the selection start on is replaced.
                if (xcb.SelectionLength == 0)
                {
                    strTypedText = xcb.Text + e.KeyChar.ToString();
                }
                else
                {
                    strTypedText = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();
                }
                int idx = xcb.FindString(strTypedText);
                if (idx != -1)
                {
                    // Clearing the highlighted text before changing SelectedIndex stops the old
                    // autocompleted tail from being kept.
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = idx;
                    xcb.SelectionStart = strTypedText.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
      
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(cboExng.Text)) return;
            cboNormOrSpd.Items.Clear();                      
            ClearAndDisablecbs();
            if (_cgvParent == null) return;
            // Enum.Parse throws ArgumentException when the text is not an Exchange name.
            if (!_cgvParent.NormOrSpread.ContainsKey((Exchange)Enum.Parse(typeof(Exchange), cboExng.Text))) return;
            cboNormOrSpd.Items.AddRange(_cgvParent.NormOrSpread[(Exchange)Enum.Parse(typeof(Exchange), cboExng.Text)].ToArray()); 
            if (cboNormOrSpd.Items.Count > 0)
            {
                cboNormOrSpd.Enabled = true;
                // Items were just cleared, so index 0 is a change and raises
                // cboNormOrSpd_SelectedIndexChanged; Exng is assigned only after that cascade
                // returns.
                cboNormOrSpd.SelectedIndex = 0;
            }
            Exng = cboExng.Text;
        }

        private void cboNormOrSpd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(cboExng.Text)) return;
            ClearAndDisablecbs();
            // Instrument names are keyed by exchange and segment, e.g. "MCX_NORMAL".
            if (_cgvParent.InstName.ContainsKey(cboExng.Text + "_" + cboNormOrSpd.Text))
            {
                var instnames = _cgvParent.InstName[cboExng.Text + "_" + cboNormOrSpd.Text].ToArray();
                foreach (string instrument in instnames)
                {
                    if (instrument.Equals("INDEX")) continue;
                    // For MCX in the NORMAL segment only names starting with FUT or OPT are
                    // offered; "INDEX" is dropped for every exchange.
                    if (cboExng.Text.Equals("MCX") && cboNormOrSpd.Text.Equals("NORMAL")) //for MCX only FUTURE & OPTION
                    {
                        if (instrument.StartsWith("FUT") || instrument.StartsWith("OPT"))
                            cboInstName.Items.Add(instrument);
                    }
                    else
                    {
                        cboInstName.Items.Add(instrument);
                    }
                }
                if (cboInstName.Items.Count > 0)
                {
                    cboInstName.Enabled = true;
                    // For NSE, EQ is preferred over the first item; if EQ is absent nothing is
                    // selected and the symbol list stays empty until the user picks an instrument.
                    if (cboExng.Text == Exchange.NSE.ToString())
                    {
                        if (cboInstName.Items.Contains("EQ")) cboInstName.Text = "EQ";
                    }
                    else
                    {
                        cboInstName.SelectedIndex = 0;
                    }
                }
            }
            NormOrSpread = cboNormOrSpd.Text;
        }
        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(cboInstName.Text)) return;
            cboSymbol.Items.Clear();
            cboExpiry.Items.Clear();
            cboStrike.Items.Clear();
            cboExpiry.Enabled = false;
            cboStrike.Enabled = false;
            cboOpType.Enabled = false;
            var key = cboExng.Text + "_" + cboNormOrSpd.Text + "_" + cboInstName.Text;
            if (_cgvParent.Symbols.ContainsKey(key))
            {
                cboSymbol.Items.AddRange(_cgvParent.Symbols[key].ToArray());
                if (cboSymbol.Items.Count > 0)
                {
                    cboSymbol.Enabled = true;
                    // This raises cboSymbol_SelectedIndexChanged, which may enable cboExpiry
                    // before the instrument checks below run and enable or disable it again.
                    cboSymbol.SelectedIndex = 0;
                }
            }
            Instrument = cboInstName.Text;
            // Substring tests in this order decide which boxes apply: any name containing OPT, IO
            // or SO counts as an option even if it also contains FUT; INDICES and UND turn off
            // expiry, strike and type. A name matching none leaves the flags set earlier in this
            // method and by the symbol handler.
            if ((cboInstName.Text.Contains("OPT") || cboInstName.Text.Contains("IO")) || cboInstName.Text.Contains("SO"))//INDIVIDUAL STOCK OPTIONS
            {
                cboStrike.Enabled = true;
                cboOpType.Enabled = true;
                cboExpiry.Enabled = true;
                // Selects CE and raises cboOpType_SelectedIndexChanged, which rebuilds the
                // trade-symbol list from whatever expiry and strike are set now.
                cboOpType.SelectedIndex = 0;
            }
            else if (cboInstName.Text.Contains("FUT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF"))
            {
                cboStrike.Enabled = false;
                cboOpType.Enabled = false;
                cboExpiry.Enabled = true;
            }
            else if (cboInstName.Text.Contains("INDICES"))
            {
                cboStrike.Enabled = false;
                cboExpiry.Enabled = false;
                cboOpType.Enabled = false;
            }
            else if (cboInstName.Text.Contains("UND"))
            {
                cboStrike.Enabled = false;
                cboOpType.Enabled = false;
                cboExpiry.Enabled = false;
            }
        }
        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(cboSymbol.Text)) return;
            cboTradeSymbol.Items.Clear();
            cboExpiry.Items.Clear();
            cboStrike.Items.Clear();
            // Trading symbols and expiries share this four-part key.
            var key = cboExng.Text + "_" + cboNormOrSpd.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (_cgvParent.TrdSymbols.ContainsKey(key))
            {
                cboTradeSymbol.Items.AddRange(_cgvParent.TrdSymbols[key].ToArray());
            }
            if (cboTradeSymbol.Items.Count > 0)
            {
                cboTradeSymbol.Enabled = true;
                // Raises cboTradeSymbol_SelectedIndexChanged, which resolves the contract and
                // syncs the boxes to it.
                cboTradeSymbol.SelectedIndex = 0;
                TradingSymbol = cboTradeSymbol.Text;
            }
            // Expiries load only for names containing OPT or FUT, a narrower test than the
            // instrument handler's IO/SO/IF/SF checks.
            if (_cgvParent.Expiry.ContainsKey(key) &&
                (cboInstName.Text.Contains("OPT") || cboInstName.Text.Contains("FUT")))
            {
                cboExpiry.Items.AddRange(_cgvParent.Expiry[key].ToArray());
                if (cboExpiry.Items.Count > 0)
                {
                    cboExpiry.Enabled = true;
                    // Raises cboExpiry_SelectedIndexChanged, which fills strikes for options.
                    cboExpiry.SelectedIndex = 0;
                }
            }
            Symbol = cboSymbol.Text;
        }
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(cboExpiry.Text)) return;
            if (cboInstName.Text.Contains("OPT"))
            {
                cboStrike.Items.Clear();
                var key = cboExng.Text + "_" + cboNormOrSpd.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text;
                cboStrike.Items.AddRange(_cgvParent.Strike[key].ToArray());
                if (cboStrike.Items.Count > 0)
                {
                    cboStrike.Enabled = true;
                    cboStrike.SelectedIndex = 0;
                }
                // After strikes load, the option type is reset to its first item and enabled.
                cboOpType.SelectedIndex = 0;
                cboOpType.Enabled = true;
            }
            // Takes three characters from index 2 and two from index 5; expiry text shorter than
            // seven characters throws ArgumentOutOfRangeException.
            string year = cboExpiry.Text.Substring(2, 3);
            string month = cboExpiry.Text.Substring(5, 2);
            if (cboInstName.Text.Contains("FUT"))
            {
                // The futures symbol is built as symbol, month, year and "FUT", uppercased, and
                // applied only if it already appears in the trade-symbol list.
                string fut = cboSymbol.Text + month + year + "FUT";
                fut = fut.ToUpper();
                if (cboTradeSymbol.Items.Contains(fut))
                {
                    cboTradeSymbol.Text = fut;
                    TradingSymbol = fut;
                }
            }
            Expiry = cboExpiry.Text;
        }
        private void cboOpType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Seven-part key: exchange, segment, instrument, symbol, expiry, strike and option
                // type, joined with underscores.
                var key = cboExng.Text + "_" + cboNormOrSpd.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text + "_" + cboStrike.Text + "_" + cboOpType.Text;
                cboTradeSymbol.Items.Clear();
                var tsym = _cgvParent.TrdSymbols;
                // Looks for an exact key match among all keys; at most one key can equal the
                // string, so the list is filled once or not at all.
                foreach (var t in tsym.Keys)
                {
                    if (t == key)
                    {
                        cboTradeSymbol.Items.AddRange(tsym[key].ToArray());
                    }
                }
                // Raises cboTradeSymbol_SelectedIndexChanged; any exception there or above is
                // caught and ignored.
                if (cboTradeSymbol.Items.Count > 0) cboTradeSymbol.SelectedIndex = 0;
                TradingSymbol = cboTradeSymbol.Text.Trim();
            }
            catch (Exception)
            {
            }
        }
        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rebuild as the option-type handler, so changing either strike or option
                // type refreshes the trading symbols.
                var key = cboExng.Text + "_" + cboNormOrSpd.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text + "_" + cboStrike.Text + "_" + cboOpType.Text;
                cboTradeSymbol.Items.Clear();
                var tsym = _cgvParent.TrdSymbols;
                foreach (var t in tsym.Keys)
                {
                    if (t == key)
                    {
                        cboTradeSymbol.Items.AddRange(tsym[key].ToArray());
                    }
                }
                if (cboTradeSymbol.Items.Count > 0) cboTradeSymbol.SelectedIndex = 0;
                TradingSymbol = cboTradeSymbol.Text.Trim();
            }
            catch (Exception)
            {
            }
        }
        private void cboTradeSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both dictionary indexers throw when the exchange or trading symbol has no token.
            var token = _cgvParent.TradingSymbolTokenMapDictionary[(Exchange)Enum.Parse(typeof(Exchange), cboExng.Text)][cboTradeSymbol.Text];
            var exg = (Exchange)Enum.Parse(typeof(Exchange), cboExng.Text);
            Contract = null;
            if (_cgvParent.ContractDictionary.ContainsKey(exg))
                if (_cgvParent.ContractDictionary[exg].ContainsKey(token))
                    Contract = _cgvParent.ContractDictionary[exg][token];
            if (Contract == null) return;
            // Only FUT or OPT instruments push the contract's values back into the boxes; setting
            // these texts can start the cascade again.
            if (!cboInstName.Text.Contains("FUT") && !cboInstName.Text.Contains("OPT")) return;
            if (cboExpiry.Items.Contains(Contract.expiry_string))
                cboExpiry.Text = Contract.expiry_string;
            // Strike and option type are synced only when the contract's Series contains OPT, and
            // only to values already in the lists.
            if (!Contract.Series.Contains("OPT")) return;
            var stk = Contract.Strike;
            if (cboStrike.Items.Contains(stk))
                cboStrike.Text = stk.ToString();
            if (cboOpType.Items.Contains(Contract.OptionTp))
                cboOpType.Text = Contract.OptionTp;
        }

        /// <summary>
        /// The Tx properties read and write box texts directly; the setters for expiry, strike and
        /// option type do nothing while their box is disabled.
        /// </summary>
        public string TxExchange
        {
            get { return cboExng.Text; }
            set { cboExng.Text = value; }
        }
        public string TxNormalSpread
        {
            get { return cboNormOrSpd.Text; }
            set { cboNormOrSpd.Text = value; }
        }
        public string TxSeriesInstrument
        {
            get { return cboInstName.Text; }
            set { cboInstName.Text = value; }
        }
        public string TxSymbol
        {
            get { return cboSymbol.Text; }
            set { cboSymbol.Text = value; }
        }
        public string TxExpiry
        {
            get { return cboExpiry.Text; }
            set { if (cboExpiry.Enabled) cboExpiry.Text = value; }
        }
        public string TxStrike
        {
            get { return cboStrike.Text; }
            set { if (cboStrike.Enabled) cboStrike.Text = value; }
        }
        public string TxOptionType
        {
            get { return cboOpType.Text; }
            set { if (cboOpType.Enabled) cboOpType.Text = value; }
        }
    }
}
