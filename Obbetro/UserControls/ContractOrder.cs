/*
 * Lets the user pick one tradable contract through a chain of combo boxes: exchange, then
 * instrument name, symbol, expiry, option type and strike. Each SelectedIndexChanged handler
 * clears the boxes after it, joins the chosen texts with "_" (with "NORMAL" after the exchange)
 * into a key, and looks that key up in dictionaries on the parent Main form to fill the next box.
 * Selecting an item programmatically raises the next handler, so one choice can cascade down the
 * whole row. Once a trading symbol is known, SetContractFromControl maps it through the parent's
 * token map into Contract. Init supplies the parent that every lookup reads; SetContractToControl
 * runs the chain from a contract instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Obbetro;
using Obbetro.Forms;
using Newtonsoft.Json;
using System.Windows;


namespace Obbetro.UserControls
{
    public partial class ContractOrder : UserControl
    {
        /// <summary>
        /// Contract resolved from the current TradingSymbol by SetContractFromControl; set to null
        /// when that symbol is not in the exchange's token map.
        /// </summary>
        public NewContract Contract;
        private Obbetro.Forms.Main _cgvParent;

        /// <summary>
        /// These public strings copy the text of each box and are written at the end of the
        /// matching SelectedIndexChanged handler.
        /// </summary>
        public string Exng;
        public string NormOrSpread, Instrument, Symbol, Expiry, Strike,OptType;
        public string TradingSymbol;
        /// <summary>
        /// Compared with "Orderform" and "Snapquote" to decide which host form gets side effects;
        /// null (the Init default) matches neither.
        /// </summary>
        public string frmName;

        /// <summary>
        /// Trading symbols for the current exchange, instrument and symbol key; the expiry handler
        /// searches it for a matching futures symbol.
        /// </summary>
        private List<string> _tradingSymbolList = new List<string>();
        public ContractOrder()
        {
            InitializeComponent();

            // Every box stays disabled until Init enables the exchange box and later selections
            // enable the rest.
            cboExng.Enabled = false;
            cboInstName.Enabled = false;
            cboSymbol.Enabled = false;
            cboExpiry.Enabled = false;
            cboType.Enabled = false;
            cboStrike.Enabled = false;
        }

        public void Init(Obbetro.Forms.Main cgvParent, string frmName = null)
        {

            cboExng.Enabled = true;
            _cgvParent = cgvParent;
            cboExng.Items.Clear();
            // Exchanges come from the static SubscribedExchangeList, so this list is the same for
            // every instance.
            Populatecbos(Obbetro.Forms.Main.SubscribedExchangeList);
            cboSymbol.Focus();
            this.frmName = frmName;
            

        }

        private void Populatecbos(List<Exchange> exchangeList)
        {
            foreach (Exchange exchng in exchangeList)
            {
                // Items hold the enum's ToString text so SetContractFromControl can parse the
                // selected text back with Enum.Parse.
                cboExng.Items.Add(exchng.ToString());
            }
        }

        /// <summary>
        /// cboType keeps its items because it only ever holds the fixed CE and PE entries.
        /// </summary>
        private void ClearAndDisablecbs()
        {
            cboInstName.Items.Clear();
            cboSymbol.Items.Clear();
            cboExpiry.Items.Clear();
            cboStrike.Items.Clear();
            _tradingSymbolList.Clear();
            cboInstName.Enabled = false;
            cboSymbol.Enabled = false;
            cboExpiry.Enabled = false;
            cboType.Enabled = false;
            cboStrike.Enabled = false;
        }

        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Consumes every key except backspace, so typing only moves the selection to list items.
        /// Example: with "NIFTY" in the list, text "NI", caret at 2 and nothing selected, typing
        /// 'F' gives "NIF"; FindString finds "NIFTY", which is selected with the caret at 3 and
        /// "TY" highlighted. The next key then builds its prefix from the text before the caret.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            //This Code Should Replicate the Windows Search Behavior
            string rslt;
            int intIdx;

            // Backspace (char 8) with the caret past position 1 falls through unhandled so the
            // default delete runs; at position 0 or 1 the whole text is cleared.
            if (e.KeyChar == (System.Char)8)
            {
                if (xcb.SelectionStart > 1)
                {
                    return;
                }
                else
                {
                    xcb.Text = "";
                }
            }
            else
            {
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0) return;
                if (xcb.SelectionLength == 0)
                {
                    rslt = xcb.Text + e.KeyChar.ToString();
                }
                else
                {
                    rslt = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();
                }
                intIdx = xcb.FindString(rslt);
                if (intIdx != -1)
                {
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = intIdx;
                    xcb.SelectionStart = rslt.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    // A key that matches no item is discarded, so the text always stays a prefix
                    // of some item.
                    e.Handled = true;
                }
            }
        }

        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboExng.Text)) return;
            // Clears the later boxes before the parent check, so they are reset even if Init has
            // not run.
            ClearAndDisablecbs();

            if (_cgvParent == null) return;
            // Key has the form "<exchange>_NORMAL"; its instrument names fill the next box.
            cboInstName.Items.AddRange(_cgvParent.InstName[cboExng.Text + "_" + "NORMAL"].ToArray());
            if (cboInstName.Items.Count > 0)
            {
                cboInstName.Enabled = true;
                // NSE prefers "EQ" when it exists; other exchanges select the first item, which
                // raises the instrument handler and cascades.
                if (cboExng.Text == Exchange.NSE.ToString() ){
                    if(cboInstName.Items.Contains("EQ")) cboInstName.Text = "EQ";
                }
                else
                {
                    cboInstName.SelectedIndex = 0;

                }
                
            }
            this.Exng = cboExng.Text;

        }

        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboInstName.Text)) return;

            cboSymbol.Items.Clear();
            cboExpiry.Items.Clear();
            cboStrike.Items.Clear();
            cboExpiry.Enabled = false;
            cboStrike.Enabled = false;
            cboType.Enabled = false;

            // Key has the form "<exchange>_NORMAL_<instrument>" and indexes the parent's Symbols.
            string strInstName = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text;
            
            if (_cgvParent.Symbols.ContainsKey(strInstName))
            {
                cboSymbol.Items.AddRange(_cgvParent.Symbols[strInstName].ToArray());
                if (cboSymbol.Items.Count > 0)
                {
                    cboSymbol.Enabled = true;
                    // Selecting index 0 runs the symbol handler right away, before the enabling
                    // branches below.
                    cboSymbol.SelectedIndex = 0;
                }
            }
            this.Instrument = cboInstName.Text;
            // These are substring tests, so "AUCSO" is excluded by name because it contains "SO".
            // Names with OPT, IO or SO enable expiry, type and strike. FUT, IF or SF enable only
            // expiry. A name matching both groups takes the option branch.
            if ((cboInstName.Text.Contains("OPT") || cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO")) && (!cboInstName.Text.Contains("AUCSO")))
            {
                cboStrike.Enabled = true;
                cboType.Enabled = true;
                cboExpiry.Enabled = true;
                cboType.SelectedIndex = 0;
            }
            else if (cboInstName.Text.Contains("FUT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = true;
            }
            else if (cboInstName.Text.Contains("INDICES"))
            {
                cboStrike.Enabled = false;
                cboExpiry.Enabled = false;
                cboType.Enabled = false;
            }
            else if (cboInstName.Text.Contains("UND"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = false;
            }
            if (frmName == "Orderform")
            {
                // Lot size comes from the Contract that the symbol cascade above resolved.
                if (_cgvParent.orderForm != null && Contract != null)
                {
                    _cgvParent.orderForm.txtQty.Text = Contract.LotSize.ToString();
                }
            }
        }

       
        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboSymbol.Text)) return;

            _tradingSymbolList.Clear();
            cboExpiry.Items.Clear();
            cboStrike.Items.Clear();

            // The same key indexes both TrdSymbols and Expiry.
            string sbSymbol = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text + "_" + cboSymbol.Text;

            if (_cgvParent.TrdSymbols.ContainsKey(sbSymbol)) _tradingSymbolList.AddRange(_cgvParent.TrdSymbols[sbSymbol].ToArray());
            if (_tradingSymbolList.Count > 0)
            {
                // The first trading symbol is a default; the expiry handler (futures) or the type
                // and strike handlers (options) may replace it.
                TradingSymbol = _tradingSymbolList[0];
                SetContractFromControl();

            }
            // Expiries load for option and future names: OPT, FUT, IF, SF, and IO or SO other than AUCSO.
            if (_cgvParent.Expiry.ContainsKey(sbSymbol) && (cboInstName.Text.Contains("OPT") || cboInstName.Text.Contains("FUT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF") || ((cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO")) && !cboInstName.Text.Contains("AUCSO"))))
            {
                cboExpiry.Items.AddRange(_cgvParent.Expiry[sbSymbol].ToArray());
                if (cboExpiry.Items.Count > 0)
                {
                    cboExpiry.Enabled = true;
                    // Selecting the first expiry raises the expiry handler, which fills strikes
                    // for options.
                    cboExpiry.SelectedIndex = 0;
                }
            }
            this.Symbol = cboSymbol.Text;
        }

        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboExpiry.Text)) return;
            if (cboInstName.Text.Contains("OPT") || ((cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO")) && !cboInstName.Text.Contains("AUCSO")))
            {
                cboStrike.Items.Clear();

                string sbStrike = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text;
                // Key adds the expiry: "<exchange>_NORMAL_<instrument>_<symbol>_<expiry>".
                cboStrike.Items.AddRange(_cgvParent.Strike[sbStrike].ToArray());
                if (cboStrike.Items.Count > 0)
                {
                    cboStrike.Enabled = true;
                    cboStrike.SelectedIndex = 0;
                }
                // Resets the option type to CE, the first fixed item.
                cboType.SelectedIndex = 0;
                cboType.Enabled = true;
            }
            string strExpiryDay;
            string strExpiryMonth;

            // Needs an expiry text of at least 7 characters. For "abCDEfg" the parts are "CDE" and
            // "fg", and the futures symbol tried below is symbol + "fg" + "CDE" + "FUT",
            // upper-cased.
            strExpiryDay = cboExpiry.Text.Substring(2, 3);
            strExpiryMonth = cboExpiry.Text.Substring(5, 2);

            if (cboInstName.Text.Contains("FUT"))
            {
                string strNSESym = cboSymbol.Text + strExpiryMonth + strExpiryDay + "FUT";
                strNSESym = strNSESym.ToUpper();
                if (_tradingSymbolList.Contains(strNSESym))
                {
                    TradingSymbol = strNSESym;
                    SetContractFromControl();

                }
            }
              
             this.Expiry = cboExpiry.Text;

        }

        private void cboOpType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Full option key; the loop takes the first trading symbol under the key equal to
                // it.
                string strOpDet = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text + "_" + cboStrike.Text + "_" + cboType.Text;
                Dictionary<string, List<string>> getSymbol = _cgvParent.TrdSymbols;
                foreach (string key in getSymbol.Keys)
                {
                    if (key == strOpDet)
                    {
                        TradingSymbol = getSymbol[strOpDet].ToArray()[0];
                        SetContractFromControl();

                    }
                    
                }
                this.OptType = cboType.Text;
            }
            catch(Exception ex)
            { }
        }

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same full-key lookup as the type handler, so changing either strike or type can
                // resolve the option.
                string strOpDet = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text + "_" + cboStrike.Text + "_" + cboType.Text;
                Dictionary<string, List<string>> getSymbol = _cgvParent.TrdSymbols;
                foreach (string key in getSymbol.Keys)
                {
                    if (key == strOpDet)
                    {
                        TradingSymbol = getSymbol[strOpDet].ToArray()[0];
                        SetContractFromControl();

                    }

                }
                this.Strike = cboStrike.Text;
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Each SelectedItem assignment raises the handler that fills the next box, so the order
        /// exchange, instrument, symbol, expiry, type, strike is required. NSE and BSE match the
        /// instrument box on Series, other exchanges on InstName.
        /// </summary>
        public void SetContractToControl(NewContract contract)
        {
            if (contract == null) return;
            cboExng.SelectedItem = contract.Exchange.ToString();
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE") cboInstName.SelectedItem = contract.Series;
            else cboInstName.SelectedItem = contract.InstName;
            cboSymbol.SelectedItem = contract.Symbol;
            cboExpiry.SelectedItem = contract.expiry_string;
            if (contract.InstName.Contains("OPT")) cboType.SelectedIndex = (contract.OptionTp == "PE" ? 1 : 0);
            string strStrk;
            // Outside MCX the stored strike is scaled down. Example: Strike 1750000, Precision 2,
            // Multiplier 1 gives 1750000 / 100 = "17500", formatted with the invariant culture to
            // match the strike items.
            if (contract.Exchange != Exchange.MCX)
            { strStrk = ((decimal)(contract.Strike / (Math.Pow(10, contract.Precision) * contract.Multiplier))).ToString(System.Globalization.CultureInfo.InvariantCulture); }
            else
                strStrk = contract.Strike.ToString();

            // FindStringExact returns -1 when there is no match, which clears the strike
            // selection.
            cboStrike.SelectedIndex = cboStrike.FindStringExact(strStrk);



        }


        /// <summary>
        /// Enum.Parse requires the exchange text to be an Exchange name; the box only holds such
        /// names, from Populatecbos.
        /// </summary>
        public void SetContractFromControl()
        {
            if (string.IsNullOrEmpty(cboExng.Text)) return;
            var exchng = (Exchange)Enum.Parse(typeof(Exchange), cboExng.Text);

            if (_cgvParent.TradingSymbolTokenMapDictionary[exchng].ContainsKey(TradingSymbol))
            {
                var intrumentToken = _cgvParent.TradingSymbolTokenMapDictionary[exchng][TradingSymbol];
                // Contract is set only when the token also has an entry in the parent's
                // ContractDictionary for that exchange.
                if (_cgvParent.ContractDictionary.ContainsKey(exchng) && _cgvParent.ContractDictionary[exchng].ContainsKey(intrumentToken)) Contract = _cgvParent.ContractDictionary[exchng][intrumentToken];
            }
            else Contract = null;
            
        }

        private void cboExng_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        private void cboInstName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        private void cboExpiry_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        private void cboType_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        private void cboStrike_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// On a Snapquote host, leaving the last box that applies clicks its Show button. Symbol
        /// applies when there are no expiries, expiry when type is disabled, type when strike is
        /// disabled, and strike always.
        /// </summary>
        private void cboSymbol_Leave(object sender, EventArgs e)
        {
            if (cboExpiry == null || cboExpiry.Items.Count == 0)
            {
                if (frmName == "Snapquote" && _cgvParent != null && _cgvParent._marketWatch != null && _cgvParent._marketWatch._snapQuote != null)
                {
                    _cgvParent._marketWatch._snapQuote.ShowBtn.PerformClick();
                }
            }
        }

        private void cboExpiry_Leave(object sender, EventArgs e)
        {
            if (cboType == null || !cboType.Enabled)
            {
                if (frmName == "Snapquote" && _cgvParent != null && _cgvParent._marketWatch != null && _cgvParent._marketWatch._snapQuote != null)
                {
                    _cgvParent._marketWatch._snapQuote.ShowBtn.PerformClick();
                }
            }
        }

        private void cboType_Leave(object sender, EventArgs e)
        {
            if (cboStrike == null || !cboStrike.Enabled)
            {
                if (frmName == "Snapquote" && _cgvParent != null && _cgvParent._marketWatch != null && _cgvParent._marketWatch._snapQuote != null)
                {
                    _cgvParent._marketWatch._snapQuote.ShowBtn.PerformClick();
                }
            }
        }

        private void cboStrike_Leave(object sender, EventArgs e)
        {
            if (frmName == "Snapquote" && _cgvParent != null && _cgvParent._marketWatch != null && _cgvParent._marketWatch._snapQuote != null)
            {
                _cgvParent._marketWatch._snapQuote.ShowBtn.PerformClick();
            }
        }
    }
}
