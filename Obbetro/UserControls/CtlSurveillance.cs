/*
 * Shows a live per-client surveillance grid: each row holds a client code with the client's summed
 * mark-to-market, funds, margin utilized, shortfall, trading limit, MTM loss percentage and, when
 * enabled, ad hoc deposit. A refresh fetches the dealer's positions, requests all clients' margins
 * in one call, builds the rows and subscribes to price, fund and position events. Price ticks fan
 * out through a feed-key map to calculateMTM on the UI thread, which rewrites the client's row.
 * datatable holds every client and rowFilter holds a prefix or loss-threshold subset. flag records
 * which of the two the grid shows, so updates reach both.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Obbetro.PrimeApi;
using Obbetro.Forms;
using System.Threading;
using Obbetro;
using System.Collections.Concurrent;
using Nevron.UI;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Built with the main form, whose ContractDictionary, DataFeed, subscription dictionary, HTTP
    /// calls, settings and market data source all of this state depends on. The optional name
    /// selects the settings block (Surveillance1, Surveillance2 or Surveillance3). Any other name
    /// leaves funds at zero and omits the ad hoc column.
    /// </summary>
    public class CtlSurveillance : UserControl
    {
        /// <summary>
        /// Master table with one row per client, keyed on dealercode. Every client with a
        /// registered position gets a row here whether or not a filter is showing.
        /// </summary>
        DataTable datatable = new DataTable();
        /// <summary>
        /// Subset of datatable with the same columns, rebuilt by the client-prefix filter and by
        /// the MTM loss filter. It is the grid's source only while flag is true.
        /// </summary>
        DataTable rowFilter = new DataTable();
        /// <summary>
        /// True while the grid is bound to rowFilter. calculateMTM, SurveillanceUpdate and
        /// populateValues then write into both tables so the visible subset stays current.
        /// </summary>
        bool flag = false;
        FundPosition fundPos = new FundPosition();
        /// <summary>
        /// Client id to FundPosition, whose fundMap holds that client's latest position per
        /// exchange_token_product key. Cleared on every fetch.
        /// </summary>
        Dictionary<string, FundPosition> fundPositions = new Dictionary<string, FundPosition>();
        Dictionary<string, DataRow> _dataRowPositionKeyDic = new Dictionary<string, DataRow>();
        /// <summary>
        /// Feed keys of the form EXCHANGE_token subscribed by this control. A refresh uses them to
        /// unsubscribe before fetching again and to resubscribe afterwards.
        /// </summary>
        HashSet<string> subscribedList = new HashSet<string>();
        /// <summary>
        /// Clients already given a row. UpdateAdminPosition only requests margins and inserts a row
        /// for a client missing from this set, which keeps a second row for the same dealercode out
        /// of the keyed table.
        /// </summary>
        HashSet<string> clientList = new HashSet<string>();
        decimal mtmSumAllClients = 0.0M; 
        /// <summary>
        /// Client id to that client's summed MTM. Its keys are the clients populateData builds rows
        /// for, and the only clients that fund updates are applied to.
        /// </summary>
        Dictionary<string, decimal> individualClientPortfolioMTM = new Dictionary<string, decimal>();
        /// <summary>
        /// Client id to a map from exchange_token_product to the MTM of that one position, so a
        /// client total is the sum of its positions' latest values.
        /// </summary>
        Dictionary<string, Dictionary<string, decimal>> clientWiseMTM = new Dictionary<string, Dictionary<string, decimal>>();
        /// <summary>
        /// Set to the most recent control built by GetInstance.
        /// </summary>
        static CtlSurveillance _instance = null;
        /// <summary>
        /// Feed key to every position on that instrument; this is the fan-out list for price ticks.
        /// It is concurrent because ticks read it off the UI thread, and each list is locked on
        /// itself while it is read or changed.
        /// </summary>
        ConcurrentDictionary<string, List<AdminPosition>> exchangeTokenWiseAdminPosList = new ConcurrentDictionary<string, List<AdminPosition>>();

        /// <summary>
        /// Main form supplying contracts, the first-packet cache, the shared subscription
        /// dictionary, HTTP calls, settings and the market data source.
        /// </summary>
        private Forms.Main _main;
        /// <summary>
        /// Static lock taken by position updates and shared by every instance of this control.
        /// </summary>
        private static readonly object _object = new object();
        /// <summary>
        /// View name chosen at construction. The ad hoc deposit column, its header and its values
        /// all depend on it.
        /// </summary>
        private string _name;
        private NDataGridView dgvSurveillance;
        private Panel panel1;
        private System.Windows.Forms.Timer tmrMtmUpdateClient;
        private NButton btnRefresh;
        private Label lblClientId;
        private TextBox txtClientId;
        private IContainer components;
        private NContextMenu ctmSurveillance;
        private NCommand exportToCsvToolStripMenuItem;
        private Label lblMTMLoss;
        private ComboBox cbomtmloss;

        /// <summary>
        /// Order matters here: _name is stored before LoadDataTable builds the columns, and the
        /// refresh runs last so the table and grid exist before rows are added. The
        /// DataBindingComplete handler reapplies header text and alignment because each rebinding
        /// between datatable and rowFilter regenerates the grid's columns.
        /// </summary>
        public CtlSurveillance(Forms.Main main, string name = null)
        {
            InitializeComponent();
            _main = main;
            if (!string.IsNullOrEmpty(name))
            {
                _name = name;
            }
            LoadDataTable();
            exportToCsvToolStripMenuItem.Click += exportToCsvToolStripMenuItem_Click;
            // Right-click on the grid opens the export menu at the pointer.
            dgvSurveillance.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ctmSurveillance.Show(Cursor.Position); };
            dgvSurveillance.DataBindingComplete += (s, e) => { SetHeaderText(); DataGridCellAlign(); };
            // Requests a click on the Fetch All button so the first load goes through the same
            // refresh path as a user refresh.
            btnRefresh.PerformClick();
        }

        /// <summary>
        /// Resets per-fetch state, requests the dealer's positions in NETWISE mode and passes them
        /// to PopulateDSAndInsertInGrid. The MTM maps and the instrument fan-out map are not reset
        /// here; btnRefresh_Click clears those before calling this.
        /// </summary>
        private void FetchPositions()
        {
            fundPositions.Clear();
            mtmSumAllClients = 0.0M;
            // Must run before subscribedList.Clear, because it walks that set to find what to
            // unsubscribe.
            UnSubscribeIntrumentsInPositions();
            subscribedList.Clear();
            _dataRowPositionKeyDic.Clear();
            clientList.Clear();

            List<AdminPosition> fetchedPositions = _main._httpCalls.FetchAllPositions(_main.UserId, "NETWISE", UserType.DEALER.ToString());
            PopulateDSAndInsertInGrid(fetchedPositions);

        }
        /// <summary>
        /// Displays only positions with some buy or sell quantity, counting carried-forward
        /// quantities. For example all four quantities at 0 is skipped, while CfBuyQty 5 alone is
        /// shown. A null list adds nothing.
        /// </summary>
        private void PopulateDSAndInsertInGrid(List<AdminPosition> fetchedPositions)
        {

            if (fetchedPositions == null) return;
            foreach (AdminPosition position in fetchedPositions)
            {
                int buyQty = position.BuyQty + position.CfBuyQty;
                int sellQty = position.SellQty + position.CfSellQty;
                if (buyQty == 0 && sellQty == 0) { }
                else
                    DisplayPosition(position);
            }
        }
        /// <summary>
        /// Displays every position in the list with no quantity check, unlike
        /// PopulateDSAndInsertInGrid.
        /// </summary>
        private void InsertPositionInGrid(List<AdminPosition> fetchedPositions)
        {
            foreach (AdminPosition position in fetchedPositions)
            {
                DisplayPosition(position);
            }
        }
        /// <summary>
        /// Registers one fetched position. Without a contract for its exchange and token the
        /// position is dropped and gives its client no row. Otherwise it subscribes the instrument
        /// once per feed key, seeds the client's MTM total at zero and adds the position to the
        /// tick fan-out map. If the feed already holds a first packet, MTM is computed at once.
        /// Rows do not exist yet at this point, so that MTM only lands in
        /// individualClientPortfolioMTM, from which populateData later fills the row.
        /// </summary>
        private void DisplayPosition(AdminPosition position)
        {
            NewContract contract = null;
            int instrumentID = position.InstrumentToken;
            string exc = position.Exchange;
            // Enum.Parse throws for an exchange string that names no Exchange member.
            Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), exc);
            string product = position.Product;
            string clientId = position.ClientId;
            string feedKey = exc + "_" + instrumentID;
            if (_main.ContractDictionary.ContainsKey(exchange)
                && _main.ContractDictionary[exchange].ContainsKey(instrumentID))
            {
                contract = _main.ContractDictionary[exchange][instrumentID];
            }
            if (contract == null) return;

            // Treats a zero or negative multiplier as 1 for the scaling below, so no division by
            // the multiplier divides by zero.
            contract.Multiplier = contract.Multiplier > 0 ? contract.Multiplier : 1;

            // Non-MCX strikes are integers scaled by Multiplier times 10^Precision. For example
            // 1850000 with multiplier 1 and precision 2 gives 18500, rounded to precision places
            // and printed with invariant culture. MCX strikes are printed as stored.
            string strike;
            if (contract.Exchange == Exchange.MCX)
            {
                strike = contract.Strike.ToString();
            }
            else
            {
                strike = (Math.Round(contract.Strike / (contract.Multiplier * Math.Pow(10.0, contract.Precision)), contract.Precision).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            string posKey = position.ClientId + "_" + position.Product + "_" + position.Exchange + "_" + position.InstrumentToken.ToString();

            // The subscription is made once per feed key; later positions on the same instrument
            // for other clients or products reuse it.
            if (!subscribedList.Contains(feedKey))
            {
                subscribedList.Add(feedKey);
                SubscribeForMarketFeed(feedKey, contract.Exchange, contract.Token1);
            }
            clientList.Add(clientId);
            // The zero seed makes the client a key of individualClientPortfolioMTM, which is what
            // populateData reads to decide which rows to build.
            if (!individualClientPortfolioMTM.ContainsKey(clientId))
            {
                individualClientPortfolioMTM.Add(clientId, decimal.Zero);
            }

            addInstrument(feedKey, position);
            // The cached first packet lets MTM be computed before any live tick arrives.
            if (_main.DataFeed.FeedFirstPacket.ContainsKey(feedKey))
            {
                MarketData data = _main.DataFeed.FeedFirstPacket[feedKey];
                UpdateLtpAdminPosition(position, data.LastTradePrice, data.ClosePrice);
            }

        }
        /// <summary>
        /// Splits each feed key on the underscore back into exchange name and token, e.g. MCX_1234
        /// gives MCX and 1234, and asks the main form to unsubscribe it. Convert.ToInt32 and
        /// Enum.Parse throw on a key not in that form.
        /// </summary>
        private void UnSubscribeIntrumentsInPositions()
        {
            foreach (string feedKey in subscribedList)
            {
                string[] keys = feedKey.Split('_');
                string exchange = keys[0];
                int instrumentID = Convert.ToInt32(keys[1]);
                Exchange exc = (Exchange)Enum.Parse(typeof(Exchange), exchange);
                _main.UnSubscribeScripFeed(exc, instrumentID);
            }
        }
        /// <summary>
        /// Uses the same key parsing as UnSubscribeIntrumentsInPositions, but subscribes.
        /// btnRefresh_Click calls it after the rows are built, for every key gathered during the
        /// fetch.
        /// </summary>
        private void SubscribeIntrumentsInPositionsFromApiFetch()
        {
            foreach (string feedKey in subscribedList)
            {
                string[] keys = feedKey.Split('_');
                string exchange = keys[0];
                int instrumentID = Convert.ToInt32(keys[1]);
                Exchange exc = (Exchange)Enum.Parse(typeof(Exchange), exchange);
                _main.SubscribeScripFeed(exc, instrumentID);
            }
        }
        /// <summary>
        /// Marks the PositionUpdate depth as wanted for this feed key in the main form's shared
        /// subscription dictionary. Only a key not yet in that dictionary leads to a
        /// SubscribeScripFeed call. Both existing-key branches set the same flag to 1.
        /// </summary>
        private void SubscribeForMarketFeed(string feedKey, Exchange exchange, int token)
        {
            if (_main.SubscribeInstrumentDictionary.ContainsKey(feedKey))
            {
                if (_main.SubscribeInstrumentDictionary[feedKey].ContainsKey(MarketDepth.PositionUpdate))
                    _main.SubscribeInstrumentDictionary[feedKey][MarketDepth.PositionUpdate] = 1;
                else
                    _main.SubscribeInstrumentDictionary[feedKey][MarketDepth.PositionUpdate] = 1;
            }
            else
            {
                _main.SubscribeInstrumentDictionary[feedKey] = new Dictionary<MarketDepth, int>() { { MarketDepth.PositionUpdate, 1 } };
                _main.SubscribeScripFeed(exchange, token);
            }
        }
        /// <summary>
        /// Handles a live position change. It re-enters itself on the UI thread through
        /// BeginInvoke, then, under the static lock, copies the event's fields into a new
        /// AdminPosition and hands it to UpdateAdminPosition. The new object replaces any stored
        /// position with the same client, product, exchange and token. Its MTM is recomputed only
        /// when the next price tick for that instrument arrives, since this path does not call
        /// calculateMTM.
        /// </summary>
        private void MarketDataSource_PositionUpdateEvent(PositionUpdate position)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => MarketDataSource_PositionUpdateEvent(position)));
            }
            else
            {
                lock (_object)
                {
                    try
                    {
                        AdminPosition adminPosition = new AdminPosition();
                        NewContract contract = null;
                        adminPosition.TradingSymbol = position.symbol;
                        adminPosition.InstrumentToken = position.token;
                        adminPosition.Exchange = position.exchange;
                        // Enum.Parse throws for an unknown exchange name, and the catch below then
                        // drops the event after writing it to the console.
                        Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), position.exchange);
                        int token = adminPosition.InstrumentToken;
                        string feedKey = position.exchange + "_" + token;
                        if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(token))
                        {
                            contract = _main.ContractDictionary[exchange][token];
                            if (_main.ContractDictionary.ContainsKey(exchange)
                            && _main.ContractDictionary[exchange].ContainsKey(token))
                                contract = _main.ContractDictionary[exchange][token];
                        }
                        if (contract == null) return;
                        // Called on every event; for an instrument already in the shared
                        // subscription dictionary it only refreshes the flag.
                        SubscribeForMarketFeed(feedKey, contract.Exchange, contract.Token1);
                        contract.Multiplier = contract.Multiplier > 0 ? contract.Multiplier : 1;

                        // The event's decimal values are narrowed to double for the AdminPosition
                        // amount fields that calculateMTM works from.
                        adminPosition.SellQty = position.net_sell_quantity;
                        adminPosition.SellAmount = (double)position.net_sell_value;
                        adminPosition.BuyQty = position.net_buy_quantity;
                        adminPosition.BuyAmount = (double)position.net_buy_value;
                        adminPosition.Ltp = position.ltp;
                        adminPosition.CfBuyQty = position.cf_buy_quantity;
                        adminPosition.CfSellQty = position.cf_sell_quantity;
                        adminPosition.CfBuyAmount = (double)position.cf_buy_value;
                        adminPosition.CfSellAmount = (double)position.cf_sell_value;
                        adminPosition.AverageBuyPrice = (double)position.buy_average_price;
                        adminPosition.AverageSellPrice = (double)position.sell_average_price;
                        adminPosition.NetQuantity = position.net_quantity;
                        adminPosition.NetAmount = (double)position.net_value;

                        adminPosition.Product = position.prod_type;
                        adminPosition.ClientId = position.client_id;
                        adminPosition.ProCli = position.pro_cli;

                        UpdateAdminPosition(adminPosition);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a position from a live event: it needs a contract, subscribes the instrument
        /// once per feed key and stores the position in the fan-out map. Unlike DisplayPosition it
        /// has no quantity check and no first-packet MTM. For a client seen for the first time it
        /// seeds a zero MTM total, requests that single client's margins and inserts a row through
        /// populateValues. Existing clients' rows are left to price and fund updates.
        /// </summary>
        private void UpdateAdminPosition(AdminPosition position)
        {
            NewContract contract = null;
            int instrumentID = position.InstrumentToken;
            string exc = position.Exchange;
            Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), exc);
            string product = position.Product;
            string clientId = position.ClientId;
            string feedKey = exc + "_" + instrumentID;
            if (_main.ContractDictionary.ContainsKey(exchange)
                && _main.ContractDictionary[exchange].ContainsKey(instrumentID))
            {
                contract = _main.ContractDictionary[exchange][instrumentID];
            }
            if (contract == null) return;

            contract.Multiplier = contract.Multiplier > 0 ? contract.Multiplier : 1;

            string strike;
            if (contract.Exchange == Exchange.MCX)
            {
                strike = contract.Strike.ToString();
            }
            else
            {
                strike = (Math.Round(contract.Strike / (contract.Multiplier * Math.Pow(10.0, contract.Precision)), contract.Precision).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            string posKey = position.ClientId + "_" + position.Product + "_" + position.Exchange + "_" + position.InstrumentToken.ToString();

            if (!subscribedList.Contains(feedKey))
            {
                subscribedList.Add(feedKey);
                SubscribeForMarketFeed(feedKey, contract.Exchange, contract.Token1);
            }


            addInstrument(feedKey, position);

            if (!clientList.Contains(clientId))
            {
                clientList.Add(clientId);
                string[] clients = { clientId };
                if (!individualClientPortfolioMTM.ContainsKey(clientId))
                {
                    individualClientPortfolioMTM.Add(clientId, decimal.Zero);
                }

                // Makes one HTTP call per new client. populateValues still inserts a row with only
                // the code and MTM when the response has no entry for the client.
                Dictionary<string, StaticMargins> surveillancefunds = _main._httpCalls.POSTCashPositionRequest(clients);

                populateValues(clientId, surveillancefunds);
            }
        }

        /// <summary>
        /// Stores the position in the client's FundPosition under exchange_token_product. A new
        /// client gets a new FundPosition, and an existing entry with the same key is overwritten,
        /// so each client keeps one latest position per instrument and product.
        /// </summary>
        private void HandlingDataStructurePopulation(AdminPosition position)
        {
            string exchange = position.Exchange;
            int instrumentId = position.InstrumentToken;
            string product = position.Product;
            string clientId = position.ClientId;
            string feedKey = exchange + "_" + instrumentId + "_" + product;
            FundPosition fundPos = new FundPosition();
            if (!fundPositions.ContainsKey(clientId))
            {
                fundPos.fundMap.Add(feedKey, position);
                fundPositions.Add(clientId, fundPos);
            }
            else
            {
                FundPosition fpos = fundPositions[clientId];
                if (!fpos.fundMap.ContainsKey(feedKey))
                {
                    fpos.fundMap.Add(feedKey, position);
                    fundPositions[clientId] = fpos;
                }
                else
                {
                    fpos.fundMap[feedKey] = position;
                }
            }

        }
        /// <summary>
        /// Handles a price tick on whatever thread the data source raises it. Ticks with
        /// Exchange.None, token 0 or no known contract are ignored. The positions under the tick's
        /// feed key are copied under the list's own lock, the same lock addInstrument takes, so the
        /// loop never walks a list that is being changed. The copies are processed in parallel.
        /// Each UpdateLtpAdminPosition call posts itself to the UI thread, and an exception for one
        /// position is discarded while the rest still run.
        /// </summary>
        private void MarketDataSource_PriceUpdateEvent(FullMarketTick data)
        {
            Exchange exchange = (Exchange)data.Exchange;
            int instrumentID = data.InstrumentToken;
            if (exchange == Exchange.None)
                return;
            if (instrumentID == 0)
                return;
            NewContract contract = null;

            if (_main.ContractDictionary.ContainsKey(exchange)
                && _main.ContractDictionary[exchange].ContainsKey(instrumentID))
                contract = _main.ContractDictionary[exchange][instrumentID];
            if (contract == null) return;

            string exc = contract.Exchange.ToString();
            int token = contract.Token1;
            // Built from the contract's exchange and Token1 in the same EXCHANGE_token form that
            // addInstrument stores under, so a tick reaches only positions held under that key.
            string feedKey = exc + "_" + token;
            List<AdminPosition> adminPosList;
            if (exchangeTokenWiseAdminPosList.TryGetValue(feedKey, out adminPosList))
            {
                List<AdminPosition> snapshot;
                lock (adminPosList)
                {
                    snapshot = adminPosList.ToList();
                }
                System.Threading.Tasks.Parallel.ForEach(snapshot, (position) =>
                {
                    try
                    {
                        UpdateLtpAdminPosition(position, data.LastTradedPrice, data.ClosePrice);
                    }
                    catch (Exception)
                    {
                    }

                });
            }
        }

        /// <summary>
        /// Runs on the UI thread, re-posting itself with BeginInvoke when called from another
        /// thread. It makes sure clientWiseMTM has a zero entry for this client and
        /// exchange_token_product before calculateMTM runs, because calculateMTM writes that entry
        /// only if it exists and reads the client's map to sum the total.
        /// </summary>
        private void UpdateLtpAdminPosition(AdminPosition position, int ltp, int prevClose)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => UpdateLtpAdminPosition(position, ltp, prevClose)));
            }
            else
            {
                string exchange = position.Exchange;
                Exchange exc = (Exchange)Enum.Parse(typeof(Exchange), exchange);
                int instrumentID = position.InstrumentToken;
                string clientId = position.ClientId;
                string product = position.Product;
                NewContract contract = null;
                if (_main.ContractDictionary.ContainsKey(exc)
                    && _main.ContractDictionary[exc].ContainsKey(instrumentID))
                {
                    contract = _main.ContractDictionary[exc][instrumentID];

                    if (_main.ContractDictionary.ContainsKey(exc)
                        && _main.ContractDictionary[exc].ContainsKey(instrumentID))
                        contract = _main.ContractDictionary[exc][instrumentID];
                }
                if (contract == null) return;

                string dvFormat = "{0:0.00}";
                if (contract.Precision == 4)
                    dvFormat = "{0:0.0000}";

                string posKey = position.Exchange + "_" + position.InstrumentToken.ToString() + "_" + position.Product;

                if (!clientWiseMTM.ContainsKey(clientId))
                {
                    clientWiseMTM.Add(clientId, new Dictionary<string, decimal>());
                    if (!clientWiseMTM[clientId].ContainsKey(posKey))
                    {
                        clientWiseMTM[clientId].Add(posKey, decimal.Zero);
                    }
                }
                else
                {
                    if (!clientWiseMTM[clientId].ContainsKey(posKey))
                    {
                        clientWiseMTM[clientId].Add(posKey, decimal.Zero);
                    }
                }
                // The feed's previous close, scaled as calculateMTM scales ltp, is the close that
                // values the open quantity while no trade price has been seen.
                if (prevClose > 0)
                    position.ClosePrice = prevClose / (contract.Multiplier * Math.Pow(10.0, contract.Precision));
                // calculateMTM falls back to ClosePrice when the scaled ltp is zero. For example
                // prevClose 24550 with multiplier 1 and precision 2 gives 245.5, and a prevClose
                // of 0 leaves the previous ClosePrice in place.
                calculateMTM(contract, position, ltp, clientId);
            }
        }

        /// <summary>
        /// Adds the position to its feed key's list, or replaces the entry with the same client,
        /// product, token and exchange, so a client's position on an instrument appears once. The
        /// replacement happens under the list's lock, which price ticks also take while copying the
        /// list.
        /// </summary>
        private void addInstrument(string feedKey, AdminPosition position)
        {
            if (!exchangeTokenWiseAdminPosList.ContainsKey(feedKey))
            {
                exchangeTokenWiseAdminPosList.TryAdd(feedKey, new List<AdminPosition>() { position });
            }
            else
            {
                lock (exchangeTokenWiseAdminPosList[feedKey])
                {
                    AdminPosition adminPos = exchangeTokenWiseAdminPosList[feedKey].Where(val => val.ClientId == position.ClientId && val.Product == position.Product && val.InstrumentToken == position.InstrumentToken && val.Exchange == position.Exchange).FirstOrDefault();
                    if (adminPos != null)
                    {
                        int index = exchangeTokenWiseAdminPosList[feedKey].IndexOf(adminPos);
                        if (index >= 0)
                        {
                            exchangeTokenWiseAdminPosList[feedKey][index] = position;
                        }
                    }
                    else
                    {
                        exchangeTokenWiseAdminPosList[feedKey].Add(position);
                    }
                }
            }
        }
        /// <summary>
        /// Values a position at the tick price. Buy and sell amounts and quantities include their
        /// carried-forward parts. The averages are rounded to two or four decimals through dvFormat
        /// before being multiplied back, so the realised part carries that rounding. The result is
        /// stored on the position, in clientWiseMTM and in the client's summed total, and the total
        /// is then written to the bound table or tables. A null position is ignored.
        /// </summary>
        private void calculateMTM(NewContract contract, AdminPosition adminPosition, int ltp, string clientId)
        {
            if (adminPosition == null) return;

            double totalbuy = adminPosition.BuyAmount + adminPosition.CfBuyAmount;
            double totalsell = adminPosition.SellAmount + adminPosition.CfSellAmount;
            int buyqty = adminPosition.BuyQty + adminPosition.CfBuyQty;
            int sellqty = adminPosition.SellQty + adminPosition.CfSellQty;

            string avgBuyprice = string.Empty;
            string avgSellprice = string.Empty;
            decimal modltp = 0;

            // Four-decimal contracts keep four places in prices and MTM; every other precision
            // uses two.
            string dvFormat = "{0:0.00}";
            if (contract.Precision == 4)
                dvFormat = "{0:0.0000}";
            // MCX amounts and prices are scaled by trading_unit_factor times LotSize, and a zero
            // product falls back to 1.
            double UnitFactor = contract.trading_unit_factor * contract.LotSize;
            if (UnitFactor == 0) UnitFactor = 1;

            // Scales and rounds the tick price; for example ltp 12345 with multiplier 1 and
            // precision 2 gives 123.45.
            modltp = Convert.ToDecimal(string.Format(dvFormat, (ltp / (contract.Multiplier * Math.Pow(10.0, contract.Precision)))));



            double mtm = 0;
            double modltpd = Convert.ToDouble(modltp);
            double modClose = Convert.ToDouble(adminPosition.ClosePrice);
            // Worked example: lot size 100, unit factor 1, buy 2 for a total of 100000 and nothing
            // sold gives average 500 and _avg_b 100000. With net quantity 2 and price 510, mtm = 0
            // - 100000 + 2 * 510 * 100 = 2000.
            if (contract.Exchange == Exchange.MCX)
            {
                if (contract != null)
                {
                    if (buyqty > 0) avgBuyprice = string.Format(dvFormat, (totalbuy / (buyqty * UnitFactor)));
                    if (sellqty > 0) avgSellprice = string.Format(dvFormat, (totalsell / (sellqty * UnitFactor)));

                    double qtysize = contract.LotSize * contract.trading_unit_factor;
                    if (qtysize == 0) qtysize = 1;
                    double _avg_b = 0;
                    double _avg_s = 0;
                    _avg_b = (Convert.ToDouble(avgBuyprice == string.Empty ? "0" : avgBuyprice) * buyqty * qtysize);
                    _avg_s = (Convert.ToDouble(avgSellprice == string.Empty ? "0" : avgSellprice) * sellqty * qtysize);
                    // Falls back to the scaled previous close when no trade price has come
                    // through, so the open quantity is still valued.
                    if (modltpd != 0)
                        mtm = _avg_s - _avg_b + ((double)adminPosition.NetQuantity * modltpd * qtysize);
                    else
                        mtm = _avg_s - _avg_b + ((double)adminPosition.NetQuantity * modClose * qtysize);
                }
            }
            else
            {
                // Worked example with multiplier 1: buy 10 for 1000 and sell 4 for 440 give
                // averages 100 and 110, so _avg_b is 1000 and _avg_s is 440. With net quantity 6
                // and price 105, mtm = (440 - 1000) + 6 * 105 = 70. A larger multiplier divides
                // the averages and multiplies both terms back.
                double _avg_b = 0;
                double _avg_s = 0;
                //All other than MCX remaining includes Equity and others
                if (buyqty > 0) avgBuyprice = string.Format(dvFormat, (totalbuy / (buyqty * contract.Multiplier)));
                if (sellqty > 0) avgSellprice = string.Format(dvFormat, (totalsell / (sellqty * contract.Multiplier)));

                _avg_b = (Convert.ToDouble(avgBuyprice == string.Empty ? "0" : avgBuyprice) * buyqty);
                _avg_s = (Convert.ToDouble(avgSellprice == string.Empty ? "0" : avgSellprice) * sellqty);
                if (modltpd != 0)
                    mtm = ((_avg_s - _avg_b) * contract.Multiplier) + ((double)adminPosition.NetQuantity * modltpd * contract.Multiplier);
                else
                    mtm = ((_avg_s - _avg_b) * contract.Multiplier) + ((double)adminPosition.NetQuantity * modClose * contract.Multiplier);
            }

            string mtmD = string.Format(dvFormat, mtm);
            decimal _old = adminPosition.mtm;
            adminPosition.mtm = Convert.ToDecimal(mtm);

            // This is the same exchange_token_product key that UpdateLtpAdminPosition seeded.
            string posKey = adminPosition.Exchange + "_" + adminPosition.InstrumentToken.ToString() + "_" + adminPosition.Product;
            
            if (clientWiseMTM.ContainsKey(clientId) && clientWiseMTM[clientId].ContainsKey(posKey))
            {
                clientWiseMTM[clientId][posKey] = Convert.ToDecimal(mtmD);
                clientWiseMTM[clientId][posKey] = Convert.ToDecimal(mtmD);
            }
            // The client's total is the sum of its per-position values, e.g. 70 and -120 give -50.
            // A client missing from the totals map starts from this position's own MTM.
            if (individualClientPortfolioMTM.ContainsKey(clientId))
            {
                Dictionary<string, decimal> tempClient = clientWiseMTM[clientId];
                individualClientPortfolioMTM[clientId] = tempClient.Values.Sum();
            }
            else
            {
                individualClientPortfolioMTM.Add(clientId, 0.0M);
                individualClientPortfolioMTM[clientId] = adminPosition.mtm;
            }


            // While a filter is bound, rowFilter's copy of the row is updated first, and
            // datatable's copy only when the two tables hold different row counts. With no filter,
            // only datatable is written.
            if (flag)
            {
                AddDataToFilter(rowFilter, clientId, dvFormat, individualClientPortfolioMTM[clientId]);
                if (datatable.Rows.Count != rowFilter.Rows.Count)
                {
                    AddDataToFilter(datatable, clientId, dvFormat, individualClientPortfolioMTM[clientId]);
                }
            }
            else
            {
                AddDataToFilter(datatable, clientId, dvFormat, individualClientPortfolioMTM[clientId]);
            }
        }
        /// <summary>
        /// Writes a client's MTM total into the given table, recomputes its loss percentage and
        /// then keeps rowFilter in step with the selected loss threshold. A client with no row in
        /// the table is skipped. The primary key is set on each call so Rows.Find can look up
        /// dealercode in whichever table is passed.
        /// </summary>
        private void AddDataToFilter(DataTable tmpDataTable, string clientId, string dvFormat, decimal mtmOverAllClient)
        {
            tmpDataTable.PrimaryKey = new DataColumn[] { tmpDataTable.Columns["dealercode"] };
            DataRow mtmDataTableRow = tmpDataTable.Rows.Find(clientId);
            if (mtmDataTableRow == null) return;
            int index = tmpDataTable.Rows.IndexOf(mtmDataTableRow);
            if (index < 0) return;
            // The row is addressed as MTM, which resolves to the mtm column because DataTable
            // column lookup falls back to a case-insensitive match. A nonzero total is first
            // rounded through dvFormat.
            tmpDataTable.Rows[index]["MTM"] = mtmOverAllClient == decimal.Zero ? 0.00M : Convert.ToDecimal(string.Format(dvFormat, mtmOverAllClient));
            CalculateMtmLoss(tmpDataTable.Rows[index], mtmOverAllClient);


            // Equal row counts mean the table passed is datatable itself or a filter holding every
            // client. In that case a row at or beyond the threshold is copied to the top of
            // rowFilter if it is not already there. For example item 20 gives a limit of -20, so a
            // loss of -25.00 qualifies and -15.00 does not.
            if (datatable.Rows.Count == tmpDataTable.Rows.Count)
            {
                if (cbomtmloss.SelectedItem != null)
                {
                    decimal maximumValue = Convert.ToDecimal("-" + cbomtmloss.SelectedItem?.ToString());
                    if (Convert.ToDecimal(tmpDataTable.Rows[index]["mtmlosspercentage"]) <= maximumValue)
                    {
                        DataRow existclient = rowFilter.Rows.Find(tmpDataTable.Rows[index]["dealercode"]);
                        if (existclient == null)
                        {
                            DataRow dtMTMloss = rowFilter.NewRow();
                            dtMTMloss.ItemArray = tmpDataTable.Rows[index].ItemArray;
                            rowFilter.Rows.InsertAt(dtMTMloss, 0);
                        }
                    }
                }
            }
            else
            {
                // Fewer rows means the table passed is the filtered one, so a row that has
                // recovered above the threshold is taken out of it.
                if (cbomtmloss.SelectedItem != null)
                {
                    decimal maximumValue = Convert.ToDecimal("-" + cbomtmloss.SelectedItem?.ToString());
                    if (Convert.ToDecimal(tmpDataTable.Rows[index]["mtmlosspercentage"]) > maximumValue)
                    {
                        rowFilter.Rows.Remove(tmpDataTable.Rows[index]);
                    }

                }
            }

        }
        /// <summary>
        /// Every call builds a new control and records it as the latest instance; none is reused.
        /// </summary>
        public static CtlSurveillance GetInstance(Forms.Main main, string name = null)
        {
            return _instance = new CtlSurveillance(main, name);

        }

        /// <summary>
        /// Fund events are marshalled to the UI thread, and events without a client id are dropped.
        /// </summary>
        private void MarketDataSource_FundUpdate(FundUpdate fundUpdate)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => MarketDataSource_FundUpdate(fundUpdate)));
            }
            else
            {
                string clientId = fundUpdate.ClientId;
                if (string.IsNullOrEmpty(clientId))
                    return;

                SurveillanceUpdate(clientId, fundUpdate);
            }
        }
        /// <summary>
        /// Only clients already in the MTM totals map are updated. With a filter bound, both tables
        /// are written so the shown row and the master row agree.
        /// </summary>
        private void SurveillanceUpdate(string clientId, FundUpdate fundUpdate)
        {
            if (individualClientPortfolioMTM.ContainsKey(clientId))
            {
                if (flag)
                {
                    updateFunds(clientId, rowFilter, fundUpdate);
                    updateFunds(clientId, datatable, fundUpdate);
                }
                else
                {
                    updateFunds(clientId, datatable, fundUpdate);
                }
            }
        }

        /// <summary>
        /// Rewrites a client's margin columns from a fund event. Funds available here is always ad
        /// hoc value plus cash deposit plus pay-in plus pay-out, whatever view settings GetFunds
        /// applied at load. Shortfall is the signed difference from net margin: 40000 funds and
        /// 55000 margin give -15000.00, while 60000 funds give 5000.00. Loss percentage and trading
        /// limit are not recomputed here.
        /// </summary>
        private void updateFunds(string clientId, DataTable table, FundUpdate fundUpdate)
        {
            DataRow clientRow = table.AsEnumerable().FirstOrDefault(trow => trow["dealercode"].Equals(clientId));
            int index = table.Rows.IndexOf(clientRow);
            if (index > -1)
            {
                //if row not found, -1 will be returned and may lead to exceptions for table.Rows[] usage
                DataRow mtmDataTableRow = table.Rows[index];
                double totalMargins = fundUpdate.AdHocValue + fundUpdate.CashDeposit + fundUpdate.PayIn + fundUpdate.PayOut;
                mtmDataTableRow["fundsavailable"] = string.Format("{0:0.00}", totalMargins);
                mtmDataTableRow["marginutilized"] = string.Format("{0:0.00}", fundUpdate.NetMargin);
                mtmDataTableRow["shortfall"] = string.Format("{0:0.00}", totalMargins - fundUpdate.NetMargin);
                // The ad hoc deposit is written only for a view whose settings create that column
                // in LoadDataTable.
                switch (_name)
                {
                    case "Surveillance1":
                        if (_main.AppSettings.SurveillanceSettings.Surveillance1.AdhocDeposit)
                        {
                            mtmDataTableRow["adhocDeposit"] = string.Format("{0:0.00}", fundUpdate.AdHocValue);
                        }
                        break;
                    case "Surveillance2":
                        if (_main.AppSettings.SurveillanceSettings.Surveillance2.AdhocDeposit)
                        {
                            mtmDataTableRow["adhocDeposit"] = string.Format("{0:0.00}", fundUpdate.AdHocValue);
                        }
                        break;
                    case "Surveillance3":
                        if (_main.AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit)
                        {
                            mtmDataTableRow["adhocDeposit"] = string.Format("{0:0.00}", fundUpdate.AdHocValue);
                        }
                        break;
                    default:
                        break;
                }

            }
        }
        /// <summary>
        /// Builds the master schema, adds the ad hoc deposit column only for a named view whose
        /// settings enable it, binds the grid and makes rowFilter an empty copy of the same schema.
        /// The dealercode primary key lets Rows.Find work and rejects a second row for the same
        /// client.
        /// </summary>
        private void LoadDataTable()
        {

            datatable.Columns.Add("dealercode", Type.GetType("System.String"));
            datatable.Columns.Add("mtm", Type.GetType("System.Decimal"));
            datatable.Columns.Add("fundsavailable", Type.GetType("System.Decimal"));
            datatable.Columns.Add("marginutilized", Type.GetType("System.Decimal"));
            datatable.Columns.Add("shortfall", Type.GetType("System.Decimal"));
            datatable.Columns.Add("tradinglimit", Type.GetType("System.Decimal"));
            datatable.Columns.Add("mtmlosspercentage", Type.GetType("System.Decimal"));
            datatable.PrimaryKey = new DataColumn[] { datatable.Columns["dealercode"] };
            switch (_name)
            {
                case "Surveillance1":
                    if (_main.AppSettings.SurveillanceSettings.Surveillance1.AdhocDeposit)
                    {
                        datatable.Columns.Add("adhocDeposit", Type.GetType("System.Decimal"));
                    }
                    break;
                case "Surveillance2":
                    if (_main.AppSettings.SurveillanceSettings.Surveillance2.AdhocDeposit)
                    {
                        datatable.Columns.Add("adhocDeposit", Type.GetType("System.Decimal"));
                    }
                    break;
                case "Surveillance3":
                    if (_main.AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit)
                    {
                        datatable.Columns.Add("adhocDeposit", Type.GetType("System.Decimal"));
                    }
                    break;
                default:
                    break;
            }
            dgvSurveillance.DataSource = datatable;
            SetHeaderText();
            DataGridCellAlign();

            rowFilter = datatable.Clone();
            rowFilter.PrimaryKey = new DataColumn[] { rowFilter.Columns["dealercode"] };
        }

        /// <summary>
        /// Column names come from the bound table, so this runs after every rebinding. The ad hoc
        /// header is set under the same per-view condition that created the column.
        /// </summary>
        private void SetHeaderText()
        {
            dgvSurveillance.Columns["dealercode"].HeaderText = "Client Code";
            dgvSurveillance.Columns["mtm"].HeaderText = "MTM";
            dgvSurveillance.Columns["fundsavailable"].HeaderText = "Funds Available";
            dgvSurveillance.Columns["marginutilized"].HeaderText = "Margin Utilized";
            dgvSurveillance.Columns["shortfall"].HeaderText = "Short Fall";
            dgvSurveillance.Columns["tradinglimit"].HeaderText = "Trading Limit";
            dgvSurveillance.Columns["mtmlosspercentage"].HeaderText = "MTM Loss%";
            switch (_name)
            {
                case "Surveillance1":
                    if (_main.AppSettings.SurveillanceSettings.Surveillance1.AdhocDeposit)
                    {
                        dgvSurveillance.Columns["adhocDeposit"].HeaderText = "Adhoc Deposit";
                    }
                    break;
                case "Surveillance2":
                    if (_main.AppSettings.SurveillanceSettings.Surveillance2.AdhocDeposit)
                    {
                        dgvSurveillance.Columns["adhocDeposit"].HeaderText = "Adhoc Deposit";
                    }
                    break;
                case "Surveillance3":
                    if (_main.AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit)
                    {
                        dgvSurveillance.Columns["adhocDeposit"].HeaderText = "Adhoc Deposit";
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Gives each bound column its own style object: the client code is left aligned and every
        /// numeric column is right aligned.
        /// </summary>
        private void DataGridCellAlign()
        {
            foreach (DataGridViewColumn dataGridViewColumns in dgvSurveillance.Columns)
            {
                var column = dataGridViewColumns.Name;

                DataGridViewCellStyle DataGridViewCellStyleAlignment = new DataGridViewCellStyle();

                if (datatable.Columns.Contains(column))
                {
                    if (column == "dealercode")
                    {
                        DataGridViewCellStyleAlignment.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        dgvSurveillance.Columns[column].DefaultCellStyle = DataGridViewCellStyleAlignment;
                    }
                    else
                    {
                        DataGridViewCellStyleAlignment.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvSurveillance.Columns[column].DefaultCellStyle = DataGridViewCellStyleAlignment;
                    }
                }
            }
        }
        /// <summary>
        /// Requests margins for every client with a total in one call, then inserts one row per
        /// client. It runs after FetchPositions, so the totals map already lists every displayed
        /// client along with any MTM from first packets.
        /// </summary>
        private void populateData()
        {
            string[] clients = individualClientPortfolioMTM.Keys.ToArray();
            Dictionary<string, StaticMargins> surveillancefunds = _main._httpCalls.POSTCashPositionRequest(clients);

            foreach (string item in clients)
            {
                populateValues(item, surveillancefunds);
            }
            dgvSurveillance.DataSource = datatable;
        }


        /// <summary>
        /// Creates a client's row from its current MTM total and its margin record. Without a
        /// margin record only the code and MTM are filled and the other columns stay null. Each new
        /// row goes to the top of datatable, and also to the top of rowFilter when a client filter
        /// is active and the code starts with the typed prefix.
        /// </summary>
        private void populateValues(string item, Dictionary<string, StaticMargins> surveillancefunds)
        {
            DataRow dtMTM = datatable.NewRow();

            dtMTM["dealercode"] = item;
            dtMTM["mtm"] = string.Format("{0:0.00}", individualClientPortfolioMTM[item]);
                        
            if (surveillancefunds.ContainsKey(item))
            {
                StaticMargins value = surveillancefunds[item];
                double totalSurveillance = 0;


                // Funds depend on which settings block the view name selects; any other name
                // leaves funds at 0.
                if (_name == "Surveillance1")
                {
                    totalSurveillance = GetFunds("Surveillance1", value);
                }
                else if (_name == "Surveillance2")
                {
                    totalSurveillance = GetFunds("Surveillance2", value);
                }
                else if (_name == "Surveillance3")
                {
                    totalSurveillance = GetFunds("Surveillance3", value);
                }

                dtMTM["fundsavailable"] = string.Format("{0:0.00}", totalSurveillance);
                dtMTM["marginutilized"] = string.Format("{0:0.00}", value.NetMargin);
                // Trading limit is a copy of funds available.
                dtMTM["tradinglimit"] = string.Format("{0:0.00}", dtMTM["fundsavailable"]);


                // Must come after the fundsavailable assignment, because CalculateMtmLoss divides
                // by that value.
                CalculateMtmLoss(dtMTM, Convert.ToDecimal(dtMTM["mtm"]));


                // Shortfall is 0 when funds cover the margin and negative otherwise; for example
                // funds 50000 and margin 65000 give -15000.00.
                if (totalSurveillance >= value.NetMargin)
                {
                    dtMTM["shortfall"] = 0;
                }
                else
                {
                    dtMTM["shortfall"] = string.Format("{0:0.00}", totalSurveillance - value.NetMargin);
                }



                switch (_name)
                {
                    case "Surveillance1":
                        if (_main.AppSettings.SurveillanceSettings.Surveillance1.AdhocDeposit)
                        {
                            dtMTM["adhocDeposit"] = string.Format("{0:0.00}", value.AdHocValue);
                        }
                        break;
                    case "Surveillance2":
                        if (_main.AppSettings.SurveillanceSettings.Surveillance2.AdhocDeposit)
                        {
                            dtMTM["adhocDeposit"] = string.Format("{0:0.00}", value.AdHocValue);
                        }
                        break;
                    case "Surveillance3":
                        if (_main.AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit)
                        {
                            dtMTM["adhocDeposit"] = string.Format("{0:0.00}", value.AdHocValue);
                        }
                        break;
                    default:
                        break;
                }
            }

            datatable.Rows.InsertAt(dtMTM, 0);

            if (!string.IsNullOrEmpty(txtClientId.Text) && flag)
            {
                if (item.StartsWith(txtClientId.Text))
                {
                    DataRow dtMTMClient = rowFilter.NewRow();
                    dtMTMClient.ItemArray = dtMTM.ItemArray;
                    rowFilter.Rows.InsertAt(dtMTMClient, 0);
                }
            }




        }

        /// <summary>
        /// Sums the margin components enabled in the named view's settings. Each of the three
        /// blocks checks the same fourteen flags against its own settings object, and any other
        /// name returns 0. For example, with only cash deposit and pay-in enabled, 20000 cash and
        /// 5000 pay-in give 25000.
        /// </summary>
        private double GetFunds(string surveillance, StaticMargins staticMargin)
        {
            double fundavailable = 0;
            if (surveillance == "Surveillance1")
            {
                Surveillance1 surv1 = _main.AppSettings.SurveillanceSettings.Surveillance1;
                if (surv1.CashDeposit)
                {
                    fundavailable += staticMargin.CashDeposit;
                }
                if (surv1.AdhocDeposit)
                {
                    fundavailable += staticMargin.AdHocValue;
                }
                if (surv1.NotionDeposit)
                {
                    fundavailable += staticMargin.NotionDeposit;
                }
                if (surv1.PayIn)
                {
                    fundavailable += staticMargin.PayIn;
                }
                if (surv1.ManualCollateral)
                {
                    fundavailable += staticMargin.ManualCollateral;
                }
                if (surv1.DPCollateralBenefit)
                {
                    fundavailable += staticMargin.DpCollateralBenefit;
                }
                if (surv1.DPCreditForSale)
                {
                    fundavailable += staticMargin.DpCreditForSale;
                }
                if (surv1.DPPledgeCollateral)
                {
                    fundavailable += staticMargin.DpPledgeCollateral;
                }
                if (surv1.SarCollateralBenefit)
                {
                    fundavailable += staticMargin.SarCollateralBenefit;
                }
                if (surv1.SarCreditforSale)
                {
                    fundavailable += staticMargin.SarCreditForSale;
                }
                if (surv1.PoolCollateralBenefit)
                {
                    fundavailable += staticMargin.PoolCollateralBenefit;
                }
                if (surv1.PoolPledgeCollateral)
                {
                    fundavailable += staticMargin.PoolPledgeCollateral;
                }
                if (surv1.Overdraft)
                {
                    fundavailable += staticMargin.Overdraft;
                }
                if (surv1.OptionCreditForSell)
                {
                    fundavailable += staticMargin.OptionCreditForSell;
                }
            }
            else if (surveillance == "Surveillance2")
            {
                Surveillance2 surv2 = _main.AppSettings.SurveillanceSettings.Surveillance2;
                if (surv2.CashDeposit)
                {
                    fundavailable += staticMargin.CashDeposit;
                }
                if (surv2.AdhocDeposit)
                {
                    fundavailable += staticMargin.AdHocValue;
                }
                if (surv2.NotionDeposit)
                {
                    fundavailable += staticMargin.NotionDeposit;
                }
                if (surv2.PayIn)
                {
                    fundavailable += staticMargin.PayIn;
                }
                if (surv2.ManualCollateral)
                {
                    fundavailable += staticMargin.ManualCollateral;
                }
                if (surv2.DPCollateralBenefit)
                {
                    fundavailable += staticMargin.DpCollateralBenefit;
                }
                if (surv2.DPCreditForSale)
                {
                    fundavailable += staticMargin.DpCreditForSale;
                }
                if (surv2.DPPledgeCollateral)
                {
                    fundavailable += staticMargin.DpPledgeCollateral;
                }
                if (surv2.SarCollateralBenefit)
                {
                    fundavailable += staticMargin.SarCollateralBenefit;
                }
                if (surv2.SarCreditforSale)
                {
                    fundavailable += staticMargin.SarCreditForSale;
                }
                if (surv2.PoolCollateralBenefit)
                {
                    fundavailable += staticMargin.PoolCollateralBenefit;
                }
                if (surv2.PoolPledgeCollateral)
                {
                    fundavailable += staticMargin.PoolPledgeCollateral;
                }
                if (surv2.Overdraft)
                {
                    fundavailable += staticMargin.Overdraft;
                }
                if (surv2.OptionCreditForSell)
                {
                    fundavailable += staticMargin.OptionCreditForSell;
                }
            }
            else if (surveillance == "Surveillance3")
            {
                Surveillance3 surv3 = _main.AppSettings.SurveillanceSettings.Surveillance3;
                if (surv3.CashDeposit)
                {
                    fundavailable += staticMargin.CashDeposit;
                }
                if (surv3.AdhocDeposit)
                {
                    fundavailable += staticMargin.AdHocValue;
                }
                if (surv3.NotionDeposit)
                {
                    fundavailable += staticMargin.NotionDeposit;
                }
                if (surv3.PayIn)
                {
                    fundavailable += staticMargin.PayIn;
                }
                if (surv3.ManualCollateral)
                {
                    fundavailable += staticMargin.ManualCollateral;
                }
                if (surv3.DPCollateralBenefit)
                {
                    fundavailable += staticMargin.DpCollateralBenefit;
                }
                if (surv3.DPCreditForSale)
                {
                    fundavailable += staticMargin.DpCreditForSale;
                }
                if (surv3.DPPledgeCollateral)
                {
                    fundavailable += staticMargin.DpPledgeCollateral;
                }
                if (surv3.SarCollateralBenefit)
                {
                    fundavailable += staticMargin.SarCollateralBenefit;
                }
                if (surv3.SarCreditforSale)
                {
                    fundavailable += staticMargin.SarCreditForSale;
                }
                if (surv3.PoolCollateralBenefit)
                {
                    fundavailable += staticMargin.PoolCollateralBenefit;
                }
                if (surv3.PoolPledgeCollateral)
                {
                    fundavailable += staticMargin.PoolPledgeCollateral;
                }
                if (surv3.Overdraft)
                {
                    fundavailable += staticMargin.Overdraft;
                }
                if (surv3.OptionCreditForSell)
                {
                    fundavailable += staticMargin.OptionCreditForSell;
                }
            }
            return fundavailable;
        }
        /// <summary>
        /// Loss percentage is a negative MTM as a share of funds available; for example MTM -5000
        /// with funds 20000 gives -25.00. A gain, a zero MTM, or zero or null funds give 0.00.
        /// </summary>
        private void CalculateMtmLoss(DataRow row, decimal value)
        {
            decimal fundAvailable = row["fundsavailable"] == DBNull.Value ? 0 : Convert.ToDecimal(row["fundsavailable"]);
            if (fundAvailable != decimal.Zero && value < decimal.Zero)
            {
                row["mtmlosspercentage"] = string.Format("{0:0.00}", (value * 100) / fundAvailable);
            }
            else
            {
                row["mtmlosspercentage"] = string.Format("{0:0.00}", 0);
            }
        }

        /// <summary>
        /// Colours cells as they are painted. Column index 1 is mtm in the table's column order:
        /// green when positive, red when zero or negative. A negative loss percentage is red and a
        /// positive margin utilized is teal. Null cells keep the default style.
        /// </summary>
        private void dgvSurveillance_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.Value != DBNull.Value)
            {
                if (Convert.ToDecimal(e.Value) > 0)
                {
                    e.CellStyle.BackColor = Color.SeaGreen;
                    e.CellStyle.SelectionBackColor = Color.SeaGreen;
                }
                else
                {
                    e.CellStyle.BackColor = Color.FromArgb(222, 82, 70);
                    e.CellStyle.SelectionBackColor = Color.FromArgb(222, 82, 70);
                }
            }
            if (dgvSurveillance.Columns[e.ColumnIndex].Name == "mtmlosspercentage" && e.Value != DBNull.Value)
            {
                if (Convert.ToDecimal(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.FromArgb(222, 82, 70);
                    e.CellStyle.SelectionBackColor = Color.FromArgb(222, 82, 70);
                }
            }
            if (dgvSurveillance.Columns[e.ColumnIndex].Name == "marginutilized" && e.Value != DBNull.Value)
            {
                if (Convert.ToDecimal(e.Value) > 0)
                {
                    e.CellStyle.BackColor = Color.Teal;
                    e.CellStyle.SelectionBackColor = Color.Teal;
                }
            }
        }

        /// <summary>
        /// Rebuilds everything from the server. The live handlers are detached first, so no tick,
        /// fund or position event touches the maps or tables while they are cleared and refilled.
        /// Then positions and margins are fetched, an active client or loss filter is reapplied,
        /// the feed keys are subscribed and the handlers are attached again.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            individualClientPortfolioMTM.Clear();
            clientWiseMTM.Clear();
            exchangeTokenWiseAdminPosList.Clear();
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;
            _main._octopusInstance.MarketDataSource.FundUpdateEvent -= MarketDataSource_FundUpdate;
            _main._octopusInstance.MarketDataSource.PositionUpdateEvent -= MarketDataSource_PositionUpdateEvent;
            datatable.Rows.Clear();
            flag = false;

            FetchPositions();
            populateData();
            // A typed client prefix is reapplied first. Doing so clears the loss selection, so in
            // that case the loss filter below does not run.
            if (!string.IsNullOrEmpty(txtClientId.Text))
            {
                txtClientId_KeyUp(sender, null);
            }
            if (cbomtmloss.SelectedItem != null)
            {
                MTMFilter();
            }

            SubscribeIntrumentsInPositionsFromApiFetch();
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
            _main._octopusInstance.MarketDataSource.FundUpdateEvent += MarketDataSource_FundUpdate;
            _main._octopusInstance.MarketDataSource.PositionUpdateEvent += MarketDataSource_PositionUpdateEvent;
        }
        /// <summary>
        /// Refilters on every key release. The loss threshold is cleared, and rows whose code
        /// starts with the typed text are copied into a new rowFilter, with single quotes doubled
        /// for the filter expression; the grid then shows it. Empty text matches every row but
        /// still leaves the filter bound. Nothing happens while datatable is empty.
        /// </summary>
        private void txtClientId_KeyUp(object sender, KeyEventArgs e)
        {
            if (datatable.Rows.Count > 0)
            {
                // Clearing the selection raises SelectedIndexChanged, whose MTMFilter call does
                // nothing while no item is selected.
                cbomtmloss.SelectedIndex = -1;
                DataView dtView = new DataView(datatable);
                dtView.RowFilter = string.Format("dealercode LIKE '{0}%'", txtClientId.Text.Replace("'", "''"));
                rowFilter = dtView.ToTable();
                dgvSurveillance.DataSource = rowFilter;
                flag = true;
            }
        }
        private void exportToCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgvSurveillance.SaveToCSV();
        }
        /// <summary>
        /// Only letters, digits and backspace reach the box; any other character is swallowed, and
        /// the box upper-cases what it keeps.
        /// </summary>
        private void txtClientId_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsLetter(e.KeyChar) || e.KeyChar == (char)Keys.Back || char.IsNumber(e.KeyChar));
        }
        #region Keyboard Shortcuts
        /// <summary>
        /// Sees keyboard messages before child controls. Key-down messages go to TrappedKeyDown,
        /// and when a handler asks to suppress the key press, the pending character messages are
        /// removed so the key is not typed.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Character messages (WM_CHAR, WM_SYSCHAR, WM_IME_CHAR) go straight to the base handling.
            if (m.Msg == 258 || m.Msg == 262 || m.Msg == 646)
            {
                return base.ProcessKeyPreview(ref m);
            }
            else
            {
                // Combine the key pressed with the modifier keys (shift, ALT, CTRL) to compare against the allowed shortcuts.
                KeyEventArgs keyEventArgs = new KeyEventArgs(((Keys)(int)m.WParam) | ModifierKeys);

                // Key down or system key down
                if (m.Msg == 256 || m.Msg == 260)
                {
                    TrappedKeyDown(keyEventArgs);
                }

                if (keyEventArgs.SuppressKeyPress)
                {
                    RemovePendingMessages(258, 258);
                    RemovePendingMessages(262, 262);
                    RemovePendingMessages(646, 646);
                }

                // TrappedKeyDown never sets Handled, so after Ctrl+F moves focus the message still
                // reaches the base handling.
                if (keyEventArgs.Handled)
                    return keyEventArgs.Handled;
                else
                    return base.ProcessKeyPreview(ref m);
            }
        }
        /// <summary>
        /// Drains every queued message in the range for this window: PeekMessage with remove set to
        /// 1 takes one message per call, and the loop repeats until none is left. It does nothing
        /// once disposed, because reading Handle on a disposed control throws.
        /// </summary>
        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            if (IsDisposed)
                return;

            Msg msg = new Msg();
            IntPtr hWnd = Handle;
            try { while (PeekMessage(ref msg, new HandleRef(this, hWnd), msgMin, msgMax, 1)) ; }
            catch (EntryPointNotFoundException) { } // Mono has no user32 PeekMessage: nothing is drained there
        }
        /// <summary>
        /// Ctrl+F moves focus to the client box.
        /// </summary>
        private void TrappedKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                txtClientId.Focus();
            }
        }
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool PeekMessage([In, Out] ref Msg msg, HandleRef hwnd, int msgMin, int msgMax, int remove);
        #endregion

        /// <summary>
        /// Typing in the loss box goes through AutoSearch, so only values from its list can be
        /// entered.
        /// </summary>
        private void cbomtmloss_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb == null) return;
            AutoSearch(cb, e, false);
        }
        /// <summary>
        /// Shows clients whose loss percentage is at or below the negated selection. For example
        /// item 30 gives -30, so -32.10 is shown, -12.00 is not, and a null loss percentage never
        /// matches. The client box is cleared and rowFilter is rebuilt as a fresh copy of the
        /// schema before the grid is bound to it.
        /// </summary>
        private void MTMFilter()
        {

            if (datatable.Rows.Count > 0 && cbomtmloss.SelectedItem != null)
            {
                txtClientId.Clear();
                decimal maximumValue = Convert.ToDecimal("-" + cbomtmloss.SelectedItem?.ToString());
                EnumerableRowCollection<DataRow> rowFilterClient = datatable.AsEnumerable().Where(row => ((decimal?)row.Field<decimal?>("mtmlosspercentage") <= maximumValue));

                rowFilter = datatable.Clone();
                foreach (DataRow row in rowFilterClient)
                {
                    rowFilter.Rows.Add(row.ItemArray);
                }
                dgvSurveillance.DataSource = rowFilter;
                flag = true;
            }
        }
        /// <summary>
        /// Completes the combo text from its item list. Backspace at or before the first character
        /// clears the text. Any other key forms a search string from the text before the caret plus
        /// the key, then selects the first item starting with it and highlights the rest. For
        /// example typing 5 selects 50, and typing 1 selects 10, the first item starting with 1.
        /// The key is marked handled whether or not an item matched, so text outside the list
        /// cannot be typed.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            if (e.KeyChar == (char)Keys.Back)
            {
                if (xcb.SelectionStart <= 1)
                    xcb.Text = "";        //it was the first character so clear it
            }
            else
            {
                if (xcb.Text.Length >= xcb.SelectionStart && xcb.SelectionStart >= 0)
                {
                    string strSearch;
                    if (xcb.SelectionLength == 0)               // end of the line
                        strSearch = xcb.Text + e.KeyChar;
                    else
                        strSearch = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;

                    int intIndex = xcb.FindString(strSearch);
                    if (intIndex != -1)
                    {
                        xcb.SelectedText = "";
                        // Changing SelectedIndex here raises SelectedIndexChanged, which applies
                        // the loss filter for the matched item.
                        xcb.SelectedIndex = intIndex;
                        xcb.SelectionStart = strSearch.Length;
                        xcb.SelectionLength = xcb.Text.Length;
                        e.Handled = true;
                    }
                    else
                        e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Applies the loss filter on every selection change, including changes made in code.
        /// </summary>
        private void cbomtmloss_SelectedIndexChanged(object sender, EventArgs e)
        {
            MTMFilter();
        }

        /// <summary>
        /// When both the loss box and the client box are empty, the grid goes back to the full
        /// table and filtering is switched off. The grid's location is saved before the rebinding
        /// and restored after it.
        /// </summary>
        private void cbomtmloss_KeyUp(object sender, KeyEventArgs e)
        {
            //Get Grid current Location point
            Point location = dgvSurveillance.Location;
            if (string.IsNullOrEmpty(cbomtmloss.Text) && string.IsNullOrEmpty(txtClientId.Text))
            {
                dgvSurveillance.DataSource = datatable;
                cbomtmloss.SelectedIndex = -1;
                flag = false;
                dgvSurveillance.Location = location; // Assign it back to grid.
            }

        }

        /// <summary>
        /// Besides disposing the designer components, this detaches the control's three handlers
        /// from the main form's market data source, so that source no longer calls into the
        /// disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _main != null)
            {
                _main._octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;
                _main._octopusInstance.MarketDataSource.FundUpdateEvent -= MarketDataSource_FundUpdate;
                _main._octopusInstance.MarketDataSource.PositionUpdateEvent -= MarketDataSource_PositionUpdateEvent;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top panel holding the client id box, the MTM loss box with thresholds 10 to
        /// 100 in steps of 10, and the Fetch All button. Below it, a read-only, full-row-select
        /// grid fills the rest. The grid's CellFormatting and the boxes' key and selection events
        /// are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgvSurveillance = new NDataGridView();
            this.panel1 = new Panel();
            this.txtClientId = new TextBox();
            this.lblClientId = new Label();
            this.btnRefresh = new NButton();
            this.ctmSurveillance = new NContextMenu();
            this.exportToCsvToolStripMenuItem = new NCommand();
            this.tmrMtmUpdateClient = new System.Windows.Forms.Timer(this.components);
            this.lblMTMLoss = new Label();
            this.cbomtmloss = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSurveillance)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvSurveillance
            // 
            this.dgvSurveillance.AllowUserToAddRows = false;
            this.dgvSurveillance.AllowUserToResizeRows = false;
            this.dgvSurveillance.BackgroundColor = Color.FromArgb(26, 26, 26);
            this.dgvSurveillance.BorderStyle = BorderStyle.None;
            this.dgvSurveillance.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvSurveillance.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = Color.Black;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dgvSurveillance.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSurveillance.Dock = DockStyle.Fill;
            this.dgvSurveillance.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvSurveillance.EnableHeadersVisualStyles = false;
            this.dgvSurveillance.EnableSkinning = false;
            this.dgvSurveillance.GridColor = Color.Black;
            this.dgvSurveillance.Location = new Point(0, 54);
            this.dgvSurveillance.Margin = new Padding(0);
            this.dgvSurveillance.MultiSelect = false;
            this.dgvSurveillance.Name = "dgvSurveillance";
            this.dgvSurveillance.ReadOnly = true;
            this.dgvSurveillance.RowHeadersVisible = false;
            this.dgvSurveillance.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSurveillance.ShowCellToolTips = false;
            this.dgvSurveillance.ShowEditingIcon = false;
            this.dgvSurveillance.ShowRowErrors = false;
            this.dgvSurveillance.Size = new Size(1007, 624);
            this.dgvSurveillance.TabIndex = 0;
            this.dgvSurveillance.UseColumnContextMenu = false;
            this.dgvSurveillance.UseCustomScrollbars = false;
            this.dgvSurveillance.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvSurveillance_CellFormatting);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.cbomtmloss);
            this.panel1.Controls.Add(this.lblMTMLoss);
            this.panel1.Controls.Add(this.txtClientId);
            this.panel1.Controls.Add(this.lblClientId);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1007, 54);
            this.panel1.TabIndex = 1;
            //
            // txtClientId
            //
            this.txtClientId.CharacterCasing = CharacterCasing.Upper;
            this.txtClientId.Location = new Point(91, 20);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new Size(100, 22);
            this.txtClientId.TabIndex = 3;
            this.txtClientId.KeyPress += new KeyPressEventHandler(this.txtClientId_KeyPress);
            this.txtClientId.KeyUp += new KeyEventHandler(this.txtClientId_KeyUp);
            //
            //lblClientId
            //
            this.lblClientId.AutoSize = true;
            this.lblClientId.Location = new Point(15, 25);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new Size(70, 17);
            this.lblClientId.TabIndex = 2;
            this.lblClientId.Text = "Client Id : ";
            //
            //btnRefresh
            //
            this.btnRefresh.Border.Style = BorderStyle3D.Flat;
            this.btnRefresh.Location = new Point(891, 12);
            this.btnRefresh.Margin = new Padding(2, 3, 2, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Palette.Border = Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.Caption = Color.FromArgb(11, 11, 11);
            this.btnRefresh.Palette.CaptionText = Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.CheckedDark = Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.CheckedLight = Color.FromArgb(58, 58, 58);
            this.btnRefresh.Palette.Control = Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.ControlBorder = Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.ControlDark = Color.FromArgb(34, 34, 34);
            this.btnRefresh.Palette.ControlLight = Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.ControlText = Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.Highlight = Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.HighlightDark = Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.HighlightLight = Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.HighlightText = Color.FromArgb(255, 255, 255);
            this.btnRefresh.Palette.Menu = Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.MenuText = Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.PressedDark = Color.FromArgb(123, 123, 123);
            this.btnRefresh.Palette.PressedLight = Color.FromArgb(34, 34, 34);
            this.btnRefresh.Palette.SelectedBorder = Color.FromArgb(102, 102, 102);
            this.btnRefresh.Palette.Window = Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.WindowText = Color.FromArgb(204, 204, 204);
            this.btnRefresh.Size = new Size(99, 30);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Fetch All";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            //
            //ctmSurveillance
            //
            this.ctmSurveillance.Commands.AddRange(new NCommand[] { this.exportToCsvToolStripMenuItem });
            this.ctmSurveillance.MenuOptions.ColumnOnLeft = false;
            this.ctmSurveillance.MenuOptions.ImageSpace = false;
            this.ctmSurveillance.MenuOptions.Shadow = false;
            //
            //exportToCsvToolStripMenuItem
            //
            this.exportToCsvToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            this.exportToCsvToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            this.exportToCsvToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.exportToCsvToolStripMenuItem.Properties.ShowArrowStyle = ShowArrowStyle.SubMenu;
            this.exportToCsvToolStripMenuItem.Properties.Style = CommandStyle.Standard;
            this.exportToCsvToolStripMenuItem.Properties.Text = "Export To Csv";
            this.exportToCsvToolStripMenuItem.Properties.TooltipHeading = false;
            this.exportToCsvToolStripMenuItem.Properties.TooltipImage = false;
            this.exportToCsvToolStripMenuItem.Properties.TooltipShortcut = false;
            //
            //tmrMtmUpdateClient
            //
            this.tmrMtmUpdateClient.Enabled = true;
            this.tmrMtmUpdateClient.Interval = 1000;
            // 
            //lblMTMLoss
            //
            this.lblMTMLoss.AutoSize = true;
            this.lblMTMLoss.Location = new Point(218, 25);
            this.lblMTMLoss.Name = "lblMTMLoss";
            this.lblMTMLoss.Size = new Size(73, 17);
            this.lblMTMLoss.TabIndex = 3;
            this.lblMTMLoss.Text = "MTM Loss";
            //
            //cbomtmloss
            //
            this.cbomtmloss.FlatStyle = FlatStyle.Flat;
            this.cbomtmloss.FormattingEnabled = true;
            this.cbomtmloss.Items.AddRange(new object[]{
                "10",
                "20",
                "30",
                "40",
                "50",
                "60",
                "70",
                "80",
                "90",
                "100",
            });
            this.cbomtmloss.Location = new Point(318, 18);
            this.cbomtmloss.Name = "cbomtmloss";
            this.cbomtmloss.Size = new Size(121, 24);
            this.cbomtmloss.TabIndex = 5;
            this.cbomtmloss.SelectedIndexChanged += new EventHandler(this.cbomtmloss_SelectedIndexChanged);
            this.cbomtmloss.KeyPress += new KeyPressEventHandler(this.cbomtmloss_KeyPress);
            this.cbomtmloss.KeyUp += new KeyEventHandler(this.cbomtmloss_KeyUp);
            //
            // CtlSurveillance
            //
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvSurveillance);
            this.Controls.Add(this.panel1);
            this.Name = "CtlSurveillance";
            this.Size = new System.Drawing.Size(1007, 678);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSurveillance)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }

}
