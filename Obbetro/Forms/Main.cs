/*
 * The main trading window. The constructor takes user lists, enabled products and settings from
 * the login form, wires the document manager and menu commands, then opens the real-time
 * connections before showing a splash screen. The order matters: settings must be read before the
 * market-data instance is created from them, and InitializeComponent must run before any menu or
 * status-bar field is touched. Many public and internal dictionaries hold contract, symbol, chain
 * and per-client MTM data that other forms and controls read and fill through this instance.
 * Connection events can arrive off the UI thread, so both handlers re-post themselves with
 * BeginInvoke before updating the status bar.
 */
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Obbetro.PrimeApi;
using Obbetro.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    //The main window
    public partial class Main : NForm
    {
        private const long Timeout = 21600000; // ms = 6 * 60 * 60 * 1000
        public const string ClientName = "";
        public int Count;
        public string CurrentMonth; public decimal Cost;

        public string FarMonth;
        public string NearMonth; public bool UserLoggedIn;
        public string UserPasswrd;
        public string BrokerId;
        public string CtclId; public char Usertype;
        internal AppSettings AppSettings;
        public DataFeedWrapper DataFeed;
        readonly BackendLogin _parent;
        public static NPalette NevronPalette;
        public ColorScheme curColorScheme;
        /// <summary>
        /// The Unix epoch, built without a DateTimeKind, so its Kind is Unspecified. Any time
        /// computed from it carries no UTC or local meaning unless the caller adds one.
        /// </summary>
        public readonly DateTime NseBasetime = new DateTime(1970, 1, 1, 0, 0, 0);
        /// <summary>
        /// Holds the text "NULL" only until the constructor overwrites it with the login id from
        /// the HTTP API object.
        /// </summary>
        string clientInfo = "NULL";
        public short ContractReadCount = 0;
        private Obbetro.UserControls.LogsDisplay _logsDisplay;
        internal Obbetro.UserControls.MarketWatch _marketWatch, _newMW, _predefinedMw;
        private OrderBook _orderBook;
        private Obbetro.UserControls.TradeBook _tradeBook;
        private Obbetro.UserControls.CtlAdminPosition _adminPosition;
        private Obbetro.UserControls.ctlDematHoldings _stockHoldings;
        private Obbetro.UserControls.ctlAccounts _cashPosition;
        internal Obbetro.UserControls.CtlInstrumentSettings _instrumentSettings;
        private FrmMtmAlertSettings _mtmAlertSettings;
        private List<string> _mActiveDocumentList = new List<string>();
        private Obbetro.UserControls.ctlSurveillanceWatch _surveillanceWatch;
        public string trasPassword = null;
        protected internal bool exityesOrNo = false;
        internal NUIDocument _mActiveDocument;
        private string _mActiveDocumentName;
        internal NDocumentManager MDocMan;
        public List<string> clientMapped = new List<string>();
        public List<string> usersMappedWithThisAccount = new List<string>();
        /// <summary>
        /// Two-level map from one string key to a second string key to a decimal amount. The outer
        /// entry must exist before an inner value can be added to it.
        /// </summary>
        internal Dictionary<string, Dictionary<string, decimal>> MTMPerClient = new Dictionary<string, Dictionary<string, decimal>>();
        internal Dictionary<string, decimal> ClientCummulativeMTMDicAdmin = new Dictionary<string, decimal>();
        internal string TradingSymbolForFilter = null;
        internal string PositionSymbolForFilter = null;
        internal string OrderSymbolForFilter = null;
        internal bool buySellMW = false;
        /// <summary>
        /// The readonly modifier only stops the field from being reassigned. Entries can still be
        /// added and removed from the outer and inner maps.
        /// </summary>
        public readonly Dictionary<string, Dictionary<MarketDepth, int>> SubscribeInstrumentDictionary = new Dictionary<string, Dictionary<MarketDepth, int>>();
        public List<string> dealersMappedWithThisAccount = new List<string>();
        public List<string> BranchMappedWithThisAccount = new List<string>();
        public List<string> AdminMappedWithThisAccount = new List<string>();
        public Dictionary<string, NewContract> userAddedIndicesListInSettings = new Dictionary<string, NewContract>();
        internal List<string> AllUsersExceptClient = new List<string>();
        bool _mClosed;
        public Dictionary<string, string> SettingsDictionary = new Dictionary<string, string>();

        public string BrokerName = null;
        public string NewContractPath = null;
        public string FeedOrderTradeUpdateIP = null;
        private const string _client = "CLIENT";
        private const string _dealer = "DEALER";
        internal List<string> _allUsers = new List<string>();
        internal List<string> userListForPlaceOrder = new List<string>();
        public UserInactiveReLogin reLogin = null;
        protected internal bool AppLockExit = false;
        public string ClientAddedMktWatchName = null;
        public int mwCount = 0;
        private SplashZion sp;
        private List<string> savePredefinedList = new List<string>();
        private List<string> _loadCustomMktWatchFromDirectory = new List<string>();
        public bool PlaceGrpOrdFlag = false;
        private ctlRmsRejected _rejectedRmsOrders = null;
        private CtlSurveillance _surveillance = null;
        private CtlSurveillance _surveillance2 = null;
        private CtlSurveillance _surveillance3 = null;
        /// <summary>
        /// Nested maps keyed first by one string, then by another string, to a contract. As a
        /// readonly field, only the reference is fixed, not the contents.
        /// </summary>
        public readonly Dictionary<string, Dictionary<string, NewContract>>
          ExchangeIsinContract = new Dictionary<string, Dictionary<string, NewContract>>();

        public readonly Dictionary<string, NewContract> ExchangeIsinTokenDic = new Dictionary<string, NewContract>();
        /// <summary>
        /// Grouped by exchange, each inner map turns a string into an int. Lookups need the
        /// exchange entry present first, or the indexer throws KeyNotFoundException.
        /// </summary>
        public readonly Dictionary<Exchange, Dictionary<string, int>>
            TradingSymbolTokenMapDictionary = new Dictionary<Exchange, Dictionary<string, int>>();
        public Dictionary<Exchange, List<string>> NormOrSpread = new Dictionary<Exchange, List<string>>();
        public Dictionary<string, List<string>> InstName = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> Symbols = new Dictionary<string, List<string>>();
        public readonly Dictionary<string, string> ExchangeIsinSymbolDic = new Dictionary<string, string>();
        public Dictionary<string, List<string>> Expiry = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> Option = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> Strike = new Dictionary<string, List<string>>();
        public Dictionary<string, Dictionary<string, List<NewContract>>> OptionChainDataDictionary
            = new Dictionary<string, Dictionary<string, List<NewContract>>>();
        public Dictionary<string, Dictionary<string, NewContract>> FutureChainDataDictionary
            = new Dictionary<string, Dictionary<string, NewContract>>();
        public Dictionary<string, List<string>> SortOptChainExpiryDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> SortOptChainStrikeDic = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> TrdSymbols = new Dictionary<string, List<string>>();
        private bool _unAuthorizedFlag = false;
        internal Dictionary<string, Obbetro.UserControls.MarketWatch> _MarketWatchDictionary = new Dictionary<string, Obbetro.UserControls.MarketWatch>();
        /// <summary>
        /// Contracts grouped by exchange and then by an int key, so one key can appear under
        /// several exchanges without clashing.
        /// </summary>
        public Dictionary<Exchange, Dictionary<int, NewContract>> ContractDictionary = new Dictionary<Exchange, Dictionary<int, NewContract>>();
        public Dictionary<string, Dictionary<string, NewContract>> newContractIsinDic = new Dictionary<string, Dictionary<string, NewContract>>();
        internal List<string> _CreateNewMarketWatch = new List<string>(); internal CtlRiskTemplateCustom _rmsTemplateCustom;
        public List<string> offlineClientList = new List<string>();
        private int _processingCount = 0;
        private string _stringExchange = null;
        private Dictionary<string, string> positionsFromTxtDict = new Dictionary<string, string>();
        private bool _marketIndexChecked = false;

        /// <summary>
        /// Both network fields start as null and are not set anywhere in the constructor or the
        /// handlers below.
        /// </summary>
        public UdpClient WinSocket = null;

        public IPEndPoint RemoteEp = null;

        private readonly string _sebiLink = "https://www.sebi.gov.in/";
        private readonly string _bseLink = "https://www.bseindia.com/";
        private readonly string _nseLink = "https://www.nseindia.com/";
        private readonly string _mcxLink = "https://www.mcxindia.com/";
        private readonly string _corporateActionLink = "https://www.nseindia.com/corporates/corporateHome.html";
        public bool _marketIndexSaveWs = false;
        internal List<string> symbols = new List<string>();
        internal string holdingAddMw = "StockHolding MW";
        internal bool holdingRequestForMW = false;
        internal Color UpPrice = Color.LimeGreen;
        internal Color DownPrice = Color.Tomato;
        private IContainer components = null;
        /// <summary>
        /// Declared with SetLastError so that, after a false return, the Win32 error code can be
        /// read with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        public static extern bool LockWorkStation();
        /// <summary>
        /// Win32 fills the passed structure with the tick count of the last user input. It expects
        /// the structure's size field to be set before the call, which is why the argument is
        /// passed by ref.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetLastInputInfo")]
        private static extern bool GetLastInputInfo(ref Lastinputinfo dummy);
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern uint GetLastError();
        public string UserId = "";
        public string LoginPwd = "";

        public int FeedPort;
        public string m_Style;

        internal frmMarketIndices _frmMktIndices;
        /// <summary>
        /// Typed as object with an internal setter, so code outside this assembly can read the
        /// value but not assign it.
        /// </summary>
        public object listBoxAddedIndicesContractDic
        {
            get;
            internal set;
        }

        internal frmDeposit FrmSurveillanceMaster;
        internal string activeMarketWatch;
        public int XlocationOrderForm, YlocationOrderForm, XLocationDepth, YLocationDepth;
        public string GrpId;
        public BackgroundWorker BackgroundWorker1;
        public Dictionary<int, NewContract> Nsecontracts;
        public AppSettings UserApplicationSettings;
        public PrimeApi.Octopus _octopusInstance;
        public bool DefaultWorkspace;
        public Phoenix.Socket _phoenixSocket;
        private PhoenixChannels _phoenixInstance;
        private PhoenixOne _phoenixOneInstance;
        /// <summary>
        /// Flag for PlaySound meaning the sound name is a file path rather than a registry alias or
        /// resource.
        /// </summary>
        public const int SND_FILENAME = 0x00020000;
        /// <summary>
        /// Flag for PlaySound that makes the call return at once while the sound keeps playing in
        /// the background.
        /// </summary>
        public const int SND_ASYNC = 0x0001;
        public Obbetro.http.primeAPI _httpCalls;
        public CtlMtmAlertsNotifications _mtmAlerts = null;
        public frmCTCLSettings _frmCTCLSettings = null;
        public CtlWallet _ctlWallet;
        /// <summary>
        /// winmm's PlaySound. The flags above are combined with bitwise OR, for example
        /// SND_FILENAME | SND_ASYNC gives 0x00020001.
        /// </summary>
        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        public static extern int PlaySound(string lpszSoundName, int hModule, int dwFlags);
        internal OrderForm orderForm;
        internal UserDetails UserDetails;
        public List<RiskParamsPerExchange> riskParamForLoggedInUser;
        private ctlRms _rmsView = null;
        private CtlRiskTemplateDealer _rmsTemplateDealer = null;
        private CtlRiskTemplateClient _rmsTemplateClient = null;

        private ctlEntityManager _manageUser;
        private ctlManageRoles _manageRole;
        private ctlEntityManager _entityManager;
        private userHierarchy _entityHierarchy;
        public CtlFutureChain _CtlFutureChain = null;
        public CtlOptionChain _CtlOptionChain = null;
        private NUIPanel mainWindowPanel;
        private Splitter splitter1;
        private Timer frmMainUpdateTimetimer;
        internal NDockManager m_DockManager;
        private NStatusBar statusStrip1;
        private NMenuBar menuStrip1;
        private NCommand FileToolStripMenuItem;
        private NCommand postionsToolStripMenuItem;
        public NCommand adminpositionMenuItem;
        public NCommand stockholdingMenuItem;
        public NCommand cashpostionMenuItem;
        public NCommand instrumentSettingsMenuItem;
        private NCommand adminSettingsStripMenuItem;
        private NCommand helpToolStripMenuItem;
        private NCommand viewsToolStripMenuItem;
        private NCommand aboutUsToolStripMenuItem;
        private NCommand updaterToolStripMenuItem;
        private NCommand passwordPolicyMenuItem;
        private NCommand mnuWebLinks;
        private NCommand submnuSEBI;
        private NCommand submnuBSE;
        private NCommand submnuNSE;
        private NCommand submnuMCX;
        private NCommand submnuFMC;
        private NCommand submnuCorporateActions;
        private NCommand Orders;
        public NCommand BuyOrderMenuItem;
        public NCommand SellorderMenuItem;
        public NCommand BulkorderMenuItem;
        public NCommand GroupOrderMenuItem;
        public NCommand OrderBookMenuItem;
        public NCommand TradeBookMenuItem;

        private NCommand rmsLimitsMenuItem;
        private NCommand CategoryMenuItem;
        private NCommand AddCategoryMenuItem;
        private NCommand ModifyCategoryMenuItem;
        private NCommand ViewCategoryMenuItem;
        private NCommand UpdateLimitsMenuItems;
        private NCommand BranchAdhocMenuItem;
        private NCommand RmsAlertsMenuItem;
        private NCommand entityManager;
        private NCommand MarketWatchMenuItem;
        public NCommand CreateMarketWatchMenuItem;
        private NCommand PredefinedWorkSpaceMenuItem;
        private NCommand LogoutMenuItem;
        private NCommand BackOfficeMenuItem;
        private NCommand UploadTradeFileMenuItem;
        private NCommand UploadPositionFileMenuItem;
        private NCommand ChangePassMenuItem;
        private NCommand TransPassMenuItem;
        private NCommand BlockUnBlockAUser;
        private NCommand LockAppMenuItem;
        private NCommand rmsView;
        private NCommand RmsViewMenuItem;
        private NCommand riskTemplateDealer;
        private NCommand riskTemplateClient;
        private NCommand riskTemplateCustom;
        private NCommand branchLimit;
        private NCommand resetPasswordClient;
        private NCommand surveillanceMaster;
        private NCommand survMasterDeposits;
        private NCommand survMasterMarginAndLimits;
        private NCommand roleManager;

        private NCommand UploadHoldingsFileMenuItem;
        private NCommand UploadCashPositionFileMenuItem;
        private NCommand UploadScripMarginMenuItem;
        private NCommand RejectedRmsOrdersMenuItem;
        private NStatusBarPanel nConnectionStatusBar;
        private NStatusBarPanel nInformationStatusBar;
        private NCommand mnuContents;
        private Timer frmHeaderUpdateTimer;
        private NCommand SurveillanceMenuItem;
        private NCommand SurveillanceWatch;
        private NCommand ThemeMenuItem;
        private NCommand SearchSymbolMenuItem;
        private NCommand ThemeWhiteMenuItem;
        private NCommand ThemeDarkMenuItem;
        internal NCommand MarketIndexMenuItem;
        private NCommand DeleteHoldingsFileMenuItem;
        private NCommand assignUser;
        private NCommand unAssignUser;
        private NCommand managerUsers;
        private NCommand UserSettingsMenuItem;
        private NCommand ChainMenuItem;

        private NCommand manageUserMainMenuItem;
        private NCommand userSubMenuItem;
        private NCommand assignSubMenuItem;
        private NCommand userHierarchySubMenuItem;
        private NCommand unAssignSubMenuItem;
        private NCommand surveillanceMainMenuItem;
        private NCommand depositSubMenuItem;
        private NCommand marginLimitSubMenuItem;
        private NCommand watchSubMenuItem;
        private NCommand rmsRejectedSubMenuItem;

        private NCommand payInMenuItem;
        private NCommand payOutMenuItem;

        private NCommand mtmAlertNotiftnMenuItem;
        private NCommand frmCTCLSettingsMenuItem;

        public NStatusBarPanel nProgressStatusBar;
        internal NCommand mnuPredefinedWorkSpace;
        private NCommand mnuBankNifty;
        private NCommand mnuNifty50;
        private NCommand mnuNiftyNext50;
        private NCommand mnuNiftyMidCap50;
        private NCommand mnuNiftyEnergy;
        private NCommand mnuNiftyAuto;
        private NCommand mnuNiftyIT;
        private NCommand mnuNiftyfmcg;
        private NCommand mnuNiftyInfra;
        private NCommand mnuNiftyPharma;
        private NCommand mnuNiftyRealty;
        private NCommand mnuNiftyMetal;
        private NCommand mnuNiftyCommodities;
        private NCommand mnuNiftyConsumption;
        private NCommand mnuNiftyMedia;
        private NCommand mnuNiftyMNC;
        private NCommand mnuNiftyPSE;
        private NCommand mnuNiftyPSUBank;
        private NCommand mnuNiftyServSector;
        public NCommand OptionChainMenuItem;
        public NCommand FutureChainMenuItem;
        internal NCommand mnuNSE;
        private NCommand SurveillanceWatchMenuItem;
        private NCommand MTMAlertSettings;
        private NCommand MTMUserSettings;
        private NCommand Surveillance1;
        private NCommand Surveillance2;
        private NCommand Surveillance3;
        public NCommand WalletMenuItem;

        /// <summary>
        /// Builds the window from the login form's data and the already authenticated HTTP API
        /// object. The parent must be non-null, because nearly every following step dereferences it
        /// or values derived from it.
        /// </summary>
        public Main(BackendLogin parent, Obbetro.http.primeAPI apiCalls)
        {
            _parent = parent;

            // These list assignments copy references, so this form and the login form share the
            // same List instances and changes through either are seen by both.
            _allUsers = _parent.AllTypesOfUserList;

            userListForPlaceOrder = _parent.AllUsersForOrderPlacement;

            this.UserDetails = _parent.UserDetail;

            // Appends each product enabled for this user to the static global collection, so the
            // collection reflects every Main built in the process.
            foreach (string module in UserDetails.ProductEnabled)
            {
                Global.ProductEnabled.Add(module);
            }


            // One broker name, compared in lower case, always gets the BTST product. The Contains
            // check stops it being added twice when the user's list already has it.
            if (Global.BrokerName.ToLower() == "basan")
            {
                if (!Global.ProductEnabled.Contains("BTST"))
                    Global.ProductEnabled.Add("BTST");
            }

            AllUsersExceptClient = _parent.AllUsersExceptClients;
            // Merges global settings into this form's dictionary, skipping keys already present.
            // When a key repeats, the first value added wins.
            foreach (KeyValuePair<string, string> keyvalue in Global.SettingsDictionary)
            {
                if (!SettingsDictionary.ContainsKey(keyvalue.Key))
                    SettingsDictionary.Add(keyvalue.Key, keyvalue.Value);
            }
            _httpCalls = apiCalls;
            // Subscribed before any further server traffic, so an unauthorized response during the
            // rest of construction still reaches the handler.
            _httpCalls.UnAuthorizedAccessEvent += new Obbetro.http.primeAPI.OnUnAuthorizedAccessDelegate(UnAuthorizedAccessEventHandler);

            // Each setting is optional. A missing key leaves the field at its default: null for
            // the strings and 0 for FeedPort.
            if (SettingsDictionary.ContainsKey("BrokerName"))
                BrokerName = SettingsDictionary["BrokerName"];
            if (SettingsDictionary.ContainsKey("new_contract"))
                NewContractPath = SettingsDictionary["new_contract"];
            if (SettingsDictionary.ContainsKey("feed_ip"))
                FeedOrderTradeUpdateIP = SettingsDictionary["feed_ip"];
            // Convert.ToInt32 on the trimmed text throws FormatException for non-numeric text and
            // OverflowException for a value outside the int range, either of which aborts
            // construction. For example, " 8080 " becomes 8080.
            if (SettingsDictionary.ContainsKey("feed_port"))
                FeedPort = Convert.ToInt32(SettingsDictionary["feed_port"].Trim());

            // A missing contract path is only reported to the user; construction carries on with
            // NewContractPath still null.
            if (NewContractPath == null)
            {
                MessageBox.Show("New contract path missing");
            }
            // Creates the designer controls. The menu commands, status-bar panels and dock manager
            // used below stay null until this runs.
            InitializeComponent();
            // Runs right after the controls exist, so menus can be shown or hidden by user type
            // before any click handlers are attached.
            LoadingMenusBasedOnUserType();
            this.Text = Global.AppName;
            // The icon is applied only when the file exists; otherwise the form keeps its designer
            // icon.
            FileInfo file = new FileInfo(Global.IconPath);
            if (file.Exists) this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);

            clientInfo = _httpCalls.loginId;
            // Cached because the document style settings and event subscriptions below all go
            // through this manager.
            MDocMan = this.m_DockManager.DocumentManager;

            this.m_DockManager.DocumentStyle.TabAlign = TabAlign.Bottom;
            this.m_DockManager.DocumentStyle.StripButtons = DocumentStripButtons.All;
            this.m_DockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.MDI;
            this.m_DockManager.DocumentManager.ShowCloseOnEachTab = true;
            // The indexer throws KeyNotFoundException when the bridge setting is absent. Because
            // of ToUpper, "true", "True" and "TRUE" all turn the bridge on.
            if (SettingsDictionary["bridge"].ToUpper() == "TRUE")
            {
                // Only in bridge mode does the bridge report its state, and it reports into the
                // progress panel. Without the bridge that panel is hidden, since nothing would
                // update it.
                ZionBridge ins = ZionBridge.GetInstance(this);
                ins.PiBridgeConnectionSts += new BoolEventHandler(pibrdg_PiBridgeConnectionSts);
            }
            else
            {
                nProgressStatusBar.Visible = false;
            }
            // Document-manager events are attached once here. Creating a second Main would attach
            // a second set on its own manager.
            MDocMan.ActiveDocumentChanged += new DocumentEventHandler(M_DocMan_OnActiveDocumentChanged);
            MDocMan.DocumentActivated += new DocumentEventHandler(M_DocMan_OnDocumentActivated);
            MDocMan.DocumentClosing += new DocumentCancelEventHandler(M_DocMan_OnDocumentClosing);
            MDocMan.DocumentInserted += new DocumentEventHandler(M_DocMan_OnDocumentInserted);
            // Each menu command is bound to its handler after InitializeComponent, so a click
            // before this point would do nothing.
            MarketWatchMenuItem.Click += new CommandEventHandler(MarketWatchMenuItem_Click);
            adminpositionMenuItem.Click += new CommandEventHandler(adminpositionMenuItem_Click);
            stockholdingMenuItem.Click += new CommandEventHandler(stockholdingMenuItem_Click);
            cashpostionMenuItem.Click += new CommandEventHandler(CashPositionClick);
            instrumentSettingsMenuItem.Click += new CommandEventHandler(instrumentSettings_Click);
            MTMAlertSettings.Click += new CommandEventHandler(MTMAlertSettings_Click);
            MTMUserSettings.Click += new CommandEventHandler(MTMUserSettings_Click);
            // Created from the HTTP API's token and login id, plus the feed address read from
            // settings, which is null when feed_ip was not configured.
            _octopusInstance = PrimeApi.Octopus.Instance(_httpCalls.authToken, _httpCalls.loginId, FeedOrderTradeUpdateIP);
            // The connection handler is attached before the subscriptions below are sent, so a
            // status change caused by subscribing is not missed.
            _octopusInstance.MarketDataSource.ConnectionUpdateEvent += new ConnectionUpdateDelegate(MarketDataSource_ConnectionUpdateEvent);
            // Four update streams — orders and trades, funds, MTM and positions — are requested
            // for the same login id, each tagged "web".
            _octopusInstance.MarketDataSource.SubscribeOrderTradeUpdates(_httpCalls.loginId, "web");
            _octopusInstance.MarketDataSource.SubscribeFundUpdates(_httpCalls.loginId, "web");
            _octopusInstance.MarketDataSource.SubscribeMTMUpdates(_httpCalls.loginId, "web");
            _octopusInstance.MarketDataSource.SubscribePositionUpdates(_httpCalls.loginId, "web");
            // Phoenix "/socket" (user assignment and contract events) and "/hydrasocket" (prices).
            _phoenixInstance = new PhoenixChannels(this);
            // User create and remove events from this channel are routed to callbacks that keep
            // the mapped-user data current.
            _phoenixInstance.UserCreateUpdateEvent += UserCreateUpdateCallBack;
            _phoenixInstance.UserRemoveUpdateEvent += UserRemoveUpdateCallBack;
            _phoenixInstance.ContractStartEvent += ContractStartHandler;
            // The contract-end event gives the exchange as a string. ConvertToEnumValue turns it
            // into the exchange enum before the contracts for that exchange are downloaded.
            _phoenixInstance.ContractEndEvent += exchange => DownloadingContractExchangeWise(ConvertToEnumValue(exchange));
            // The socket request is made only after every handler above is attached, so early
            // events find a subscriber.
            _phoenixInstance.CreateSocketRequest(_httpCalls.authToken);
            // The second channel object needs CreateSocketRequest before ConnectChannel, because
            // the channel is joined on the socket that the request creates.
            _phoenixOneInstance = new PhoenixOne(this);
            _phoenixOneInstance.CreateSocketRequest(_httpCalls.authToken);
            _phoenixOneInstance.ConnectChannel();
            //wrapper

            DataFeed = DataFeedWrapper.GetInstance(this, _octopusInstance);

            // The splash is given this form and shown last, after every connection and
            // subscription has been started.
            sp = new SplashZion(this);
            sp.Show();
        }


        /// <summary>
        /// Shows the bridge connection state on the progress panel. It may run on any thread.
        /// </summary>
        private void pibrdg_PiBridgeConnectionSts(bool piBridgeSts)
        {
            // Off the UI thread, the same call is queued with BeginInvoke and this thread returns
            // without waiting. The queued call then sees InvokeRequired as false and takes the
            // else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => pibrdg_PiBridgeConnectionSts(piBridgeSts)));
            }
            else
            {
                // The resource manager loads the designer icon stored under the connection panel's
                // key. So true shows the green resource and false shows that default icon.
                ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
                nProgressStatusBar.Icon = piBridgeSts ? global::Obbetro.Properties.Resources.green : ((Icon)(resources.GetObject("nConnectionStatusBar.Icon")));
            }

        }

        /// <summary>
        /// Switches the connection panel between Online and Offline. The text and icon change only
        /// when the panel currently shows the opposite state.
        /// </summary>
        private void MarketDataSource_ConnectionUpdateEvent(bool isConnected, string message)
        {
            if (this.InvokeRequired)
            {
                // Same marshalling as the bridge handler: the call is re-posted to the UI thread
                // and this thread returns at once.
                this.BeginInvoke(new MethodInvoker(() => MarketDataSource_ConnectionUpdateEvent(isConnected, message)));
            }
            else
            {
                if (isConnected)
                {
                    // The enum name is compared to the panel text ignoring case, so "Offline"
                    // matches offline. A repeated connect event finds "Online", matches nothing
                    // and changes nothing.
                    if (string.Equals(nConnectionStatusBar.Text, ConnectionStatus.offline.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        nConnectionStatusBar.Icon = global::Obbetro.Properties.Resources.green;
                        nConnectionStatusBar.Text = "Online";
                    }
                }
                else
                {
                    // For example, with the text "Online", a disconnect matches online, so the
                    // icon turns red and the text becomes "Offline". If the panel text is neither
                    // state name, neither branch changes anything.
                    if (string.Equals(nConnectionStatusBar.Text, ConnectionStatus.online.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        nConnectionStatusBar.Icon = global::Obbetro.Properties.Resources.Red;
                        nConnectionStatusBar.Text = "Offline";
                    }
                }
            }
        }
    }
}
