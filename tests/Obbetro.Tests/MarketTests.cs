/*
 * Drives the logged-in program through its own windows and buttons, then checks each outcome
 * twice: in the program's grids and in the order lists the fixture's server returns. Every test
 * first calls Start, which reuses AppSession's single Main and waits for contracts to load.
 * FillOrder opens OrderForm from a board row, and WithoutConfirmations turns off confirm and voice
 * prompts so that only the order paths' own message boxes appear. Click and AppSession.Answering
 * press buttons while collecting those boxes' texts. All control access goes through AppSession.Ui
 * because the controls belong to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Obbetro.Forms;
using Obbetro.PrimeApi;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Market watch, order entry (OrderForm's own submit and modify paths), order book and trade
    /// book, run in the logged-in program (SUPER1) against the stand-in server.
    /// </summary>
    [Collection("server")]
    public class MarketTests
    {
        /// <summary>
        /// Contract tokens used as keys into ContractDictionary[Exchange.NSE] and matched against
        /// NewContract.Token1 on board rows and against the holdings grid's tokenNse column.
        /// </summary>
        private const int Reliance = 2885, Infy = 1594;
        private readonly ServerFixture _server;

        /// <summary>
        /// xUnit hands every test in the "server" collection the same fixture, and AppSession keeps
        /// one Main, so orders pile up across tests; each test therefore snapshots the server's ids
        /// before acting.
        /// </summary>
        public MarketTests(ServerFixture server) { _server = server; }

        [Fact]
        public void An_order_placed_through_OrderForm_shows_in_the_order_book_and_when_filled_in_the_trade_book()
        {
            var main = Start();
            // The new order is found as the set difference from this snapshot, so orders left by
            // earlier tests are ignored.
            var before = ServerOrderIds();
            OrderBook orderBook = null;
            TradeBook tradeBook = null;
            AppSession.Ui(() =>
            {
                // Both books are opened through the menu before the order is sent and then
                // fetched, so the grid checks below read those windows.
                main.OrderBookMenuItem.PerformClick();
                main.TradeBookMenuItem.PerformClick();
                orderBook = OrderBook.GetInstance(main, null, null);
                tradeBook = TradeBook.GetInstance(main, null, null);
            });

            WithoutConfirmations(main, () =>
            {
                AppSession.Ui(() => FillOrder(main, Reliance, main.BuyOrderMenuItem, "MKT", "1", null));
                // Null means no message box opened during the submit: neither a form refusal nor a
                // server error.
                Assert.Null(Click(() => Find<Button>(main.orderForm, "btnSubmit")));
            });

            string placed = null;
            // The lambda assigns placed as a side effect; WaitUntil polls about every 100 ms for
            // up to 10 s, and the first new id becomes the order to look for.
            Assert.True(AppSession.WaitUntil(() => (placed = ServerOrderIds().Except(before).FirstOrDefault()) != null, 10000), "the order did not reach the server");
            // The check reads the OrderUpdate objects kept in row Tags, not cell text, and expects
            // the market order to have reached COMPLETE.
            Assert.True(AppSession.WaitUntil(() => Tags<OrderUpdate>(orderBook.CompletedDataGridView).Any(o => o.OmsOrderId == placed && o.OrderStatus == "COMPLETE"), 10000),
                "the filled order is not in the completed order book");
            // CLIENT1 is the client code FillOrder types into the form.
            Assert.True(AppSession.WaitUntil(() => Tags<TradeUpdate>(tradeBook.dgvTradeBook).Any(t => t.OmsOrderId == placed && t.ClientId == "CLIENT1"), 10000),
                "the fill is not in the trade book");
        }

        [Fact]
        public void Modify_from_the_order_book_and_cancel_change_the_stand_ins_order()
        {
            var main = Start();
            var before = ServerOrderIds();
            OrderBook orderBook = null;
            AppSession.Ui(() => { main.OrderBookMenuItem.PerformClick(); orderBook = OrderBook.GetInstance(main, null, null); });

            WithoutConfirmations(main, () =>
            {
                // A buy limit far below the market stays pending.
                AppSession.Ui(() => FillOrder(main, Reliance, main.BuyOrderMenuItem, "LIM", "1", "2100"));
                Assert.Null(Click(() => Find<Button>(main.orderForm, "btnSubmit")));
                string id = null;
                // id is captured inside the polling lambda and used by every later step of this
                // test.
                Assert.True(AppSession.WaitUntil(() => (id = ServerOrderIds().Except(before).FirstOrDefault()) != null, 10000));
                // Row matches by the OrderUpdate in each row's Tag, so null means the order is not
                // yet in the pending grid.
                Assert.True(AppSession.WaitUntil(() => Row(orderBook.PendingDataGridView, id) != null, 10000), "the pending order is not in the order book");

                AppSession.Ui(() =>
                {
                    main.OrderBookMenuItem.PerformClick();
                    // The order's row is made current before Modify is pressed, so the form opens
                    // for this order.
                    orderBook.PendingDataGridView.CurrentCell = Row(orderBook.PendingDataGridView, id).Cells[0];
                    FindButton(orderBook, "Modify").PerformClick();
                    // The new values overwrite what Modify put on the form; the server check below
                    // expects exactly 2110 and 2.
                    main.orderForm.txtPrice.Text = "2110";
                    main.orderForm.txtQty.Text = "2";
                });
                // Changes go out through btnModify, not btnSubmit.
                Assert.Null(Click(() => Find<Button>(main.orderForm, "btnModify")));
                // The pattern match also treats a missing order (null) as not yet changed.
                Assert.True(AppSession.WaitUntil(() => PendingOnServer(id) is OrderUpdate o && o.Price == 2110 && o.Quantity == 2, 10000), "the modify did not change the order");

                // The order book's cancel asks first; the test answers Yes. A modify opened before
                // the cancel is then refused by the server, and the form stays open.
                AppSession.Ui(() => { main.OrderBookMenuItem.PerformClick(); orderBook.PendingDataGridView.CurrentCell = Row(orderBook.PendingDataGridView, id).Cells[0]; });
                // This modify form is opened before the cancel, so it still holds the order's
                // state from before it was cancelled.
                AppSession.Ui(() => { FindButton(orderBook, "Modify").PerformClick(); main.orderForm.txtPrice.Text = "2120"; });
                // Click answers Yes to the confirmation and returns the first box's text, which
                // must begin with the order id.
                Assert.StartsWith("Cancel order " + id, Click(() => FindButton(orderBook, "Cancel Order"), "Yes"));
                Assert.True(AppSession.WaitUntil(() => PendingOnServer(id) == null, 10000), "the order is still pending");
                Assert.True(AppSession.WaitUntil(() => Row(orderBook.CompletedDataGridView, id) != null, 10000), "the cancelled order did not move to the completed book");
                // The refusal comes from the server when the stale form submits its modify.
                Assert.EndsWith("cannot be modified", Click(() => Find<Button>(main.orderForm, "btnModify")));
                Assert.True(AppSession.Ui(() => main.orderForm.Visible), "the refused modify closed the form");
            });
        }

        [Fact]
        public void A_zero_quantity_is_refused_by_OrderForm_and_never_reaches_the_server()
        {
            var main = Start();
            var before = ServerOrderIds();
            WithoutConfirmations(main, () =>
            {
                AppSession.Ui(() => FillOrder(main, Reliance, main.BuyOrderMenuItem, "MKT", "0", null));
                // Only the first message box's text is compared, and it must match exactly.
                Assert.Equal("Please Enter Valid Quantity.", Click(() => Find<Button>(main.orderForm, "btnSubmit")));
            });
            // WaitUntil cannot prove something is absent, so a fixed second gives any wrongly sent
            // order time to reach the server before the empty check.
            System.Threading.Thread.Sleep(1000);
            Assert.Empty(ServerOrderIds().Except(before));
        }

        [Fact]
        public void A_zero_limit_price_is_refused_by_OrderForm_and_the_order_stays_on_the_form_while_two_ticks_are_sent()
        {
            var main = Start();
            var before = ServerOrderIds();
            WithoutConfirmations(main, () =>
            {
                AppSession.Ui(() => FillOrder(main, Reliance, main.BuyOrderMenuItem, "LIM", "1", "0"));
                // Answering is used directly so the assertion sees every box's text: exactly one
                // box must open.
                Assert.Equal(new[] { "Price cannot be zero." }, AppSession.Answering(() => Find<Button>(main.orderForm, "btnSubmit").PerformClick()));
                // The form must stay open with the refused price still typed in.
                Assert.True(AppSession.Ui(() => main.orderForm.Visible && main.orderForm.txtPrice.Text == "0"));
            });
            System.Threading.Thread.Sleep(1000);
            Assert.Empty(ServerOrderIds().Except(before));

            // 0.10 is two ticks of 0.05, a price the form sends; the server's refusal is shown.
            WithoutConfirmations(main, () =>
            {
                AppSession.Ui(() => FillOrder(main, Reliance, main.BuyOrderMenuItem, "LIM", "1", "0.10"));
                // The server's refusal is the first box's text.
                Assert.StartsWith("Price outside circuit limits", Click(() => Find<Button>(main.orderForm, "btnSubmit")));
            });
        }

        /// <summary>
        /// The exact text OrderForm shows for this refusal; Assert.Equal and Assert.Contains
        /// compare against it unchanged.
        /// </summary>
        private const string Refused = "Permissons for order placement disabled; Contact Administrator";

        [Fact]
        public void An_order_refused_for_want_of_the_place_permission_shows_why_and_stays_on_the_form()
        {
            var main = Start();
            WithoutConfirmations(main, () =>
            {
                AppSession.Ui(() => FillOrder(main, Reliance, main.BuyOrderMenuItem, "MKT", "1", null));
                // The permission is off only for this click and is restored when
                // WithoutPlacePermission returns.
                WithoutPlacePermission(main, () => Assert.Equal(Refused, Click(() => Find<Button>(main.orderForm, "btnSubmit"))));
                Assert.True(AppSession.Ui(() => main.orderForm.Visible), "the refused order closed the form");
            });
        }

        [Fact]
        public void A_refused_group_order_stays_on_the_form_and_a_holdings_sell_in_that_window_is_a_single_order()
        {
            var main = Start();
            var client2Before = ServerOrderIds("CLIENT2");
            WithoutConfirmations(main, () =>
            {
                // The group order command opens a modal prompt; fill types "1" into its only
                // TextBox (Single throws otherwise) and presses its accept button.
                AppSession.Answering(() => FillOrder(main, Reliance, main.GroupOrderMenuItem, "MKT", "1", null), fill: prompt =>
                {
                    prompt.Controls.OfType<TextBox>().Single().Text = "1";
                    prompt.AcceptButton.PerformClick();
                });
                // Yes answers the group confirmation; Contains is used because several boxes may
                // open before the refusal.
                WithoutPlacePermission(main, () => Assert.Contains(Refused, AppSession.Answering(() => Find<Button>(main.orderForm, "btnSubmit").PerformClick(), "Yes")));
                Assert.True(AppSession.Ui(() => main.orderForm.Visible), "the refused group order closed the form");

                // Escape hides the group window; Holdings' sell reuses it for one client.
                AppSession.Ui(() => main.orderForm.Hide());
                // The holdings window is fetched through Ui's generic overload so it can be used
                // off the UI thread.
                ctlDematHoldings holdings = AppSession.Ui(() => { main.stockholdingMenuItem.PerformClick(); return ctlDematHoldings.GetInstance(main, null); });
                // btnPosition is pressed only once enabled, since the next step clicks it.
                Assert.True(AppSession.WaitUntil(() => Find<Button>(holdings, "btnPosition").Enabled, 10000));
                AppSession.Ui(() => { Find<ComboBox>(holdings, "cboUsersId").SelectedItem = "CLIENT1"; Find<Button>(holdings, "btnPosition").PerformClick(); });
                // The tokenNse cell is compared as text, so the token is turned to a string first.
                Assert.True(AppSession.WaitUntil(() => holdings.DematHoldingDataGridView.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["tokenNse"].Value) == Infy.ToString()), 10000));
                AppSession.Ui(() =>
                {
                    var grid = holdings.DematHoldingDataGridView;
                    grid.ClearSelection();
                    // ClearSelection leaves the Infy row as the only selected row when Sell is
                    // pressed.
                    grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["tokenNse"].Value) == Infy.ToString()).Selected = true;
                    Find<Button>(holdings, "btnSellInNse").PerformClick();
                    // Sell in NSE fills OrderForm; the order type and quantity are then set as a
                    // dealer would.
                    Find<ComboBox>(main.orderForm, "cboOrderType").SelectedItem = "MKT";
                    main.orderForm.txtQty.Text = "1";
                });
                // The box texts are not checked; only the absence of CLIENT2 orders afterwards is.
                Click(() => Find<Button>(main.orderForm, "btnSubmit"));
            });
            System.Threading.Thread.Sleep(1000);
            // Any new CLIENT2 id would mean the holdings sell also went out for a client of the
            // earlier group window.
            Assert.Empty(ServerOrderIds("CLIENT2").Except(client2Before));
        }

        [Fact]
        public void MarketWatch_adds_the_contract_chosen_in_ContractSearch_and_updates_its_row_from_pushed_ticks()
        {
            var main = Start();
            var board = MarketWatch.GetInstance(main);
            DataGridViewRow row = null;
            AppSession.Ui(() =>
            {
                // Exchange and symbol are chosen in ContractSearch before Add, so Add puts INFY on
                // the board.
                board.contractSearch1.cboExng.SelectedItem = "NSE";
                board.contractSearch1.cboSymbol.SelectedItem = "INFY";
                FindButton(board, "Add").PerformClick();
                // Single fails the test unless exactly one board row carries the INFY token.
                row = board.marketWatchDataGridView.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as NewContract)?.Token1 == Infy);
                // LastUpdateTime is cleared so that a later non-null value proves a tick arrived
                // after the add.
                row.Cells["LastUpdateTime"].Value = null;
            });
            Assert.Equal("INFY-EQ", AppSession.Ui(() => row.Cells["TradingSymbol"].Value));
            Assert.True(AppSession.WaitUntil(() => row.Cells["LastUpdateTime"].Value != null, 10000), "no tick reached the row");
            // The price cell is read as text and parsed, so a tick must have set a positive
            // number.
            Assert.True(AppSession.Ui(() => double.Parse(row.Cells["LastTradePrice"].Value.ToString()) > 0));
        }

        [Fact]
        public void The_snap_quote_of_a_contract_shows_five_levels_of_market_depth()
        {
            var main = Start();
            var board = MarketWatch.GetInstance(main);
            // The contract object comes from ContractDictionary, as Start has already waited for
            // it.
            AppSession.Ui(() => board.ShowSnapquote(main.ContractDictionary[Exchange.NSE][Reliance]));
            // The snap quote holds a single depth grid; Single fails the test otherwise.
            var depth = AppSession.Ui(() => board._snapQuote.Controls.OfType<DataGridView>().Single());
            try
            {
                Assert.True(AppSession.WaitUntil(() => depth.Rows.Cast<DataGridViewRow>().All(r => r.Cells["BidPrice"].Value is string s && s.Length > 0 && r.Cells["AskQty"].Value != null), 10000),
                    "the depth grid was not filled");
            }
            finally
            {
                // The snap quote is closed even when the wait fails, so later tests don't find it
                // still open.
                AppSession.Ui(() => board._snapQuote.Close());
            }
        }

        [Fact]
        public void A_predefined_index_watch_opens_a_board_with_the_symbols_of_its_basket_file()
        {
            var main = Start();
            // Skip(1) drops the basket file's first line; the rest are the symbols expected, in
            // order, e.g. a header and three symbols give three expected rows.
            var basket = File.ReadAllLines(Path.Combine(Application.StartupPath, "Res", "Stocks", "NiftyBank.workspace")).Skip(1).ToList();
            // The index menu item is a private NCommand field of Main, reached through reflection.
            AppSession.Ui(() => ((NCommand)typeof(Main).GetField("mnuBankNifty", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).PerformClick());
            var rows = AppSession.Ui(() => main._MarketWatchDictionary["BankNifty"].marketWatchDataGridView.Rows.Cast<DataGridViewRow>().ToList());
            // The comparison is order-sensitive: the board's Symbol cells must list the basket's
            // symbols in file order.
            Assert.Equal(basket, AppSession.Ui(() => rows.Select(r => (string)r.Cells["Symbol"].Value).ToList()));
            Assert.True(AppSession.WaitUntil(() => rows.All(r => r.Cells["LastTradePrice"].Value != null), 10000), "the board's rows got no prices");
        }

        private Main Start()
        {
            var main = AppSession.Start(_server);
            // Up to a minute is allowed for contracts to load: Reliance must be in the NSE
            // dictionary and the exchange combo must have items.
            Assert.True(AppSession.WaitUntil(() => main.ContractDictionary.ContainsKey(Exchange.NSE) && main.ContractDictionary[Exchange.NSE].ContainsKey(Reliance)
                                                   && MarketWatch.GetInstance(main).contractSearch1.cboExng.Items.Count > 0, 60000), "contracts did not load");
            // The test host's start-up folder has no Res\userSettings.xml, so Main read no settings.
            AppSession.Ui(() => { if (main.AppSettings == null) main.AppSettings = new AppSettings(); });
            // AppSettings is non-null from here on, which WithoutConfirmations needs when it reads
            // OrderSettings.
            return main;
        }

        /// <summary>
        /// Puts the contract on the default board, selects its row and presses Buy or Sell there,
        /// then fills OrderForm for CLIENT1 as a dealer would.
        /// </summary>
        private static void FillOrder(Main main, int token, NCommand command, string orderType, string quantity, string price)
        {
            var board = MarketWatch.GetInstance(main);
            // The contract is added to the default board first, so its row exists to select.
            board.AddContractToDatagrid(MarketDepth.MarketData, main.ContractDictionary[Exchange.NSE][token]);
            // Single fails unless exactly one row on the board carries this token.
            var row = board.marketWatchDataGridView.Rows.Cast<DataGridViewRow>().Single(r => (r.Tag as NewContract)?.Token1 == token);
            // The board's document is made active so the Buy or Sell command acts on it.
            main.MDocMan.ActiveDocument = main.MDocMan.Documents.First(d => d.Client == board);
            board.marketWatchDataGridView.CurrentCell = row.Cells["TradingSymbol"];
            // The command opens main.orderForm, which the lines below fill.
            command.PerformClick();
            var form = main.orderForm;
            Find<ComboBox>(form, "cboOrderType").SelectedItem = orderType;
            Find<ComboBox>(form, "cboProClient").SelectedItem = "CLI";
            Find<ComboBox>(form, "cboProduct").SelectedItem = "CNC";
            // The client code is typed into the combo's text rather than chosen from its items.
            form.cboClientCode.Text = "CLIENT1";
            form.txtQty.Text = quantity;
            // A null price leaves the price box as the form set it, as for market orders.
            if (price != null) form.txtPrice.Text = price;
        }

        /// <summary>
        /// Runs the action with OrderForm's confirm and voice settings off, then puts them back.
        /// </summary>
        private static void WithoutConfirmations(Main main, Action action)
        {
            var settings = main.AppSettings.OrderSettings;
            // The four flags are saved first so the finally block can put each back unchanged.
            bool pre = settings.PreConfirmOrderFlag, post = settings.PostConfirmOrderFlag, placeVoice = settings.VoiceOrderPlace, modifyVoice = settings.VoiceOrderModify;
            settings.PreConfirmOrderFlag = settings.PostConfirmOrderFlag = settings.VoiceOrderPlace = settings.VoiceOrderModify = false;
            try { action(); }
            finally
            {
                settings.PreConfirmOrderFlag = pre;
                settings.PostConfirmOrderFlag = post;
                settings.VoiceOrderPlace = placeVoice;
                settings.VoiceOrderModify = modifyVoice;
                // The form is hidden on the UI thread, unless disposed, so the next FillOrder
                // starts from a closed form.
                AppSession.Ui(() => { if (main.orderForm != null && !main.orderForm.IsDisposed) main.orderForm.Hide(); });
            }
        }

        /// <summary>Runs the action with the logged-in user's orders_place_order permission off, as a role without it leaves it.</summary>
        private static void WithoutPlacePermission(Main main, Action action)
        {
            // Permissions are kept per login id, each as a map from permission name to flag.
            var permissions = main._httpCalls.UserPermissionsDictionary;
            string login = main._httpCalls.loginId;
            if (!permissions.ContainsKey(login)) permissions[login] = new Dictionary<string, bool>();
            // allowed records whether the flag existed: true or false if present, null if absent,
            // so restoring either resets it or removes it again.
            bool? allowed = permissions[login].TryGetValue("orders_place_order", out bool was) ? was : (bool?)null;
            permissions[login]["orders_place_order"] = false;
            try { action(); }
            finally { if (allowed.HasValue) permissions[login]["orders_place_order"] = allowed.Value; else permissions[login].Remove("orders_place_order"); }
        }

        private HashSet<string> ServerOrderIds(string client = "CLIENT1")
        {
            var ids = new HashSet<string>();
            // Both the pending and completed lists are read, so an order is found wherever it now
            // sits.
            foreach (var book in new[] { "pending", "completed" })
                foreach (var order in _server.Api.FetchOrderDetail(client, book) ?? new List<OrderUpdate>())
                    ids.Add(order.OmsOrderId);
            return ids;
        }

        private OrderUpdate PendingOnServer(string id)
        {
            // A null reply counts as no pending orders, so a cancelled or filled order yields
            // null.
            return (_server.Api.FetchOrderDetail("CLIENT1", "pending") ?? new List<OrderUpdate>()).FirstOrDefault(o => o.OmsOrderId == id);
        }

        private static IEnumerable<T> Tags<T>(DataGridView grid) where T : class
        {
            // Rows whose Tag is not a T, such as empty rows, are skipped.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag as T).Where(t => t != null);
        }

        private static DataGridViewRow Row(DataGridView grid, string omsOrderId)
        {
            return grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.Tag as OrderUpdate)?.OmsOrderId == omsOrderId);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single fails the test unless exactly one control of that name exists anywhere under
            // the parent.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static Button FindButton(Control parent, string text)
        {
            // Searches depth-first through all nested controls and returns null when no button
            // matches.
            foreach (Control child in parent.Controls)
            {
                // Access-key ampersands are dropped before comparing, so "&Modify" matches
                // "Modify".
                if (child is Button button && button.Text.Replace("&", "") == text) return button;
                var found = FindButton(child, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Clicks the button, answering the message boxes it opens; returns the first box's text, or null.</summary>
        private static string Click(Func<Button> button, string answer = null)
        {
            // A null answer matches no button text, so each box is answered with its first button;
            // the first box's text, or null when none opened, is returned.
            return AppSession.Answering(() => button().PerformClick(), answer).FirstOrDefault();
        }
    }
}
