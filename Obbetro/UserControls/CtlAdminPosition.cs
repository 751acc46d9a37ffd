/*
 * Shows positions in a grid bound to a DataTable and keeps it current from two market data events,
 * with a background loop that keeps a running M2M total. Position updates are moved onto the UI
 * thread and applied under a static lock, which is the same lock the worker holds while it sums
 * the MarkToMarket column. Price ticks are matched to contracts and passed to every position
 * stored under the same "exchange_token" key in instrumentList. The worker wakes every 75 ms and
 * sums whichever of the three tables the filter flags select. It reports that sum to the UI
 * thread, which writes the M2M text and recomputes totals when a position update has set a flag.
 * Function-key previews open the snap quote, order book and trade book for the selected row, and
 * PopulateDataGridLogic rebuilds the table for one client from a day-wise or net-wise HTTP fetch.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Obbetro.Forms;
using Obbetro.PrimeApi;
using MessageBox = System.Windows.Forms.MessageBox;
using MenuItem = System.Windows.Forms.MenuItem;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Google.Protobuf.Reflection;
using System.Drawing.Drawing2D;
using Google.Protobuf;

namespace Obbetro.UserControls
{
    public partial class CtlAdminPosition : UserControl
    {
        private static CtlAdminPosition _instance;
        private Main _main;
        private PhoenixChannels _phoenixInstance;
        private UserDetails _userDetails;
        /// <summary>
        /// Compared against the upper-cased user type in the create and remove callbacks, so
        /// "client" and "Client" both match _client.
        /// </summary>
        private const string _client = "CLIENT";
        private const string _dealer = "DEALER";
        /// <summary>
        /// Compared against the lower-cased text of cboPositionType in PopulateDataGridLogic, so
        /// "DayWise" and "NetWise" select these branches.
        /// </summary>
        private const string _dayWise = "daywise";
        private const string _netWise = "netwise";
        private const string _buy = "BUY";
        private const string _sell = "SELL";


        private string _dayOrNetWise;
        private DataGridView dataGrid;
        public NDataGridView dgvAdminPosition;
        private decimal mtmSumOverAllForAllClients = 0;
        private System.Windows.Forms.Timer tmrMtmUpdateAdminPosition;
        private NotifyIcon notifyIconAdminPosition;
        private NCommand ctmWriteToCsv;
        private NCommand ctmSquareOff;
        private NContextMenu cmsAdminPosition;
        private NUIPanel pnlHeaderAdminPosition;
        private Label lblErrorMessage;
        private Label lblPositionType;
        private NComboBox cboPositionType;
        private NCheckBox chkSqOffLTP;
        private NCheckBox chkSqOffMktPrice;
        private NCheckBox chkSqOffQty;
        private Label lblPrice;
        private Label lblQty;
        private NTextBox txtQty;
        private NTextBox txtPrice;
        private NButton btnSqOffAll;
        private NButton btnPositionConv;
        private NStatusBarPanel txtM2M;
        private NStatusBarPanel txtNetQty;
        private NStatusBarPanel txtNetValue;
        private NStatusBarPanel txtSellQty;
        private NStatusBar nsbAdminPosition;
        private NStatusBarPanel txtBuyQty;
        private NStatusBarPanel txtBuyValue;
        private NStatusBarPanel txtSellValue;
        private NButton btnSqOff;
        private NUIPanel pnlFooterAdminPosition;
        private DataGridViewTextBoxColumn ExchangeSeg;
        private DataGridViewTextBoxColumn accountId;
        private DataGridViewTextBoxColumn instruType;
        private DataGridViewTextBoxColumn symbol;
        private DataGridViewTextBoxColumn expiry;
        private DataGridViewTextBoxColumn strike;
        private DataGridViewTextBoxColumn optType;
        private DataGridViewTextBoxColumn clientId;
        private DataGridViewTextBoxColumn EntityName;
        private DataGridViewTextBoxColumn productType;
        private DataGridViewTextBoxColumn tradingSymbol;
        private DataGridViewTextBoxColumn NetBuyQty;
        private DataGridViewTextBoxColumn overallBuyAvgPrice;
        private DataGridViewTextBoxColumn NetSellQty;
        private DataGridViewTextBoxColumn overallSellAvgPrice;
        private DataGridViewTextBoxColumn NetQty;
        private DataGridViewTextBoxColumn LastTradedPrice;
        private DataGridViewTextBoxColumn PreviousClose;
        private DataGridViewTextBoxColumn MarkToMarket;
        private DataGridViewTextBoxColumn NetBuyValue;
        private DataGridViewTextBoxColumn NetSellValue;
        private DataGridViewTextBoxColumn NetValue;
        private DataGridViewTextBoxColumn UnRealizedM2M;
        private DataGridViewTextBoxColumn BuyQty;
        private DataGridViewTextBoxColumn BuyValue;
        private DataGridViewTextBoxColumn SellQty;
        private DataGridViewTextBoxColumn SellValue;
        private DataGridViewTextBoxColumn CfBuyQty;
        private DataGridViewTextBoxColumn CfSellQty;
        private DataGridViewTextBoxColumn CfBuyAvg;
        private DataGridViewTextBoxColumn CfSellAvg;
        private DataGridViewTextBoxColumn CfBuyAmount;
        private DataGridViewTextBoxColumn CfSellAmount;
        private DataGridViewTextBoxColumn RealizedM2M;
        private DataGridViewTextBoxColumn PosHoldType;
        private DataGridViewTextBoxColumn Token;
        private DataGridViewTextBoxColumn mcx;
        private NButton btnFetchAll;
        private NCommand chooseColumnsToolStripMenuItem;
        private NContextMenu ctmChooseColumn;
        /// <summary>
        /// These names differ from the first set only by a trailing "1". PopulateDataGridLogic
        /// strips that "1" before naming data columns, so each pair maps to one DataTable column,
        /// and the Contains check adds it once.
        /// </summary>
        private DataGridViewTextBoxColumn ExchangeSeg1;
        private DataGridViewTextBoxColumn accountId1;
        private DataGridViewTextBoxColumn instruType1;
        private DataGridViewTextBoxColumn symbol1;
        private DataGridViewTextBoxColumn expiry1;
        private DataGridViewTextBoxColumn strike1;
        private DataGridViewTextBoxColumn optType1;
        private DataGridViewTextBoxColumn clientId1;
        private DataGridViewTextBoxColumn EntityName1;
        private DataGridViewTextBoxColumn productType1;
        private DataGridViewTextBoxColumn tradingSymbol1;
        private DataGridViewTextBoxColumn NetBuyQty1;
        private DataGridViewTextBoxColumn overallBuyAvgPrice1;
        private DataGridViewTextBoxColumn NetSellQty1;
        private DataGridViewTextBoxColumn overallSellAvgPrice1;
        private DataGridViewTextBoxColumn NetQty1;
        private DataGridViewTextBoxColumn LastTradedPrice1;
        private DataGridViewTextBoxColumn PreviousClose1;
        private DataGridViewTextBoxColumn MarkToMarket1;
        private DataGridViewTextBoxColumn NetBuyValue1;
        private DataGridViewTextBoxColumn NetSellValue1;
        private DataGridViewTextBoxColumn NetValue1;
        private DataGridViewTextBoxColumn UnRealizedM2M1;
        private DataGridViewTextBoxColumn BuyQty1;
        private DataGridViewTextBoxColumn BuyValue1;
        private DataGridViewTextBoxColumn SellQty1;
        private DataGridViewTextBoxColumn SellValue1;
        private DataGridViewTextBoxColumn CfBuyQty1;
        private DataGridViewTextBoxColumn CfSellQty1;
        private DataGridViewTextBoxColumn CfBuyAvg1;
        private DataGridViewTextBoxColumn CfSellAvg1;
        private DataGridViewTextBoxColumn CfBuyAmount1;
        private DataGridViewTextBoxColumn CfSellAmount1;
        private DataGridViewTextBoxColumn RealizedM2M1;
        private DataGridViewTextBoxColumn PosHoldType1;
        private DataGridViewTextBoxColumn Token1;
        private DataGridViewTextBoxColumn mcx1;
        private NGroupBox groupBox1;
        private ComboBox cboFilter;
        private TextBox txtFilter;
        private NGroupBox grpfilter;
        private ComboBox cbofilter2;
        private TextBox txtfilter2;
        private NStatusBar nsShortCutOrderBook;
        private NStatusBarPanel lblShortCuts;
        private NStatusBarPanel lblScOrderBook;
        private NStatusBarPanel lblScTrdBook;
        private NStatusBarPanel lblScSnapquote;
        private NStatusBarPanel lblScFetchAllPositions;
        private NStatusBarPanel lblFilterFocus;

        /// <summary>
        /// Win32 PeekMessage; RemovePendingMessages calls it with remove flag 1, which takes each
        /// matching message out of the queue rather than only looking at it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PeekMessage", CharSet = CharSet.Auto)]
        private static extern bool PeekMessage([In, Out] ref Msg msg, HandleRef hwnd, int msgMin, int msgMax, int remove);

        private static readonly object _lock = new object();
        /// <summary>
        /// Static, so every instance shares it. The UI-thread position handler and the worker's
        /// Compute calls both lock it, so a sum is not taken while rows are being changed.
        /// </summary>
        private static readonly object _object = new object();
        /// <summary>
        /// Stays null until InstantiateWorkerThread runs; DeRegisterEvents checks for null before
        /// requesting cancellation.
        /// </summary>
        private BackgroundWorker workerThread = null;
        private int _mRowIndex = -1;
        private Dictionary<string, DataRow> _dataRowPositionKeyDic = new Dictionary<string, DataRow>();
        public Dictionary<string, ClientPosition> ClientWisePosition = new Dictionary<string, ClientPosition>();
        public Dictionary<string, List<String>> InstrumentClientList = new Dictionary<string, List<string>>();
        /// <summary>
        /// Keyed by "exchange_token" strings built the same way in both market data handlers. It is
        /// a concurrent dictionary because the price handler reads it without moving onto the UI
        /// thread.
        /// </summary>
        public ConcurrentDictionary<string, List<AdminPosition>> instrumentList = new ConcurrentDictionary<string, List<AdminPosition>>();
        private List<AdminPosition> _adminPositionList = new List<AdminPosition>();
        private Dictionary<string, AdminPosition> historicalPositionsList = new Dictionary<string, AdminPosition>();
        private HashSet<string> subscribedList = new HashSet<string>();
        /// <summary>
        /// The worker and filterSum choose one of these three tables: dataTable when Filterflag is
        /// false, dtFilter when Filterflag is true and rowFilterflag is false, and rowFilter when
        /// both flags are true.
        /// </summary>
        private DataTable dataTable = new DataTable();
        private DataTable dtFilter = new DataTable();
        private DataTable rowFilter = new DataTable();
        /// <summary>
        /// When false, PopulateDataGridLogic sets headers, alignment and hidden columns itself.
        /// When true, the DataBindingComplete handler does this after every rebind.
        /// </summary>
        private bool FlagVisible = false;
        private bool Filterflag = false;
        private bool rowFilterflag = false;
        private Dictionary<string, bool> _columnVisibility = new Dictionary<string, bool>();
        private decimal MTM = 0.0m;
        /// <summary>
        /// Set by the position update handler and cleared by ProgressChanged, so the totals are
        /// recomputed once after one or more updates.
        /// </summary>
        private bool positionUpdateFlag = false;
        /// <summary>
        /// The worker's DoWork loop runs for as long as this stays true.
        /// </summary>
        private bool _keepRunning = true;
        private string filterColumnNameLocal = null;
        private string filterTextLocal = null;
        private ClientPosition clientPos = new ClientPosition();
        private IContainer components = null;

        private CtlAdminPosition(Main main, PhoenixChannels phoenixInstance)
        {
            // The constructor is private. InitializeComponent must run before the menu commands
            // and grid events are wired, because those objects are created there.
            _phoenixInstance = phoenixInstance;
            _main = main;
            _userDetails = _main.UserDetails;
            InitializeComponent();
            this.dgvAdminPosition.DoubleBuffered(true);
            this.chooseColumnsToolStripMenuItem.Click += new CommandEventHandler(this.chooseColumns_ItemClicked);
            this.ctmWriteToCsv.Click += CtmWriteToCsvOnClick;
            this.ctmSquareOff.Click += CtmSquareOffOnClick;
            // Mono rebuilds the bound columns after each DataSource change: headers, alignment and the hidden columns are set again.
            this.dgvAdminPosition.DataBindingComplete += (s, e) => { if (FlagVisible) { populateDataGridHeaderText(); DataGridViewAlignment(); dgvAdminPosition.Columns["PreviousClose"].Visible = dgvAdminPosition.Columns["primaryKey"].Visible = false; if (dgvAdminPosition.Columns.Contains("templateMapped")) dgvAdminPosition.Columns["templateMapped"].Visible = false; } };
            // Removing a delegate that was never added does nothing, so removing then adding
            // leaves each handler subscribed exactly once for this instance.
            DeRegisterEvents();
            RegisterEvents();
            // Index 0 sets the text that PopulateDataGridLogic reads to choose day-wise or
            // net-wise fetching.
            cboPositionType.SelectedIndex = 0;
            this.dgvAdminPosition.AllowUserToOrderColumns = true;
            this.dgvAdminPosition.AllowUserToResizeColumns = true;

            // The user type is upper-cased and compared with the enum name. For client users the
            // first group box is hidden and the status bar is shown.
            if (_userDetails.UserType.ToUpper() == UserType.CLIENT.ToString())
            {
                groupBox1.Visible = false;
                this.dgvAdminPosition.AllowUserToResizeColumns = true;
                this.dgvAdminPosition.AllowUserToOrderColumns = true;
                this.nsbAdminPosition.Visible = true;
            }
            // FindStringExact returns -1 when "All" is not in the list, and that index clears the
            // selection instead of throwing.
            cboFilter.SelectedIndex = cboFilter.FindStringExact("All");
            grpfilter.Visible = false;
            UpdateThemeColors(_main.m_Style);
        }

        
        //Handling the back ground thread Kind of works like an Events running always on the period basics
        private void InstantiateWorkerThread()
        {
            // ProgressChanged is attached before RunWorkerAsync, so the first ReportProgress from
            // DoWork already has a handler.
            workerThread = new BackgroundWorker();
            // Add "handlers" for the two events.
            workerThread.ProgressChanged += WorkerThread_ProgressChanged;
            workerThread.DoWork += WorkerThread_DoWork;
            // Indicate that thread reports status updates and can be cancelled.
            workerThread.WorkerReportsProgress = true;
            workerThread.WorkerSupportsCancellation = true;

            // DoWork starts on a pool thread. Calling RunWorkerAsync again while it is still busy
            // throws InvalidOperationException, so this method must run only once per worker.
            workerThread.RunWorkerAsync();
        }

        private void WorkerThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            // UserState is either string.Empty, when the chosen table had no rows, or the result
            // of Compute. A sum of 1234.5 prints as "M2M : 1234.50", and the empty string prints
            // as "M2M : " with nothing after it.
            txtM2M.Text = "M2M : " + string.Format("{0:0.00}", e.UserState);
            // This handler runs on the context that was current when RunWorkerAsync was called, so
            // reading and clearing the flag here does not race with the UI-thread position
            // handler.
            if (positionUpdateFlag == true)
            {
                filterSum();
                positionUpdateFlag = false;
            }

        }
        //UI Thread sets fvariable which when true call filterSum and it re-compute MTM and other sum function based on condition on filter
        private void filterSum()
        {
            // Uses the same flag-based table choice as the worker loop, so the summary panels and
            // the M2M text describe the same rows.
            if (!Filterflag)
            {
                ComputeSummations(dataTable);
            }
            else
            {
                if (!rowFilterflag)
                {
                    ComputeSummations(dtFilter);
                }
                else
                {
                    ComputeSummations(rowFilter);
                }
            }
        }
        //Calculating MTM on the dataTable obj as it is a lengthy process it is more pref to do it in different thread.
        private void WorkerThread_DoWork(object sender, DoWorkEventArgs e)
        {
            //Infinite loop that runs until we cancel this background thread.
            while (_keepRunning)
            {
                //Sleep as this is the period for a single iteration of the thread.
                Thread.Sleep(75);

                try
                {
                    // Starts as an empty string so that an empty table reports text rather than a
                    // number; the check on the row count means Compute is never called on zero
                    // rows.
                    object sum_value = string.Empty;
                    // The lock is the one held while position updates change the tables.
                    lock (_object)
                    {
                        // Reading the flags inside the lock means a table is chosen and summed
                        // while no position update is changing it.
                        if (!Filterflag)
                        {
                            // "Sum(MarkToMarket)" with an empty filter adds the column over every
                            // row. The column is typed decimal by PopulateDataGridLogic, so the
                            // result is a decimal.
                            if (dataTable.Rows.Count > 0)
                                sum_value = dataTable.Compute("Sum(MarkToMarket)", string.Empty);
                        }
                        else
                        {
                            if (!rowFilterflag)
                            {
                                if (dtFilter.Rows.Count > 0)
                                    sum_value = dtFilter.Compute("Sum(MarkToMarket)", string.Empty);
                            }
                            else
                            {
                                if (rowFilter.Rows.Count > 0)
                                    sum_value = rowFilter.Compute("Sum(MarkToMarket)", string.Empty);
                            }
                        }
                    }

                    //Part of ProgressChanged event that will be triggered on the UI thread by calling this reportprogress function.
                    workerThread.ReportProgress(0, sum_value);
                }
                catch (Exception)
                {
                    // An exception skips this iteration, and the loop tries again on the next period.
                    // One example is a table being changed by the UI thread during Compute.
                    continue;
                }


            }
        }

        //for admin master exchange segment and token are matched, then ltp and close price are passed on to the positions.
        private void MarketDataSource_PriceUpdateEvent(FullMarketTick data)
        {
            // Ticks with no exchange or a zero token cannot be matched to a contract and are
            // dropped before any lookup.
            Exchange exchange = (Exchange)data.Exchange;
            int token = data.InstrumentToken;

            if (exchange == Exchange.None)
                return;
            if (token == 0)
                return;

            NewContract contract = null;
            // Looks up the exchange first and then the token, so a tick for an unknown exchange or
            // token returns without touching any position.
            if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(token))
                contract = _main.ContractDictionary[exchange][token];
            if (contract == null)
                return;

            // Builds the same "exchange_token" shape the position handler uses as its key. For
            // example, exchange X and token 22 give "X_22".
            var exc = contract.Exchange.ToString();
            var to = contract.Token1;
            var concatenatedString = exc + "_" + to;

            if (instrumentList.ContainsKey(concatenatedString))
            {
                // ToList takes a snapshot, so changes to the stored list cannot break this
                // enumeration. The per-item catch keeps one failing position from stopping the
                // others and from surfacing as an AggregateException.
                Parallel.ForEach(
                    instrumentList[concatenatedString].ToList(),
                    position =>
                    {
                        try
                        {

                            UpdateLtpPosition(position, data.LastTradedPrice,data.ClosePrice);
                        }
                        catch (Exception)
                        {
                        }

                    }
                );
            }
        }


        //Key down events for shortcut for adding executing opening order book , tradebook, snap-quote with latest row as filter.
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Character messages (WM_CHAR, WM_SYSCHAR and WM_IME_CHAR) go straight to the base
            // class; shortcuts are decided only on key-down.
            if (m.Msg == 0x0102 || m.Msg == 0x0106 || m.Msg == 0x0286)
                return base.ProcessKeyPreview(ref m);

            // The key code comes from WParam and is combined with the modifiers held at this
            // moment, so Alt+F6 arrives as F6 with Modifiers equal to Alt.
            KeyEventArgs e = new KeyEventArgs((Keys)(int)m.WParam | ModifierKeys);
            // WM_SYSKEYDOWN is included because Alt combinations such as Alt+F6 arrive as system
            // key messages, not as WM_KEYDOWN.
            if (m.Msg == 0x0100 || m.Msg == 0x0104)
            {
                TrappedKeyDown(e);
            }
            // Once a shortcut has used the key, any queued character messages for it are removed
            // so they do not also type into the focused control.
            if (e.SuppressKeyPress)
            {
                RemovePendingMessages(0x0102, 0x0102);
                RemovePendingMessages(0x0106, 0x0106);
                RemovePendingMessages(0x0286, 0x0286);
            }
            // In WinForms, setting SuppressKeyPress also sets Handled. Every branch that sets it
            // therefore returns true here and keeps the key from the base preview.
            if (e.Handled)
            {
                return e.Handled;
            }
            return base.ProcessKeyPreview(ref m);
        }

        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            // Handle must not be read on a disposed control because that throws, so this returns
            // before the PeekMessage loop.
            if (IsDisposed)
                return;

            Msg exmsg = new Msg();
            // Loops until no message in the range is left. HandleRef keeps the control alive for
            // the length of each native call.
            try { while (PeekMessage(ref exmsg, new HandleRef(this, this.Handle), msgMin, msgMax, 1)) ; }
            catch (EntryPointNotFoundException) { } // Mono has no user32 PeekMessage: nothing is drained there
        }

        private void TrappedKeyDown(KeyEventArgs e)
        {
            // Plain F6 opens the snap quote only when the modifier is not exactly Shift, Alt or
            // Control. Ctrl+Shift+F6 matches neither single value, so it still passes this check.
            if (e.KeyCode == Keys.F6 &&
                (e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt && e.Modifiers != Keys.Control))
            {
                OpenSnapQuote();
                e.SuppressKeyPress = true;
            }
            // F8 acts with any modifiers. It passes the first selected row's trading symbol (null
            // when nothing is selected) to the main form, then opens the trade book.
            if (e.KeyCode == Keys.F8)
            {
                _main.TradingSymbolForFilter = dgvAdminPosition.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["tradingSymbol"].Value)).FirstOrDefault();
                _main.TradeBookMenuItem.PerformClick();
                e.SuppressKeyPress = true;
            }
            // F3 acts like F8 but sets the order book's filter symbol and opens the order book.
            if (e.KeyCode == Keys.F3)
            {
                _main.OrderSymbolForFilter = dgvAdminPosition.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["tradingSymbol"].Value)).FirstOrDefault();
                _main.OrderBookMenuItem.PerformClick();
                e.SuppressKeyPress = true;
            }

            // Alt+F6 rebinds the unfiltered table and resets both filter controls. The plain-F6
            // branch above skips this key because its modifier is Alt.
            if (e.KeyCode == Keys.F6 && e.Modifiers == Keys.Alt)
            {
                (dgvAdminPosition).DataSource = dataTable;
                cboFilter.SelectedItem = "All";
                txtFilter.Text = "";
                e.SuppressKeyPress = true;
            }
            // Ctrl+F leaves SuppressKeyPress unset, so Handled stays false and the key also goes
            // on to the base preview. It moves the filter to "Client Id" and focuses the text box,
            // selecting any text already there.
            if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                if (cboFilter.SelectedItem != null && cboFilter.SelectedItem.ToString() == "Client Id")
                {
                    if (!string.IsNullOrEmpty(txtFilter.Text))
                    {
                        txtFilter.SelectAll();
                    }
                    txtFilter.Focus();
                }
                else
                {
                    cboFilter.SelectedItem = "Client Id";
                    txtFilter.Focus();
                }
            }
            // Escape hides and clears the second filter group, clears the main filter and rebinds
            // the full table. It does not suppress the key either.
            if (e.KeyCode == Keys.Escape)
            {
                if (grpfilter.Visible)
                {
                    txtfilter2.Clear();
                    grpfilter.Visible = false;
                }
                txtFilter.Clear();
                (dgvAdminPosition).DataSource = dataTable;
                txtFilter.Focus();
            }
        }
        private void OpenSnapQuote()
        {

            // The grid must have rows and a row must be selected. Enum.Parse and
            // Convert.ToInt32 run on the first selected row's ExchangeSeg and Token values.
            if (dgvAdminPosition.Rows.Count > 0)
            {
                var instrumentExchange = dgvAdminPosition.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["ExchangeSeg"].Value)).FirstOrDefault();
                // FirstOrDefault yields null when no row is selected, and the method then stops
                // before parsing.
                if (instrumentExchange == null)
                    return;
                Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), instrumentExchange);

                var token = dgvAdminPosition.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells["Token"].Value)).FirstOrDefault();
                // The Token cell is read as text and converted here. An empty or null string
                // converts to 0, which no contract lookup below will match unless such a token
                // exists.
                int instrumentToken = Convert.ToInt32(token);

                NewContract contract = null;
                if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(instrumentToken))
                    contract = _main.ContractDictionary[exchange][instrumentToken];
                if (contract == null)
                    return;

                _main._marketWatch.ShowSnapquote(contract);
            }
        }

        //Adding users to the client or dealer mapping based on the user type.
        private void UserCreateUpdateCallBack(string userType, string userId)
        {
            // Only CLIENT and DEALER change the lists; any other type falls to default. The
            // Contains checks keep each list free of duplicates, so repeating a callback for the
            // same user changes nothing.
            switch (userType.ToUpper())
            {
                case _client:
                    if (!_main.clientMapped.Contains(userId))
                        _main.clientMapped.Add(userId);

                    if (!_main.usersMappedWithThisAccount.Contains(userId))
                        _main.usersMappedWithThisAccount.Add(userId);
                    break;
                case _dealer:
                    if (!_main.dealersMappedWithThisAccount.Contains(userId))
                        _main.dealersMappedWithThisAccount.Add(userId);

                    if (!_main.usersMappedWithThisAccount.Contains(userId))
                        _main.usersMappedWithThisAccount.Add(userId);
                    break;
                default:
                    break;
            }
        }

        //Removing users based on the user type.
        private void UserRemoveUpdateCallBack(string userType, string userId)
        {
            // Mirrors the create callback. Removing a user who is not present is skipped by the
            // Contains checks, and other user types are ignored.
            switch (userType.ToUpper())
            {
                case _client:
                    if (_main.clientMapped.Contains(userId))
                        _main.clientMapped.Remove(userId);

                    if (_main.usersMappedWithThisAccount.Contains(userId))
                        _main.usersMappedWithThisAccount.Remove(userId);
                    break;
                case _dealer:
                    if (_main.dealersMappedWithThisAccount.Contains(userId))
                        _main.dealersMappedWithThisAccount.Remove(userId);

                    if (_main.usersMappedWithThisAccount.Contains(userId))
                        _main.usersMappedWithThisAccount.Remove(userId);
                    break;
                default:
                    break;
            }
        }
               
        //unregistering the events.
        private void Destructor()
        {
            DeRegisterEvents();
        }
        private void RegisterEvents()
        {
            // Adds the two market data handlers; DeRegisterEvents removes the same pair.
            _main._octopusInstance.MarketDataSource.PositionUpdateEvent += new Obbetro.PrimeApi.PositionUpdateDelegate(MarketDataSource_PositionUpdateEvent);
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
        }
        private void DeRegisterEvents()
        {
            // A newly built delegate removes the earlier subscription because delegates compare
            // equal on target and method.
            _main._octopusInstance.MarketDataSource.PositionUpdateEvent -= new Obbetro.PrimeApi.PositionUpdateDelegate(MarketDataSource_PositionUpdateEvent);
            _main._octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;

            if(workerThread != null)
            {
                // CancelAsync only sets CancellationPending on the worker.
                workerThread.CancelAsync();
            }
        }

        //proceesing posiition data received from primeapi and updating in ui.
        private void MarketDataSource_PositionUpdateEvent(PositionUpdate position)
        {
            // Calls from other threads are queued with BeginInvoke and come back into this same
            // method, so everything below runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => MarketDataSource_PositionUpdateEvent(position)));
                return;
            }

            // Holding the shared lock stops the worker from summing a table while rows are being
            // added or updated.
            lock (_object)
            {
                try
                {
                    // Price ticks are unsubscribed while the position is built and inserted. The
                    // finally block subscribes them again on every path, including the early
                    // return when no contract is found and any exception.
                    _main._octopusInstance.MarketDataSource.PriceUpdateEvent -= MarketDataSource_PriceUpdateEvent;

                    AdminPosition adminPosition = new AdminPosition();
                    NewContract contract = null;

                    adminPosition.InstrumentToken = position.token;
                    adminPosition.Exchange = position.exchange;

                    // The exchange arrives as a string. A name the enum does not define makes
                    // Enum.Parse throw, and the catch below logs it.
                    Exchange exchange = (Exchange)Enum.Parse(typeof(Exchange), position.exchange);

                    int token = adminPosition.InstrumentToken;
                    // For example, exchange X and token 22 give "X_22", the key the price handler
                    // uses to find this position.
                    var concatenatedString = position.exchange + "_" + token.ToString();

                    if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(token))
                    {
                        contract = _main.ContractDictionary[exchange][token];

                        if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(token))
                            contract = _main.ContractDictionary[exchange][token];
                    }

                    if (contract == null)
                        return;

                    SubscribeForMarketFeed(concatenatedString, contract.Exchange, contract.Token1);

                    // A multiplier of 0 or below becomes 1, so 0 turns into 1 and 50 stays 50.
                    contract.Multiplier = contract.Multiplier > 0 ? contract.Multiplier : 1;

                    adminPosition.TradingSymbol = contract.TrdSymbol;
                    // The net buy and sell quantities and values from the update fill the
                    // position's plain Buy and Sell fields; carry-forward values go to the Cf
                    // fields.
                    adminPosition.SellQty = position.net_sell_quantity;
                    adminPosition.SellAmount = position.net_sell_value;
                    adminPosition.BuyQty = position.net_buy_quantity;
                    adminPosition.BuyAmount = position.net_buy_value;
                    adminPosition.Ltp = position.ltp;

                    adminPosition.CfBuyQty = position.cf_buy_quantity;
                    adminPosition.CfSellQty = position.cf_sell_quantity;
                    adminPosition.CfBuyAmount = position.cf_buy_value;
                    adminPosition.CfSellAmount = position.cf_sell_value;
                    adminPosition.AverageBuyPrice = position.buy_average_price;
                    adminPosition.AverageSellPrice = position.sell_average_price;
                    adminPosition.NetQuantity = position.net_quantity;
                    adminPosition.NetAmount = position.net_value;
                    adminPosition.Product = position.prod_type;
                    adminPosition.ClientId = position.client_id;
                    adminPosition.ProCli = position.pro_cli;

                    // The horizontal scroll offset is saved here and restored after the update, so
                    // the user's scroll position survives the grid refresh.
                    int offset = dgvAdminPosition.HorizontalScrollingOffset;

                    // Set before the update so that the next ProgressChanged recomputes the
                    // filtered totals.
                    positionUpdateFlag = true;

                    HandlingDataStructurePopulation(adminPosition);
                    UpdateAdminPosition(adminPosition);

                    dgvAdminPosition.HorizontalScrollingOffset = offset;
                    dgvAdminPosition.UpdateGridColors(_main.m_Style);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
                finally
                {
                    _main._octopusInstance.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
                }
            }
        }


        #region COMMON_METHODS_FOR_ADMIN_POSITION

        //Fectch postion details by clientId for the selected day-wise or net-wise
        private void PopulateDataGridLogic(string clientId)
        {
            // Clear removes rows but keeps columns, so the column loop below adds columns only on
            // the first call.
            dataTable.Clear();
            foreach (DataGridViewColumn column in dgvAdminPosition.Columns)
            {
                // Replace removes every "1" in the name, so "NetBuyQty1" and "NetBuyQty" both
                // become "NetBuyQty".
                string columnName = column.Name.Replace("1", "");

                if (!dataTable.Columns.Contains(columnName))
                {
                    // The names listed here become text columns. All other columns are typed
                    // decimal so that Compute can sum them and sorting treats them as numbers.
                    if (columnName == "ExchangeSeg" || columnName == "instruType" || columnName == "accountId" ||
                        columnName == "symbol" || columnName == "expiry" || columnName == "optType" ||
                        columnName == "clientId" || columnName == "EntityName" || columnName == "productType" ||
                        columnName == "tradingSymbol" || columnName == "PosHoldType")
                    {
                        dataTable.Columns.Add(columnName.ToString());
                    }

                    else
                    {
                        dataTable.Columns.Add(columnName, System.Type.GetType("System.Decimal"));
                    }

                    // A designer column is hidden the first time its name creates a data column.
                    column.Visible = false;

                }
            }


            List<AdminPosition> list = new List<AdminPosition>();

            // The text is lower-cased before matching. Any other text leaves the list empty, so an
            // empty table is bound.
            if (cboPositionType.Text.ToLower() == _dayWise)
            {
                list = _main._httpCalls.GetLiveAdminPositionRequest(clientId);


                foreach (AdminPosition order in list)
                {
                    // Rows for other clients are skipped. Day-wise keeps a row only if today's buy
                    // or sell quantity is non-zero.
                    if (order.ClientId !=  clientId)
                    {
                        continue;
                    }
                    var sellQty = order.SellQty;
                    var buyQty = order.BuyQty;
                    if (buyQty == 0 && sellQty == 0)
                    {
                        continue;
                    }

                    HandlingDataStructurePopulation(order);
                }

            }
            else if (cboPositionType.Text.ToLower() == _netWise)
            {
                list = _main._httpCalls.GetHistoricalAdminPositionRequest(clientId);
                foreach (AdminPosition order in list)
                {

                    if (order.ClientId != clientId)
                    {
                        continue;
                    }

                    // Net-wise adds the carry-forward quantities first. A row with BuyQty 0 and
                    // SellQty 0 but CfBuyQty 10 is kept here, while the day-wise branch drops it.
                    var sellQty = order.SellQty + order.CfSellQty;
                    var buyQty = order.BuyQty + order.CfBuyQty;
                    if (buyQty == 0 && sellQty == 0)
                    {
                        continue;
                    }
                    HandlingDataStructurePopulation(order);
                }

            }
            // DisplayPosition runs over the whole fetched list, including entries the loops above
            // skipped.
            foreach (AdminPosition adminPosition in list)
            {
                DisplayPosition(adminPosition);
            }
            // Assigning DataSource raises DataBindingComplete, and the constructor's handler there
            // reapplies headers when FlagVisible is true.
            dgvAdminPosition.DataSource = dataTable;
            // When FlagVisible is false, the headers, alignment and the two hidden columns are set
            // here instead.
            if (!FlagVisible)
            {
                populateDataGridHeaderText();
                DataGridViewAlignment();
                dgvAdminPosition.Columns["PreviousClose"].Visible = false;
                dgvAdminPosition.Columns["primaryKey"].Visible = false;
            }
        }

        #endregion

        #region EVENTS
        private void CtmSquareOffOnClick(object sender, CommandEventArgs commandEventArgs)
        {
            // The context menu item clicks the square-off button, so both run the same button
            // handler.
            this.btnSqOff.PerformClick();
        }

        private void CtmWriteToCsvOnClick(object sender, CommandEventArgs commandEventArgs)
        {
            dgvAdminPosition.SaveToCSV();
        }

        #endregion




    }
}
