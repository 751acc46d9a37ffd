using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    /// <summary>
    /// A market watch board: contracts chosen with the contract search are listed with live prices
    /// (Main routes every tick to UpdateGrid), the selected row can be bought, sold or shown in the
    /// snap quote window, and order status messages appear in the output window below the grid.
    /// The "Default MW" board is the shared instance from GetInstance; named and predefined boards
    /// are built with the constructor.
    /// </summary>
    public class MarketWatch : UserControl
    {
        private static MarketWatch _instance;
        private readonly Main _main;
        // Rows by "EXCH_TOKEN", so a tick finds its row without scanning the grid.
        private readonly Dictionary<string, DataGridViewRow> _rows = new Dictionary<string, DataGridViewRow>();
        private readonly Dictionary<string, MarketDepth> _depths = new Dictionary<string, MarketDepth>();
        private bool _orderUpdatesSubscribed;

        public ContractSearch contractSearch1;
        public DataGridView marketWatchDataGridView;
        public M4.OutputWindow.OutputWindow OutputWindow1;
        internal frmSnapQuote _snapQuote;
        private Button btnAdd, btnBuy, btnSell, btnSnapQuote;
        private ContextMenuStrip ctmMarketWatch;

        public static MarketWatch GetInstance(Main main)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new MarketWatch(main);
            return _instance;
        }

        public MarketWatch(Main main)
        {
            _main = main;
            InitializeComponent();
            marketWatchDataGridView.DoubleBuffered(true);
        }

        private void InitializeComponent()
        {
            contractSearch1 = new ContractSearch { Location = new Point(3, 3) };
            btnAdd = new Button { Text = "Add", Width = 60 };
            btnBuy = new Button { Text = "Buy (F1)", Width = 75, BackColor = Color.RoyalBlue, ForeColor = Color.White };
            btnSell = new Button { Text = "Sell (F2)", Width = 75, BackColor = Color.Tomato, ForeColor = Color.White };
            btnSnapQuote = new Button { Text = "Snap Quote (F6)", Width = 110 };
            // One wrapping row: the buttons move under the contract search when the board is narrow.
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            top.Controls.AddRange(new Control[] { contractSearch1, btnAdd, btnBuy, btnSell, btnSnapQuote });

            marketWatchDataGridView = new DataGridView
            {
                Name = "marketWatchDataGridView", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true, ReadOnly = true, RowHeadersVisible = false, MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None
            };
            // Columns are named after Global.MWcolumnList so the workspace code finds them by name.
            foreach (var name in Global.MWcolumnList)
            {
                var column = new DataGridViewTextBoxColumn { Name = name, HeaderText = name, Width = 80, SortMode = DataGridViewColumnSortMode.NotSortable };
                column.Visible = !(name == "Key" || name == "ExchangeEnum" || name == "Token" || name == "IsinCode" || name == "MarketType" || name == "StrikePrice" || name == "LastTradeDate" || name == "OpenInterestChange");
                marketWatchDataGridView.Columns.Add(column);
            }
            marketWatchDataGridView.Columns["TradingSymbol"].Width = 160;

            ctmMarketWatch = new ContextMenuStrip();
            ctmMarketWatch.Items.Add("Buy", null, (s, e) => PlaceOrder("BUY"));
            ctmMarketWatch.Items.Add("Sell", null, (s, e) => PlaceOrder("SELL"));
            ctmMarketWatch.Items.Add("Snap Quote", null, (s, e) => ShowSnapquote(GetSelectedContract()));
            ctmMarketWatch.Items.Add("Delete", null, (s, e) => RemoveSelectedRow());
            ctmMarketWatch.Items.Add("Export to CSV", null, (s, e) => marketWatchDataGridView.SaveToCSV());
            marketWatchDataGridView.ContextMenuStrip = ctmMarketWatch;

            OutputWindow1 = new M4.OutputWindow.OutputWindow { Dock = DockStyle.Bottom, Height = 120 };
            var splitter = new Splitter { Dock = DockStyle.Bottom };

            btnAdd.Click += (s, e) => AddContractToDatagrid(MarketDepth.MarketData, contractSearch1.Contract);
            btnBuy.Click += (s, e) => PlaceOrder("BUY");
            btnSell.Click += (s, e) => PlaceOrder("SELL");
            btnSnapQuote.Click += (s, e) => ShowSnapquote(GetSelectedContract());
            marketWatchDataGridView.KeyDown += marketWatchDataGridView_KeyDown;
            marketWatchDataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) ShowSnapquote(GetSelectedContract()); };

            Controls.Add(marketWatchDataGridView);
            Controls.Add(splitter);
            Controls.Add(OutputWindow1);
            Controls.Add(top);
            Size = new Size(1000, 500);
        }

        private void marketWatchDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete: RemoveSelectedRow(); break;
                case Keys.F1: case Keys.Add: PlaceOrder("BUY"); break;
                case Keys.F2: case Keys.Subtract: PlaceOrder("SELL"); break;
                case Keys.F6: ShowSnapquote(GetSelectedContract()); break;
                default: return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The contract of the selected row, or null when no contract row is selected. Main's
        /// Buy/Sell menu handlers use it.
        /// </summary>
        public NewContract GetSelectedContract()
        {
            return marketWatchDataGridView.CurrentRow?.Tag as NewContract;
        }

        private void PlaceOrder(string side)
        {
            // Main's Buy/Sell commands open the order window for the selected row, as OrderForm's F1/F2 do.
            if (GetSelectedContract() != null) (side == "BUY" ? _main.BuyOrderMenuItem : _main.SellorderMenuItem).PerformClick();
        }

        internal static string KeyOf(NewContract contract)
        {
            return contract.Exchange + "_" + contract.Token1;
        }

        /// <summary>
        /// Adds a row for the contract and subscribes its price feed. A contract already on the
        /// board is only selected.
        /// </summary>
        public void AddContractToDatagrid(MarketDepth depth, NewContract contract)
        {
            if (contract == null) return;
            string key = KeyOf(contract);
            if (_rows.ContainsKey(key))
            {
                marketWatchDataGridView.CurrentCell = _rows[key].Cells["TradingSymbol"];
                return;
            }
            int index = marketWatchDataGridView.Rows.Add();
            DataGridViewRow row = marketWatchDataGridView.Rows[index];
            row.Tag = contract;
            row.Cells["SerialNo"].Value = index + 1;
            row.Cells["Exchange"].Value = contract.Exchange.ToString();
            row.Cells["TradingSymbol"].Value = contract.TrdSymbol;
            row.Cells["Key"].Value = key;
            row.Cells["Symbol"].Value = contract.Symbol;
            row.Cells["Instrument"].Value = contract.InstName;
            row.Cells["Expiry"].Value = contract.expiry_string;
            row.Cells["OptionType"].Value = contract.OptionTp;
            if (contract.InstName != null && contract.InstName.Contains("OPT"))
            {
                row.Cells["Strike"].Value = contract.Exchange == Exchange.MCX ? contract.Strike : ToPrice(contract.Strike, contract);
                row.Cells["StrikePrice"].Value = contract.Strike;
            }
            row.Cells["IsinCode"].Value = contract.Isin;
            row.Cells["ExchangeEnum"].Value = (int)contract.Exchange;
            row.Cells["Token"].Value = contract.Token1;
            row.Cells["MarketType"].Value = contract.MarketType;
            row.Cells["LotQty"].Value = contract.LotSize;
            row.Cells["LastTradeDate"].Value = contract.last_trading_date;
            _rows.Add(key, row);
            _depths[key] = depth;

            SubscribeFeed(_main, contract, depth);
            // The last stored quote fills the row at once instead of waiting for the next tick.
            if (_main.DataFeed != null && _main.DataFeed.PriceUpdates.ContainsKey(key))
                UpdateRow(row, _main.DataFeed.PriceUpdates[key], contract);
        }

        /// <summary>
        /// Counts the instrument in Main.SubscribeInstrumentDictionary and subscribes the feed only
        /// for the first user, so views sharing a contract share one subscription.
        /// </summary>
        internal static void SubscribeFeed(Main main, NewContract contract, MarketDepth depth)
        {
            string key = KeyOf(contract);
            if (!main.SubscribeInstrumentDictionary.ContainsKey(key))
                main.SubscribeInstrumentDictionary[key] = new Dictionary<MarketDepth, int>();
            var counts = main.SubscribeInstrumentDictionary[key];
            bool first = counts.Values.Sum() == 0;
            counts[depth] = (counts.ContainsKey(depth) ? counts[depth] : 0) + 1;
            if (first) main.SubscribeScripFeed(contract.Exchange, contract.Token1);
        }

        /// <summary>
        /// Takes one count off and unsubscribes the feed when no view uses the instrument.
        /// </summary>
        internal static void UnSubscribeFeed(Main main, NewContract contract, MarketDepth depth)
        {
            string key = KeyOf(contract);
            if (!main.SubscribeInstrumentDictionary.ContainsKey(key)) return;
            var counts = main.SubscribeInstrumentDictionary[key];
            if (counts.ContainsKey(depth) && counts[depth] > 0) counts[depth]--;
            if (counts.Values.Sum() > 0) return;
            main.SubscribeInstrumentDictionary.Remove(key);
            main.UnSubscribeScripFeed(contract.Exchange, contract.Token1);
        }

        private void UnSubscribe(string key, NewContract contract)
        {
            MarketDepth depth = _depths.ContainsKey(key) ? _depths[key] : MarketDepth.MarketData;
            _depths.Remove(key);
            UnSubscribeFeed(_main, contract, depth);
        }

        private void RemoveSelectedRow()
        {
            var row = marketWatchDataGridView.CurrentRow;
            if (row == null) return;
            if (row.Tag is NewContract contract)
            {
                string key = KeyOf(contract);
                _rows.Remove(key);
                UnSubscribe(key, contract);
            }
            marketWatchDataGridView.Rows.Remove(row);
            for (int i = 0; i < marketWatchDataGridView.Rows.Count; i++)
                marketWatchDataGridView.Rows[i].Cells["SerialNo"].Value = i + 1;
        }

        /// <summary>
        /// Loads "EXCH_TOKEN" entries (the workspace format); "space_N" entries become blank
        /// separator rows. Entries whose contract is not loaded are skipped.
        /// </summary>
        public void LoadSymbols(List<string> symbols, MarketWatch marketWatch)
        {
            var board = marketWatch ?? this;
            foreach (var symbol in symbols)
            {
                var parts = symbol.Split('_');
                if (parts.Length != 2) continue;
                if (parts[0] == "space")
                {
                    int index = board.marketWatchDataGridView.Rows.Add();
                    board.marketWatchDataGridView.Rows[index].Cells["Token"].Value = "space";
                    continue;
                }
                Exchange exchange;
                int token;
                if (!Enum.TryParse(parts[0], out exchange) || !int.TryParse(parts[1], out token)) continue;
                if (_main.ContractDictionary.ContainsKey(exchange) && _main.ContractDictionary[exchange].ContainsKey(token))
                    board.AddContractToDatagrid(MarketDepth.MarketData, _main.ContractDictionary[exchange][token]);
            }
        }

        /// <summary>
        /// Loads an index basket: each entry is a trading symbol of the exchange, or a bare symbol
        /// whose equity (or first) contract is taken.
        /// </summary>
        public void LoadPredefineMwSymbols(List<string> symbols, string exchange)
        {
            Exchange exch;
            if (!Enum.TryParse(exchange, out exch) || !_main.ContractDictionary.ContainsKey(exch)) return;
            foreach (var symbol in symbols)
            {
                NewContract contract = _main.ReturnContractWithTradingSymbol(exchange, symbol);
                if (contract == null)
                {
                    var matches = _main.ContractDictionary[exch].Values.Where(c => c.Symbol == symbol).ToList();
                    contract = matches.FirstOrDefault(c => c.Series == "EQ") ?? matches.FirstOrDefault();
                }
                AddContractToDatagrid(MarketDepth.MarketData, contract);
            }
        }

        /// <summary>
        /// Called for every tick on every board; only rows of this board are touched.
        /// </summary>
        public void UpdateGrid(MarketData marketData, NewContract contract)
        {
            if (contract == null || !_rows.ContainsKey(KeyOf(contract)) || IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                DataGridViewRow row;
                if (_rows.TryGetValue(KeyOf(contract), out row)) UpdateRow(row, marketData, contract);
            }));
        }

        private void UpdateRow(DataGridViewRow row, MarketData data, NewContract contract)
        {
            double ltp = ToPrice(data.LastTradePrice, contract);
            double close = ToPrice(data.ClosePrice, contract);
            var ltpCell = row.Cells["LastTradePrice"];
            double previous;
            if (ltpCell.Value != null && double.TryParse(ltpCell.Value.ToString(), out previous) && previous != ltp)
                ltpCell.Style.ForeColor = ltp > previous ? Global.MwupPrice : Global.MwdownPrice;
            string format = contract.Precision == 4 ? "0.0000" : "0.00";
            ltpCell.Value = ltp.ToString(format);
            row.Cells["BidQty"].Value = data.BidQty;
            row.Cells["BidPrice"].Value = ToPrice(data.BidPrice, contract).ToString(format);
            row.Cells["AskPrice"].Value = ToPrice(data.AskPrice, contract).ToString(format);
            row.Cells["AskQty"].Value = data.AskQty;
            row.Cells["ChangePercentage"].Value = close > 0 ? ((ltp - close) * 100 / close).ToString("0.00") : "";
            row.Cells["ChangePercentage"].Style.ForeColor = ltp >= close ? Global.MwupPrice : Global.MwdownPrice;
            row.Cells["LastTradeQuantity"].Value = data.LastTradeQuantity;
            row.Cells["Volume"].Value = data.TradeVolume;
            row.Cells["TotalSellQuantity"].Value = data.TotalSellQty;
            row.Cells["TotalBuyQuantity"].Value = data.TotalBuyQty;
            row.Cells["Open"].Value = ToPrice(data.OpenPrice, contract).ToString(format);
            row.Cells["High"].Value = ToPrice(data.HighPrice, contract).ToString(format);
            row.Cells["Low"].Value = ToPrice(data.LowPrice, contract).ToString(format);
            row.Cells["PreviousClose"].Value = close.ToString(format);
            row.Cells["OpenInterest"].Value = data.CurrentOpenInterest;
            row.Cells["OpenInterestChange"].Value = data.ChangeOpenInterest;
            row.Cells["AverageTradePrice"].Value = ToPrice(data.AvgTradePrice, contract).ToString(format);
            row.Cells["YearlyHigh"].Value = ToPrice(data.YearlyHigh, contract).ToString(format);
            row.Cells["YearlyLow"].Value = ToPrice(data.YearlyLow, contract).ToString(format);
            row.Cells["HighCircuitPrice"].Value = ToPrice(data.HighDpr, contract).ToString(format);
            row.Cells["LowCircuitPrice"].Value = ToPrice(data.LowDpr, contract).ToString(format);
            if (Convert.ToInt64(data.LastTradeTime) > 0)
                row.Cells["LastTradeTime"].Value = Global.UnixTime.AddSeconds(Convert.ToDouble(data.LastTradeTime)).ToLocalTime().ToString("HH:mm:ss");
            row.Cells["LastUpdateTime"].Value = DateTime.Now.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Feed prices are integers scaled by the multiplier and 10^precision; for example 123450
        /// with multiplier 1 and precision 2 is 1234.50.
        /// </summary>
        internal static double ToPrice(double raw, NewContract contract)
        {
            return raw / (Math.Max(1, contract.Multiplier) * Math.Pow(10, contract.Precision));
        }

        public void UpdateGridColorMarketWatch(string style)
        {
            marketWatchDataGridView.UpdateGridColors(style);
        }

        /// <summary>
        /// Applies the font from the user settings (font, style, size) to the given board's grid.
        /// </summary>
        public void ChangeFontSizeStyleSetting(MarketWatch marketWatch)
        {
            var fontSettings = _main.AppSettings?.FontSettings;
            if (marketWatch == null || fontSettings == null || string.IsNullOrEmpty(fontSettings.Font)) return;
            float size;
            if (!float.TryParse(fontSettings.Size, out size) || size <= 0) size = 9f;
            marketWatch.marketWatchDataGridView.DefaultCellStyle.Font = new Font(fontSettings.Font, size, fontSettings.FontStyle);
        }

        /// <summary>
        /// Order status messages from the ticker are shown in the output window. Subscribing twice
        /// has no effect.
        /// </summary>
        public void SubscribeTradeAndOrderUpdates()
        {
            if (_orderUpdatesSubscribed) return;
            _main._octopusInstance.MarketDataSource.OrderUpdateEvent += MarketDataSource_OrderUpdateEvent;
            _orderUpdatesSubscribed = true;
        }

        private void MarketDataSource_OrderUpdateEvent(OrderUpdate order)
        {
            string status = order.OrderStatus ?? "";
            Color color = status.IndexOf("REJECT", StringComparison.OrdinalIgnoreCase) >= 0 ? Color.Red
                : status.IndexOf("COMPLETE", StringComparison.OrdinalIgnoreCase) >= 0 ? Color.Green : Color.Black;
            var icon = color == Color.Red ? M4.OutputWindow.OutputIcon.Error : M4.OutputWindow.OutputIcon.Info;
            string message = $"[{order.Exchange,-6}] [{status}] {order.OrderSide} {order.Quantity} {order.TradingSymbol} @ {order.Price} client {order.ClientId}"
                             + (string.IsNullOrEmpty(order.RejectionReason) ? "" : " : " + order.RejectionReason);
            OutputWindow1.DisplayOrdStsMessage(message, icon, order.OmsOrderId, DateTime.Now.ToLongTimeString(), color);
        }

        /// <summary>
        /// Opens the snap quote (market depth) window for the contract.
        /// </summary>
        public void ShowSnapquote(NewContract contract)
        {
            if (_snapQuote == null || _snapQuote.IsDisposed)
                _snapQuote = new frmSnapQuote(_main);
            _snapQuote.ShowContract(contract);
        }

        /// <summary>
        /// Keeps the snap quote window's place for the session and closes it.
        /// </summary>
        public void SaveDefault()
        {
            marketWatchDataGridView.EndEdit();
            if (_snapQuote != null && !_snapQuote.IsDisposed)
            {
                _main.XLocationDepth = _snapQuote.Location.X;
                _main.YLocationDepth = _snapQuote.Location.Y;
            }
        }

        /// <summary>
        /// Unsubscribes the price feed of every row, the snap quote and the order messages.
        /// </summary>
        public void StopData()
        {
            foreach (var row in _rows.Values.ToList())
                UnSubscribe(KeyOf((NewContract)row.Tag), (NewContract)row.Tag);
            _rows.Clear();
            if (_snapQuote != null && !_snapQuote.IsDisposed) _snapQuote.StopData();
            if (_orderUpdatesSubscribed)
                _main._octopusInstance.MarketDataSource.OrderUpdateEvent -= MarketDataSource_OrderUpdateEvent;
            _orderUpdatesSubscribed = false;
        }
    }
}
