/*
 * Holds process-wide static state for a trading client: broker branding, settings read from a
 * per-broker text file, lookup tables, field-name lists, and text for numeric error codes.
 * SetClientVariables must run before UpdateApp. It fixes BrokerName, AppName and the icon and
 * splash paths, then LoadSpecificSettings fills the shared SettingsDictionary.
 * CheckUpdateIsavailable builds its request from that dictionary's "update_server" entry and the
 * broker name, and leaves the link and update type it reads in private static fields that
 * UpdateApp uses to set up the Updater dialog. XmlRead and XmlWrite persist an AppSettings object
 * as XML, and OpenDialog and SaveDialog wrap the WinForms file dialogs with a default folder per
 * filter. Failures in logging, settings loading, settings writing and update checks are caught
 * here rather than passed to callers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Net;
using System.Xml.Serialization;
using Obbetro.Forms;
namespace Obbetro
{
    public static class Global
    {
		//Client based variables
        public static string AppName { get; set; }
        
        public static Version OsVersion = new Version("6.1");
        /// <summary>
        /// Set by SetClientVariables to the upper-cased broker name. CheckUpdateIsavailable
        /// lowercases it again to build the update path, so the caller's original casing is not
        /// kept anywhere.
        /// </summary>
        public static string BrokerName = "";
		/// <summary>
		/// IconPath and Splash start as bare file names. SetClientVariables replaces them with full
		/// paths only when it finds app.ico or splash_screen.gif in the broker's folder, so without
		/// those files the bare names stay.
		/// </summary>
		public static string IconPath = "app.ico";
        public static string Splash = "splash.png";
        public static int EntityExchangeSubscriptionFlag = 0;
        public static long Timeout = 60000000;
        /// <summary>
        /// Shared settings store. LoadSpecificSettings adds to it and never removes entries.
        /// CheckUpdateIsavailable reads "update_server", which must be present, and "update_date",
        /// which is optional.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> SettingsDictionary = new Dictionary<string, string>();
        public static List<string> ProductEnabled = new List<string>();
        public static Color MwupPrice = Color.LimeGreen;
        public static Color MwdownPrice = Color.Tomato;
        public static string ExeUserOrderId = "900005";
        public static int BackendTriggeredUserOrderId = 500009;
        /// <summary>
        /// Keys are the order type as a digit string, so an int or an unlisted string such as "5"
        /// has no entry, and the indexer throws KeyNotFoundException for it. readonly only stops
        /// the field from being reassigned; the dictionary's contents can still change.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<string, string> OrderTypeMap = new System.Collections.Generic.Dictionary<string, string>
        {
            {"1","L"},
            {"2","M"},
            {"3","SL"},
            {"4","SL-M"}
        };
        
        public static DateTime NseBaseTime = new DateTime(1979, 12, 31, 18, 30, 0);
        public static DateTime UnixBaseTime = new DateTime(1969, 12, 31, 18, 30, 0);
        public static DateTime UnixBaseTimeOrders = new DateTime(1970, 1, 1, 0, 0, 0);
        /// <summary>
        /// Holds entries only for NSE, NFO and CDS, each starting at 0. Indexing with any other
        /// Exchange value throws KeyNotFoundException until an entry is added.
        /// </summary>
        public static Dictionary<Exchange, int> ContractDownloadFlag = new Dictionary<Exchange, int>
        {
            { Exchange.NSE, 0 },
            { Exchange.NFO, 0 },
            { Exchange.CDS, 0 }
        };
        /// <summary>
        /// The codes are not contiguous: 5 has no entry, so IntExchangeMap[5] throws. TryGetValue
        /// avoids that for codes that come from outside.
        /// </summary>
        public static Dictionary<int, string> IntExchangeMap = new Dictionary<int, string>
        {
            { 1, "NSE" },
            { 2, "NFO" },
            { 3, "CDS" },
            { 4, "MCX" },
            { 6, "BSE" },
            { 7, "BFO" }
        };
        public static DateTime UnixTime = new DateTime(1970, 1, 1, 0, 0, 0);
        
        /// <summary>
        /// These field-name lists are mutable List instances shared by the whole process. Adding,
        /// removing or reordering an entry anywhere changes the list for every later reader.
        /// </summary>
        internal static List<string> MWcolumnList = new List<string>()
		{
		   "SerialNo",
		   "Exchange",
		   "TradingSymbol",
		   "Key",
		   "Symbol",
		   "Strike",
		   "OptionType",
		   "BidQty",
		   "BidPrice",
		   "AskPrice",
		   "AskQty",
		   "LastTradePrice",
		   "ChangePercentage",
		   "LastTradeQuantity",
		   "Volume",
		   "TotalSellQuantity",
		   "TotalBuyQuantity",
		   "Open",
		   "High",
		   "Low",
		   "PreviousClose",
		   "OpenInterest",
		   "Instrument",
		   "AverageTradePrice",
		   "Expiry",
		   "YearlyHigh",
		   "YearlyLow",
		   "StrikePrice",
		   "IsinCode",
		   "HighCircuitPrice",
		   "LowCircuitPrice",
		   "ExchangeEnum",
		   "Token",
		   "MarketType",
		   "LotQty",
		   "LastTradeDate","LastTradeTime","LastUpdateTime","OpenInterestChange"};
        
        internal static List<string> AdmnPosColList = new List<string>() {"ExchangeSeg", "accountId", "instruType", "symbol", "expiry", "strike", "optType", "clientId", "EntityName", "productType", "tradingSymbol",
            "NetBuyQty", "overallBuyAvgPrice", "NetSellQty", "overallSellAvgPrice", "NetQty", "LastTradedPrice", "PreviousClose", "MarkToMarket", "NetBuyValue", "NetSellValue", "NetValue", "UnRealizedM2M",
            "BuyQty", "BuyValue", "SellQty", "SellValue", "CfBuyQty", "CfSellQty", "CfBuyAvg", "CfSellAvg", "CfBuyAmount", "CfSellAmount", "RealizedM2M", "PosHoldType", "Token"};
        internal static List<string> TradeBookColmList = new List<string>() {"segment", "proOrClient", "productType", "tradingSymbol", "buyOrSell", "tradedQty", "remaining_quantity", "filled_quantity", "tradePrice",
            "status", "updateTime", "tradeId", "orderId", "exchangeOrderId", "userId", "clientId", "userOrdId"};
        
        internal static List<string> PendingOrderBookColmList = new List<string>() {"segment", "proCli", "productType", "tradingSymbol", "orderType", "buyOrSell", "totalQty", "pendingQty", "disclosedQty",
              "price", "triggerPrice", "status", "rejectionReason", "avgPrice", "updateTime", "orderId", "omsOrderId", "exchangeOrderId", "userId", "clientId", "orderEntryTime", "pendNnfid"};
        /// <summary>
        /// Both order lists have 22 entries in matching positions. Each completed-order name is its
        /// pending-order counterpart with a comp prefix; for example, position 17 pairs omsOrderId
        /// with compPiOrderId, and position 22 pairs pendNnfid with compNnfid.
        /// </summary>
        internal static List<string> CompltOrderBookColmList = new List<string>() {"compSegment", "compProCli", "compProdType", "compTradingSymbol", "compOrderType", "compBuyOrSell", "compTotalQty", "compPendingQty", "compDisclosedQty",
           "compPrice", "compTriggerPrice", "compStatus", "compRejectionReason", "compAveragePrice", "compUpdateTime", "compOrderId", "compPiOrderId", "compExchangeOrderId", "compUserId", "compClientId", "compOrderEntryTime", "compNnfid"};
        public static string winser;
        /// <summary>
        /// Within this class only the lordavel branch of SetClientVariables assigns updateDate, so
        /// for any other broker it stays null here.
        /// </summary>
        public static string updateDate;
        public static string RoleName;
        public static string UserType;
        
        
        /// <summary>
        /// Loads settings into an existing instance rather than returning a new one, so every
        /// reference already held to appSettings sees the loaded values. A missing file leaves the
        /// instance as it was, with no error.
        /// </summary>
        public static void XmlRead(AppSettings appSettings, string path)
        {
            // The null check comes before any file access, so a null argument fails even when the
            // file does not exist.
            if (appSettings == null) throw new ArgumentNullException("appSettings");
            XmlSerializer x = new XmlSerializer(typeof(AppSettings));
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                StreamReader streamReader = new StreamReader(path);
                // Deserializes into a separate object first. A malformed file throws out of this
                // method before any member of appSettings has changed.
                AppSettings loaded = (AppSettings)x.Deserialize(streamReader);
                streamReader.Close();
                // An empty deserialization result leaves the caller's values untouched instead of
                // blanking them.
                if (loaded == null) return;
                // Copies every public instance property that has both a getter and a setter and
                // takes no index. Get-only, set-only and indexed properties are skipped because
                // they cannot be copied this way.
                foreach (PropertyInfo p in typeof(AppSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0) p.SetValue(appSettings, p.GetValue(loaded, null), null);
                // Public instance fields are copied too, except readonly ones, which
                // FieldInfo.SetValue could not reliably change after construction.
                foreach (FieldInfo f in typeof(AppSettings).GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (!f.IsInitOnly) f.SetValue(appSettings, f.GetValue(loaded));
            }
        }
        /// <summary>
        /// Passing false to StreamWriter truncates and replaces any existing file at path instead
        /// of appending to it.
        /// </summary>
        internal static void XmlWrite(AppSettings appSettings, string path)
        {
            XmlSerializer x = new XmlSerializer(typeof(AppSettings));
            try
            {
                StreamWriter streamWriter = new StreamWriter(path, false);
                x.Serialize(streamWriter, appSettings);
                streamWriter.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Not able to write user settings", AppName);
            }
        }

        /// <summary>
        /// Returns an "HH:mm" string. The comparison is exact and case-sensitive, so only "cdefo"
        /// and "mcxfo" get "09:00"; any other value, including null or "CDEFO", gets "09:15".
        /// </summary>
        public static string ReturnExchangeStartTime(string exchange)
        {
            string starttime = "09:15";
            if (exchange == "cdefo") starttime = "09:00";
            else if (exchange == "mcxfo") starttime = "09:00";
            return starttime;
        }

        /// <summary>
        /// Uses the same matching as ReturnExchangeStartTime: "cdefo" gives "17:00", "mcxfo" gives
        /// "23:55", and anything else gives "15:30".
        /// </summary>
        public static string ReturnExchangeEndTime(string exchange)
        {
            string endtime = "15:30";
            if (exchange == "cdefo") endtime = "17:00";
            else if (exchange == "mcxfo") endtime = "23:55";
            return endtime;
        }
        /// <summary>
        /// Shows a modal open dialog and returns the chosen path. The exact Filter string picks the
        /// default folder: the startup path for "csv|*.csv", Workspace for workspaces, Chart
        /// Template for templates, and Charts for anything else. A non-empty Directory overrides
        /// that default.
        /// </summary>
        public static string OpenDialog(string Filter, string Directory)
        {
            string Path;
            // The switch is exact and case-sensitive, so a filter such as "CSV|*.csv" falls
            // through to the default branch and opens in the Charts folder.
            switch (Filter)
            {
                case "csv|*.csv":
                    using (OpenFileDialog fileDialog = new OpenFileDialog())
                    {
                        fileDialog.Filter = !string.IsNullOrEmpty(Filter) ? Filter : "CSV|*.csv";
                        fileDialog.Title = "Open";
                        fileDialog.CheckFileExists = true;
                        fileDialog.InitialDirectory = Directory == "" ? Application.StartupPath : Directory;
                        // The DialogResult is not checked. If the user cancels, FileName keeps its
                        // default empty string, so callers must treat "" as no selection.
                        fileDialog.ShowDialog();
                        Path = fileDialog.FileName;
                    }
                    break;
                case "Workspaces|*.workspace":
                    using (OpenFileDialog fileDialog = new OpenFileDialog())
                    {
                        fileDialog.Filter = string.IsNullOrEmpty(Filter) ? "Stock Chart Files|*.icx" : Filter;
                        fileDialog.InitialDirectory = (Directory == "") ? Application.StartupPath + @"\Workspace" : Directory;
                        fileDialog.Title = "Open";
                        fileDialog.CheckFileExists = true;
                        // When the initial folder is missing, the default Workspace folder under
                        // the startup path is created before the dialog is shown. CreateDirectory
                        // does nothing if that folder already exists.
                        if (System.IO.Directory.Exists(fileDialog.InitialDirectory))
                            fileDialog.ShowDialog();
                        else
                        {
                            System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Workspace");
                            fileDialog.ShowDialog();
                        }
                        Path = fileDialog.FileName;
                    }
                    break;
                case "Chart Template|*.sct":
                    using (OpenFileDialog fileDialog = new OpenFileDialog())
                    {
                        fileDialog.Filter = string.IsNullOrEmpty(Filter) ? "Stock Chart Files|*.icx" : Filter;
                        fileDialog.InitialDirectory = (Directory == "") ? Application.StartupPath + @"\Chart Template" : Directory;
                        fileDialog.Title = "Open";
                        fileDialog.CheckFileExists = true;
                        if (System.IO.Directory.Exists(fileDialog.InitialDirectory))
                            fileDialog.ShowDialog();
                        else
                        {
                            System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Chart Template");
                            fileDialog.ShowDialog();
                        }
                        Path = fileDialog.FileName;
                    }
                    break;
                // This branch handles null and empty filters as well as unknown ones. An empty
                // Filter becomes "Chart Files|*.icx" with the Charts folder, for example.
                default:
                    using (OpenFileDialog fileDialog = new OpenFileDialog())
                    {
                        fileDialog.Filter = string.IsNullOrEmpty(Filter) ? "Chart Files|*.icx" : Filter;
                        fileDialog.InitialDirectory = (Directory == "") ? Application.StartupPath + @"\Charts" : Directory;
                        fileDialog.Title = "Open";
                        fileDialog.CheckFileExists = true;
                        if (System.IO.Directory.Exists(fileDialog.InitialDirectory))
                            fileDialog.ShowDialog();
                        else
                        {
                            System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Charts");
                            fileDialog.ShowDialog();
                        }
                        Path = fileDialog.FileName;
                    }
                    break;
            }
            return Path;
        }
        
        /// <summary>
        /// The save counterpart of OpenDialog, with the same exact filter matching and the same
        /// empty-string result on cancel. Only the workspace filter gets its own subfolder; the csv
        /// and default branches start in the startup path.
        /// </summary>
        public static string SaveDialog(string filter, string Directory)
        {
            string Path;
            switch (filter)
            {
                case "csv|*.csv":
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = !string.IsNullOrEmpty(filter) ? filter : "csv|*.csv";
                        saveFileDialog.Title = "Save";
                        // With CheckFileExists off, the user can type the name of a file that does
                        // not exist yet.
                        saveFileDialog.CheckFileExists = false;
                        saveFileDialog.InitialDirectory = Directory == "" ? Application.StartupPath : Directory;
                        saveFileDialog.ShowDialog();
                        Path = saveFileDialog.FileName;
                    }
                    break;
                case "Workspaces|*.workspace":
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = string.IsNullOrEmpty(filter) ? "Chart Files|*.icx" : filter;
                        saveFileDialog.Title = "Save";
                        saveFileDialog.CheckFileExists = false;
                        saveFileDialog.InitialDirectory = (Directory == "") ? Application.StartupPath + "\\Workspace" : Directory;

                        // When the initial folder is missing, the default Workspace folder is
                        // created before the dialog is shown, just as in OpenDialog.
                        if (System.IO.Directory.Exists(saveFileDialog.InitialDirectory))
                            saveFileDialog.ShowDialog();
                        else
                        {
                            System.IO.Directory.CreateDirectory(Application.StartupPath + "\\Workspace");
                            saveFileDialog.ShowDialog();
                        }
                        Path = saveFileDialog.FileName;
                    }
                    break;
                default:
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        // Unknown or empty filters fall back to "All Files|*.*" with no extension
                        // forced.
                        saveFileDialog.Filter = string.IsNullOrEmpty(filter) ? "All Files|*.*" : filter;
                        saveFileDialog.Title = "Save";
                        saveFileDialog.CheckFileExists = false;
                        saveFileDialog.InitialDirectory = Directory == "" ? Application.StartupPath : Directory;
                        saveFileDialog.ShowDialog();
                        Path = saveFileDialog.FileName;
                    }
                    break;
            }

            return Path;
        }

        /// <summary>
        /// The same number means different things in different components; for example, 1 is a
        /// blank-id error under component 13 and 15 but a role-name error under 16. So both ids are
        /// needed. Tracing (2, 5003) goes to RmLimitsErrCode and returns "Order Price Exceeded
        /// Price Range". A componentId outside 1 to 16 returns "".
        /// </summary>
        public static string DisplayErrorMessageAccordingToCode(int componentId, int errorCode)
        {
            string errorMessage = "";
            switch (componentId)
            {
                case 1:
                    errorMessage = OrderTRansactionErrorCode(errorCode);
                    break;
                case 2:
                    errorMessage = RmLimitsErrCode(errorCode);
                    break;
                case 3:
                    errorMessage = InteractiveAdapterErrCode(errorCode);
                    break;
                case 4:
                    errorMessage = BasedOnExngErrorCode(errorCode);
                    break;
                case 5:
                    errorMessage = ContractManagementErrorCode(errorCode);
                    break;
                case 6:
                    errorMessage = BroadCasterErrorCode(errorCode);
                    break;
                case 7:
                    errorMessage = AdminPositionErrorCode(errorCode);
                    break;
                case 8:
                    errorMessage = CashPositionErrorCode(errorCode);
                    break;
                case 9:
                    errorMessage = DownloadOrdersErrorCode(errorCode);
                    break;
                case 10:
                    errorMessage = DownloadTradesErrorCode(errorCode);
                    break;
                case 11:
                    errorMessage = SqlComponentErrorCode(errorCode);
                    break;
                case 12:
                    errorMessage = ExSegmentErrCode(errorCode);
                    break;
                case 13:
                    errorMessage = UserValidationErrCode(errorCode);
                    break;
                case 14:
                    errorMessage = UserProfileValidationErrCode(errorCode);
                    break;
                case 15:
                    errorMessage = BankDetailsValidationErrCode(errorCode);
                    break;
                case 16:
                    errorMessage = RoleProfileValidationErrCode(errorCode);
                    break;
            }
            return errorMessage;
        }
        
        #region Error Codes
        /// <summary>
        /// Codes are grouped by range: 9xx for client checks, 1001 to 1008 for order fields, 8001
        /// and 8002 for modification, and 8999 for an unhandled exchange. Any other code returns
        /// "".
        /// </summary>
        private static string OrderTRansactionErrorCode(int errorCode)
        {
            var errorMessage = "";
            switch (errorCode)
            {
                //Client validation
                case 901:
                    errorMessage = "Invalid Client Id";
                    break;
                case 902:
                    errorMessage = "Not Permissable On Behalf of User";
                    break;

                //Order Fields Validation
                case 1001:
                    errorMessage = "Invalid Order";
                    break;
                case 1002:
                    errorMessage = "Negative Price";
                    break;
                case 1003:
                    errorMessage = "Negative Qty";
                    break;
                case 1004:
                    errorMessage = "Invalid Token";
                    break;
                case 1005:
                    errorMessage = "Invalid Side";
                    break;
                case 1006:
                    errorMessage = "Invalid User UniqueId";
                    break;
                case 1007:
                    errorMessage = "Invalid Oms UniqueId";
                    break;
                case 1008:
                    errorMessage = "Invalid Symbol";
                    break;

                //Modification
                case 8001:
                    errorMessage = "Order Does Not Exist";
                    break;
                case 8002:
                    errorMessage = "Total Traded Qty Not Match";
                    break;

                //Common
                case 8999:
                    errorMessage = "Exchange Not Handled";
                    break;
            }
            return errorMessage;
        }
        /// <summary>
        /// Covers 5001 to 5016 plus 8999. Code 8999 here reads "Exchange Not Subscribed", which
        /// differs from the 8999 text for component 1.
        /// </summary>
        private static string RmLimitsErrCode(int errorCode)
        {
            var errstr = "";
            switch (errorCode)
            {
                case 5001:
                    errstr = "Order Quantity Exceeded Permissible Level";
                    break;
                case 5002:
                    errstr = "Order Price Exceeded Permissible Level";
                    break;
                case 5003:
                    errstr = "Order Price Exceeded Price Range";
                    break;
                case 5004:
                    errstr = "Order Price Exceeded DPR Range";
                    break;
                case 5005:
                    errstr = "Order Value Exceeded Permissible Value";
                    break;
                case 5006:
                    errstr = "Pending SellOrder Value Exceeded Permissible Value";
                    break;
                case 5007:
                    errstr = "TurnOver Value Exceeded Permissible Value";
                    break;
                case 5008:
                    errstr = "BuyOrder Quantity Exceeded Permissible Level";
                    break;
                case 5009:
                    errstr = "SellOrder Quantity Exceeded Permissible Level";
                    break;
                case 5010:
                    errstr = "Total Order Value Exceeded Permissible Value";
                    break;
                case 5011:
                    errstr = "Pending BuyOrder Value Exceeded Permissible Value";
                    break;
                case 5012:
                    errstr = "BuyOrder Exposure Exceeded Permissible Value";
                    break;
                case 5013:
                    errstr = "SellOrder Exposure Exceeded Permissible Value";
                    break;
                case 5014:
                    errstr = "Span Margin Not Available For Order";
                    break;
                case 5015:
                    errstr = "Client RMS Not Initialized";
                    break;
                case 5016:
                    errstr = "Client Exchange Not Subscribed";
                    break;
                case 8999:
                    errstr = "Exchange Not Subscribed";
                    break;
            }
            return errstr;
        }
        /// <summary>
        /// Codes 10003 and 10004 carry the same texts that component 1 uses for 8002 and 8001, so
        /// the text alone does not show which component reported the error.
        /// </summary>
        private static string InteractiveAdapterErrCode(int errorCode)
        {
            var errstr = "";
            switch (errorCode)
            {
                case 10001:
                    errstr = "Adapter Not In Ready State";
                    break;
                case 10002:
                    errstr = "New Order Id Already Present";
                    break;
                case 10003:
                    errstr = "Total Traded Qty Not Match";
                    break;
                case 10004:
                    errstr = "Order Does Not Exist";
                    break;
            }
            return errstr;
        }
        private static string BasedOnExngErrorCode(int errorCode)
        {
            return null;
        }
        private static string ContractManagementErrorCode(int errorCode)
        {
            return null;
        }
        /// <summary>
        /// Only 5601 and 5602 have texts; any other code returns "".
        /// </summary>
        private static string BroadCasterErrorCode(int errorCode)
        {
            var errstr = "";
            switch (errorCode)
            {
                case 5601:
                    errstr = "Subscribed Instrument Already Added Error";
                    break;
                case 5602:
                    errstr = "UnSubscribe Instrument Not Found Error";
                    break;
            }
            return errstr;
        }
        private static string CashPositionErrorCode(int errorCode)
        {
            return null;
        }
        private static string DownloadOrdersErrorCode(int errorCode)
        {
            return null;
        }
        private static string DownloadTradesErrorCode(int errorCode)
        {
            return null;
        }
        private static string SqlComponentErrorCode(int errorCode)
        {
            return null;
        }

        /// <summary>
        /// The codes are sparse, with gaps between fields (1, 2, 5, 6, 10, 11 and so on), so a gap
        /// code returns "" rather than the nearest message.
        /// </summary>
        private static string BankDetailsValidationErrCode(int errorCode)
        {
            var errstr = "";
            switch (errorCode)
            {
                case 1:
                    errstr = "Client/Dealer Id can't be blank.";
                    break;
                case 2:
                    errstr = "Client/Dealer Id length invalid.";
                    break;
                case 5:
                    errstr = "Account No can't be empty.";
                    break;
                case 6:
                    errstr = "Account No length invalid.";
                    break;
                case 10:
                    errstr = "Branch Name can't be blank.";
                    break;
                case 11:
                    errstr = "Branch Name length invalid.";
                    break;
                case 15:
                    errstr = "Bank Name can't be blank.";
                    break;
                case 16:
                    errstr = "Bank Name length invalid.";
                    break;
                case 20:
                    errstr = "PAN can't be blank.";
                    break;
                case 21:
                    errstr = "PAN invalid.";
                    break;
                case 25:
                    errstr = "City can't be blank.";
                    break;
                case 26:
                    errstr = "City length invalid.";
                    break;
                case 30:
                    errstr = "State can't be blank.";
                    break;
                case 31:
                    errstr = "State length invalid.";
                    break;
                case 40:
                    errstr = "IFSC Code can't be blank.";
                    break;
                case 41:
                    errstr = "IFSC Code length invalid.";
                    break;
                case 45:
                    errstr = "Accounty Type can't be blank.";
                    break;
                case 46:
                    errstr = "Accounty Type length invalid.";
                    break;
            }
            return errstr;
        }
        /// <summary>
        /// Codes 1 to 22 are all mapped, grouped per field as empty, then length, then format where
        /// a field has a format rule.
        /// </summary>
        private static string UserValidationErrCode(int errorCode)
        {
            var errstr = "";
            switch (errorCode)
            {
                case 1:
                    errstr = "Empty Client/Dealer Id.";
                    break;
                case 2:
                    errstr = "Client/Dealer Id length invalid.";
                    break;
                case 3:
                    errstr = "Client/Dealer Name cannot be blank.";
                    break;
                case 4:
                    errstr = "Client/Dealer Name length invalid.";
                    break;
                case 5:
                    errstr = "Space required in Client/Dealer Name.";
                    break;
                case 6:
                    errstr = "Numeric not allowed in User Name.";
                    break;
                case 7:
                    errstr = "Empty Broker Id.";
                    break;
                case 8:
                    errstr = "Broker Id length invalid.";
                    break;
                case 9:
                    errstr = "Only numeric characters allowed for Broker Id.";
                    break;
                case 10:
                    errstr = "Login Password can't be empty.";
                    break;
                case 11:
                    errstr = "Login Password: entered length is invalid.";
                    break;
                case 12:
                    errstr = "Alpha Numeric format allowed for Login Password.";
                    break;
                case 13:
                    errstr = "Transaction Password can't be empty.";
                    break;
                case 14:
                    errstr = "Transaction Password: entered length is invalid.";
                    break;
                case 15:
                    errstr = "Alpha Numeric format allowed for Transaction Password.";
                    break;
                case 16:
                    errstr = "Invalid 2FA Type.";
                    break;
                case 17:
                    errstr = "Assigned Role can't be empty.";
                    break;
                case 18:
                    errstr = "Invalid Role length.";
                    break;
                case 19:
                    errstr = "Empty User Type.";
                    break;
                case 20:
                    errstr = "Invalid User Type.";
                    break;
                case 21:
                    errstr = "Branch can't be empty.";
                    break;
                case 22:
                    errstr = "Branch Length: entered length is invalid.";
                    break;
            }
            return errstr;
        }
        /// <summary>
        /// Only the listed codes 7 to 12, 15, 20, 25 and 26 produce text; every other code returns
        /// "".
        /// </summary>
        private static string UserProfileValidationErrCode(int errCode)
        {
            var errstr = "";
            switch (errCode)
            {
                case 7:
                    errstr = "Invalid DOB Format.";
                    break;
                case 8:
                    errstr = "DOB can't be empty.";
                    break;
                case 9:
                    errstr = "email id can't be empty.";
                    break;
                case 10:
                    errstr = "email id format invalid.";
                    break;
                case 11:
                    errstr = "Phone number can't be empty.";
                    break;
                case 12:
                    errstr = "Phone number invalid.";
                    break;
                case 15:
                    errstr = "Permanent address can't be empty.";
                    break;
                case 20:
                    errstr = "Permanent address length invalid.";
                    break;
                case 25:
                    errstr = "Office address can't be empty.";
                    break;
                case 26:
                    errstr = "Office address entered is invalid.";
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 16:
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
            }
            return errstr;
        }
        /// <summary>
        /// Codes 1 to 5 cover role name and role type checks; anything else returns "".
        /// </summary>
        private static string RoleProfileValidationErrCode(int errorCode)
        {
            var errstr = "";
            switch (errorCode)
            {
                case 1:
                    errstr = "Role Name can't be empty.";
                    break;
                case 2:
                    errstr = "Role Name length invalid.";
                    break;
                case 3:
                    errstr = "Role Type can't be empty.";
                    break;
                case 4:
                    errstr = "Role Type length invalid.";
                    break;
                case 5:
                    errstr = "Role Type invalid.";
                    break;
            }
            return errstr;
        }
        private static string AdminPositionErrorCode(int errorCode)
        {
            return null;
        }
        private static string ExSegmentErrCode(int errorCode)
        {
            return null;
        }
        #endregion

        
        /// <summary>
        /// Appends one line to "&lt;startup folder&gt;\&lt;fileName&gt;.log", creating the file on
        /// first use. Every exception is swallowed, so logging never interrupts the caller, and a
        /// failed write leaves no trace.
        /// </summary>
        public static void LogFile(string item, string fileName)
        {
            try
            {
                
                // File.Create returns an open stream. Disposing it at once releases the handle so
                // that AppendText on the next line can open the same file.
                if (!File.Exists(Application.StartupPath + @"\" + fileName + ".log")) File.Create(Application.StartupPath + @"\" + fileName + ".log").Dispose();
                // The writer is closed right after one line, so each call opens and releases the
                // file. No handle is held between calls.
                StreamWriter logW = File.AppendText(Application.StartupPath + @"\" + fileName + ".log");
                logW.WriteLine(item);
                logW.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the app name and branding for the given broker, then merges that broker's
        /// settings.txt into SettingsDictionary. A null brokerName throws NullReferenceException at
        /// ToUpper before anything changes.
        /// </summary>
        public static void SetClientVariables(string brokerName)
        {
			BrokerName = brokerName.ToUpper();
            // The match is case-insensitive because the name is lowercased. The named cases still
            // build their folder paths from brokerName as passed, while the default case
            // lowercases it.
            switch (brokerName.ToLower())
            {
                case "bralavel":
                    AppName = "Cash";
                    // Path.Combine with a single argument returns that argument unchanged, so the
                    // path is "<assembly folder>\Brokers\<brokerName>\app.ico". IconPath changes
                    // only if that file exists.
                    FileInfo fileInfo = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico");
                    if (fileInfo.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico";
                    FileInfo info = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif");
                    if (info.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif";
                    // LoadSpecificSettings looks under Application.StartupPath, not the assembly
                    // folder used for the icon and splash. The two can differ if the assembly is
                    // loaded from elsewhere.
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
                case "lordavel":
                    AppName = "FinTrader Dealer";
                    FileInfo fileInfo1 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico");
                    if (fileInfo1.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico";
                    FileInfo info1 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif");
                    if (info1.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif";
                    updateDate = "09/09/2020";
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
                case "adroit":
                    AppName = "TradeWhiz";
                    FileInfo fileInfo2 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico");
                    if (fileInfo2.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico";
                    FileInfo info2 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif");
                    if (info2.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif";
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
                case "galrara":
                    AppName = "STAR";
                    FileInfo fileInfo3 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico");
                    if (fileInfo3.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico";
                    FileInfo info3 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif");
                    if (info3.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif";
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
                case "dravatro":
                    AppName = "Mudra";
                    FileInfo fileInfo4 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico");
                    if (fileInfo4.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico";
                    FileInfo info4 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif");
                    if (info4.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif";
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
                case "gartabex":
                    AppName = "wings";
                    FileInfo fileInfo5 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico");
                    if (fileInfo5.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\app.ico";
                    FileInfo info5 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif");
                    if (info5.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName + @"\splash_screen.gif";
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
                // Any unknown broker name gets the default app name, but still looks for branding
                // and settings in its own lowercased folder.
                default:
                    AppName = "KleverTrade";
                    FileInfo fileInfo6 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName.ToLower() + @"\app.ico");
                    if (fileInfo6.Exists) IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName.ToLower() + @"\app.ico";
                    FileInfo info6 = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName.ToLower() + @"\splash_screen.gif");
                    if (info6.Exists) Splash = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)) + @"\Brokers\" + brokerName.ToLower() + @"\splash_screen.gif";
                    LoadSpecificSettings(brokerName.ToLower());
                    break;
            }

        }

        /// <summary>
        /// Pass message as true when the user asks for the check explicitly. Then the "latest" and
        /// failure messages are shown and type-2 updates are offered. With false, the check is
        /// silent unless an update of type 0 or 1 is found.
        /// </summary>
        public static void UpdateApp(bool message = false)
        {
            try
            {
                // CheckUpdateIsavailable throws on network, parse or missing-setting errors. Those
                // exceptions land in the catch below, which is why a failed check looks like "no
                // update" to the user.
                if (CheckUpdateIsavailable())
                {
                    // Type 2 is offered only on an explicit check; an automatic check returns
                    // without showing anything.
                    if (_updatetype == 2 && !message)
                        return;
                    // The Updater form gets the link read by CheckUpdateIsavailable and is
                    // disposed when the using block ends.
                    using (Updater pleaseUpdater = new Updater(_updateLink))
                    {
                        // Types 0 and 2 show an optional prompt whose decline button reads
                        // "Later". Type 1 is labelled critical, and its decline button names
                        // exiting the app. Any other type shows the form's own default texts.
                        if (_updatetype == 0 || _updatetype == 2)
                        {
                            pleaseUpdater.PiupdaterText1.Text = "New Update is available.";
                            pleaseUpdater.PiupdaterText2.Text = "Do You want to download?";
                            pleaseUpdater.piupdaterNo.Text = "Later";
                        }
                        else if (_updatetype == 1)
                        {
                            pleaseUpdater.PiupdaterText1.Text = "Critical Update is available.";
                            pleaseUpdater.piupdaterNo.Text = "Exit " + AppName;
                        }
                        pleaseUpdater.StartPosition = FormStartPosition.CenterScreen;
                        // TopMost and a centered position keep the prompt visible over the main
                        // window while ShowDialog blocks.
                        pleaseUpdater.TopMost = true;
                        pleaseUpdater.ShowDialog();

                    }
                }
                else
                {
                    // Only an explicit check reports that no update was found.
                    if(message)
                        MessageBox.Show("This version of " + AppName + " is latest,no new update is available!", AppName);
                }
            }
            catch (Exception)
            {
                // On an explicit check, every failure is reported as no update available; the
                // exception itself is dropped.
                if(message)
                    MessageBox.Show("No " + AppName + " Update is available, please try later!", AppName);
            }
        }

        /// <summary>
        /// Set only when CheckUpdateIsavailable finds a newer build, so after a negative check it
        /// keeps whatever value an earlier check left.
        /// </summary>
        private static int _updatetype;
        /// <summary>
        /// Overwritten on every successful download, whether or not an update is found.
        /// </summary>
        private static string _updateLink;

        /// <summary>
        /// Compares a release date in "ddMMyyyy" form, not a version number. The local date is the
        /// part after '-' in the built-in string, unless settings supply "update_date". The server
        /// file must hold at least three whitespace-separated tokens: "version-date", the download
        /// link and the update type.
        /// </summary>
        private static bool CheckUpdateIsavailable()
        {
            
            string applicationVersion = "1.0.0.0" + "-" + "17062020";
            // Splitting on '-' gives two parts, and index 1 is the date used as the local date by
            // default.
            string[] versionRealized = applicationVersion.Split(Convert.ToChar("-"));
            // A missing "update_server" key throws KeyNotFoundException here, so
            // SetClientVariables must have loaded settings before this runs.
            string url = "http://" + SettingsDictionary["update_server"] + "/zion/" + BrokerName.ToLower() + "/updatedealer.txt";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 5000; //set the timeout to 5 seconds to keep the user from waiting too long for the page to load
            WebResponse response = request.GetResponse();
            StreamReader sr = new StreamReader(response.GetResponseStream());
            // Split() with no arguments splits on any whitespace, so spaces and line breaks both
            // separate the tokens. A response with fewer than three tokens throws
            // IndexOutOfRangeException on the lines below.
            string[] allConntent = sr.ReadToEnd().Split();
            string[] newestversion = allConntent[0].Split(Convert.ToChar("-"));
            _updateLink = allConntent[1];
            string crvt = versionRealized[1];
            // A settings value for "update_date" replaces the built-in date. It must also be
            // exactly eight digits in ddMMyyyy form, or ParseExact throws.
            if (SettingsDictionary.ContainsKey("update_date"))
                crvt = SettingsDictionary["update_date"];
            DateTime updateNewVersion = DateTime.ParseExact(crvt, "ddMMyyyy", CultureInfo.InvariantCulture);//assgining update date
            DateTime s1 = DateTime.ParseExact(newestversion[1], "ddMMyyyy", CultureInfo.InvariantCulture);
            // Only a strictly newer server date counts. Equal dates return false, while a server
            // date one day after the local date returns true.
            if (updateNewVersion < s1)
            {
                // The third token must be a numeric string that fits in Int16, or Convert throws
                // and UpdateApp treats the check as failed.
                _updatetype = Convert.ToInt16(allConntent[2]);
                return true;

            }
            else return false;
        }

        /// <summary>
        /// Merges "key=value" lines from the broker's settings.txt into the shared
        /// SettingsDictionary and returns that same dictionary object, not a copy. Later changes to
        /// the result therefore change the global settings.
        /// </summary>
        public static Dictionary<string, string> LoadSpecificSettings(string brokerName)
        {
            string line;
            StreamReader reader = null;
            try
            {
                // The file is read as ISO-8859-1, so non-ASCII bytes map one to one to characters
                // instead of being decoded as UTF-8. If the file is missing or cannot be opened,
                // the error is swallowed and the dictionary comes back unchanged.
                reader = new StreamReader(Application.StartupPath + @"\Brokers\" + brokerName + @"\settings.txt",
                    System.Text.Encoding.GetEncoding("iso-8859-1"));
            }
            catch (Exception)
            {
            }

            if (reader != null)
            {
                while ((line = reader.ReadLine()) != null)
                {
                    // Blank lines are skipped, but a line of only spaces passes this test and is
                    // dropped by the key checks below.
                    if (line == "") continue;

                    // Only the text between the first and second '=' becomes the value, so "a=b=c"
                    // stores "b" under "a".
                    var det = line.Split('=');
                    // A line without '=' splits into a single part and is ignored.
                    if (det.Length < 2) continue;
                    // The first occurrence of a key wins. A later duplicate in the file, or a key
                    // already added by an earlier call, is left unchanged rather than overwritten.
                    if (!SettingsDictionary.ContainsKey(det[0].Trim()))
                    {
                        if (det[0] == null || det[0].Trim() == "")
                            continue;
                        var key1 = det[0].Trim();
                        // Both key and value are trimmed, so "update_server = host" stores "host"
                        // under "update_server".
                        SettingsDictionary.Add(key1, det[1].Trim());

                    }
                }
            }

            return SettingsDictionary;
        }
    }
}
