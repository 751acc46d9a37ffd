/*
 * Loads per-exchange contract data and user preferences for the main trading form, and handles its
 * keyboard shortcuts, its close sequence and the notice that a contract download has started.
 * DownloadContracts goes through UserDetails.ExchangeSubscribed one exchange at a time. For each
 * it fetches a zip, unpacks it next to the executable and passes the exchange name to
 * processContract. processContract parses the extracted CSV into ContractDictionary, keyed by
 * exchange and token, and into newContractIsinDic, keyed by exchange name and ISIN. UserSetting
 * rebuilds this.AppSettings from an XML file and writes two colours into Global. Main_FormClosing
 * asks for confirmation, saves layout, workspace, market watch defaults and indices, and then
 * persists Properties.Settings.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Obbetro.Forms
{
    partial class Main : NForm
    {
        #region Initialise

        /// <summary>
        /// Downloads, unpacks and loads the contract file for each subscribed exchange in turn. A
        /// call from a worker thread is re-posted with BeginInvoke and then returns, so the
        /// download, extraction and parsing all run on the UI thread and the caller does not wait
        /// for them. Progress and failures are written to the market watch output window.
        /// </summary>
        private void DownloadContracts()
        {
            // InvokeRequired is true off the UI thread. In that case the method queues itself and
            // exits, so the body below only runs on the thread that owns the form.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DownloadContracts));
                return;
            }
            // Holds the exchange name for the current pass. Each exchange has its own catch, so a
            // failure on one exchange is reported and the rest of
            // UserDetails.ExchangeSubscribed still load.
            string exchange = "NSE";
            foreach (ExchangeSubscribed item in UserDetails.ExchangeSubscribed)
            {
                try
                {
                    var ex = item.Exchange;
                    exchange = ex.ToString();
                    // The alignment specifier left-aligns the exchange name in six characters, so
                    // "NSE" prints as "[NSE   ]" and messages for different exchanges line up.
                    _marketWatch.OutputWindow1.DisplayOrdStsMessage("[" + $"{exchange,-6}" + "] [Download] contract started.", M4.OutputWindow.OutputIcon.Info, "", DateTime.Now.ToLongTimeString(), Color.Black);
                    // The URL is NewContractPath followed by the exchange name and a fixed query.
                    // The NSE pass, for example, requests NewContractPath + "NSE?info=download".
                    var url = NewContractPath + exchange + "?info=download";
                    var uri = new Uri(url);
                    // This request is used only to read the response headers. The body is fetched
                    // again below through WebClient, so each exchange makes two requests to the
                    // same URL.
                    var request = (HttpWebRequest)WebRequest.Create(uri);
                    request.KeepAlive = false;
                    var response = (HttpWebResponse)request.GetResponse();
                    response.Close();
                    // ContentLength comes from the response headers and is kept after the response
                    // is closed. When known, it sets the size of the copy buffer, so a file of that
                    // size can arrive in a single Read call.
                    long fileSize = response.ContentLength;
                    // The archive is written beside the executable, named after the exchange with
                    // a ".zip" extension. FileMode.Create below truncates any file already there.
                    var sourcePath = System.Windows.Forms.Application.StartupPath + "\\" + exchange + ".zip";
                    // The nested using blocks dispose the client, the network stream and the file
                    // stream even when the copy throws. The explicit Close calls inside only close
                    // them a little earlier.
                    using (var client = new WebClient())
                    {
                        using (var stream = client.OpenRead(new Uri(url)))
                        {
                            using (var fs = new FileStream(sourcePath, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                int bytesRead = 0;
                                // ContentLength is -1 when the server sends no length, which
                                // selects the 81920-byte fallback. A reported length of 2,500,000
                                // gives a buffer of exactly 2,500,000 bytes.
                                byte[] buffer = new byte[fileSize > 0 ? fileSize : 81920];
                                // Read returns 0 only at the end of the stream. The loop therefore
                                // copies until the whole body is on disk, even when one Read
                                // returns fewer bytes than the buffer holds.
                                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    fs.Write(buffer, 0, bytesRead);
                                }
                                fs.Close();
                            }
                            stream.Close();
                        }
                    }
                    // Unpacked with System.IO.Compression; existing files from the previous
                    // download in the startup folder are replaced.
                    using (var zip = System.IO.Compression.ZipFile.OpenRead(sourcePath))
                        foreach (var entry in zip.Entries) System.IO.Compression.ZipFileExtensions.ExtractToFile(entry, Path.Combine(Application.StartupPath, entry.FullName), true);
                    // The zip is deleted only after every entry has been extracted. If extraction
                    // throws, the catch below runs and the zip stays on disk.
                    var file = new FileInfo(sourcePath);
                    file.Delete();
                    // processContract looks for the exchange name plus "scrip.csv" in the startup
                    // folder, so the archive must hold a file by that name at its root. If that
                    // file is absent, nothing is loaded and no error is reported.
                    processContract(exchange);
                }
                catch (Exception err)
                {
                    // Reuses the exchange name from the current pass. The text is coloured red but
                    // keeps the Info icon, and the loop then moves on to the next subscribed
                    // exchange.
                    _marketWatch.OutputWindow1.DisplayOrdStsMessage("[" + $"{exchange,-6}" + "] [Download] contract failed: " + err.Message, M4.OutputWindow.OutputIcon.Info, "", DateTime.Now.ToLongTimeString(), Color.Red);
                }
            }
        }

        /// <summary>
        /// Parses one exchange's extracted CSV, one contract per line, and adds each contract to
        /// the shared lookup tables. Columns are read by fixed position. An exception on any line
        /// reaches the catch at the bottom, which sits outside the loop and discards it. A bad line
        /// therefore stops loading for every line after it, while the contracts read before it stay
        /// loaded.
        /// </summary>
        private void processContract(string exchange)
        {
            try
            {
                // Built from the name DownloadContracts passes in. For example, "MCX" gives
                // "MCXscrip.csv" in the startup folder.
                string fileName = Application.StartupPath + "\\" + exchange + "scrip.csv";
                FileInfo fi = new FileInfo(fileName);
                // A missing file does not raise an error: the method returns without adding
                // anything.
                if (fi.Exists)
                {
                    // Lines are read until EndOfStream, and every line, the first included, is
                    // treated as a data row.
                    StreamReader reader = new StreamReader(File.OpenRead(fileName));
                    while (!reader.EndOfStream)
                    {
                        string Line = reader.ReadLine();
                        // The split happens on every comma and does not handle quotes. A field
                        // that itself contains a comma shifts all later columns and usually makes
                        // a later Convert call throw.
                        string[] Itemlist = Line.Split(',').ToArray();

                        NewContract _contract = new NewContract();
                        _contract.LotSize = Convert.ToInt32(Itemlist[0]);
                        _contract.change_in_oi = Convert.ToInt32(Itemlist[1]);
                        // The exchange comes from column 2 of each row, not from the exchange
                        // parameter. Enum.Parse throws for a name that is not an Exchange member,
                        // which ends the load.
                        _contract.Exchange = (Exchange)Enum.Parse(typeof(Exchange), Itemlist[2]);
                        _contract.expiry = Itemlist[3].ToString();
                        _contract.HighDpr = Convert.ToDecimal(Itemlist[4]);
                        _contract.InstName = Itemlist[5].ToString();
                        _contract.Token1 = Convert.ToInt32(Itemlist[6]);
                        _contract.Isin = Itemlist[7].ToString();
                        _contract.LowDpr = Convert.ToDecimal(Itemlist[8]);
                        _contract.Multiplier = Convert.ToInt32(Itemlist[9]);
                        _contract.open_interest = Convert.ToInt32(Itemlist[10]);
                        _contract.OptionTp = Itemlist[11].ToString();
                        _contract.Precision = Convert.ToInt32(Itemlist[12]);
                        _contract.Series = Itemlist[13].ToString();
                        _contract.Strike = Convert.ToInt32(Itemlist[14]);
                        _contract.Symbol = Itemlist[15].ToString();
                        // Math.Round on a decimal uses banker's rounding to Precision places. With
                        // Precision 2, a tick of 0.0500 becomes 0.05 and 0.125 becomes 0.12.
                        _contract.TickSize = Math.Round(Convert.ToDecimal(Itemlist[16]), _contract.Precision);
                        _contract.TrdSymbol = Itemlist[17].ToString();
                        _contract.underlying_token = Convert.ToInt32(Itemlist[18]);
                        _contract.raw_expiry = Convert.ToInt64(Itemlist[19]);
                        _contract.freeze = Convert.ToInt32(Itemlist[20]);
                        _contract.issue_rate = Convert.ToInt32(Itemlist[22]);
                        _contract.issue_start_date = Itemlist[23].ToString();
                        _contract.list_date = Itemlist[24].ToString();
                        _contract.max_order_size = Convert.ToInt32(Itemlist[25]);
                        _contract.price_numerator = Convert.ToInt32(Itemlist[26]);
                        _contract.price_denominator = Convert.ToInt32(Itemlist[27]);
                        _contract.comments = Itemlist[28].ToString();
                        _contract.circuit_rating = Itemlist[29].ToString();
                        _contract.CompanyName = Itemlist[30].ToString();
                        _contract.display_name = Itemlist[31].ToString();
                        _contract.raw_tick_size = Itemlist[32].ToString();
                        // MCX rows must carry at least 64 columns because column 63 is read. Other
                        // rows need enough columns to reach column 59 further down.
                        if (_contract.Exchange == Exchange.MCX)
                        {
                            _contract.product_category_mcx = Itemlist[63].ToString();
                        }
                        // Only the exact lowercase text "true" sets this flag. "True", "1" or
                        // anything else gives false, unlike the Convert.ToBoolean parsing used for
                        // settings.
                        if (Itemlist[33] == "true") _contract.is_index = true;
                        else _contract.is_index = false;
                        if (Itemlist[34] == "true") _contract.tradable = true;
                        else _contract.tradable = false;
                        _contract.max_single_qty = Convert.ToInt32(Itemlist[35]);
                        // raw_expiry is a count of seconds added to a base time chosen by
                        // exchange. MCX uses Global.UnixBaseTimeOrders, NSE and BSE get an empty
                        // string, and every other exchange uses Global.NseBaseTime. The result is
                        // converted to local time and formatted as two-digit day, abbreviated
                        // month name of the current culture and two-digit year, then upper-cased.
                        if (_contract.Exchange == Exchange.MCX)
                        {
                            _contract.expiry_string = string.Format("{0:ddMMMyy}", Global.UnixBaseTimeOrders.AddSeconds(_contract.raw_expiry).ToLocalTime()).ToUpper();
                        }
                        else if (_contract.Exchange == Exchange.NSE || _contract.Exchange == Exchange.BSE)
                        {
                            _contract.expiry_string = "";
                        }
                        else _contract.expiry_string = string.Format("{0:ddMMMyy}", Global.NseBaseTime.AddSeconds(_contract.raw_expiry).ToLocalTime()).ToUpper();

                        _contract.local_update_time = Itemlist[37].ToString();
                        _contract.MarketType = Itemlist[38].ToString();
                        _contract.price_units = Itemlist[39].ToString();
                        _contract.qty_unit = Itemlist[40].ToString();
                        _contract.last_trading_date = Itemlist[41].ToString();
                        _contract.tender_period_end_date = Itemlist[42].ToString();
                        _contract.delivery_start_date = Itemlist[43].ToString();
                        _contract.price_quotation = Convert.ToInt32(Itemlist[44]);
                        _contract.general_denominator = Itemlist[45].ToString();
                        _contract.tender_period_start_date = Itemlist[46].ToString();
                        _contract.delivery_units = Itemlist[47].ToString();
                        _contract.delivery_end_date = Itemlist[48].ToString();
                        _contract.trading_unit_factor = Convert.ToDouble(Itemlist[49]);
                        _contract.delivery_unit_factor = Convert.ToInt32(Itemlist[50]);
                        _contract.book_closure_end_date = Itemlist[51].ToString();
                        _contract.book_closure_start_date = Itemlist[52].ToString();
                        _contract.no_delivery_date_end = Itemlist[53].ToString();
                        _contract.no_delivery_date_start = Itemlist[54].ToString();
                        _contract.re_admission_date = Itemlist[55].ToString();
                        _contract.record_date = Itemlist[56].ToString();
                        _contract.warning = Itemlist[57].ToString();
                        _contract.dpr = Itemlist[58].ToString();
                        if (Itemlist[59] == "true") _contract.trade_to_trade = true;
                        else _contract.trade_to_trade = false;


                        // ContractDictionary maps an Exchange to a token-keyed table, and
                        // newContractIsinDic maps the exchange name as a string to an ISIN-keyed
                        // table. Both inner tables are created together the first time an exchange
                        // is seen. That is why the else branch can index newContractIsinDic
                        // without checking for the key.
                        if (!ContractDictionary.ContainsKey(_contract.Exchange))
                        {
                            ContractDictionary.Add(_contract.Exchange, new Dictionary<int, NewContract>());
                            // A token already present keeps its first contract, and later rows
                            // with the same token are skipped. Adding a blank NewContract and then
                            // overwriting it ends in the same state as adding _contract directly.
                            if (!ContractDictionary[_contract.Exchange].ContainsKey(_contract.Token1))
                            {
                                ContractDictionary[_contract.Exchange].Add(_contract.Token1, new NewContract());
                                ContractDictionary[_contract.Exchange][_contract.Token1] = _contract;
                            }
                            newContractIsinDic.Add(_contract.Exchange.ToString(), new Dictionary<string, NewContract>());
                            // Only tradable contracts enter the ISIN table, and the first tradable
                            // row for an ISIN is kept. Two tradable tokens that share an ISIN
                            // resolve to whichever appears earlier in the file.
                            if (_contract.tradable)
                            {
                                if (!newContractIsinDic[_contract.Exchange.ToString()].ContainsKey(_contract.Isin))
                                {
                                    newContractIsinDic[_contract.Exchange.ToString()].Add(_contract.Isin, new NewContract());
                                    newContractIsinDic[_contract.Exchange.ToString()][_contract.Isin] = _contract;
                                }
                            }
                        }
                        else
                        {
                            if (!ContractDictionary[_contract.Exchange].ContainsKey(_contract.Token1))
                            {
                                ContractDictionary[_contract.Exchange].Add(_contract.Token1, new NewContract());
                                ContractDictionary[_contract.Exchange][_contract.Token1] = _contract;
                            }
                            if (_contract.tradable)
                            {
                                if (!newContractIsinDic[_contract.Exchange.ToString()].ContainsKey(_contract.Isin))
                                {
                                    newContractIsinDic[_contract.Exchange.ToString()].Add(_contract.Isin, new NewContract());
                                    newContractIsinDic[_contract.Exchange.ToString()][_contract.Isin] = _contract;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        #region Read Settings
        private AppSettings UserSetting()
        {
            string sPath = Application.StartupPath + @"\Res\userSettings.xml";
            if (!File.Exists(sPath))
            {
                return null;
            }
            // Every settings group is replaced by a new object first. A setting whose element is
            // absent from the file therefore gets that object's default rather than a previous
            // value.
            this.AppSettings = new AppSettings { GeneralSettings = new GeneralSettings(), SoundSettings = new SoundSettings { }, FontSettings = new FontSettings { }, MarketIndicesSettings = new MarketIndicesSettings { }, PiBridgeSetting = new PiBridgeSettings { }, OrderSettings = new OrderSettings { }, PositionSettings = new PositionSettings { }, ChartColorSettings = new ChartColorSettings { }, SurveillanceSettings = new SurveillanceSettings { }, _2FAOptions = new TWOFAOptions { } };
            string currentName = null;
            using (XmlTextReader reader = new XmlTextReader(sPath))
            {
                // With no resolver, the reader does not fetch external DTDs or entities referenced
                // by the file.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {

                        // Only element names are tracked; attributes are not read. The most recent
                        // start or end tag decides which setting the next text node belongs to.
                        case XmlNodeType.Element:
                            {
                                currentName = reader.Name;
                                break;
                            }
                        // Whitespace between tags is reported as Whitespace rather than Text, so
                        // only real element content reaches this branch.
                        case XmlNodeType.Text:
                            {
                                // UpPrice and DownPrice are checked with standalone ifs and write
                                // straight to Global, not into AppSettings.
                                // ColorTranslator.FromHtml accepts forms such as "#RRGGBB" or a
                                // known colour name.
                                if (currentName == "UpPrice")
                                {
                                    Color color;
                                    color = ColorTranslator.FromHtml(reader.Value);
                                    Global.MwupPrice = color;
                                }
                                if (currentName == "DownPrice")
                                {
                                    Color color;
                                    color = ColorTranslator.FromHtml(reader.Value);
                                    Global.MwdownPrice = color;
                                }
                                // The font elements start a single else-if chain, so at most one
                                // assignment in it runs per text node. fontStyle is parsed
                                // case-insensitively as a FontStyle name, and fontSize is stored
                                // as text.
                                if (currentName == "font")
                                    this.AppSettings.FontSettings.Font = reader.Value;
                                else
                                if (currentName == "fontStyle")
                                    this.AppSettings.FontSettings.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), reader.Value, true);
                                else
                                if (currentName == "fontSize")
                                    this.AppSettings.FontSettings.Size = reader.Value;
                                else
                                if (currentName == "preOrderConfirmation")
                                    this.AppSettings.OrderSettings.PreConfirmOrderFlag = Convert.ToBoolean(reader.Value);
                                else if (currentName == "postOrderConfirmation")
                                    this.AppSettings.OrderSettings.PostConfirmOrderFlag = Convert.ToBoolean(reader.Value);
                                else if (currentName == "VoiceOrderPlace")
                                    this.AppSettings.OrderSettings.VoiceOrderPlace = Convert.ToBoolean(reader.Value);
                                else if (currentName == "VoiceOrderModify")
                                    this.AppSettings.OrderSettings.VoiceOrderModify = Convert.ToBoolean(reader.Value);
                                else if (currentName == "VoiceOrderComplete")
                                    this.AppSettings.OrderSettings.VoiceOrderComplete = Convert.ToBoolean(reader.Value);
                                else if (currentName == "preferredClient")
                                    this.AppSettings.OrderSettings.PreferredClient = reader.Value.ToString();
                                else if (currentName == "orderType")
                                    this.AppSettings.OrderSettings.OrderType = reader.Value;
                                else if (currentName == "productType")
                                    this.AppSettings.OrderSettings.ProductType = reader.Value;
                                else if (currentName == "proCliType")
                                    this.AppSettings.OrderSettings.ProCli = reader.Value;
                                else if (currentName == "MTMUpdate")
                                    this.AppSettings.PositionSettings.MTM = Convert.ToBoolean(reader.Value);
                                else if (currentName == "mtmCalulationflag")
                                    this.AppSettings.PositionSettings.PrevCloseFlag = Convert.ToBoolean(reader.Value);
                                else if (currentName == "cashDepositflag1")
                                {
                                    // The trailing 1, 2 or 3 in each flag name selects
                                    // Surveillance1, Surveillance2 or Surveillance3.
                                    // Convert.ToBoolean accepts "true" or "false" in any letter
                                    // case and throws on other text.
                                    this.AppSettings.SurveillanceSettings.Surveillance1.CashDeposit = Convert.ToBoolean(reader.Value);
                                }
                                else if (currentName == "cashDepositflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.CashDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "cashDepositflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.CashDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "adhocDepositflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.AdhocDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "adhocDepositflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.AdhocDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "adhocDepositflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "payInflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.PayIn = Convert.ToBoolean(reader.Value);
                                else if (currentName == "payInflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.PayIn = Convert.ToBoolean(reader.Value);
                                else if (currentName == "payInflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.PayIn = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpCollateralBenefitflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.DPCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpCollateralBenefitflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.DPCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpCollateralBenefitflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.DPCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpCreditforsaleflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.DPCreditForSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpCreditforsaleflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.DPCreditForSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpCreditforsaleflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.DPCreditForSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpPledgeCollateralflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.DPPledgeCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpPledgeCollateralflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.DPPledgeCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "dpPledgeCollateralflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.DPPledgeCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolCreditForSaleflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.PoolCreditForSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolCreditForSaleflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.PoolCreditForSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolCreditForSaleflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.PoolCreditForSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolCollateralBenefitflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.PoolCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolCollateralBenefitflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.PoolCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolCollateralBenefitflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.PoolCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolPledgeCollateralflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.PoolPledgeCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolPledgeCollateralflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.PoolPledgeCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "poolPledgeCollateralflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.PoolPledgeCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "notionDepositflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.NotionDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "notionDepositflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.NotionDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "notionDepositflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.NotionDeposit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "manualCollateralflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.ManualCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "manualCollateralflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.ManualCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "manualCollateralflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.ManualCollateral = Convert.ToBoolean(reader.Value);
                                else if (currentName == "overDraftflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.Overdraft = Convert.ToBoolean(reader.Value);
                                else if (currentName == "overDraftflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.Overdraft = Convert.ToBoolean(reader.Value);
                                else if (currentName == "overDraftflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.Overdraft = Convert.ToBoolean(reader.Value);
                                else if (currentName == "optionCreditForSellflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.OptionCreditForSell = Convert.ToBoolean(reader.Value);
                                else if (currentName == "optionCreditForSellflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.OptionCreditForSell = Convert.ToBoolean(reader.Value);
                                else if (currentName == "optionCreditForSellflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.OptionCreditForSell = Convert.ToBoolean(reader.Value);
                                else if (currentName == "sarCollateralBenifitflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.SarCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "sarCollateralBenifitflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.SarCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "sarCollateralBenifitflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.SarCollateralBenefit = Convert.ToBoolean(reader.Value);
                                else if (currentName == "sarCreditForSaletflag1")
                                    this.AppSettings.SurveillanceSettings.Surveillance1.SarCreditforSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "sarCreditForSaletflag2")
                                    this.AppSettings.SurveillanceSettings.Surveillance2.SarCreditforSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "sarCreditForSaletflag3")
                                    this.AppSettings.SurveillanceSettings.Surveillance3.SarCreditforSale = Convert.ToBoolean(reader.Value);
                                else if (currentName == "PIN")
                                    this.AppSettings._2FAOptions.PIN = Convert.ToBoolean(reader.Value);
                                else if (currentName == "Questions")
                                    this.AppSettings._2FAOptions.Questions = Convert.ToBoolean(reader.Value);
                                else if (currentName == "EMAILOTP")
                                    this.AppSettings._2FAOptions.OTP = Convert.ToBoolean(reader.Value);

                                break;

                            }
                        // Setting currentName to the closing tag's name means that any text
                        // following a closing tag inside its parent is matched against the element
                        // that just closed.
                        case XmlNodeType.EndElement:
                            {
                                currentName = reader.Name;
                                break;
                            }
                    }
                }
            }
            // Returns the same object just stored in this.AppSettings, so the caller and the form
            // share one instance.
            return this.AppSettings;
        }
        #endregion
        #endregion

        #region Application Events

        /// <summary>
        /// Maps keyboard shortcuts to main menu commands through PerformClick, so each shortcut
        /// runs the same handler as its menu item. F3, F4 and F8 fire unless the modifier set is
        /// exactly Ctrl, Shift or Alt alone, so both a plain key and a combination such as
        /// Ctrl+Shift+F3 trigger them. The other shortcuts need an exact modifier set, except
        /// Ctrl+Shift+D. That one tests e.Control and e.Shift, so it also fires with Alt held.
        /// </summary>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                if (e.Modifiers != Keys.Control && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
                    this.OrderBookMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.F4)
            {
                if (e.Modifiers != Keys.Control && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
                    this.MarketWatchMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (e.Modifiers != Keys.Control && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
                    this.TradeBookMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.F9 && e.Modifiers == Keys.Alt)
            {
                this.stockholdingMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.V && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                this.cashpostionMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.F6 && e.Modifiers == Keys.Alt)
            {
                this.adminpositionMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.L && e.Modifiers == (Keys.Control | Keys.Alt))
            {
                this.LockAppMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.M && e.Modifiers == Keys.Control)
            {
                this.MarketIndexMenuItem.PerformClick();
            }
            else if (e.KeyCode == Keys.P && e.Modifiers == Keys.Control)
            {
                this.UserSettingsMenuItem.PerformClick();
            }
            else if (e.Control && e.Shift && e.KeyCode == Keys.D)
            {
                depositSubMenuItem.PerformClick();
            }

        }

        /// <summary>
        /// Writes userAddedIndicesListInSettings to indices.csv in the startup folder, one line per
        /// entry, replacing any earlier content. Any exception is caught and ignored, so a failed
        /// write does not interrupt closing.
        /// </summary>
        internal void SaveIndicesOnAppExit()
        {
            try
            {
                string indicesPath = Application.StartupPath + "\\indices.csv";

                if (String.IsNullOrEmpty(indicesPath))
                    return;
                FileInfo fi = new FileInfo(indicesPath);
                if (!fi.Exists)
                   File.Create(indicesPath).Dispose();
                StreamWriter writer = new StreamWriter(indicesPath, false);
                foreach (var _values in userAddedIndicesListInSettings)
                {
                    // Each line is the value's Exchange, a comma, then the dictionary key; an NSE
                    // entry, for example, writes "NSE," followed by its key.
                    writer.WriteLine(_values.Value.Exchange.ToString() + "," + _values.Key);
                }
                writer.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs the shutdown sequence. The confirmation prompt is skipped when AppLockExit or
        /// _unAuthorizedFlag is set. Answering No cancels the close and returns before anything is
        /// saved or stopped.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new TopMost form is passed as the owner of the prompt, so the prompt shows above
            // other windows.
            if (AppLockExit == false && _unAuthorizedFlag == false)
                if (MessageBox.Show(new Form() { TopMost = true }, "Do you really want to exit?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            // Events are detached first, before any layout, workspace or market watch state is
            // saved and before data is stopped.
            DeRegisterEvents();
            exityesOrNo = true;
            Properties.Settings.Default.WindowState = WindowState;
            SaveLayout();
            saveWorkspace();
            // Each market watch saves its defaults and stops its data. SaveIndicesOnAppExit and
            // the MarketIndexWindow setting sit inside this loop, so they run once per market
            // watch, and every run rewrites the same file with the same list.
            foreach (var item in _MarketWatchDictionary.Values)
            {
                // This local shadows the _marketWatch field inside the loop. Setting it to null
                // clears only the local, not the dictionary entry.
                UserControls.MarketWatch _marketWatch = item as UserControls.MarketWatch;
                if (_marketWatch != null)
                {
                    _marketWatch.SaveDefault();
                    if (this._frmMktIndices != null)
                    {
                        SaveIndicesOnAppExit();
                    }
                    Properties.Settings.Default.MarketIndexWindow = this.MarketIndexMenuItem.Checked;
                    _marketWatch.StopData();
                    _marketWatch = null;
                }
            }
            // The timers are stopped after every market watch has stopped its data.
            this.frmMainUpdateTimetimer.Stop();
            this.frmHeaderUpdateTimer.Stop();
            this.frmMainUpdateTimetimer.Stop();
            
            // Saved last, so WindowState and MarketIndexWindow, both set earlier in this method,
            // are persisted together.
            Properties.Settings.Default.Save();
        }        

        /// <summary>
        /// Records that a contract download has started for one exchange, given by name. Called off
        /// the UI thread, it re-posts itself through a closure that captures the name. Enum.Parse
        /// throws for a name that is not an Exchange member. A recognised exchange is added to
        /// SubscribedExchangeList only if absent, so repeated calls add no duplicates. The method
        /// then logs the start and disables the market watch.
        /// </summary>
        private void ContractStartHandler(string exchange)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => ContractStartHandler(exchange)));
                return;
            }
            Exchange ex = (Exchange)Enum.Parse(typeof(Exchange), exchange);
            // Exchange members other than the seven listed fall to default and are not recorded in
            // the list.
            switch (ex)
            {
                case Exchange.NSE:
                    if (!SubscribedExchangeList.Contains(Exchange.NSE)) SubscribedExchangeList.Add(Exchange.NSE);
                    break;
                case Exchange.NFO:
                    if (!SubscribedExchangeList.Contains(Exchange.NFO)) SubscribedExchangeList.Add(Exchange.NFO);
                    break;
                case Exchange.CDS:
                    if (!SubscribedExchangeList.Contains(Exchange.CDS)) SubscribedExchangeList.Add(Exchange.CDS);
                    break;
                case Exchange.MCX:
                    if (!SubscribedExchangeList.Contains(Exchange.MCX)) SubscribedExchangeList.Add(Exchange.MCX);
                    break;
                case Exchange.MCXSX:
                    if (!SubscribedExchangeList.Contains(Exchange.MCXSX)) SubscribedExchangeList.Add(Exchange.MCXSX);
                    break;
                case Exchange.BSE:
                    if (!SubscribedExchangeList.Contains(Exchange.BSE)) SubscribedExchangeList.Add(Exchange.BSE);
                    break;
                case Exchange.BFO:
                    if (!SubscribedExchangeList.Contains(Exchange.BFO)) SubscribedExchangeList.Add(Exchange.BFO);
                    break;
                default:
                    break;
            }
            // Unlike the messages in DownloadContracts, this one is stamped with
            // DateTime.Now.ToString(), which includes the date as well as the time.
            _marketWatch.OutputWindow1.DisplayOrdStsMessage("[" + $"{exchange,-6}" + "] [Download] contract started.", M4.OutputWindow.OutputIcon.Info, "", DateTime.Now.ToString(), Color.Black);
            // Disables the control held in the form's _marketWatch field; nothing in this method
            // enables it again.
            _marketWatch.Enabled = false;
        }

        #endregion
    }
}
