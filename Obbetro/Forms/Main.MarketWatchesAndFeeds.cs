/*
 * Creates market watch boards as docked documents, fills them with symbols from workspace files,
 * and pushes live price ticks into every open board. Boards are shared through
 * _MarketWatchDictionary, keyed by board name; mwCount enforces a limit of five on the menu and
 * dialog paths, and ClientAddedMktWatchName carries the chosen name. Ticks from
 * MarketDataSource.PriceUpdateEvent become MarketData, pick up open interest and price band values
 * stored in DataFeed.PriceUpdates, and go to each board's UpdateGrid. Small helpers wrap one
 * exchange and token pair for feed subscriptions. Other methods apply user settings, open symbol
 * search, fill the RMS template and play voice prompts.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Linq;
using Obbetro.PrimeApi;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.UserControls;

namespace Obbetro.Forms
{
    public partial class Main : NForm
    {
        /// <summary>
        /// The customMW argument is replaced by the dictionary board whose key equals NewMW; if no
        /// key matches, the passed board is used, and if that is null nothing loads. The file is
        /// read as sections: lines after "Symbols" are symbols, and lines after
        /// "DefaultMWColumnList" are column lists.
        /// </summary>
        public void LoadCustomMarketWatch(MarketWatch customMW, string NewMW , int index)
        {
            foreach (var item in _MarketWatchDictionary)
            {
                if (item.Key == NewMW)
                {
                    customMW = item.Value;
                    break;
                }
            }

            if (customMW == null)
                return;

            // The index selects one file per saved board; for example, index 2 reads StartupPath +
            // "//customMW.workspace2".
            var filePath = Application.StartupPath + "//customMW.workspace" + index;

            if (!File.Exists(filePath))
                return;

            var _symbols = new List<string>();
            string[] _mwSortingColumns = null;
            var sr = new StreamReader(filePath);
            // tab is -1 until the first header is seen, so lines before any header fall through
            // both switches and are ignored.
            int tab = -1;

            while (!sr.EndOfStream)
            {
                var str = sr.ReadLine();
                // An empty line ends the read only when no documents are active. Otherwise it is
                // skipped in the symbol section, and in the column section it becomes a single
                // empty entry.
                if (string.IsNullOrEmpty(str) && _mActiveDocumentList.Count == 0)
                    return;

                // Header lines only switch sections and are not stored as data.
                switch (str)
                {
                    case "Symbols":
                        tab = 1;
                        continue;
                    case "DefaultMWColumnList":
                        tab = 2;
                        continue;
                }

                switch (tab)
                {
                    case 1:
                        if (str != null)
                        {
                            str = str.Trim();
                            // Both checks run because & does not short-circuit. Blank lines and
                            // repeated symbols are dropped, and symbols keep the order they first
                            // appeared in. The duplicate test is case-sensitive.
                            if (str.Length > 0 & _symbols.IndexOf(str) == -1)
                            {
                                _symbols.Add(str);
                            }
                        }
                        break;
                    case 2:
                        if (str != null)
                        {
                            str = str.Trim();
                            // Each line in this section replaces the earlier array, so only the
                            // last column line counts.
                            _mwSortingColumns = str.Split(';');
                        }
                        break;
                }
            }

            sr.Close();

            var Doc = MDocMan.GetDocumentByText(NewMW);
            if (Doc != null)
            {
                MDocMan.ActiveDocument = Doc;
            }

            // The saved layout is applied only when its split has one element more than the
            // current column list. For example, "A;B;" splits into three parts and matches a
            // two-column list.
            if (_mwSortingColumns != null && Global.MWcolumnList.Count == _mwSortingColumns.Length - 1)
            {
                LoadMarketWatch(customMW, _mwSortingColumns);
            }

            // Symbols load even when the column layout was skipped.
            customMW.LoadSymbols(_symbols, customMW);
        }

        /// <summary>
        /// Each menu handler passes a fixed name. LoadPredefinedStocks uses that name as the
        /// board's dictionary key and document title, and also to choose its stock file.
        /// </summary>
        private void mnuNifty50_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("Nifty50");
        }

        /// <summary>
        /// "BankNifty" maps to NiftyBank.workspace, not to a file named after the key.
        /// </summary>
        private void mnuBankNifty_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("BankNifty");
        }

        private void mnuNiftyMidCap50_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyMidCap50");
        }

        private void mnuNiftyNext50_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyNext50");
        }

        private void mnuNiftyEnergy_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyEnergy");
        }

        /// <summary>
        /// "Niftyfmcg" maps to NiftyFMCG.workspace, which differs in case from the key.
        /// </summary>
        private void mnuNiftyfmcg_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("Niftyfmcg");
        }

        private void mnuNiftyAuto_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyAuto");
        }

        private void mnuNiftyIT_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyIT");
        }

        private void mnuNiftyInfra_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyInfra");
        }

        private void mnuNiftyMetal_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyMetal");
        }

        private void mnuNiftyPharma_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyPharma");
        }

        private void mnuNiftyRealty_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyRealty");
        }

        private void mnuNiftyCommodities_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyCommodities");
        }

        private void mnuNiftyConsumption_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyConsumption");
        }

        private void mnuNiftyMedia_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyMedia");
        }

        private void mnuNiftyMNC_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyMNC");
        }

        private void mnuNiftyPSE_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyPSE");
        }

        private void mnuNiftyPSUBank_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyPSUBank");
        }

        private void mnuNiftyServSector_Click(object sender, CommandEventArgs e)
        {
            LoadPredefinedStocks("NiftyServSector");
        }
        
        /// <summary>
        /// The price handler is detached while the board is built and filled, so no tick reaches it
        /// meanwhile. The finally block reattaches it on every exit, including the early returns
        /// for the cap and for a duplicate name.
        /// </summary>
        private void LoadPredefinedStocks(string WrkSpaceName)
        {
            _octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;

            try
            {
                String stocksPath = "";
                // symbols is a shared field. Clearing it here means only this file's symbols reach
                // LoadPredefineMwSymbols.
                symbols.Clear();
                string newMarketWatch = WrkSpaceName;


                // This is the same five-board cap as in CreateMarketWatchMenuItem_Click, and both
                // paths count with mwCount. Here the cap is checked before the duplicate name.
                if (mwCount >= 5)
                {
                    MessageBox.Show("Maximum of 5 market watches can be added at a time.", Global.AppName);
                    return;
                }

                // ClientAddedMktWatchName is also written by the create dialog, so this call
                // overwrites any earlier value.
                ClientAddedMktWatchName = newMarketWatch;
                if (_MarketWatchDictionary.ContainsKey(ClientAddedMktWatchName))
                {
                    MessageBox.Show("Market watch with the same name already exist", Global.AppName);
                    return;
                }
                // The board is docked, registered and counted before its file is read, so a
                // missing file leaves an empty board that still counts toward the cap.
                _predefinedMw = new Obbetro.UserControls.MarketWatch(this);
                _predefinedMw.Name = ClientAddedMktWatchName;
                _predefinedMw.Dock = DockStyle.Fill;

                var docForNiftyStocks = new NUIDocument(ClientAddedMktWatchName, -1, _predefinedMw);

                m_DockManager.DocumentManager.AddDocument(docForNiftyStocks);

                _predefinedMw.contractSearch1.Init(this);
                _MarketWatchDictionary.Add(ClientAddedMktWatchName, _predefinedMw);
                mwCount++;

                // A name not listed leaves stocksPath empty, File.Exists then returns false, and
                // no symbols load.
                switch (newMarketWatch)
                {
                    case "NiftyEnergy":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyEnergy.workspace";
                        break;
                    case "NiftyMidCap50":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyMidCap50.workspace";
                        break;
                    case "Nifty50":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\Nifty50.workspace";
                        break;
                    case "BankNifty":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyBank.workspace";
                        break;
                    case "NiftyNext50":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyNext50.workspace";
                        break;
                    case "NiftyAuto":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyAuto.workspace";
                        break;
                    case "NiftyInfra":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyInfra.workspace";
                        break;
                    case "NiftyIT":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyIT.workspace";
                        break;
                    case "NiftyMetal":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyMetal.workspace";
                        break;
                    case "NiftyPharma":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyPharma.workspace";
                        break;
                    case "NiftyRealty":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyRealty.workspace";
                        break;
                    case "Niftyfmcg":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyFMCG.workspace";
                        break;
                    case "NiftyCommodities":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyCommodities.workspace";
                        break;
                    case "NiftyConsumption":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyConsumption.workspace";
                        break;
                    case "NiftyMedia":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyMedia.workspace";
                        break;
                    case "NiftyMNC":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyMNC.workspace";
                        break;
                    case "NiftyPSE":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyPSE.workspace";
                        break;
                    case "NiftyPSUBank":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyPSUBank.workspace";
                        break;
                    case "NiftyServSector":
                        stocksPath = Application.StartupPath + "\\Res\\Stocks\\NiftyServSector.workspace";
                        break;

                }
                if (File.Exists(stocksPath))
                {
                    string exng = "";
                    // Every menu name above contains "Nifty", so each loads with "NSE"; any other
                    // name would pass an empty exchange.
                    if (WrkSpaceName.Contains("Nifty"))
                        exng = "NSE";

                    if (string.IsNullOrEmpty(stocksPath))
                        return;
                    var sr = new StreamReader(stocksPath);
                    int tab = -1;

                    
                    while (!sr.EndOfStream)
                    {
                        var str = sr.ReadLine();

                        // Only the "Symbols" header exists here. Every later line is read as a
                        // symbol, and earlier lines are ignored while tab is -1.
                        switch (str)
                        {
                            case "Symbols":
                                tab = 1;
                                continue;
                        }

                        switch (tab)
                        {
                            case 1:
                                if (str != null)
                                {
                                    str = str.Trim();
                                    if (str.Length > 0 & symbols.IndexOf(str) == -1)
                                    {
                                        symbols.Add(str);
                                    }
                                }
                                break;
                        }
                    }

                    sr.Close();
                    _predefinedMw.LoadPredefineMwSymbols(symbols, exng);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                _octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
            }
        }

        /// <summary>
        /// Each call adds another subscription, because += on an event appends to its handler list.
        /// LoadPredefinedStocks removes and re-adds the handler around its work.
        /// </summary>
        internal void RegisterEventForMktFeeds()
        {
            _octopusInstance.MarketDataSource.PriceUpdateEvent +=MarketDataSource_PriceUpdateEvent;
        }

        /// <summary>
        /// Copies one tick into MarketData, keeps fields the tick does not carry from the stored
        /// entry, and sends the result to every registered board.
        /// </summary>
        void MarketDataSource_PriceUpdateEvent(FullMarketTick feed)
        {
            try
            {
                if (string.IsNullOrEmpty(feed.ToString()))
                    return;

                MarketData marketData = new MarketData
                {
                    Exchange = feed.Exchange, InstrumentCode = feed.InstrumentToken, BidPrice = feed.BestBidPrice, BidQty = feed.BestBidQty, AskPrice = feed.BestAskPrice, AskQty = feed.BestAskQty, LastTradePrice = feed.LastTradedPrice, LastTradeQuantity = feed.LastTradeQty, ExchangeTimestamp = feed.ExchangeTimeStamp, LastTradeTime = feed.LastTradeTime, OpenPrice = feed.OpenPrice, HighPrice = feed.HighPrice, LowPrice = feed.LowPrice, ClosePrice = feed.ClosePrice, TotalBuyQty = feed.TotalBuyQty, TotalSellQty = feed.TotalSellQty, YearlyHigh = feed.YearlyHigh, YearlyLow = feed.YearlyLow, AvgTradePrice = feed.AverageTradePrice, TradeVolume = feed.Volume
                };

                // The key is the Exchange enum name, an underscore and the token; for example,
                // token 2885 gives "<exchange name>_2885". It must match the keys in
                // DataFeed.PriceUpdates.
                string marketKey = ((Exchange)marketData.Exchange).ToString() + "_" + marketData.InstrumentCode.ToString();

                // Ticks with a zero exchange or a zero token are dropped before any board is
                // touched.
                if (marketData.Exchange == 0)
                    return;

                if (marketData.InstrumentCode == 0)
                    return;

                // Open interest and the price band limits are not copied from the tick. They are
                // taken from the stored entry for this key, or from a fresh MarketData when none
                // exists. This handler reads PriceUpdates but does not write to it.
                MarketData updateMarketdata = new MarketData();
                if (this.DataFeed.PriceUpdates.ContainsKey(marketKey))
                    updateMarketdata = this.DataFeed.PriceUpdates[marketKey];

                marketData.CurrentOpenInterest = updateMarketdata.CurrentOpenInterest;
                marketData.InitialOpenInterest = updateMarketdata.InitialOpenInterest;
                marketData.ChangeOpenInterest = updateMarketdata.ChangeOpenInterest;
                marketData.LowDpr = updateMarketdata.LowDpr;
                marketData.HighDpr = updateMarketdata.HighDpr;

                // ContractDictionary must already hold a contract for this exchange and token, so
                // UpdateGrid receives the contract along with the price.
                NewContract contract = ContractDictionary[(Exchange)marketData.Exchange][marketData.InstrumentCode];

                foreach (var mw in _MarketWatchDictionary)
                {
                    // Each board by its own reference: _marketWatch stays the default board that
                    // LoadWorkspace and the symbol search use (this runs on the feed's thread).
                    mw.Value.UpdateGrid(marketData, contract);
                }
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Wraps one exchange and token pair, with the exchange cast to its int value, into the
        /// list form that the data source takes.
        /// </summary>
        internal void SubscribeScripFeed(Exchange exchange, int instrumentToken)
        {
            List<Tuple<int, int>> instr = new List<Tuple<int, int>>();
            instr.Add(Tuple.Create((int)exchange, instrumentToken));

            _octopusInstance.MarketDataSource.SubscribeMktPriceFeed(instr, false);
            
        }

        /// <summary>
        /// Removes the same exchange and token pair that SubscribeScripFeed adds.
        /// </summary>
        internal void UnSubscribeScripFeed(Exchange exchange, int instrumentToken)
        {
            List<Tuple<int, int>> instr = new List<Tuple<int, int>>();
            instr.Add(Tuple.Create((int)exchange, instrumentToken));

            _octopusInstance.MarketDataSource.UnSubMktPriceFeed(instr);
        }

        /// <summary>
        /// Asks for snap quote data rather than the price stream, again for a single exchange and
        /// token pair.
        /// </summary>
        internal void SubscribeScipSnapQuote(Exchange exchange, int instrumentToken)
        {
            List<Tuple<int, int>> instr = new List<Tuple<int, int>>();
            instr.Add(Tuple.Create((int)exchange, instrumentToken));
            _octopusInstance.MarketDataSource.SubscribeSnapQuoteFeed(instr);
        }

        internal void UnSubscribeScipSnapQuote(Exchange exchange, int instrumentToken)
        {
            List<Tuple<int, int>> instr = new List<Tuple<int, int>>();
            instr.Add(Tuple.Create((int)exchange, instrumentToken));

            _octopusInstance.MarketDataSource.UnSubSnapQuoteFeed(instr);
        }

        /// <summary>
        /// Subscribes by exchange code alone, with no instrument token.
        /// </summary>
        internal void SubscribeExchangeMessages(Exchange exchange)
        {
            List<int> instr = new List<int>();
            instr.Add((int)exchange);
            _octopusInstance.MarketDataSource.SubscribeExchangeMessages(instr);
        }

        /// <summary>
        /// There are two paths. A pending holding request opens or focuses the board named by
        /// holdingAddMw; otherwise a dialog asks the user for a new board name.
        /// </summary>
        private void CreateMarketWatchMenuItem_Click(object sender, CommandEventArgs e)
        {
            // The name is cleared first, so a closed or cancelled dialog leaves it empty and the
            // method returns.
            ClientAddedMktWatchName = null;
            if (holdingRequestForMW)
            {
                Obbetro.UserControls.MarketWatch holdingMarketwatch = new Obbetro.UserControls.MarketWatch(this);

                holdingMarketwatch.Dock = DockStyle.Fill;
                holdingMarketwatch.Name = holdingAddMw;

                bool isMWOpen = false;
                NUIDocument selectedHoldingDocument = null;

                // Documents are matched with Contains, so any title holding holdingAddMw as a
                // substring counts, and the first match is focused.
                foreach (var selectedDocument in MDocMan.Documents.Where(doc => doc.Text.Contains(holdingAddMw)))
                {
                    selectedHoldingDocument = selectedDocument;
                    isMWOpen = true;
                    break;
                }

                if (isMWOpen)
                {
                    MDocMan.ActiveDocument = selectedHoldingDocument;
                }
                else
                {
                    var doc = new NUIDocument(holdingAddMw, -1, holdingMarketwatch);
                    // The font style is applied only when the title contains "MW", the same test
                    // that ApplyUserApplSettings uses.
                    if (doc.Text.Contains("MW"))
                    {
                        holdingMarketwatch.ChangeFontSizeStyleSetting(holdingMarketwatch);
                    }
                    m_DockManager.DocumentManager.AddDocument(doc);
                    // This path neither checks the five-board cap nor increments mwCount, and it
                    // adds the board only if the name is not already a key.
                    if (!_MarketWatchDictionary.ContainsKey(holdingAddMw))
                        _MarketWatchDictionary.Add(holdingAddMw, holdingMarketwatch);
                }
            }
            else
            {
                // The dialog is modal and receives this form, so the name it sets in
                // ClientAddedMktWatchName is read after it closes.
                frmCreateNameForMw nameForMw = new frmCreateNameForMw(this);
                nameForMw.ShowDialog();

                if (string.IsNullOrEmpty(ClientAddedMktWatchName))
                    return;

                // Here a duplicate name is reported before the cap, the reverse of the order in
                // LoadPredefinedStocks.
                if (_MarketWatchDictionary.ContainsKey(ClientAddedMktWatchName))
                {
                    MessageBox.Show("Market watch with same name already exist", Global.AppName);
                }
                else if (mwCount >= 5)
                {
                    MessageBox.Show("Maximum of 5 market watches can be added at a time.", Global.AppName);
                }
                else
                {
                    _newMW = new Obbetro.UserControls.MarketWatch(this);
                    _newMW.Name = ClientAddedMktWatchName;
                    _newMW.Dock = DockStyle.Fill;

                    var doc = new NUIDocument(ClientAddedMktWatchName, -1, _newMW);

                    m_DockManager.DocumentManager.AddDocument(doc);

                    _newMW.contractSearch1.Init(this);
                    _MarketWatchDictionary.Add(ClientAddedMktWatchName, _newMW);
                    // _CreateNewMarketWatch records only boards created through this dialog.
                    _CreateNewMarketWatch.Add(ClientAddedMktWatchName);
                    mwCount++;

                    _newMW.ChangeFontSizeStyleSetting(_newMW);
                }
            }
        }

        /// <summary>
        /// Compares installed family names ordinally, ignoring case, so "arial" matches "Arial".
        /// Null or blank names return false, and the font collection is disposed after the check.
        /// </summary>
        private static bool IsFontInstalled(string fontName)
        {
            if (string.IsNullOrWhiteSpace(fontName))
                return false;

            using (var fontCollection = new System.Drawing.Text.InstalledFontCollection())
            {
                return fontCollection
                           .Families
                           .Any(fontFamily => string.Compare(fontFamily.Name,
                                                             fontName,
                                                             StringComparison.OrdinalIgnoreCase) == 0);
            }
        }

        /// <summary>
        /// The session expiry value is in minutes and is converted to milliseconds; for example, 15
        /// gives 15 * 60 * 1000 = 900000.
        /// </summary>
        internal void ApplyUserApplSettings(AppSettings applSetting, bool mainWindowLoading)
        {
            if (applSetting.GeneralSettings.SessionExpiryTime != null)
                Global.Timeout = Convert.ToInt64(applSetting.GeneralSettings.SessionExpiryTime) * 60 * 1000;

            // The colors are kept on the form and in Global, so boards that read either source see
            // the same values.
            UpPrice = applSetting.FontSettings.UpPriceColor;
            DownPrice = applSetting.FontSettings.DownPriceColor;
            Global.MwupPrice = applSetting.FontSettings.UpPriceColor;
            Global.MwdownPrice = applSetting.FontSettings.DownPriceColor;

      
            // If the configured font is not installed, no board is restyled, but the colors and
            // timeout above still apply.
            bool isFontInstalled = IsFontInstalled(applSetting.FontSettings.Font);

            if (isFontInstalled)
            {
                foreach (var mw in _MarketWatchDictionary)
                {
                    // Restyles only boards whose key contains "MW". The call goes through
                    // _marketWatch, the default board, so it must be set before this point.
                    if (mw.Key.Contains("MW"))
                    {
                        _marketWatch.ChangeFontSizeStyleSetting(mw.Value);
                    }
                }
            }

            
        }

        /// <summary>
        /// The search form is tied to the default board _marketWatch. A null instance means there
        /// is nothing to show.
        /// </summary>
        private void SearchSymMenuItem_Click(object sender, System.EventArgs e)
        {
            var frmFindSymbol = FrmFindSymbol.GetInstance(_marketWatch, this);
            if (frmFindSymbol == null)
                return;

            frmFindSymbol.Show();
        }
        
        /// <summary>
        /// The fields are filled before the fetch button is clicked so that the fetch uses them.
        /// Focus moves to the field for the rejection reason only after fetching.
        /// </summary>
        internal void PopulateFromRejectdOrder(string clientId, string exng, string instName, string productType, string rejectionReason)
        {
            _rmsTemplateCustom.cboClients.Text = clientId;
            _rmsTemplateCustom.exngcbx.Text = exng;
            _rmsTemplateCustom.segmentcbx.Text = instName;
            _rmsTemplateCustom.productTypecbx.Text = productType;
            _rmsTemplateCustom.btnFetch.PerformClick();
            _rmsTemplateCustom.FocusAsPerRejectedOrder(rejectionReason);
        }

        /// <summary>
        /// Waits for any earlier speech to finish, pumping UI messages meanwhile, and then queues
        /// the new text so that prompts play one at a time.
        /// </summary>
        public void Speak(string text)
        {
            try
            {

                if (this.BackgroundWorker1 == null)
                    return;

                while (this.BackgroundWorker1.IsBusy == true)
                {
                    Application.DoEvents();
                }

                this.BackgroundWorker1.RunWorkerAsync(text);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The text is split on commas, and each part names a wav file under Res. A part containing
        /// "[" has its first and last characters removed, and each remaining character is played as
        /// its own file. For example, "buy,[25]" plays buy.wav, then 2.wav, then 5.wav.
        /// </summary>
        public void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var voiceTxts = e.Argument.ToString().Split(',');
            foreach (string sTxt in voiceTxts)
            {
                string s = sTxt;
                if (s.IndexOf("[") != -1)
                {
                    s = s.Substring(1, s.Length - 2);
                    for (int i = 0; i < s.Length; i++)
                    {
                        PlaySound(Application.StartupPath + "\\Res\\" + s[i] + ".wav", 0, SND_FILENAME);
                    }
                }
                else
                {
                    PlaySound(Application.StartupPath + "\\Res\\" + s + ".wav", 0, SND_FILENAME);
                }
            }
        }

        /// <summary>
        /// Destructor runs on every call. The components, the _parent form and the base form are
        /// disposed only when exityesOrNo is true and components is not null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Destructor();

            if (exityesOrNo && (components != null))
            {
                components.Dispose();
                _parent.Dispose();
                base.Dispose(exityesOrNo);
            }
        }
    }
}
