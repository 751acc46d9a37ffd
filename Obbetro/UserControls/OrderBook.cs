/*
 * Shows an order book as two grids, pending above and completed below, loaded in the background
 * through _main._httpCalls and kept current by order updates from the market data source. Fetch
 * pulls both books for the chosen client, merges them newest first by entry time, and hands each
 * order to ShowOrder. ShowOrder picks the grid from the order's status and tags each row with its
 * OrderUpdate, so later updates, modify, cancel and history can find it. Live updates are
 * marshalled to the UI thread with BeginInvoke, and the symbol filter is reapplied after every
 * load or update. One instance is kept at a time, and Dispose removes the event subscription.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Order book: pending orders above, completed (complete, cancelled, rejected) below. Fetched
    /// through primeAPI (one client's book, or every descendant's for dealers and admins), kept
    /// current by the ticker's order updates. Pending orders can be modified (OrderForm), cancelled
    /// and their history shown.
    /// </summary>
    public class OrderBook : UserControl
    {
        /// <summary>
        /// The single instance GetInstance hands out; it is replaced once disposed.
        /// </summary>
        private static OrderBook _instance;
        private readonly Main _main;
        public DataGridView PendingDataGridView, CompletedDataGridView;
        private Label lblPending, lblCompleted;
        private ComboBox cboClient;
        private TextBox txtFilter;
        private Button btnFetch, btnModify, btnCancel, btnHistory;
        // The grid last entered; the toolbar buttons take the focus when clicked.
        private DataGridView _activeGrid;

        /// <summary>
        /// If a live instance already exists, it is returned and the arguments of this call are
        /// ignored.
        /// </summary>
        public static OrderBook GetInstance(Main main, MarketWatch marketWatch, PhoenixChannels phoenixChannels)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new OrderBook(main, marketWatch, phoenixChannels);
            return _instance;
        }

        private OrderBook(Main main, MarketWatch marketWatch, PhoenixChannels phoenixChannels)
        {
            _main = main;
            InitializeComponent();
            FillClients(cboClient, _main);
            // An event keeps a reference to its subscriber, so Dispose removes this handler to
            // avoid the source holding a disposed control.
            _main._octopusInstance.MarketDataSource.OrderUpdateEvent += MarketDataSource_OrderUpdateEvent;
            // The first fetch waits for Load so the window handle exists when Fetch calls
            // BeginInvoke.
            Load += (s, e) => Fetch();
        }

        /// <summary>
        /// Each label is added after its grid and the toolbar after the split, so docking puts the
        /// label or toolbar on the top edge and the fill control takes the rest. Column 3 in the
        /// filter calls is TradingSymbol in OrderValues order. The Enter handlers record the active
        /// grid because clicking a toolbar button moves focus away. In the pending grid Delete
        /// cancels and Enter modifies; other keys stay unhandled.
        /// </summary>
        private void InitializeComponent()
        {
            Name = "OrderBook";
            cboClient = new ComboBox { Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            txtFilter = new TextBox { Width = 140 };
            btnFetch = new Button { Text = "Fetch" };
            btnModify = new Button { Text = "Modify" };
            btnCancel = new Button { Text = "Cancel Order", Width = 90 };
            btnHistory = new Button { Text = "History" };
            var btnExport = new Button { Text = "Export CSV", Width = 90 };
            var top = NewToolbar(new Label { Text = "Client", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, cboClient,
                new Label { Text = "Symbol", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, txtFilter, btnFetch, btnModify, btnCancel, btnHistory, btnExport);

            PendingDataGridView = NewGrid("PendingDataGridView", Global.PendingOrderBookColmList);
            CompletedDataGridView = NewGrid("CompletedDataGridView", Global.CompltOrderBookColmList);
            lblPending = new Label { Text = "Pending Orders", Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            lblCompleted = new Label { Text = "Completed Orders", Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(PendingDataGridView);
            split.Panel1.Controls.Add(lblPending);
            split.Panel2.Controls.Add(CompletedDataGridView);
            split.Panel2.Controls.Add(lblCompleted);
            Controls.Add(split);
            Controls.Add(top);
            Size = new Size(1000, 500);

            btnFetch.Click += (s, e) => Fetch();
            btnModify.Click += (s, e) => ModifySelected();
            btnCancel.Click += (s, e) => CancelSelected();
            btnHistory.Click += (s, e) => ShowHistory();
            btnExport.Click += (s, e) => (_activeGrid ?? PendingDataGridView).SaveToCSV();
            PendingDataGridView.Enter += (s, e) => _activeGrid = PendingDataGridView;
            CompletedDataGridView.Enter += (s, e) => _activeGrid = CompletedDataGridView;
            txtFilter.TextChanged += (s, e) => { ApplyFilter(PendingDataGridView, 3, txtFilter.Text); ApplyFilter(CompletedDataGridView, 3, txtFilter.Text); };
            PendingDataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) ModifySelected(); };
            PendingDataGridView.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete) CancelSelected();
                else if (e.KeyCode == Keys.Enter) ModifySelected();
                else return;
                e.Handled = true;
            };
        }

        internal static FlowLayoutPanel NewToolbar(params Control[] controls)
        {
            // Controls do not wrap onto a second row that the fixed 32-pixel height would hide.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, WrapContents = false };
            panel.Controls.AddRange(controls);
            return panel;
        }

        internal static DataGridView NewGrid(string name, IEnumerable<string> columns)
        {
            var grid = new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            foreach (var column in columns)
                grid.Columns.Add(column, column);
            grid.DoubleBuffered(true);
            return grid;
        }

        /// <summary>
        /// Fills the client filter: a client sees only itself; others get "All" and their mapped
        /// clients.
        /// </summary>
        internal static void FillClients(ComboBox cboClient, Main main)
        {
            // A client sees only its own login id, so "All" is never offered to it.
            if (main.UserDetails.UserType == UserType.CLIENT.ToString())
                cboClient.Items.Add(main._httpCalls.loginId);
            else
            {
                cboClient.Items.Add("All");
                // Distinct drops repeated mapped ids. Selecting index 0 gives Fetch a value on the
                // first load.
                cboClient.Items.AddRange(main.clientMapped.Distinct().ToArray());
            }
            cboClient.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows only rows whose cell in the given column starts with the text (case ignored).
        /// </summary>
        internal static void ApplyFilter(DataGridView grid, int column, string text)
        {
            // Clearing the current cell means every filter pass, including those after live
            // updates, drops the user's selection.
            grid.CurrentCell = null;
            // Example: text "nif" keeps rows whose symbol starts with NIFTY. Empty or
            // whitespace-only text keeps every row, and a null cell becomes "", which is hidden
            // unless the text is empty.
            foreach (DataGridViewRow row in grid.Rows)
                row.Visible = string.IsNullOrEmpty(text) || Convert.ToString(row.Cells[column].Value).StartsWith(text.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        internal static string TimeText(object epochSeconds)
        {
            // A null value converts to 0, so null, zero and negative times give an empty string. A
            // non-numeric value throws.
            double seconds = Convert.ToDouble(epochSeconds);
            return seconds > 0 ? Global.UnixBaseTimeOrders.AddSeconds(seconds).ToLocalTime().ToString("dd-MM-yyyy HH:mm:ss") : "";
        }

        internal static bool IsCompleted(OrderUpdate order)
        {
            // This is a substring match, so "Completed", "cancelled" and "REJECTED" all count as
            // completed, while a null status counts as pending.
            string status = (order.OrderStatus ?? "").ToUpperInvariant();
            return status.Contains("COMPLETE") || status.Contains("CANCEL") || status.Contains("REJECT");
        }

        /// <summary>
        /// Cell values in the order of Global.PendingOrderBookColmList (the completed list has the
        /// same order).
        /// </summary>
        internal static object[] OrderValues(OrderUpdate o)
        {
            // Twenty-two values; both time columns go through TimeText, so a zero time shows as
            // blank.
            return new object[]
            {
                o.Exchange, o.Procli, o.Product, o.TradingSymbol, o.OrderType, o.OrderSide, o.Quantity, o.RemainingQuantity, o.DisclosedQuantity,
                o.Price, o.TriggerPrice, o.OrderStatus, o.RejectionReason, o.AverageTradePrice, TimeText(o.ExchangeTime), o.userOrderId,
                o.OmsOrderId, o.ExchangeOrderId, o.LoginId, o.ClientId, TimeText(o.OrderEntryTime), o.nnfid
            };
        }

        /// <summary>
        /// Book of the chosen client, or of every descendant when "All" is chosen.
        /// </summary>
        internal static List<OrderUpdate> FetchOrders(Main main, string client, string bookType)
        {
            // "All" fetches with the logged-in id rather than a client id. Fetch treats a null
            // result from either branch as failure.
            return client == "All" ? main._httpCalls.FetchAllOrders(main._httpCalls.loginId, bookType)
                                   : main._httpCalls.FetchOrderDetail(client, bookType);
        }

        private void Fetch()
        {
            // The combo text is read on the UI thread before Task.Run. The button stays disabled
            // until the callback runs.
            string client = cboClient.Text;
            btnFetch.Enabled = false;
            Task.Run(() =>
            {
                var pending = FetchOrders(_main, client, "pending");
                var completed = FetchOrders(_main, client, "completed");
                // The message is read right after both calls so it can be shown if either of them
                // failed.
                string message = _main._httpCalls.message;
                // If the control was disposed meanwhile, the results are dropped.
                if (!IsDisposed) BeginInvoke(new MethodInvoker(() =>
                {
                    btnFetch.Enabled = true;
                    // A null from either book aborts the reload and leaves both grids unchanged.
                    if (pending == null || completed == null)
                    {
                        MessageBox.Show("Unable to fetch orders. " + message, Global.AppName);
                        return;
                    }
                    PendingDataGridView.Rows.Clear();
                    CompletedDataGridView.Rows.Clear();
                    // Orders are appended newest first, so each grid shows newest at the top.
                    // Because ShowOrder removes any earlier row with the same OmsOrderId, the copy
                    // processed last wins. The sort is stable, so for equal entry times that is
                    // the completed copy.
                    foreach (var order in pending.Concat(completed).OrderByDescending(o => Convert.ToDouble(o.OrderEntryTime)))
                        ShowOrder(order, true);
                    // Rebuilt rows are all visible, so the symbol filter is applied again.
                    ApplyFilter(PendingDataGridView, 3, txtFilter.Text);
                    ApplyFilter(CompletedDataGridView, 3, txtFilter.Text);
                }));
            });
        }

        /// <summary>
        /// Puts the order in the grid its status belongs to, replacing its earlier row in either
        /// grid. New rows go at the end when loading and at the top for live updates.
        /// </summary>
        private void ShowOrder(OrderUpdate order, bool append)
        {
            // An order whose status changed moves between grids because its old row is removed
            // from whichever grid holds it. break stops enumerating a collection that was just
            // changed; the outer loop still checks the other grid.
            foreach (var grid in new[] { PendingDataGridView, CompletedDataGridView })
                foreach (DataGridViewRow row in grid.Rows)
                    if (row.Tag is OrderUpdate old && old.OmsOrderId == order.OmsOrderId)
                    {
                        grid.Rows.Remove(row);
                        break;
                    }
            var target = IsCompleted(order) ? CompletedDataGridView : PendingDataGridView;
            // The Tag set next is what ShowOrder, SelectedPending and ShowHistory use to find the
            // order.
            int index = append ? target.Rows.Add(OrderValues(order)) : InsertTop(target, OrderValues(order));
            target.Rows[index].Tag = order;
        }

        private static int InsertTop(DataGridView grid, object[] values)
        {
            grid.Rows.Insert(0, values);
            return 0;
        }

        private void MarketDataSource_OrderUpdateEvent(OrderUpdate order)
        {
            // BeginInvoke needs a window handle, so updates that arrive before the control is
            // first shown are dropped rather than queued.
            if (IsDisposed || !IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                // When a specific client is chosen, updates for other clients are ignored.
                if (cboClient.Text != "All" && cboClient.Text != order.ClientId) return;
                // false puts new or changed orders at the top of their grid.
                ShowOrder(order, false);
                ApplyFilter(PendingDataGridView, 3, txtFilter.Text);
                ApplyFilter(CompletedDataGridView, 3, txtFilter.Text);
            }));
        }

        private OrderUpdate SelectedPending()
        {
            // Only the pending grid is consulted, so a row selected in the completed grid cannot
            // be modified or cancelled.
            var order = PendingDataGridView.CurrentRow?.Tag as OrderUpdate;
            if (order == null) MessageBox.Show("Select a pending order.", Global.AppName);
            return order;
        }

        private void ModifySelected()
        {
            var order = SelectedPending();
            if (order == null) return;
            OrderForm orderForm = OrderForm.GetInstance(_main, _main._httpCalls, false);
            _main.orderForm = orderForm;
            orderForm.FrmModifyOrder(order);
        }

        private void CancelSelected()
        {
            var order = SelectedPending();
            if (order == null) return;
            if (MessageBox.Show("Cancel order " + order.OmsOrderId + " (" + order.OrderSide + " " + order.Quantity + " " + order.TradingSymbol + ")?",
                    Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // An empty ExecutionType is sent as "REGULAR". The call runs synchronously on the UI
            // thread.
            string result = _main._httpCalls.CancelOrderRequest(order.ClientId, order.OmsOrderId, string.IsNullOrEmpty(order.ExecutionType) ? "REGULAR" : order.ExecutionType);
            // && binds tighter than ||, so failure means a null result or a non-empty result equal
            // to the current message. Example: a result of "" counts as success and triggers
            // Fetch. On success the whole book is refetched.
            if (result == null || result == _main._httpCalls.message && !string.IsNullOrEmpty(result))
                MessageBox.Show("Order not cancelled. " + _main._httpCalls.message, Global.AppName);
            else
                Fetch();
        }

        private void ShowHistory()
        {
            // Falls back to the pending grid when neither grid has been entered. Unlike modify and
            // cancel, this also works for completed orders and shows no prompt when nothing is
            // selected.
            var grid = _activeGrid ?? PendingDataGridView;
            var order = grid.CurrentRow?.Tag as OrderUpdate;
            if (order == null) return;
            var history = _main._httpCalls.FetchOrderHistoryRequest(order.OmsOrderId, order.ClientId);
            if (history == null)
            {
                MessageBox.Show("Unable to fetch order history. " + _main._httpCalls.message, Global.AppName);
                return;
            }
            var dgvHistory = NewGrid("dgvHistory", new[] { "Time", "Status", "Side", "Quantity", "Filled", "Remaining", "Price", "TriggerPrice", "AvgPrice", "OrderType", "RejectionReason" });
            foreach (var step in history)
                dgvHistory.Rows.Add(TimeText(step.ExchangeTime > 0 ? step.ExchangeTime : step.OrderEntryTime), step.OrderStatus, step.OrderSide, step.Quantity,
                    step.FilledQty, step.RemQuantity, step.Price, step.TriggerPrice, step.TradePrice, step.OrderType, step.RejectionReason);
            // The using block disposes the dialog, and the history grid with it, once the modal
            // window closes.
            using (var form = new Form { Text = "Order History - " + order.OmsOrderId + " " + order.TradingSymbol, Size = new Size(900, 300), StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(dgvHistory);
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Filters both grids on a trading symbol (from the F3 shortcut of other modules).
        /// </summary>
        public void ShowDataWithFiltersFromAnyModule(string tradingSymbol)
        {
            // Setting Text raises TextChanged, which filters both grids.
            txtFilter.Text = tradingSymbol;
        }

        public void UpdateThemeSectionHeader(string style)
        {
            // Only "DarkTheme" gets dark colours; any other style gets the system defaults.
            Color back = style == "DarkTheme" ? Color.FromArgb(45, 45, 48) : SystemColors.Control;
            Color fore = style == "DarkTheme" ? Color.White : Color.Black;
            foreach (var label in new[] { lblPending, lblCompleted })
            {
                label.BackColor = back;
                label.ForeColor = fore;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The handler is removed only on an explicit dispose, from the same source it was
            // added to in the constructor.
            if (disposing)
                _main._octopusInstance.MarketDataSource.OrderUpdateEvent -= MarketDataSource_OrderUpdateEvent;
            base.Dispose(disposing);
        }
    }
}
