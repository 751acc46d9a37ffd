/*
 * Loads contract data for each exchange at login, opens or re-focuses the docked views of the main
 * window, and copies incoming order and trade update objects into the types the views use.
 * Exchanges the user is subscribed to are gathered into SubscribedExchangeList. Each one's
 * contract file is read or written, and ContractReadCount is bumped for each exchange handled.
 * When that counter equals the list's count, either contract path finishes the login: contract
 * search is set up, the status bar shows Online, client users lose two admin menus, sp is closed
 * and market feed and trade/order subscriptions start. The menu handlers share one pattern: fetch
 * the view through its GetInstance, then either activate an open document with a matching title or
 * add a new one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Nevron.UI.WinForm.Controls;
using Obbetro.UserControls;
using System.Collections.Generic;
using System.Linq;
using Phoenix;
using Obbetro.PrimeApi;
using Obbetro.Properties;

namespace Obbetro.Forms
{
    public partial class Main : NForm
    {
        /// <summary>
        /// Builds the subscribed exchange list from UserDetails and loads each exchange's saved
        /// contract file, then finishes login once every listed exchange has been counted. A call
        /// from a worker thread is re-posted to the UI thread with BeginInvoke and returns at once,
        /// so the caller does not wait for the load.
        /// </summary>
        private void ContractToBeDownloadedDecider()
        {
            // The controls and message boxes below must be touched on the thread that owns the
            // form.
            if (InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(this.ContractToBeDownloadedDecider));
            }
            else
            {
                // Without a subscription list nothing can be loaded, so the user is told and the
                // login is not completed.
                if (this.UserDetails.ExchangeSubscribed == null)
                {
                    MessageBox.Show("Please check for subscribed exchanges with administrator.");
                    return;
                }
                // Each subscription's exchange code is mapped to the Exchange enum. The Contains
                // check keeps the list free of duplicates when the same code appears twice or this
                // method runs again. Codes with no case below fall to default and are skipped, so
                // they get no contract load.
                foreach (var exKey in this.UserDetails.ExchangeSubscribed)
                {
                    var value = exKey.Exchange;

                    switch (value)
                    {
                        case "NSE":
                            if (!SubscribedExchangeList.Contains(Exchange.NSE)) SubscribedExchangeList.Add(Exchange.NSE);
                            break;
                        case "NFO":
                            if (!SubscribedExchangeList.Contains(Exchange.NFO)) SubscribedExchangeList.Add(Exchange.NFO);
                            break;
                        case "CDS":
                            if (!SubscribedExchangeList.Contains(Exchange.CDS)) SubscribedExchangeList.Add(Exchange.CDS);
                            break;
                        case "MCX":
                            if (!SubscribedExchangeList.Contains(Exchange.MCX)) SubscribedExchangeList.Add(Exchange.MCX);
                            break;
                        case "MCXSX":
                            if (!SubscribedExchangeList.Contains(Exchange.MCXSX)) SubscribedExchangeList.Add(Exchange.MCXSX);
                            break;
                        case "BSE":
                            if (!SubscribedExchangeList.Contains(Exchange.BSE)) SubscribedExchangeList.Add(Exchange.BSE);
                            break;
                        default:
                            break;
                    }
                }


                // For each exchange the file name is the enum name plus a suffix: Exchange.NSE
                // gives NSE_contract.bin. Because no folder is given, the name is resolved against
                // the current directory.
                foreach (Exchange exchange in SubscribedExchangeList)
                {
                    string fileName = exchange + "_contract.bin";
                    FileInfo fi = new FileInfo(fileName);
                    // The saved file is read before PopulateDictionariesForExchange runs, and both
                    // steps are bracketed by Loading messages in the market watch output window.
                    // {exchange,-6} left-aligns the name in six characters, so NSE prints as "NSE
                    // " and the log columns line up.
                    ReadSavedContractAndUpdateUi(fileName, exchange);
                    _marketWatch.OutputWindow1.DisplayOrdStsMessage($"[{$"{exchange,-6}"}] [{"Loading"}] contract read started.",
                        M4.OutputWindow.OutputIcon.Info, "",
                        DateTime.Now.ToLongTimeString(), Color.Black);
                    this.PopulateDictionariesForExchange(exchange);
                    _marketWatch.OutputWindow1.DisplayOrdStsMessage($"[{$"{exchange,-6}"}] [{"Loading"}] contract loaded.",
                        M4.OutputWindow.OutputIcon.Info, "",
                        DateTime.Now.ToLongTimeString(), Color.Black);
                    // ContractReadCount is a field shared with DownloadingContractExchangeWise and
                    // is not reset in this method, so the check below compares a running total
                    // against the list size.
                    ContractReadCount++;
                }


                // The completion block runs only when the counter matches the list size exactly.
                // With three subscribed exchanges and a counter starting at zero, three passes
                // through the loop give 3 == 3.
                if (SubscribedExchangeList.Count == ContractReadCount)
                {

                    // contractSearch1 is initialised only here, after every counted exchange has
                    // been populated.
                    _marketWatch.contractSearch1.Init(this);
                    UserLoggedIn = true;
                    nConnectionStatusBar.Icon = Resources.green;
                    nConnectionStatusBar.Text = "Online";
                    this.Text = Global.AppName + " [ Version " + Application.ProductVersion + "] ";

                    // Users whose UserType equals _client, ignoring case, have the admin settings
                    // and back office commands removed from the menu strip.
                    if (string.Equals(Global.UserType, _client, StringComparison.OrdinalIgnoreCase))
                    {
                        menuStrip1.Commands.Remove(adminSettingsStripMenuItem);
                        menuStrip1.Commands.Remove(BackOfficeMenuItem);
                    }

                    // sp may be null, so the null-conditional call skips closing it when it was
                    // never set.
                    sp?.Close();
                    // Feed events are registered before the layout is loaded and before trade and
                    // order updates are subscribed. The download path below runs the layout load
                    // first instead.
                    RegisterEventForMktFeeds();
                    PerformLoadAndUpdateLayout();
                    _marketWatch.SubscribeTradeAndOrderUpdates();
                }
            }
        }

        /// <summary>
        /// Saves the in-memory contract list for one exchange to its .bin file with
        /// BinaryFormatter. When the file did not exist before, it also loads the file into the UI
        /// and counts the exchange toward login completion. Like the decider, it re-posts itself to
        /// the UI thread, capturing exchange in the delegate.
        /// </summary>
        private void DownloadingContractExchangeWise(Exchange exchange)
        {
            if (InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(delegate { DownloadingContractExchangeWise(exchange); }));
            }
            else
            {
                string filename = exchange.ToString() + "_contract.bin";
                FileInfo fi = new FileInfo(filename);
                // Reading LastWriteTime loads the FileInfo's state now, before the write below.
                // The later fi.Exists check therefore reports whether the file was there before
                // this call, and is not updated by the write.
                DateTime binaryModifiedTime = fi.LastWriteTime;
                // The write uses an absolute path built from the current directory, which points
                // at the same file as the relative name held in filename.
                string pathName = System.IO.Path.Combine(Directory.GetCurrentDirectory(), filename);

                // A missing or empty entry in ContractDictionary is treated as a failed download.
                // The user is warned, no file is written and the counter is not advanced for this
                // exchange.
                if (!ContractDictionary.ContainsKey(exchange) || ContractDictionary[exchange].Count == 0)
                {
                    MessageBox.Show("Seems there is some issue with the downloaded contract of " + exchange);
                }
                else
                {
                    // FileMode.Create makes a new file or truncates an existing one, so each call
                    // replaces the whole saved contract for the exchange.
                    using (System.IO.Stream stream = File.Open(pathName, FileMode.Create))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        try
                        {
                            // An exception thrown while serializing is caught and not reported, so
                            // the method goes on to the existence check and the completion step
                            // either way.
                            formatter.Serialize(stream, ContractDictionary[exchange]);
                        }
                        catch (Exception)
                        {

                        }
                    }

                    // Only first-time files are read back and used to populate the dictionaries.
                    // When the file already existed, the saved data is not reloaded and
                    // ContractReadCount stays as it was.
                    if (!fi.Exists)
                    {

                        ReadSavedContractAndUpdateUi(filename, exchange);
                        string ss = DateTime.Now.ToString() + " : Read Contract for Exchange " + exchange.ToString();

                        PopulateDictionariesForExchange(exchange);
                        ContractReadCount++;
                    }
                }
                // This is the same completion condition as in ContractToBeDownloadedDecider, so
                // whichever path brings the counter to the list size finishes the login.
                if (SubscribedExchangeList.Count == ContractReadCount)
                {
                    PerformLoadAndUpdateLayout();
                    _marketWatch.contractSearch1.Init(this);
                    UserLoggedIn = true;
                    nConnectionStatusBar.Icon = Resources.green;
                    nConnectionStatusBar.Text = "Online";
                    this.Text = Global.AppName + " [ Version " + Application.ProductVersion + "] ";

                    if (string.Equals(Global.UserType, _client, StringComparison.OrdinalIgnoreCase))
                    {
                        menuStrip1.Commands.Remove(adminSettingsStripMenuItem);
                        menuStrip1.Commands.Remove(BackOfficeMenuItem);
                    }
                    sp?.Close();
                    RegisterEventForMktFeeds();

                    _marketWatch.SubscribeTradeAndOrderUpdates();
                }


            }
        }
        /// <summary>
        /// Removes .bin files in the application's startup folder that were last written before
        /// today. Dates are compared by calendar day in local time: a file written yesterday at
        /// 23:59 is deleted, while one written today at 00:01 is kept.
        /// </summary>
        private void DeleteAllBinaries()
        {
            // The try wraps the whole loop, so the first failed listing or delete ends the pass
            // and leaves the remaining files in place. The exception is not reported.
            try
            {
                FileInfo[] fileList = new DirectoryInfo(Application.StartupPath).GetFiles("*.bin");
                foreach (FileInfo file in fileList)
                {
                    if (file.LastWriteTime.Date < DateTime.Now.Date)
                    {
                        File.Delete(file.FullName);
                    }
                }
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Maps the numeric exchange codes 1 to 7 onto NSE, NFO, CDS, MCX, MCXSX, BSE and BFO, in
        /// that order. Any other number keeps the initial value, the enum's zero value, so 9
        /// returns (Exchange)0.
        /// </summary>
        private static Exchange ConvertIntExngValuetoEnumExngValue(int exng)
        {
            Exchange exchangeTypeVal = 0;
            switch (exng)
            {
                case 1:
                    exchangeTypeVal = Exchange.NSE;
                    break;
                case 2:
                    exchangeTypeVal = Exchange.NFO;
                    break;
                case 3:
                    exchangeTypeVal = Exchange.CDS;
                    break;
                case 4:
                    exchangeTypeVal = Exchange.MCX;
                    break;
                case 5:
                    exchangeTypeVal = Exchange.MCXSX;
                    break;
                case 6:
                    exchangeTypeVal = Exchange.BSE;
                    break;
                case 7:
                    exchangeTypeVal = Exchange.BFO;
                    break;
                default:
                    break;
            }
            return exchangeTypeVal;
        }

        /// <summary>
        /// Shows the default market watch tab, reusing the MarketWatch that GetInstance hands back
        /// and storing it in _marketWatch.
        /// </summary>
        private void MarketWatchMenuItem_Click(object sender, CommandEventArgs e)
        {
            _marketWatch = Obbetro.UserControls.MarketWatch.GetInstance(this);
            _marketWatch.Dock = DockStyle.Fill;

            var _tabPage = "Default MW";
            _marketWatch.Name = _tabPage;

            bool _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            // Matching is by substring, so any document whose title contains "Default MW" counts,
            // and only the first match is used.
            foreach (var doc in MDocMan.Documents.Where(doc => doc.Text.Contains(_tabPage)))
            {
                uiDoc = doc;
                _isDocumentAvb = true;
                break;
            }

            // An open tab is only brought to the front: no new document is created and the
            // dictionary is left as it is.
            if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
            else
            {
                // The new document's title is "Default MW", which contains "MW", so the font and
                // size settings are applied to each newly created default tab. The control is then
                // registered under the key "Default MW" unless that key is already present.
                var _doc = new NUIDocument(_tabPage, -1, _marketWatch);

                if (_doc.Text.Contains("MW"))
                {
                    _marketWatch.ChangeFontSizeStyleSetting(_marketWatch);
                }
                m_DockManager.DocumentManager.AddDocument(_doc);
                if (!_MarketWatchDictionary.ContainsKey("Default MW")) _MarketWatchDictionary.Add("Default MW", _marketWatch);
            }
        }

        /// <summary>
        /// Opens the Cash Position tab, or brings an open one to the front by exact title match. A
        /// newly added tab gets the 9pt Open Sans font. Unlike the admin position and book
        /// handlers, this one does not set the new tab as the active document.
        /// </summary>
        private void CashPositionClick(object sender, CommandEventArgs commandEventArgs)
        {
            _cashPosition = Obbetro.UserControls.ctlAccounts.GetInstance(this);
            _cashPosition.Dock = DockStyle.Fill;

            bool _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Cash Position"))
            {
                uiDoc = doc;
                _isDocumentAvb = true;
                break;
            }

            if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
            else
            {
                var _doc = new NUIDocument("Cash Position", -1, _cashPosition);
                MDocMan.AddDocument(_doc);

                if (_doc.Text.Contains("Cash Position"))
                {
                    _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
            }

        }

        /// <summary>
        /// Opens the Admin Position view. When PositionSymbolForFilter is set, it is applied as a
        /// filter before the tab is looked up, whether the tab is new or already open.
        /// </summary>
        private void adminpositionMenuItem_Click(object sender, EventArgs e)
        {
            _adminPosition = Obbetro.UserControls.CtlAdminPosition.GetInstance(this, _phoenixInstance);

            if (_adminPosition != null && PositionSymbolForFilter != null) _adminPosition.ShowDataWithFiltersFromAnyModule(PositionSymbolForFilter);
            _adminPosition.Dock = DockStyle.Fill;

            bool _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Admin Position"))
            {
                uiDoc = doc;
                _isDocumentAvb = true;
                break;
            }

            if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
            else
            {
                // A new tab is added through the dock manager's document manager, made active and
                // given the 9pt Open Sans font on its client area.
                var _doc = new NUIDocument("Admin Position", -1, _adminPosition);
                m_DockManager.DocumentManager.AddDocument(_doc);
                MDocMan.ActiveDocument = _doc;

                if (_doc.Text.Contains("Admin Position"))
                {
                    _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
            }
        }

        /// <summary>
        /// Opens the Stock Holding view from ctlDematHoldings. An open tab with that exact title is
        /// activated; otherwise a new one is added with the 9pt Open Sans font.
        /// </summary>
        private void stockholdingMenuItem_Click(object sender, EventArgs e)
        {
            _stockHoldings = ctlDematHoldings.GetInstance(this, _phoenixInstance);
            _stockHoldings.Dock = DockStyle.Fill;

            bool _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Stock Holding"))
            {
                uiDoc = doc;
                _isDocumentAvb = true;
                break;
            }

            if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
            else
            {
                var _doc = new NUIDocument("Stock Holding", -1, _stockHoldings);
                m_DockManager.DocumentManager.AddDocument(_doc);

                if (_doc.Text.Contains("Stock Holding"))
                {
                    _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
            }
        }

        /// <summary>
        /// Opens the Instrument Settings view, activating an open tab by exact title. New tabs keep
        /// their default font.
        /// </summary>
        private void instrumentSettings_Click(object sender, EventArgs e)
        {
            _instrumentSettings = Obbetro.UserControls.CtlInstrumentSettings.GetInstance(this);
            _instrumentSettings.Dock = DockStyle.Fill;

            bool _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Instrument Settings"))
            {
                uiDoc = doc;
                _isDocumentAvb = true;
                break;
            }

            if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
            else
            {
                var _doc = new NUIDocument("Instrument Settings", -1, _instrumentSettings);
                m_DockManager.DocumentManager.AddDocument(_doc);
            }
        }

        /// <summary>
        /// Shows the MTM alert settings form modally when GetInstance returns one; a null result
        /// does nothing.
        /// </summary>
        private void MTMAlertSettings_Click(object sender, EventArgs e)
        {
            FrmMtmAlertSettings FrmMtmAlertSettingsInstance = FrmMtmAlertSettings.GetInstance(this);
            if (FrmMtmAlertSettingsInstance != null) FrmMtmAlertSettingsInstance.ShowDialog();
        }

        /// <summary>
        /// Uses the same modal pattern for the MTM user settings form.
        /// </summary>
        private void MTMUserSettings_Click(object sender, EventArgs e)
        {
            frmMtmUserSettings FrmMtmUserSettingsInstance = frmMtmUserSettings.GetInstance(this);
            if (FrmMtmUserSettingsInstance != null) FrmMtmUserSettingsInstance.ShowDialog();
        }

        /// <summary>
        /// Unlike the other views, an open Surveillance1 tab is removed and a new document is added
        /// on every click, so the view is re-hosted each time. The name passed to GetInstance is
        /// the same string used as the tab title and as the title searched for.
        /// </summary>
        private void Surveillance1_Click(object sender, EventArgs e)
        {
            var _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            _surveillance = CtlSurveillance.GetInstance(this, "Surveillance1");
            _surveillance.Dock = DockStyle.Fill;

            foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Surveillance1"))
            {
                uiDoc = doc;
                _isDocumentAvb = true;
                break;
            }

            // Removing first keeps only one Surveillance1 tab open, since the add below runs
            // whether or not one was found.
            if (_isDocumentAvb) { MDocMan.RemoveDocument(uiDoc); }

            var _doc = new NUIDocument("Surveillance1", -1, _surveillance);
            m_DockManager.DocumentManager.AddDocument(_doc);

            if (_doc.Text.Contains("Surveillance1"))
            {
                _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            }
        }

        /// <summary>
        /// Rebuilds the Surveillance2 tab the way Surveillance1 is rebuilt, but only when
        /// ValidateSurveillane2 finds at least one option enabled under
        /// AppSettings.SurveillanceSettings.Surveillance2. Otherwise the user is asked to choose
        /// one and nothing opens.
        /// </summary>
        private void Surveillance2_Click(object sender, EventArgs e)
        {
            var _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            if (!ValidateSurveillane2())
            {
                MessageBox.Show("Choose atleast one item in Surveillance2 from UserSettings Menu");
            }
            else
            {
                _surveillance2 = CtlSurveillance.GetInstance(this, "Surveillance2");
                _surveillance2.Dock = DockStyle.Fill;

                foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Surveillance2"))
                {
                    uiDoc = doc;
                    _isDocumentAvb = true;
                    break;
                }

                if (_isDocumentAvb) { MDocMan.RemoveDocument(uiDoc); }

                var _doc = new NUIDocument("Surveillance2", -1, _surveillance2);
                m_DockManager.DocumentManager.AddDocument(_doc);

                if (_doc.Text.Contains("Surveillance2"))
                {
                    _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
            }
        }

        /// <summary>
        /// Checks the fourteen Surveillance2 flags in order and returns true as soon as any one is
        /// set. It returns false only when every flag is off.
        /// </summary>
        private bool ValidateSurveillane2()
        {
            if (AppSettings.SurveillanceSettings.Surveillance2.CashDeposit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.AdhocDeposit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.NotionDeposit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.PayIn)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.ManualCollateral)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.DPCollateralBenefit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.DPCreditForSale)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.DPPledgeCollateral)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.SarCollateralBenefit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.SarCreditforSale)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.PoolCollateralBenefit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.PoolPledgeCollateral)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.Overdraft)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance2.OptionCreditForSell)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Works the same as Surveillance2_Click, but for Surveillance3 and its own settings group.
        /// </summary>
        private void Surveillance3_Click(object sender, EventArgs e)
        {
            var _isDocumentAvb = false;
            NUIDocument uiDoc = null;
            if (!ValidateSurveillane3())
            {
                MessageBox.Show("Choose atleast one item in Surveillance3 from UserSettings Menu");
            }
            else
            {
                _surveillance3 = CtlSurveillance.GetInstance(this, "Surveillance3");
                _surveillance3.Dock = DockStyle.Fill;

                foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Surveillance3"))
                {
                    uiDoc = doc;
                    _isDocumentAvb = true;
                    break;
                }

                if (_isDocumentAvb) { MDocMan.RemoveDocument(uiDoc); }

                var _doc = new NUIDocument("Surveillance3", -1, _surveillance3);
                m_DockManager.DocumentManager.AddDocument(_doc);

                if (_doc.Text.Contains("Surveillance3"))
                {
                    _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
            }
        }

        /// <summary>
        /// Runs the same fourteen-flag check as ValidateSurveillane2, read from the Surveillance3
        /// settings group.
        /// </summary>
        private bool ValidateSurveillane3()
        {
            if (AppSettings.SurveillanceSettings.Surveillance3.CashDeposit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.NotionDeposit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.PayIn)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.ManualCollateral)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.DPCollateralBenefit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.DPCreditForSale)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.DPPledgeCollateral)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.SarCollateralBenefit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.SarCreditforSale)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.PoolCollateralBenefit)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.PoolPledgeCollateral)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.Overdraft)
            {
                return true;
            }
            else if (AppSettings.SurveillanceSettings.Surveillance3.OptionCreditForSell)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// This handler is public, and calls made off the UI thread are re-posted to it with the
        /// same sender and arguments.
        /// </summary>
        public void OrderBookMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(delegate { OrderBookMenuItem_Click(sender, e); }));
            }
            else
            {
                // The order book is built with the market watch and _phoenixInstance. When
                // OrderSymbolForFilter is set, it is applied as a filter on every call, before the
                // tab is found or added.
                _orderBook = Obbetro.UserControls.OrderBook.GetInstance(this, this._marketWatch, _phoenixInstance);
                if (_orderBook != null && OrderSymbolForFilter != null) _orderBook.ShowDataWithFiltersFromAnyModule(OrderSymbolForFilter);
                _orderBook.Dock = DockStyle.Fill;

                bool _isDocumentAvb = false;
                NUIDocument uiDoc = null;
                foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Order Book"))
                {
                    uiDoc = doc;
                    _isDocumentAvb = true;
                    break;
                }

                if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
                else
                {
                    // A new Order Book tab is added, made active and given the 9pt Open Sans font.
                    var _doc = new NUIDocument("Order Book", -1, _orderBook);
                    MDocMan.AddDocument(_doc);
                    MDocMan.ActiveDocument = _doc;
                    if (_doc.Text.Contains("Order Book"))
                    {
                        _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors OrderBookMenuItem_Click for the trade book, filtering by TradingSymbolForFilter
        /// when it is set.
        /// </summary>
        public void TradeBookMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(delegate { TradeBookMenuItem_Click(sender, e); }));
            }
            else
            {
                _tradeBook = Obbetro.UserControls.TradeBook.GetInstance(this, this._marketWatch, _phoenixInstance);
                if (_tradeBook != null && TradingSymbolForFilter != null) _tradeBook.ShowDataWithFiltersFromAnyModule(TradingSymbolForFilter);
                _tradeBook.Dock = DockStyle.Fill;

                bool _isDocumentAvb = false;
                NUIDocument uiDoc = null;
                foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Trade Book"))
                {
                    uiDoc = doc;
                    _isDocumentAvb = true;
                    break;
                }

                if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
                else
                {
                    var _doc = new NUIDocument("Trade Book", -1, _tradeBook);
                    MDocMan.AddDocument(_doc);
                    MDocMan.ActiveDocument = _doc;


                    if (_doc.Text.Contains("Trade Book"))
                    {
                        _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    }
                }
            }
        }

        /// <summary>
        /// Opens the Wallet view with the same UI-thread marshaling and find-or-add pattern as the
        /// book handlers, but with no filter step.
        /// </summary>
        public void WalletMenuItem_Click(object sender, CommandEventArgs e)
        {
            if (InvokeRequired)
            {
                base.BeginInvoke(new MethodInvoker(delegate { WalletMenuItem_Click(sender, e); }));
            }
            else
            {
                _ctlWallet = CtlWallet.GetInstance(this);
                _ctlWallet.Dock = DockStyle.Fill;

                bool _isDocumentAvb = false;
                NUIDocument uiDoc = null;
                foreach (var doc in MDocMan.Documents.Where(doc => doc.Text == "Wallet"))
                {
                    uiDoc = doc;
                    _isDocumentAvb = true;
                    break;
                }

                if (_isDocumentAvb) { MDocMan.ActiveDocument = uiDoc; }
                else
                {
                    var _doc = new NUIDocument("Wallet", -1, _ctlWallet);
                    MDocMan.AddDocument(_doc);
                    MDocMan.ActiveDocument = _doc;

                    if (_doc.Text.Contains("Wallet"))
                    {
                        _doc.Client.Font = new System.Drawing.Font("Open Sans", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    }
                }
            }
        }

        public Obbetro.PrimeApi.OrderUpdate ConvertStructToClassForOrderUpdate(Obbetro.PrimeApi.OrderUpdate ordUpdate)
        {
            Obbetro.PrimeApi.OrderUpdate objOrderUpdate = new Obbetro.PrimeApi.OrderUpdate();
            objOrderUpdate.Validity = ordUpdate.Validity;
            objOrderUpdate.ClientId = ordUpdate.ClientId;
            objOrderUpdate.TriggerPrice = ordUpdate.TriggerPrice;
            objOrderUpdate.TradingSymbol = ordUpdate.TradingSymbol;
            objOrderUpdate.Price = ordUpdate.Price;
            objOrderUpdate.RemainingQuantity = ordUpdate.RemainingQuantity;
            objOrderUpdate.RejectionReason = ordUpdate.RejectionReason;
            objOrderUpdate.Quantity = ordUpdate.Quantity;
            objOrderUpdate.Product = ordUpdate.Product;
            objOrderUpdate.Price = ordUpdate.Price;
            objOrderUpdate.OrderType = ordUpdate.OrderType;
            objOrderUpdate.OrderStatus = ordUpdate.OrderStatus;
            objOrderUpdate.OrderSide = ordUpdate.OrderSide;
            objOrderUpdate.OmsOrderId = Convert.ToString(ordUpdate.OmsOrderId);
            objOrderUpdate.LoginId = ordUpdate.LoginId;
            objOrderUpdate.InstrumentToken = ordUpdate.InstrumentToken;
            objOrderUpdate.FilledQuantity = ordUpdate.FilledQuantity;
            objOrderUpdate.ExchangeTime = ordUpdate.ExchangeTime;
            objOrderUpdate.ExchangeOrderId = ordUpdate.ExchangeOrderId;
            objOrderUpdate.Exchange = ordUpdate.Exchange;
            objOrderUpdate.DisclosedQuantity = ordUpdate.DisclosedQuantity;
            objOrderUpdate.ClientId = ordUpdate.ClientId;
            objOrderUpdate.OrderEntryTime = ordUpdate.OrderEntryTime;
            objOrderUpdate.Procli = ordUpdate.Procli;
            objOrderUpdate.AverageTradePrice = Convert.ToDouble(ordUpdate.AverageTradePrice);

            return objOrderUpdate;
        }

        /// <summary>
        /// Builds a TradeDetail from a StTradeUpdate by copying eighteen matching members directly,
        /// with PropOrClient stored in propOrClient.
        /// </summary>
        public TradeDetail ConvertStructToClassForTradeUpdate(StTradeUpdate stTradeUpdate)
        {
            TradeDetail objTradeDetail = new TradeDetail();
            objTradeDetail.TriggerPrice = stTradeUpdate.TriggerPrice;
            objTradeDetail.TradingSymbol = stTradeUpdate.TradingSymbol;
            objTradeDetail.TradeTime = stTradeUpdate.TradeTime;
            objTradeDetail.TradeQuantity = stTradeUpdate.TradeQuantity;
            objTradeDetail.TradePrice = stTradeUpdate.TradePrice;
            objTradeDetail.TradeNumber = stTradeUpdate.TradeNumber;
            objTradeDetail.RemQty = stTradeUpdate.RemQty;
            objTradeDetail.Product = stTradeUpdate.Product;
            objTradeDetail.OrderType = stTradeUpdate.OrderType;
            objTradeDetail.OrderSide = stTradeUpdate.OrderSide;
            objTradeDetail.OmsOrderId = stTradeUpdate.OmsOrderId;
            objTradeDetail.LoginId = stTradeUpdate.LoginId;
            objTradeDetail.FilledQty = stTradeUpdate.FilledQty;
            objTradeDetail.InstrumentToken = stTradeUpdate.InstrumentToken;
            objTradeDetail.ExchangeOrderId = stTradeUpdate.ExchangeOrderId;
            objTradeDetail.Exchange = stTradeUpdate.Exchange;
            objTradeDetail.ClientId = stTradeUpdate.ClientId;
            objTradeDetail.propOrClient = stTradeUpdate.PropOrClient;
            return objTradeDetail;
        }
    }
}
