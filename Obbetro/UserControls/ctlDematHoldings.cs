/*
 * Shows one client's demat holdings in a grid, keeps their NSE and BSE prices and values current,
 * and sends sell or square-off orders for them. UpdateDataGrid fetches holdings off the UI thread
 * into _holdingListMap. PopulateGridView then hands each StockHolding to UpdateStockHoldings,
 * which creates or reuses one grid row per ISIN and records it in _holdingsDgv and
 * _holdingIsinMap. After a fetch, a 5-second timer subscribes each row's NSE and BSE tokens to the
 * main form's feed and rewrites prices, values and footer totals. Square-off, pledge, sell and
 * market-watch actions read the selected rows and the main form's contract dictionaries, so a
 * fetch must fill the grid before they can act.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using Nevron.UI.WinForm.Controls;
using Obbetro.Forms;
using Obbetro.http;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    public partial class ctlDematHoldings : UserControl
    {
        /// <summary>
        /// Cached instance returned by GetInstance; the first call's main form and channel are the
        /// ones it keeps.
        /// </summary>
        private static ctlDematHoldings _instance;

        /// <summary>
        /// Guards creation of _instance so two threads calling GetInstance at once get the same
        /// control.
        /// </summary>
        private static readonly object _lock = new object();

        // ReSharper disable once InconsistentNaming
        private Obbetro.Forms.Main _main;

        // ReSharper disable once InconsistentNaming
        private readonly PhoenixChannels _phoenixChannel;

        // ReSharper disable once InconsistentNaming
        private readonly UserDetails _userDetail;
        /// <summary>
        /// Compared against _userDetail.UserType and against upper-cased user types in the user
        /// callbacks, so the spelling must match those values exactly.
        /// </summary>
        private const string _client = "CLIENT";
        private const string _dealer = "DEALER";
        /// <summary>
        /// _sell is the order side used by square-off and by the order window; _buy has no use in
        /// the shown code.
        /// </summary>
        private const string _buy = "BUY";
        private const string _sell = "SELL";

        // ReSharper disable once InconsistentNaming
        private readonly primeAPI _httpCallsInstance;
        /// <summary>
        /// Index of the row last right-clicked in a cell; -1 until the first such click.
        /// </summary>
        private int _mRowIndex = -1;

        // ReSharper disable once InconsistentNaming
        private readonly Dictionary<string, DataGridViewRow> _holdingsDgv = new Dictionary<string, DataGridViewRow>();

        /// <summary>
        /// Returns the cached control, creating it under the lock on first use. On later calls the
        /// arguments are ignored, so a different main form or channel passed later has no effect.
        /// </summary>
        public static ctlDematHoldings GetInstance(Obbetro.Forms.Main main, PhoenixChannels phoenixInstance)
        {
            lock (_lock)
            {
                // The null-coalescing assignment runs inside the lock, so the constructor runs at
                // most once through this path.
                return _instance ?? (_instance = new ctlDematHoldings(main, phoenixInstance));
            }
        }

        /// <summary>
        /// Holdings per client id, replaced wholesale by every FetchRecordsRequest.
        /// PopulateGridView, square-off and the pledge refresh all look up the current client in
        /// it.
        /// </summary>
        Dictionary<string, List<StockHolding>> _holdingListMap = new Dictionary<string, List<StockHolding>>();
        /// <summary>
        /// ISIN to StockHolding. It keeps the first holding seen for each ISIN until the next full
        /// fetch clears it, and square-off reads exchange, token and client id from here.
        /// </summary>
        Dictionary<string, StockHolding> _holdingIsinMap = new Dictionary<string, StockHolding>();
        /// <summary>
        /// Mode string handed to frmPledgeUnPledge, set just before the dialog opens.
        /// </summary>
        private string pledgeUnPledge;
        /// <summary>
        /// Last holding refreshed after a pledge or unpledge dialog closes.
        /// </summary>
        StockHolding _pledgedholding = new StockHolding();

        /// <summary>
        /// Running totals added to on every timer tick and reset to zero only when the user combo's
        /// selection changes; the footer labels are filled from the grid cells instead.
        /// </summary>
        decimal nseCollateralValue = 0;
        decimal bseCollateralValue = 0;

        /// <summary>
        /// Builds the control and starts the first fetch. It must be called on the UI thread
        /// because it touches controls and clicks buttons directly.
        /// </summary>
        public ctlDematHoldings(Obbetro.Forms.Main main, PhoenixChannels phoenixInstance)
        {
            // _main must be set before InitializeComponent-related code reads UserDetails,
            // _httpCalls and the style below; a null main form throws on the first of these reads.
            _main = main;
            _phoenixChannel = phoenixInstance;
            InitializeComponent();
            // DoubleBuffered is an extension call on the grid; it enables double buffering to
            // reduce flicker while the timer rewrites many cells.
            DematHoldingDataGridView.DoubleBuffered(true);
            // Adds the CSV export to the command; the designer also attaches
            // ctmWriteToExcel_Click, which does nothing, so both run on each click.
            ctmWriteToCsv.Click += CtmWriteToCsvOnClick;

            _userDetail = _main.UserDetails;
            _httpCallsInstance = _main._httpCalls;
            DematHoldingDataGridView.AllowUserToOrderColumns = true;
            DematHoldingDataGridView.AllowUserToResizeColumns = true;

            // Client users see only their own holdings: the header with the user combo is hidden
            // and the combo disabled, which later makes PopulateGridView and
            // UpdateRowPledgeOrUnpledge fall back to the login id.
            if (_userDetail.UserType == _client)
            {
                btnRefreshFetch.Visible = true;
                cboUsersId.Enabled = false;
                headerPanel.Visible = false;
                DematHoldingDataGridView.Size = new System.Drawing.Size(1193, 730);
                DematHoldingDataGridView.AllowUserToResizeColumns = true;
                DematHoldingDataGridView.AllowUserToOrderColumns = true;
                // Starts a fetch for the logged-in client through the refresh button's click
                // handler.
                btnRefreshFetch.PerformClick();
            }
            else
            {
                btnRefreshFetch.Visible = false;
                // Dealers and other non-client users pick the client from the combo; filling it
                // selects the first entry, which the fetch below then uses.
                PopulateUserIdComboBox();
                DematHoldingDataGridView.Size = new System.Drawing.Size(1193, 679);
            }

            // PopulateUserIdComboBox clears the items before adding, so running it again here
            // leaves one copy of each user and reselects the first.
            if (_userDetail.UserType != _client) PopulateUserIdComboBox(); else cboUsersId.Enabled = false;
            DeRegisterEvents();
            RegisterEvents();
            // Starts the initial fetch; UpdateDataGrid returns at its first await, so construction
            // continues while the holdings load.
            btnPosition.PerformClick();
            // Applies the main form's current theme name; an unrecognised name leaves the designer
            // colours.
            UpdateThemeColors(_main.m_Style);
            // The tick handler is attached here, but the timer itself is enabled only at the end
            // of UpdateDataGrid, once rows exist.
            tmrDematHoldingPriceUpdate.Tick += tmrDematHoldingPriceUpdate_Tick;

        }

        /// <summary>
        /// Every 5 seconds, refreshes NSE and BSE prices and values for each row from the main
        /// form's price feed and rewrites the footer totals. Rows with no token in a column are
        /// skipped for that exchange.
        /// </summary>
        private void tmrDematHoldingPriceUpdate_Tick(object sender, EventArgs e)
        {
            if (DematHoldingDataGridView.RowCount == 0)
                return;

            // Iterates the grid rows in display order; tokens were written by UpdateStockHoldings
            // only when the ISIN had a contract on that exchange.
            foreach (DataGridViewRow row in DematHoldingDataGridView.Rows)
            {

                if (row.Cells["tokenNse"].Value != null)
                {
                    // The cell holds the contract's Token1 value, so converting its text back
                    // gives the key into ContractDictionary.
                    int nseToken = Convert.ToInt32(row.Cells["tokenNse"].Value.ToString());

                    // Feed key has the form "NSE_<token>", for example "NSE_2885"; the same form
                    // is used for BSE below and in square-off.
                    string instrumentIdentiferNSE = "NSE" + "_" + nseToken.ToString();
                    Exchange exch1 = (Exchange)Enum.Parse(typeof(Exchange), "NSE");
                    NewContract NSEContract = null;

                    if (_main.ContractDictionary.ContainsKey(exch1) && _main.ContractDictionary[exch1].ContainsKey(nseToken))
                    {
                        NSEContract = _main.ContractDictionary[exch1][nseToken];
                    }

                    // A token with no contract ends the whole tick, so later rows are not
                    // refreshed in that pass.
                    if (NSEContract == null) return;

                    // Contracts with precision 4 are shown to four decimals; every other precision
                    // is shown to two.
                    string nsePriceFormat = NSEContract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

                    // Marks the instrument as wanted for holdings. SubscribeScripFeed is called
                    // only when the instrument key is new, so an instrument already watched
                    // elsewhere is not subscribed twice.
                    if (_main.SubscribeInstrumentDictionary.ContainsKey(instrumentIdentiferNSE))
                    {
                        if (_main.SubscribeInstrumentDictionary[instrumentIdentiferNSE].ContainsKey(MarketDepth.HoldingUpdate))
                            _main.SubscribeInstrumentDictionary[instrumentIdentiferNSE][MarketDepth.HoldingUpdate] = 1;
                        else
                        {
                            _main.SubscribeInstrumentDictionary[instrumentIdentiferNSE][MarketDepth.HoldingUpdate] = 1;
                        }
                    }
                    else
                    {
                        _main.SubscribeInstrumentDictionary[instrumentIdentiferNSE] = new Dictionary<MarketDepth, int>
                        {
                            [MarketDepth.HoldingUpdate] = 1
                        };
                        // Subscribes the new instrument on the main form's feed; its price appears
                        // in PriceUpdates only on a later tick.
                        _main.SubscribeScripFeed(exch1, nseToken);
                    }

                    if (_main.DataFeed.PriceUpdates.ContainsKey(instrumentIdentiferNSE))
                    {
                        var marketDataNse = _main.DataFeed.PriceUpdates[instrumentIdentiferNSE];
                        // LastTradePrice is scaled by Multiplier times 10^Precision. For example
                        // LTP 245050, multiplier 1 and precision 2 give 245050 / 100 = 2450.50.
                        // The value is formatted to text and parsed back, both in the current
                        // culture, to round it.
                        decimal nsePrice = Convert.ToDecimal(string.Format(nsePriceFormat, (double)marketDataNse.LastTradePrice /
                                                 (NSEContract.Multiplier * Math.Pow(10, (double)NSEContract.Precision))));
                        row.Cells["priceNSE"].Value = nsePrice.ToString();

                        // Value uses the available quantity (quantity plus pending minus used):
                        // 2450.50 × 10 = 24505.00.
                        decimal nseValue = nsePrice * Convert.ToInt32(row.Cells["availableQty"].Value);
                        row.Cells["nseValue"].Value = nseValue;

                        // Adds to the running total on every tick, so this field grows each 5
                        // seconds while the same holdings stay loaded.
                        nseCollateralValue = nseCollateralValue + nseValue;

                    }
                }

                if (row.Cells["tokenBse"].Value != null)
                {
                    int bseToken = Convert.ToInt32(row.Cells["tokenBse"].Value.ToString());

                    string instrumentIdentiferBSE = "BSE" + "_" + bseToken.ToString();
                    Exchange exch1 = (Exchange)Enum.Parse(typeof(Exchange), "BSE");
                    NewContract BSEContract = null;

                    if (_main.ContractDictionary.ContainsKey(exch1) && _main.ContractDictionary[exch1].ContainsKey(bseToken))
                    {
                        BSEContract = _main.ContractDictionary[exch1][bseToken];
                    }

                    // As for NSE, a BSE token without a contract stops the rest of this tick.
                    if (BSEContract == null) return;

                    string bsePriceFormat = BSEContract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

                    if (_main.SubscribeInstrumentDictionary.ContainsKey(instrumentIdentiferBSE))
                    {
                        if (_main.SubscribeInstrumentDictionary[instrumentIdentiferBSE].ContainsKey(MarketDepth.HoldingUpdate))
                            _main.SubscribeInstrumentDictionary[instrumentIdentiferBSE][MarketDepth.HoldingUpdate] = 1;
                        else
                        {
                            _main.SubscribeInstrumentDictionary[instrumentIdentiferBSE][MarketDepth.HoldingUpdate] = 1;
                        }

                    }
                    else
                    {
                        _main.SubscribeInstrumentDictionary[instrumentIdentiferBSE] = new Dictionary<MarketDepth, int>
                        {
                            [MarketDepth.HoldingUpdate] = 1
                        };
                        _main.SubscribeScripFeed(exch1, bseToken);
                    }

                    if (_main.DataFeed.PriceUpdates.ContainsKey(instrumentIdentiferBSE))
                    {
                        var marketDataBse = _main.DataFeed.PriceUpdates[instrumentIdentiferBSE];
                        // BSE Price
                        decimal bsePrice = Convert.ToDecimal(string.Format(bsePriceFormat, (double)marketDataBse.LastTradePrice /
                                                (BSEContract.Multiplier * Math.Pow(10, (double)BSEContract.Precision))));
                        row.Cells["priceBSE"].Value = bsePrice.ToString();

                        decimal bseValue = bsePrice * Convert.ToInt32(row.Cells["availableQty"].Value);
                        row.Cells["bseValue"].Value = bseValue;

                        bseCollateralValue = bseCollateralValue + bseValue;
                    }
                }

                // Recomputes the footer totals from every row's value cells. This runs inside the
                // outer loop, so the labels are rewritten after each row and the last pass sums
                // all current cells.
                decimal nseValue1 = 0;
                decimal bseValue1 = 0;
                for (int rowIndex = 0; rowIndex < DematHoldingDataGridView.Rows.Count; ++rowIndex)
                {
                    // Rows without an NSE price yet have a null value cell and add nothing to the
                    // total.
                    if (DematHoldingDataGridView.Rows[rowIndex].Cells["nseValue"].Value != null)
                    {
                        decimal NseValue = Convert.ToDecimal(DematHoldingDataGridView.Rows[rowIndex].Cells["nseValue"].Value);
                        nseValue1 = nseValue1 + NseValue;
                    }
                    if (DematHoldingDataGridView.Rows[rowIndex].Cells["bseValue"].Value != null)
                    {
                        decimal BseValue = Convert.ToDecimal(DematHoldingDataGridView.Rows[rowIndex].Cells["bseValue"].Value);
                        bseValue1 = bseValue1 + BseValue;
                    }

                }
                // Totals are shown with decimal's default ToString, with no fixed number of
                // decimals.
                lblNseValue.Text = nseValue1.ToString();
                lblBseValue.Text = bseValue1.ToString();


            }
        }

        /// <summary>
        /// Called from Dispose before the components are released.
        /// </summary>
        private void Destructor()
        {
            DeRegisterEvents();
        }

        /// <summary>
        /// Rebuilds the user combo from the main form's user list. It is marshalled to the UI
        /// thread with BeginInvoke when called from another thread, so the combo is updated later
        /// and the call returns at once.
        /// </summary>
        public void PopulateUserIdComboBox()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => PopulateUserIdComboBox()));
            }
            else
            {
                // Clearing first keeps repeated calls from duplicating entries.
                if (cboUsersId.Items.Count > 0) cboUsersId.Items.Clear();
                List<String> lstAllUsers = _main._allUsers;
                // ToList iterates a snapshot, so a change to _main._allUsers during the loop does
                // not break the enumeration.
                foreach (var userId in lstAllUsers.ToList())
                {
                    cboUsersId.Items.Add(userId);
                }
                // The combo is sorted, so this picks the alphabetically first user and raises
                // SelectedIndexChanged, which resets the collateral totals.
                if (cboUsersId.Items.Count > 0) cboUsersId.SelectedIndex = 0;
            }
        }

        private void CtmSquareOffOnClick(object sender, CommandEventArgs commandEventArgs)
        {
            btnSquareoff.PerformClick();
        }

        private void CtmWriteToCsvOnClick(object sender, CommandEventArgs commandEventArgs)
        {
            // Writes the grid's rows through the SaveToCSV extension on DataGridView.
            DematHoldingDataGridView.SaveToCSV();
        }

        private void ctlDematHoldings_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps an exchange code string to the Exchange enum. Any other string, including null,
        /// leaves the default (Exchange)0, which UpdateStockHoldings then looks up in
        /// ContractDictionary like any other value.
        /// </summary>
        private Exchange ConvertToEnumValue(string exchangeStr)
        {
            Exchange exchange = 0;
            switch (exchangeStr)
            {
                case "NSE":
                    exchange = Exchange.NSE;
                    break;
                case "NFO":
                    exchange = Exchange.NFO;
                    break;
                case "CDS":
                    exchange = Exchange.CDS;
                    break;
                case "BSE":
                    exchange = Exchange.BSE;
                    break;
                case "BFO":
                    exchange = Exchange.BFO;
                    break;
                case "MCX":
                    exchange = Exchange.MCX;
                    break;
                case "MCXSX":
                    exchange = Exchange.MCXSX;
                    break;
            }
            return exchange;
        }

        /// <summary>
        /// Fills or refreshes the grid row for one holding, keyed by ISIN. It is marshalled to the
        /// UI thread when needed. A holding whose exchange and token have no contract gets no row
        /// at all.
        /// </summary>
        private void UpdateStockHoldings(StockHolding stckHoldings)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateStockHoldings(stckHoldings)));
            }
            else
            {
                DataGridViewRow row = null;

                Exchange exch = ConvertToEnumValue(stckHoldings.Exchange);
                NewContract contract = null;
                int token = stckHoldings.Token;
                if (_main.ContractDictionary.ContainsKey(exch) && _main.ContractDictionary[exch].ContainsKey(token))
                {
                    contract = _main.ContractDictionary[exch][token];
                }

                if (contract == null) return;

                // One row per ISIN: an existing row is rewritten in place, so a refresh after
                // pledging updates the same row instead of adding one.
                if (_holdingsDgv.ContainsKey(stckHoldings.IsinCode))
                {
                    row = _holdingsDgv[stckHoldings.IsinCode];
                }
                else
                {
                    // A new row is appended, and the last index is taken as its index because the
                    // grid is not re-sorted between these two lines.
                    DematHoldingDataGridView.Rows.Add(new DataGridViewRow());
                    var n = DematHoldingDataGridView.Rows.Count - 1;
                    row = DematHoldingDataGridView.Rows[n];
                    _holdingsDgv.Add(stckHoldings.IsinCode, row);
                }

                // Only the first holding for an ISIN is kept in the map; later calls update the
                // cells but not this entry.
                if (!_holdingIsinMap.ContainsKey(stckHoldings.IsinCode)) _holdingIsinMap.Add(stckHoldings.IsinCode, stckHoldings);

                // A negative index means the row is not part of the grid, so no cells are written.
                if (row.Index < 0) return;

                // The same format choice as in the timer: four decimals for precision 4, otherwise
                // two.
                var precision = contract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

                row.Cells["exchange"].Value = stckHoldings.Exchange;
                row.Cells["clientId"].Value = stckHoldings.ClientId;
                row.Cells["isin"].Value = stckHoldings.IsinCode;
                row.Cells["branchCode"].Value = stckHoldings.BranchCode;
                row.Cells["t1Qty"].Value = stckHoldings.T1_Quantity;
                row.Cells["t1price"].Value = string.Format(precision, (object) stckHoldings.T1_Value);
                row.Cells["t2qty"].Value = stckHoldings.T2_Quantity;
                row.Cells["t2price"].Value = string.Format(precision,(object)stckHoldings.T2_Value);
                row.Cells["series"].Value = contract.Series;
                row.Cells["symbol"].Value = contract.Symbol;
                // The available quantity is holdings plus pending minus used: Quantity 100,
                // PendingQty 20, UsedQty 30 gives 90. The column is the designer's qty column,
                // whose Name is "availableQty".
                row.Cells["availableQty"].Value = stckHoldings.Quantity + stckHoldings.PendingQty - stckHoldings.UsedQty;
                row.Cells["tradingSymbol"].Value = contract.TrdSymbol;
                row.Cells["pledgeQty"].Value = stckHoldings.PledgeQty;
                row.Cells["freeQty"].Value = stckHoldings.FreeQty;
                row.Cells["pendingQty"].Value = stckHoldings.PendingQty;
                row.Cells["dailyPledgeQty"].Value = stckHoldings.DailyPledgeQty;
                row.Cells["lastTransactionType"].Value = stckHoldings.LastTransactionType;
                row.Cells["usedQty"].Value = stckHoldings.UsedQty;

                NewContract NSEContractBySymbol = null;
                NewContract BSEContractBySymbol = null;

                // NSE and BSE tokens are found by ISIN, so a holding fetched on one exchange still
                // gets its token on the other. A missing ISIN leaves that token cell empty, and
                // the timer and sell buttons then skip that exchange.
                if (_main.newContractIsinDic.ContainsKey("NSE") && _main.newContractIsinDic["NSE"].ContainsKey(stckHoldings.IsinCode))
                {
                    NSEContractBySymbol = _main.newContractIsinDic["NSE"][stckHoldings.IsinCode];
                    row.Cells["tokenNse"].Value = NSEContractBySymbol.Token1;

                }
                if (_main.newContractIsinDic.ContainsKey("BSE") && _main.newContractIsinDic["BSE"].ContainsKey(stckHoldings.IsinCode))
                {
                    BSEContractBySymbol = _main.newContractIsinDic["BSE"][stckHoldings.IsinCode];
                    row.Cells["tokenBse"].Value = BSEContractBySymbol.Token1;
                }
            }
        }

        private void btnPosition_Click(object sender, EventArgs e)
        {
            // Starts a fresh fetch; the handler returns before the fetch finishes.
            UpdateDataGrid();
        }

        /// <summary>
        /// Clears all cached rows and maps, then fetches the selected client's holdings on a worker
        /// thread and refills the grid. The timer and button are off during the fetch so no tick
        /// reads a half-built grid.
        /// </summary>
        private async void UpdateDataGrid()
        {
            tmrDematHoldingPriceUpdate.Enabled = false;
            btnPosition.Enabled = false;
            // The three maps and the grid rows are cleared together because each row in
            // _holdingsDgv must belong to the current grid.
            _holdingListMap.Clear();
            _holdingIsinMap.Clear();
            _holdingsDgv.Clear();
            DematHoldingDataGridView.Rows.Clear();

            // A dealer must have a client selected; clients have the combo disabled and skip this
            // check.
            if ((cboUsersId.Enabled) && (string.IsNullOrEmpty(cboUsersId.Text.Trim())))
            {
                MessageBox.Show("Choose at least one user.");
                btnPosition.Enabled = true;
                return;
            }

            string clientId = null;
            // Clients always fetch their own login id; other users fetch whichever id is in the
            // combo text.
            if (_userDetail.UserType == UserType.CLIENT.ToString()) clientId = _main._httpCalls.loginId;
            else clientId = cboUsersId.Text.Trim();

            if (string.IsNullOrEmpty(clientId)) return;


            // The HTTP call runs on the thread pool so the UI stays responsive. The await resumes
            // on the UI thread, where PopulateGridView can touch controls. The data comes back
            // through _holdingListMap, which FetchRecordsRequest assigns.
            Dictionary<string, List<StockHolding>> holdingFetched = await Task.Run(() =>
            {

                return FetchRecordsRequest(clientId);

            });

            PopulateGridView();

            btnPosition.Enabled = true;
            // Enabling the timer here starts the 5-second price refresh only after the grid has
            // rows.
            tmrDematHoldingPriceUpdate.Enabled = true;

        }

        /// <summary>
        /// Assigns the fetched dictionary to _holdingListMap as well as returning it. Callers read
        /// the field, so this assignment is what makes the data visible.
        /// </summary>
        private Dictionary<string, List<StockHolding>> FetchRecordsRequest(string clientId)
        {
            return _holdingListMap = _main._httpCalls.GetStockHoldings(clientId);
        }

        /// <summary>
        /// Adds or updates one row per holding of the client currently shown.
        /// </summary>
        private void PopulateGridView()
        {
            string clientForHoldings = null;

            // The key is chosen by whether the combo is enabled; for clients the constructor
            // disabled it, so the login id is used, matching UpdateDataGrid.
            if (cboUsersId.Enabled) clientForHoldings = cboUsersId.Text.Trim();
            else clientForHoldings = _main._httpCalls.loginId;

            if (_holdingListMap.ContainsKey(clientForHoldings))
            {
                foreach (StockHolding stckHoldings in _holdingListMap[clientForHoldings])
                {
                    UpdateStockHoldings(stckHoldings);
                }
            }
        }

        private void RegisterEvents()
        {
        }

        private void DeRegisterEvents()
        {
        }

        /// <summary>
        /// Records a newly created or mapped user in the main form's lists. Duplicates are skipped.
        /// Types other than client or dealer change no list, and a null userType throws on ToUpper.
        /// </summary>
        void UserCreateUpdateCallBack(string userType, string userId)
        {
            switch (userType.ToUpper())
            {
                case _client:
                    if (!_main.clientMapped.Contains(userId)) _main.clientMapped.Add(userId);
                    if (!_main.usersMappedWithThisAccount.Contains(userId)) _main.usersMappedWithThisAccount.Add(userId);
                    break;
                case _dealer:
                    if (!_main.dealersMappedWithThisAccount.Contains(userId)) _main.dealersMappedWithThisAccount.Add(userId);
                    if (!_main.usersMappedWithThisAccount.Contains(userId)) _main.usersMappedWithThisAccount.Add(userId);
                    break;
            }
            // The combo is rebuilt from _main._allUsers, not from the lists just changed.
            PopulateUserIdComboBox();
        }

        /// <summary>
        /// Removes a user from the main form's lists for its type, then rebuilds the combo. Ids not
        /// present are ignored.
        /// </summary>
        void UserRemoveUpdateCallBack(string userType, string userId)
        {
            switch (userType.ToUpper())
            {
                case _client:
                    if (_main.clientMapped.Contains(userId)) _main.clientMapped.Remove(userId);
                    if (_main.usersMappedWithThisAccount.Contains(userId)) _main.usersMappedWithThisAccount.Remove(userId);
                    break;
                case _dealer:
                    if (_main.dealersMappedWithThisAccount.Contains(userId)) _main.dealersMappedWithThisAccount.Remove(userId);
                    if (_main.usersMappedWithThisAccount.Contains(userId)) _main.usersMappedWithThisAccount.Remove(userId);
                    break;
            }
            PopulateUserIdComboBox();
        }

        /// <summary>
        /// Places one CNC SELL order per selected row for the current client. Inputs are validated
        /// first and the user confirms once. The quantity comes from T2 quantity minus used
        /// quantity, rounded to the lot size. Any return inside the loop stops the rows not yet
        /// processed.
        /// </summary>
        private void btnSquareoff_Click(object sender, EventArgs e)
        {
            int dispQty = 0;
            int tsQty = 0;
            var buySell = _sell;
            double price = 0;
            var orderType = "MARKET";
            var productType = "CNC";
            NewContract contract = null;
            StockHolding sckHoldings = null;
            MarketData lastMarketData = null;
            string clientId = null;

            // The client is chosen by user type here, while PopulateGridView chooses by the
            // combo's Enabled state; the constructor keeps the two in step.
            if (_userDetail.UserType != _client) clientId = cboUsersId.Text.Trim();
            else clientId = _main._httpCalls.loginId;

            if (string.IsNullOrEmpty(clientId)) return;
            // Nothing is sent unless a fetch for this client has filled the holdings map.
            if (!_holdingListMap.ContainsKey(clientId)) return;
            if (_holdingListMap[clientId].Count == 0) return;

            try
            {
                // A partial quantity must parse as a non-zero integer before any dialog is shown.
                // Text such as "abc" lands in the catch and refocuses the box.
                if (!squareoffQuantityChb.Checked)
                {
                    int temp = Convert.ToInt32(txtQuantity.Text);
                    if (temp == 0)
                    {
                        MessageBox.Show("Enter non-zero quantity", Global.AppName);
                        return;
                    }
                }

            }
            catch (Exception)
            {
                MessageBox.Show("Enter acceptable values as quantity.", Global.AppName);
                txtQuantity.SelectAll();
                txtQuantity.Focus();
                return;
            }
            // A typed price is checked only when the market-price box is enabled but unchecked;
            // with LTP chosen the market box is disabled and this check is skipped.
            if ((squareoffMarketPriceChb.Enabled) && (!squareoffMarketPriceChb.Checked))
            {
                try
                {
                    double tempPrice = Convert.ToDouble(txtPrice.Text);
                    if (Math.Abs(tempPrice - 0) < 0.0001)
                    {
                        MessageBox.Show("Enter non-zero price", Global.AppName);
                        return;

                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Please enter valid Price", Global.AppName);
                    txtPrice.SelectAll();
                    txtPrice.Focus();
                    return;
                }
            }

            // The prompt wording follows the same priority as the pricing below: market price
            // first, then LTP, then a typed limit price.
            string question = null;
            if ((squareoffMarketPriceChb.Enabled) && (squareoffMarketPriceChb.Checked))
                question = "Confirm Square-Off at market price";
            else if (squareoffLTPChb.Checked)
                question = "Confirm Square-Off at LTP";
            else
                question = "Confirm Square-Off";

            DialogResult result;
            result = MessageBox.Show(question, Global.AppName, MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                // Walks the cached rows rather than the grid's selection, so only rows created by
                // UpdateStockHoldings can be squared off.
                foreach (KeyValuePair<string, DataGridViewRow> dgvR in _holdingsDgv)
                {
                    if (dgvR.Value.Selected)
                    {
                        DataGridViewRow row = dgvR.Value;

                        var isinCode = row.Cells["isin"].Value.ToString();
                        // Looks up the holding by the ISIN text in the row; the ISIN must be in
                        // _holdingIsinMap, which holds every ISIN that has a row.
                        sckHoldings = _holdingIsinMap[isinCode];

                        // Enum.Parse throws for an exchange string that is not an Exchange member
                        // name.
                        Exchange exch = (Exchange)Enum.Parse(typeof(Exchange), sckHoldings.Exchange);
                        if (_main.ContractDictionary.ContainsKey(exch) && _main.ContractDictionary[exch].ContainsKey(sckHoldings.Token))
                        {
                            contract = _main.ContractDictionary[exch][sckHoldings.Token];
                        }
                        if (contract == null) return;
                        var precision = contract.Precision == 4 ? "{0:0.0000}" : "{0:0.00}";

                        // Feed key in the "EXCHANGE_token" form used by the timer, built from the
                        // contract's Token1.
                        var instrument = sckHoldings.Exchange + "_" + contract.Token1.ToString();

                        #region Last Price
                        // LTP pricing needs a live price for this instrument; without one the
                        // whole square-off stops and asks for the scrip to be added to a market
                        // watch.
                        if (squareoffLTPChb.Checked)
                        {
                            if (_main.DataFeed.PriceUpdates.ContainsKey(instrument))
                                lastMarketData = _main.DataFeed.PriceUpdates[instrument];
                            else
                            {
                                MessageBox.Show("Add scrip " + contract.TrdSymbol + " in market watch");
                                return;
                            }
                        }

                        #endregion

                        try
                        {
                            // Sellable quantity is T2 quantity minus used quantity: t2qty 50 and
                            // usedQty 10 give 40. A negative result stops silently; zero shows a
                            // message and stops.
                            tsQty = (Convert.ToInt32(dgvR.Value.Cells["t2qty"].Value) - Convert.ToInt32(dgvR.Value.Cells["usedQty"].Value));

                            if (tsQty < 0) return;
                            if (tsQty == 0)
                            {
                                MessageBox.Show("Check used qty column value.", Global.AppName);
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Enter acceptable integer values as quantity.", Global.AppName);
                            return;
                        }

                        #region Square off Quantity Handling

                        // The contract multiplier scales the LTP below; a multiplier of zero or
                        // less is treated as 1.
                        int marketLot = contract.Multiplier > 0 ? contract.Multiplier : 1;
                        int lotSize = 0;
                        if (!squareoffQuantityChb.Checked)
                        {
                            try
                            {
                                // A typed quantity is capped at the sellable amount and rounded
                                // down to whole lots. For example 37 typed, 40 sellable, lot size
                                // 5 gives 7 lots, so 35 is sent.
                                dispQty = Convert.ToInt32(txtQuantity.Text);
                                if (dispQty > Math.Abs(tsQty)) dispQty = Math.Abs(tsQty);
                                lotSize = dispQty / contract.LotSize;
                                if ((dispQty - lotSize * contract.LotSize) > 0) dispQty = (lotSize * contract.LotSize);

                                // A typed quantity under one lot rounds to zero; this row is
                                // skipped with a message and the remaining selected rows are still
                                // processed.
                                if (dispQty == 0)
                                {
                                    MessageBox.Show("Quantity must be a  multiple of lot size", Global.AppName);
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Enter acceptable integer values as quantity.", Global.AppName);
                                txtQuantity.SelectAll();
                                txtQuantity.Focus();
                                return;
                            }
                        }
                        else
                        {
                            // Full square-off sends the whole sellable quantity, which must
                            // already be an exact multiple of the lot size. For example 40 with
                            // lot size 5 passes, while 42 stops with a message.
                            dispQty = Math.Abs(tsQty);
                            lotSize = dispQty / contract.LotSize;

                            if (dispQty <= 0)
                            {
                                MessageBox.Show("Net Qty is zero", "Order");
                                return;
                            }
                            var rem = dispQty % contract.LotSize;
                            if (rem != 0)
                            {
                                MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " +
                                                contract.LotSize, "Admin Position");
                                return;
                            }
                        }


                        #endregion

                        #region MarketPrice and Price Handling

                        // When the market-price box is enabled but the price field is not, it is
                        // forced on here. A typed price in an enabled field is kept.
                        if (squareoffMarketPriceChb.Enabled && !txtPrice.Enabled)
                        {
                            squareoffMarketPriceChb.Checked = true;
                            txtPrice.Enabled = false;
                        }
                        // Market orders go out with price 0 and order type MARKET. LTP orders
                        // become LIMIT at the scaled last price: LTP 245050, marketLot 1 and
                        // precision 2 give 2450.5. Otherwise the typed price is sent as a LIMIT.
                        if ((squareoffMarketPriceChb.Checked) && (squareoffMarketPriceChb.Enabled))
                            price = 0;
                        else if (squareoffLTPChb.Checked && !squareoffMarketPriceChb.Enabled)
                        {
                            orderType = "LIMIT";
                            price = lastMarketData.LastTradePrice /
                                    (marketLot * Math.Pow(10, contract.Precision));
                        }
                        else
                        {
                            orderType = "LIMIT";
                            try
                            {
                                price = Convert.ToDouble(txtPrice.Text);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Please enter valid Price", Global.AppName);
                                txtPrice.SelectAll();
                                txtPrice.Focus();
                                return;
                            }
                        }

                        #endregion

                        #region Place Order

                        // dispQty is positive on every path that reaches here, since zero was
                        // handled above.
                        if (dispQty > 0)
                        {

                            // Every square-off order is a DAY-validity CNC sell with no disclosed
                            // quantity or trigger, and with a market protection percentage of 5.
                            var orderData = new PlaceOrderParams
                            {

                                UserOrderId = Global.ExeUserOrderId,
                                ClientId = sckHoldings.ClientId,
                                InstrumentToken = contract.Token1,
                                Quantity = dispQty,
                                DisclosedQuantity = 0,
                                Price = price,
                                TriggerPrice = 0,
                                MarketProtectionPercentage = 5,
                                Product = productType,
                                OrderSide = buySell,
                                Validity = "DAY",
                                OrderType = orderType
                            };

                            // The order's exchange text is taken from the contract, not from the
                            // holding's exchange string; an Exchange value outside these seven
                            // leaves it unset.
                            switch (contract.Exchange)
                            {
                                case Exchange.NSE:
                                    orderData.Exchange = "NSE";
                                    break;
                                case Exchange.NFO:
                                    orderData.Exchange = "NFO";
                                    break;
                                case Exchange.CDS:
                                    orderData.Exchange = "CDS";
                                    break;
                                case Exchange.MCX:
                                    orderData.Exchange = "MCX";
                                    break;
                                case Exchange.MCXSX:
                                    orderData.Exchange = "MCXSX";
                                    break;
                                case Exchange.BSE:
                                    orderData.Exchange = "BSE";
                                    break;
                                case Exchange.BFO:
                                    orderData.Exchange = "BFO";
                                    break;
                            }

                            // An empty reply means the request failed, and the HTTP helper's last
                            // message is shown. A non-empty reply shows nothing.
                            var result1 = _main._httpCalls.SquareOffRequest(orderData);
                            if (string.IsNullOrEmpty(result1))
                                MessageBox.Show(_main._httpCalls.message);
                        }
                        else
                        {
                            MessageBox.Show("Square Off can't be performed for Zero holding", Global.AppName);
                            return;
                        }
                        #endregion
                    }
                }
            }
        }
        #region ui handling
        /// <summary>
        /// The quantity box is editable only for a partial square-off.
        /// </summary>
        private void squareoffQuantityChb_CheckedChanged(object sender, EventArgs e)
        {
            txtQuantity.Enabled = !squareoffQuantityChb.Checked;
            txtQuantity.Focus();

        }

        /// <summary>
        /// The price box is editable only when not squaring off at market price.
        /// </summary>
        private void squareoffMarketPriceChb_CheckedChanged(object sender, EventArgs e)
        {
            txtPrice.Enabled = !squareoffMarketPriceChb.Checked;
            txtPrice.Focus();
        }

        /// <summary>
        /// Selects the sender's whole text; the sender must be a System.Windows.Forms.TextBox or
        /// the cast throws.
        /// </summary>
        private void textBox_GotFocus(object sender, EventArgs e)
        {
            var sendertxt = (TextBox)sender;
            sendertxt.SelectAll();
        }

        /// <summary>
        /// The designer attaches this to the CSV command; the export itself runs in
        /// CtmWriteToCsvOnClick, attached in the constructor.
        /// </summary>
        private void ctmWriteToExcel_Click(object sender, EventArgs e)
        {

        }

        private void ctmSquareOff_Click(object sender, EventArgs e)
        {
            btnSquareoff_Click(sender, e); // PerformClick does nothing: the button sits in the hidden panel1
        }

        #endregion

        /// <summary>
        /// Opens the pledge dialog in PLEDGE mode, then refetches holdings and refreshes the row
        /// whose ISIN was selected. The ISIN is read before the dialog opens and is null when no
        /// row is selected, so then no row is refreshed.
        /// </summary>
        private void ctmPledge_Click(object sender, EventArgs e)
        {
            pledgeUnPledge = Pledge_Unpledge.PLEDGE.ToString();
            var indpendentPledgeIsin = DematHoldingDataGridView.SelectedRows
                      .Cast<DataGridViewRow>()
                      .Select(row => Convert.ToString(row.Cells["isin"].Value))
                      .FirstOrDefault();

            // ShowDialog blocks until the dialog closes, so the refresh below sees the result of
            // whatever the dialog did; the using block disposes the form afterwards.
            using (frmPledgeUnPledge pledgeForm = new frmPledgeUnPledge(this, _main, pledgeUnPledge))
            {
                pledgeForm.ShowDialog();
            }

            UpdateRowPledgeOrUnpledge(indpendentPledgeIsin);

        }

        /// <summary>
        /// Same flow as ctmPledge_Click, but in UNPLEDGE mode.
        /// </summary>
        private void ctmUnPledge_Click(object sender, EventArgs e)
        {
            pledgeUnPledge = Pledge_Unpledge.UNPLEDGE.ToString();
            var indpendentUnpledgeIsin = DematHoldingDataGridView.SelectedRows
                      .Cast<DataGridViewRow>()
                      .Select(row => Convert.ToString(row.Cells["isin"].Value))
                      .FirstOrDefault();

            using (frmPledgeUnPledge pledgeForm = new frmPledgeUnPledge(this, _main, pledgeUnPledge))
            {
                pledgeForm.ShowDialog();
            }

            UpdateRowPledgeOrUnpledge(indpendentUnpledgeIsin);

        }

        /// <summary>
        /// Refetches the client's holdings synchronously on the UI thread and rewrites only the row
        /// for the given ISIN. Other rows keep their old cells, although _holdingListMap now holds
        /// the new data for all of them.
        /// </summary>
        private void UpdateRowPledgeOrUnpledge(string pledgeIsin)
        {
            // Uses the combo's SelectedItem rather than its text, so an id typed into the combo
            // but not selected yields an empty string and nothing is refreshed.
            var clientForHoldings = cboUsersId.Enabled ? Convert.ToString(cboUsersId.SelectedItem) : _main._httpCalls.loginId;
            if (string.IsNullOrEmpty(clientForHoldings)) return;

            var holdingFetched = FetchRecordsRequest(clientForHoldings);

            if (_holdingListMap.ContainsKey(clientForHoldings))
            {
                foreach (StockHolding stckHoldings in _holdingListMap[clientForHoldings])

                {
                    if (stckHoldings.IsinCode == pledgeIsin)
                    {
                        _pledgedholding = stckHoldings;

                        UpdateStockHoldings(_pledgedholding);
                    }

                }
            }

        }

        /// <summary>
        /// Only the T2 price column gets a numeric sort, because its cells hold formatted strings.
        /// Compared as text, "100.50" would sort before "99.00". Other columns keep the grid's
        /// default comparison.
        /// </summary>
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column == t2price)
            {
                e.Handled = true;
                e.SortResult = Compare(e.CellValue1, e.CellValue2);
            }
        }


        /// <summary>
        /// Compares two cell values as doubles. Nulls or values that do not parse count as equal
        /// (0), so such rows keep no defined order among the others.
        /// </summary>
        private int Compare(object o1, object o2)
        {
            if (o1 == null || o2 == null)
                return 0;
            else
            {
                double d1, d2;
                bool b1 = double.TryParse(o1.ToString(), out d1);
                bool b2 = double.TryParse(o2.ToString(), out d2);

                if (b1 && b2)
                    return d1.CompareTo(d2);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Selects every row, runs the single square-off over all of them, then restores single
        /// selection. It is also bound to the Square Off All context command.
        /// </summary>
        private void btnSquareOffAll_Click(object sender, EventArgs e)
        {
            // MultiSelect must be on before SelectAll, since the grid is configured for single
            // selection.
            DematHoldingDataGridView.MultiSelect = true;
            DematHoldingDataGridView.SelectAll();
            btnSquareoff_Click(sender, e);
            DematHoldingDataGridView.MultiSelect = false;
        }

        private void cboUsersId_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((sender as ComboBox) == null) return;
            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Auto-completes the combo as the user types by finding the first item that starts with
        /// the typed prefix. Every non-backspace key is marked handled, so a key that matches no
        /// item is swallowed. For example with "AB12" showing and "B12" selected, typing "C"
        /// searches "AC" and selects "AC34" with its tail highlighted.
        /// </summary>
        private static void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            if (e.KeyChar == (char)(Keys.Back))
            {
                // Backspace with the caret at or before the first character clears the whole text;
                // otherwise backspace is left to the combo.
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                }
            }
            else
            {
                // Ignores keys when the selection start lies outside the current text.
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0) return;

                string strFindStr;
                if (xcb.SelectionLength == 0)
                {
                    // With no selection the key is appended to the full text; with a selection
                    // only the text before it counts, so the highlighted auto-completed tail is
                    // replaced.
                    strFindStr = xcb.Text + e.KeyChar;
                }
                else
                {
                    strFindStr = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                }
                // FindString matches a prefix without regard to case and returns -1 when no item
                // starts with the string.
                int intIdx = xcb.FindString(strFindStr);
                if (intIdx != -1)
                {
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = intIdx;
                    // Places the caret after the typed part and highlights the completed
                    // remainder, so the next key replaces it.
                    xcb.SelectionStart = strFindStr.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Keeps the three pricing choices consistent. LTP disables the market-price box and the
        /// price field. Without LTP, a typed price is allowed only when market price is unchecked
        /// and exactly one row is selected.
        /// </summary>
        private void squareoffLTPChb_Click(object sender, EventArgs e)
        {
            // Counts selected rows among the cached holding rows; a typed limit price makes sense
            // for a single row only.
            int selectedRowCount = 0;
            foreach (KeyValuePair<string, DataGridViewRow> dgvR in _holdingsDgv)
            {
                if (dgvR.Value.Selected)
                {
                    selectedRowCount++;
                }
            }
            if (squareoffLTPChb.Checked)
            {
                squareoffMarketPriceChb.Enabled = false;
                txtPrice.Clear();
                txtPrice.Enabled = false;
            }
            else
            {
                squareoffMarketPriceChb.Enabled = true;
                if (squareoffMarketPriceChb.Checked)
                {
                    txtPrice.Clear();
                    txtPrice.Enabled = false;
                }
                else
                {
                    if (selectedRowCount == 1)
                    {
                        txtPrice.Clear();
                        txtPrice.Enabled = true;
                    }
                    else
                        txtPrice.Enabled = false;
                }
            }
        }

        /// <summary>
        /// A new client starts its collateral totals from zero; the holdings are not refetched
        /// until Get Holdings is clicked.
        /// </summary>
        private void cboUsersId_SelectedIndexChanged(object sender, EventArgs e)
        {
            nseCollateralValue = 0;
            bseCollateralValue = 0;
        }

        /// <summary>
        /// Shows the context menu on right-click. A click on a cell also selects that row, so the
        /// menu commands act on it. A click on empty grid area shows the menu with square-off and
        /// CSV disabled; a click on a column header shows nothing.
        /// </summary>
        private void DematHoldingDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (DematHoldingDataGridView.RowCount < 0) return;

                string selectedExchange;

                // HitTest gives a row index of -1 for the header and for the empty area below the
                // rows.
                DataGridView.HitTestInfo hitTestVar = DematHoldingDataGridView.HitTest(e.X, e.Y);
                if (hitTestVar.RowIndex < 0)
                {
                    if (hitTestVar.Type == DataGridViewHitTestType.ColumnHeader)
                        return;

                    ctmSquareOff.Enabled = false;
                    ctmWriteToCsv.Enabled = false;
                    t1HoldingContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
                    return;
                }
                else
                {
                    if (hitTestVar.Type == DataGridViewHitTestType.Cell)
                    {
                        // A cell click selects the row under the pointer; with MultiSelect off
                        // this replaces any earlier selection.
                        selectedExchange = DematHoldingDataGridView.Rows[hitTestVar.RowIndex].Cells["exchange"].Value.ToString();
                        _mRowIndex = hitTestVar.RowIndex;
                        DematHoldingDataGridView.Rows[_mRowIndex].Selected = true;
                    }
                    else
                    {
                        // Clicks that hit a row outside its cells, such as the row header, take
                        // the exchange from the first row instead.
                        selectedExchange = DematHoldingDataGridView.Rows[0].Cells["exchange"].Value.ToString();
                    }
                }
                // A row with an empty exchange gets no menu.
                if (string.IsNullOrEmpty(selectedExchange)) return;
                ctmSquareOff.Enabled = true;
                ctmWriteToCsv.Enabled = true;
                t1HoldingContextMenuStrip.Show(System.Windows.Forms.Cursor.Position);
                return;
            }
        }

        #region UpdateColorSchemeForUI 
        /// <summary>
        /// Applies the colour theme to the control and its labels.
        /// </summary>

        /// <param name="theme">The color theme to be applied.</param>
        internal void UpdateThemeColors(string theme)
        {

            // Only "DarkTheme" and "LightTheme" change the control's colours; any other name keeps
            // the current ones.
            switch (theme)
            {
                case ("DarkTheme"):
                    this.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
                    this.ForeColor = System.Drawing.Color.White;
                    break;

                case ("LightTheme"):
                    this.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                    this.ForeColor = System.Drawing.Color.Black;
                    break;
            }
            // The labels copy the control's ForeColor even for an unknown theme, so they always
            // match the control.
            lblClientId.ForeColor = this.ForeColor;
            qtyLabel.ForeColor = this.ForeColor;
            priceLabel.ForeColor = this.ForeColor;
            lblNseCollateralValue.ForeColor = this.ForeColor;
            lblNseValue.ForeColor = this.ForeColor;
            lblBseCollateralValue.ForeColor = this.ForeColor;
            lblBseValue.ForeColor = this.ForeColor;

        }
        #endregion UpdateColorSchemeForUI

        /// <summary>
        /// Opens the shared order window preset to sell the given contract. The quantity is the
        /// first selected row's available quantity and the client is the current one. A token
        /// missing from ContractDictionary opens nothing.
        /// </summary>
        private void OpenOrderWindow(int token, Exchange exchange)
        {
            if (!_main.ContractDictionary.ContainsKey(exchange) || !_main.ContractDictionary[exchange].ContainsKey(token))
                return;

            string clientId = "";
            NewContract contract = _main.ContractDictionary[exchange][token];

            if (contract == null) return;

            OrderForm frmOrder = OrderForm.GetInstance(_main, _httpCallsInstance, false);

            frmOrder.rboSell.Checked = true;
            if (contract == null)
            {
                frmOrder.FrmNewOrder(contract, _sell, 1, "CNC");
                frmOrder.txtQty.Select();
            }
            else
            {
                // NSE and BSE contracts open with product CNC and all others with NRML, with the
                // lot size as the first quantity; the lines below then overwrite the quantity and
                // select CNC in the product combo.
                string productType = (contract.Exchange == Exchange.NSE || contract.Exchange == Exchange.BSE)
                    ? "CNC"
                    : "NRML";

                frmOrder.FrmNewOrder(contract, _sell, contract.LotSize, productType);

                frmOrder.txtQty.Select();

                var qty = DematHoldingDataGridView.SelectedRows
                      .Cast<DataGridViewRow>()
                      .Select(row => Convert.ToString(row.Cells["availableQty"].Value))
                      .FirstOrDefault();

                // The first selected row's available quantity replaces the lot size placed by
                // FrmNewOrder; it is empty when no row is selected.
                frmOrder.txtQty.Text = qty;

                if (_userDetail.UserType == UserType.CLIENT.ToString()) clientId = _main._httpCalls.loginId;
                else clientId = cboUsersId.Text.Trim();
                // FindStringExact returns -1 when the client id is not listed, which leaves no
                // client code selected.
                frmOrder.cboClientCode.SelectedIndex = frmOrder.cboClientCode.FindStringExact(clientId);

                frmOrder.cboProduct.SelectedIndex = frmOrder.cboProduct.FindStringExact("CNC");

                frmOrder.Activate();

            }
        }

        /// <summary>
        /// Sells the first selected holding on NSE, using that row's NSE token; a row without one
        /// shows a message instead.
        /// </summary>
        private void btnSellInNse_Click(object sender, EventArgs e)
        {
            var token = DematHoldingDataGridView.SelectedRows
                                    .Cast<DataGridViewRow>()
                                    .Select(row => Convert.ToString(row.Cells["tokenNse"].Value))
                                    .FirstOrDefault();

            if (string.IsNullOrEmpty(token)) { MessageBox.Show("Check instrument for exchange selected"); return; }

            Exchange exchange1;
            // The token text came from an int, so Convert.ToInt32 reads it back; non-numeric text
            // would throw.
            int intToken1 = Convert.ToInt32(token);
            exchange1 = (Exchange)Enum.Parse(typeof(Exchange), "NSE");

            OpenOrderWindow(intToken1, exchange1);
        }

        /// <summary>
        /// Same as the NSE button, using the row's BSE token.
        /// </summary>
        private void btnSellInBse_Click(object sender, EventArgs e)
        {
            var token = DematHoldingDataGridView.SelectedRows
                                  .Cast<DataGridViewRow>()
                                  .Select(row => Convert.ToString(row.Cells["tokenBse"].Value))
                                  .FirstOrDefault();

            if (string.IsNullOrEmpty(token)) { MessageBox.Show("Check instrument for exchange selected"); return; }

            Exchange exchange2;
            int intToken2 = Convert.ToInt32(token);
            exchange2 = (Exchange)Enum.Parse(typeof(Exchange), "BSE");

            OpenOrderWindow(intToken2, exchange2);
        }

        /// <summary>
        /// Creates a market watch through the main form's menu item, then adds every row's NSE and
        /// BSE contracts to the watch keyed by _main.holdingAddMw. The flag set first is read by
        /// the main form during that click.
        /// </summary>
        private void btnCreateMarketWatch_Click(object sender, EventArgs e)
        {
            _main.holdingRequestForMW = true;
            _main.CreateMarketWatchMenuItem.PerformClick();

            foreach (DataGridViewRow row in DematHoldingDataGridView.Rows)
            {
                NewContract NSEContractBySymbol = null;
                NewContract BSEContractBySymbol = null;
                int nseToken = 0;
                int bseToken = 0;
                // The key is read for each row after the menu click has run, so all contracts go
                // to the same watch.
                var activeMwKeyIdentifier = _main.holdingAddMw;

                Exchange exchNse;
                Exchange exchBse;

                exchNse = (Exchange)Enum.Parse(typeof(Exchange), "NSE");
                exchBse = (Exchange)Enum.Parse(typeof(Exchange), "BSE");

                if (row.Cells["tokenNse"].Value != null)
                {
                    nseToken = Convert.ToInt32(row.Cells["tokenNse"].Value.ToString());

                    if (_main.ContractDictionary.ContainsKey(exchNse) && _main.ContractDictionary[exchNse].ContainsKey(nseToken))
                    {
                        NSEContractBySymbol = _main.ContractDictionary[exchNse][nseToken];
                        // Contracts are added with the HoldingUpdate depth type, the same type the
                        // timer marks in SubscribeInstrumentDictionary.
                        _main._MarketWatchDictionary[activeMwKeyIdentifier].AddContractToDatagrid(MarketDepth.HoldingUpdate, NSEContractBySymbol);
                    }
                }

                if (row.Cells["tokenBse"].Value != null)
                {
                    bseToken = Convert.ToInt32(row.Cells["tokenBse"].Value.ToString());

                    if (_main.ContractDictionary.ContainsKey(exchBse) && _main.ContractDictionary[exchBse].ContainsKey(bseToken))
                    {
                        BSEContractBySymbol = _main.ContractDictionary[exchBse][bseToken];
                        _main._MarketWatchDictionary[activeMwKeyIdentifier].AddContractToDatagrid(MarketDepth.HoldingUpdate, BSEContractBySymbol);
                        // The flag is cleared after the first BSE contract is added; if no row has
                        // a BSE contract, it stays true.
                        _main.holdingRequestForMW = false;
                    }
                }
            }
        }

        private async void btnRefreshFetch_Click(object sender, EventArgs e)
        {
            // UpdateDataGrid is async void and is not awaited, so this handler returns while the
            // fetch runs.
            UpdateDataGrid();
        }

        /// <summary>
        /// Detaches events through Destructor before releasing designer components, including both
        /// timers created with this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Destructor();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
