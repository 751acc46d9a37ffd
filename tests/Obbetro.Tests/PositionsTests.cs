/*
 * Covers admin positions, holdings, cash position and deposits in the shared program. Server data
 * is set up through the fixture's primeAPI, logged in again as SUPER1, by placing orders or
 * inserting records. Each control is then driven on the UI thread through its buttons, or through
 * a private handler by reflection. Results are checked on the server through primeAPI and in the
 * control's grid. Admin position rows are looked up by the key "client_product_exchange_token".
 * Confirmations and modal dialogs are handled by AppSession.Answering. Finally blocks put back
 * data that other tests expect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Obbetro.Forms;
using Obbetro.http;
using Obbetro.PrimeApi;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Admin position (CtlAdminPosition, frmConvertPosition), holdings (ctlDematHoldings,
    /// frmPledgeUnPledge), cash position (ctlAccounts) and deposits (frmDeposit), each driven
    /// through its own buttons and handlers inside the logged-in program, against the stand-in server.
    /// </summary>
    [Collection("server")]
    public class PositionsTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// Shared with other tests, so Start logs it in again before use.
        /// </summary>
        private readonly primeAPI _api;

        public PositionsTests(ServerFixture server) { _server = server; _api = server.Api; }

        /// <summary>
        /// Logs the shared api in as SUPER1 again, since other tests log it in as other users, then
        /// waits up to 30 seconds until Main has loaded at least one contract.
        /// </summary>
        private Main Start()
        {
            Main main = AppSession.Start(_server);
            Assert.True(_api.LoginRequest("SUPER1", "super@123"));
            Assert.True(AppSession.WaitUntil(() => main.ContractDictionary.Count > 0, 30000));
            return main;
        }

        /// <summary>
        /// Controls.Find searches all descendants; a missing name throws on [0], and a wrong type
        /// throws on the cast.
        /// </summary>
        private static T Field<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Calls a private instance method by reflection; an exception inside it comes out wrapped
        /// in TargetInvocationException.
        /// </summary>
        private static void Invoke(object target, string method, params object[] arguments)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        /// <summary>
        /// A MARKET order valid for the DAY; an empty reply counts as failure, and the api's
        /// message becomes the assertion text.
        /// </summary>
        private void Place(string client, int token, int quantity, string side, string product)
        {
            Assert.False(string.IsNullOrEmpty(_api.PlaceOrderRequest(new PlaceOrderParams { Exchange = "NSE", ClientId = client, InstrumentToken = token, Quantity = quantity, Product = product, OrderSide = side, Validity = "DAY", OrderType = "MARKET", MarketProtectionPercentage = 5, UserOrderId = "1", ProCli = "CLIENT", ExecType = "REGULAR" })), _api.message);
        }

        /// <summary>
        /// Single throws when the server has no matching position or more than one.
        /// </summary>
        private AdminPosition ServerPosition(string client, int token, string product)
        {
            return _api.GetHistoricalAdminPositionRequest(client).Single(p => p.InstrumentToken == token && p.Product == product);
        }

        /// <summary>Opens Admin Position from its menu, picks the position type and presses Fetch All (on the UI thread).</summary>
        private static CtlAdminPosition FetchAll(Main main, string positionType)
        {
            main.adminpositionMenuItem.PerformClick();
            CtlAdminPosition positions = CtlAdminPosition.GetInstance(main, null);
            var type = Field<ComboBox>(positions, "cboPositionType");
            if (type.Text != positionType)
                type.SelectedIndex = type.FindStringExact(positionType);
            else
                Field<Button>(positions, "btnFetchAll").PerformClick();
            return positions;
        }

        private static DataGridView Grid(CtlAdminPosition positions)
        {
            return Field<DataGridView>(positions, "dgvAdminPosition");
        }

        /// <summary>
        /// DataRowCollection.Find looks up the table's primary key and returns null when no row has
        /// that key.
        /// </summary>
        private static DataRow Row(CtlAdminPosition positions, string key)
        {
            return ((DataTable)Grid(positions).DataSource).Rows.Find(key);
        }

        /// <summary>
        /// Single throws unless exactly one grid row has the key; the current cell is moved onto
        /// that row as well as selecting it.
        /// </summary>
        private static void SelectRow(DataGridView grid, string key)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["primaryKey"].Value) == key);
            grid.CurrentCell = row.Cells["clientId"];
            row.Selected = true;
        }

        [Fact]
        public void Fetch_all_lists_positions_net_wise_and_day_wise_and_a_tick_revalues_their_MTM()
        {
            Main main = Start();
            // Today's trade: 2 bought for CLIENT1 in the MIS product.
            Place("CLIENT1", 2885, 2, "BUY", "MIS");
            // Carried in from an earlier day, nothing traded today.
            _api.InsertPositions(new List<AdminPosition> { new AdminPosition { ClientId = "CLIENT1", Exchange = "NSE", InstrumentToken = 3045, Product = "CNC", BuyQty = 7, BuyAmount = 7 * 590.0 } });
            // The MTM position setting is switched on for the test and put back in finally.
            bool showMtm = main.AppSettings.PositionSettings.MTM;
            main.AppSettings.PositionSettings.MTM = true;
            try
            {
                CtlAdminPosition positions = AppSession.Ui(() => FetchAll(main, "NETWISE"));
                AdminPosition traded = ServerPosition("CLIENT1", 2885, "MIS");
                AppSession.Ui(() =>
                {
                    DataRow row = Row(positions, "CLIENT1_MIS_NSE_2885");
                    // Net quantity counts carried quantities as well as today's; for example,
                    // BuyQty 4, SellQty 2 and nothing carried gives 2.
                    Assert.Equal(traded.BuyQty + traded.CfBuyQty - traded.SellQty - traded.CfSellQty, Convert.ToInt32(row["NetQty"]));
                    // The carried-in position shows only its seven carried shares.
                    Assert.Equal(7, Convert.ToInt32(Row(positions, "CLIENT1_CNC_NSE_3045")["NetQty"]));
                    Assert.Equal("Client Id", Grid(positions).Columns["clientId"].HeaderText);
                });

                // Checked in the same UI call as the fetch: the stand-in pushes every position each second.
                AppSession.Ui(() =>
                {
                    // Day-wise lists today's MIS trade but not the carried CNC position.
                    FetchAll(main, "DAYWISE");
                    Assert.NotNull(Row(positions, "CLIENT1_MIS_NSE_2885"));
                    Assert.Null(Row(positions, "CLIENT1_CNC_NSE_3045"));
                });

                // The feed's next tick revalues the row: sell amount - buy amount + net quantity x LTP.
                decimal fetched = AppSession.Ui(() => (decimal)Row(positions, "CLIENT1_MIS_NSE_2885")["LastTradedPrice"]);
                Assert.True(AppSession.WaitUntil(() =>
                {
                    DataRow row = Row(positions, "CLIENT1_MIS_NSE_2885");
                    decimal ltp = (decimal)row["LastTradedPrice"];
                    // The average sell price is DBNull when nothing was sold, and it then counts
                    // as 0.
                    decimal expected = Convert.ToDecimal(row["overallSellAvgPrice"] is DBNull ? 0 : row["overallSellAvgPrice"]) * Convert.ToInt32(row["NetSellQty"])
                        - Convert.ToDecimal(row["overallBuyAvgPrice"]) * Convert.ToInt32(row["NetBuyQty"]) + Convert.ToInt32(row["NetQty"]) * ltp;
                    // Example: buy average 1000, NetBuyQty 2, no sells, NetQty 2 and LTP 1005 give
                    // 0 - 2000 + 2010 = 10; the LTP must also differ from the fetched one.
                    return ltp != fetched && Math.Abs((decimal)row["MarkToMarket"] - expected) < 0.01m;
                }, 15000), "no tick revalued the position: " + AppSession.Ui(() => string.Join(",", Row(positions, "CLIENT1_MIS_NSE_2885").ItemArray)));
            }
            finally
            {
                main.AppSettings.PositionSettings.MTM = showMtm;
                // Writes the CNC 3045 position again, this time with no quantities or amounts.
                _api.InsertPositions(new List<AdminPosition> { new AdminPosition { ClientId = "CLIENT1", Exchange = "NSE", InstrumentToken = 3045, Product = "CNC" } });
            }
        }

        [Fact]
        public void Square_off_places_the_opposite_order_for_the_rows_net_quantity_and_square_off_all_flattens_the_rest()
        {
            Main main = Start();
            // A long MIS position in 3045, which gets the single square-off below.
            Place("CLIENT2", 3045, 3, "BUY", "MIS");
            // A short MIS position in 1594, left for Square Off All.
            Place("CLIENT2", 1594, 1, "SELL", "MIS");
            CtlAdminPosition positions = AppSession.Ui(() => FetchAll(main, "NETWISE"));
            // Prices are keyed "Exchange_Token", and both are needed before squaring off.
            Assert.True(AppSession.WaitUntil(() => main.DataFeed.PriceUpdates.ContainsKey("NSE_3045") && main.DataFeed.PriceUpdates.ContainsKey("NSE_1594"), 15000), "no price for the positions");
            AdminPosition before = ServerPosition("CLIENT2", 3045, "MIS");
            // Net quantity from today's quantities only; these MIS positions have none carried.
            int net = before.BuyQty - before.SellQty;

            // The confirmation is answered "Yes"; every message box text shown during the click is
            // returned.
            List<string> shown = AppSession.Answering(() =>
            {
                SelectRow(Grid(positions), "CLIENT2_MIS_NSE_3045");
                Field<Button>(positions, "btnSqOff").PerformClick();
            }, "Yes");

            Assert.Equal(new[] { "Single selection: Confirm Square-Off at market price" }, shown.Select(t => t.Trim()).ToArray());
            AdminPosition after = ServerPosition("CLIENT2", 3045, "MIS");
            // The sell quantity grows by exactly the net quantity; for example, Buy 3 and Sell 0
            // give a net of 3, so SellQty becomes 3.
            Assert.Equal(before.SellQty + net, after.SellQty);
            Assert.Equal(0, after.BuyQty - after.SellQty);
            // Uses WaitUntil's default wait of 10 seconds for the server's update to reach the
            // grid.
            Assert.True(AppSession.WaitUntil(() => Convert.ToInt32(Row(positions, "CLIENT2_MIS_NSE_3045")["NetQty"]) == 0), "the position update did not reach the row");

            // Square Off All needs a price for every row's instrument.
            Assert.True(AppSession.WaitUntil(() => ((DataTable)Grid(positions).DataSource).Rows.Cast<DataRow>().All(r => main.DataFeed.PriceUpdates.ContainsKey(r["ExchangeSeg"] + "_" + r["Token"])), 15000));
            AppSession.Answering(() => Field<Button>(positions, "btnSqOffAll").PerformClick(), "Yes");
            AdminPosition sold = ServerPosition("CLIENT2", 1594, "MIS");
            // The short 1594 position needs a buy of 1 to come out flat.
            Assert.Equal(0, sold.BuyQty - sold.SellQty);
        }

        [Fact]
        public void Convert_position_moves_the_day_quantity_to_the_chosen_product()
        {
            Main main = Start();
            Place("CLIENT2", 1594, 2, "BUY", "MIS");
            CtlAdminPosition positions = AppSession.Ui(() => FetchAll(main, "DAYWISE"));
            AdminPosition from = ServerPosition("CLIENT2", 1594, "MIS");
            int net = from.BuyQty - from.SellQty;
            // Sum over an empty set is 0, so having no CNC position yet gives a starting value of
            // 0.
            int cncBefore = _api.GetHistoricalAdminPositionRequest("CLIENT2").Where(p => p.InstrumentToken == 1594 && p.Product == "CNC").Sum(p => p.BuyQty - p.SellQty);

            List<string> shown = AppSession.Answering(() =>
            {
                SelectRow(Grid(positions), "CLIENT2_MIS_NSE_1594");
                Field<Button>(positions, "btnPositionConv").PerformClick();
            }, "OK", dialog =>
            {
                Assert.IsType<frmConvertPosition>(dialog);
                // The dialog is expected to hold exactly one ComboBox; Single throws otherwise.
                var to = dialog.Controls.OfType<ComboBox>().Single();
                to.SelectedItem = "CNC";
                // The click is posted rather than run at once, so this UI call returns and a later
                // Answering poll can answer the message box the conversion shows; run inline, that
                // box would block this UI call.
                dialog.BeginInvoke(new Action(dialog.Controls.OfType<Button>().Single(b => b.Text == "Convert").PerformClick));
            });

            Assert.Equal(new[] { "Conversion completed" }, shown.Select(t => t.Trim()).ToArray());
            Assert.Equal(0, ServerPosition("CLIENT2", 1594, "MIS").BuyQty - ServerPosition("CLIENT2", 1594, "MIS").SellQty);
            AdminPosition cnc = ServerPosition("CLIENT2", 1594, "CNC");
            // For example, cncBefore 0 and a moved net of 2 give a CNC net of 2.
            Assert.Equal(cncBefore + net, cnc.BuyQty - cnc.SellQty);
            Assert.True(AppSession.WaitUntil(() => Row(positions, "CLIENT2_CNC_NSE_1594") != null), "the converted position did not reach the grid");
        }

        [Fact]
        public void Holdings_are_fetched_for_the_chosen_client_and_a_pledge_is_sent_and_shown()
        {
            Main main = Start();
            // Server snapshot taken before the pledge; it gives the starting pledge quantity.
            StockHolding infy = _api.GetStockHoldings("CLIENT1")["CLIENT1"].Single(h => h.IsinCode == "INE009A01021");
            ctlDematHoldings holdings = AppSession.Ui(() =>
            {
                main.stockholdingMenuItem.PerformClick();
                return ctlDematHoldings.GetInstance(main, null);
            });
            // Fetch is expected to be enabled once the control's opening load has finished.
            Assert.True(AppSession.WaitUntil(() => Field<Button>(holdings, "btnPosition").Enabled, 10000));
            AppSession.Ui(() =>
            {
                Field<ComboBox>(holdings, "cboUsersId").SelectedItem = "CLIENT1";
                Field<Button>(holdings, "btnPosition").PerformClick();
            });
            // Re-queried on each call, because a refetch can replace the grid's rows.
            Func<DataGridViewRow> row = () => holdings.DematHoldingDataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["isin"].Value) == "INE009A01021");
            Assert.True(AppSession.WaitUntil(() => row() != null, 10000), "the holdings were not shown");
            // The pledge cell is converted to int so it compares with the server's quantity.
            AppSession.Ui(() => Assert.Equal(new object[] { "CLIENT1", "INFY", infy.PledgeQty }, new[] { row().Cells["clientId"].Value, row().Cells["symbol"].Value, Convert.ToInt32(row().Cells["pledgeQty"].Value) }));

            try
            {
                List<string> shown = AppSession.Answering(() =>
                {
                    holdings.DematHoldingDataGridView.CurrentCell = row().Cells["isin"];
                    // The pledge handler is private, so it is called by reflection with a null
                    // sender.
                    Invoke(holdings, "ctmPledge_Click", null, EventArgs.Empty);
                }, "OK", dialog =>
                {
                    Assert.IsType<frmPledgeUnPledge>(dialog);
                    Field<TextBox>(dialog, "txtBxQty").Text = "3";
                    // Posted for the same reason as the Convert click: this lets the dialog's
                    // result message be answered by a later poll.
                    dialog.BeginInvoke(new Action(Field<Button>(dialog, "btnSubmit").PerformClick));
                });

                // Exactly one message box is expected; its text is not checked.
                Assert.Single(shown);
                Assert.Equal(infy.PledgeQty + 3, _api.GetStockHoldings("CLIENT1")["CLIENT1"].Single(h => h.IsinCode == "INE009A01021").PledgeQty);
                AppSession.Ui(() => Assert.Equal(infy.PledgeQty + 3, Convert.ToInt32(row().Cells["pledgeQty"].Value)));
            }
            finally
            {
                // Unpledges the same 3 shares, putting the pledge quantity back to what it was
                // before the test.
                _api.PledgeUnpledge(new PledgeUnpledge { isin = "INE009A01021", transaction_type = "UNPLEDGE", quantity = 3, client_id = "CLIENT1", exchange = "NSE", segment = "Capital" });
            }
        }

        [Fact]
        public void Delete_holdings_file_asks_first_then_clears_the_holdings_under_the_login_and_stock_holding_shows_none()
        {
            Main main = Start();
            // Holdings of every client under the SUPER1 login, flattened into one list that is
            // restored in finally.
            List<StockHolding> before = _api.GetStockHoldings("SUPER1").Values.SelectMany(h => h).ToList();
            Assert.NotEmpty(before);
            // The command is a private field of Main, read by reflection.
            var command = (NCommand)typeof(Main).GetField("DeleteHoldingsFileMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            ctlDematHoldings holdings = AppSession.Ui(() =>
            {
                main.stockholdingMenuItem.PerformClick();
                return ctlDematHoldings.GetInstance(main, null);
            });
            // Fetch must be enabled both before the click and after it; the second wait is what
            // marks the fetch as done.
            Func<int> fetchClient1 = () =>
            {
                Assert.True(AppSession.WaitUntil(() => Field<Button>(holdings, "btnPosition").Enabled, 10000));
                AppSession.Ui(() =>
                {
                    Field<ComboBox>(holdings, "cboUsersId").SelectedItem = "CLIENT1";
                    Field<Button>(holdings, "btnPosition").PerformClick();
                });
                Assert.True(AppSession.WaitUntil(() => Field<Button>(holdings, "btnPosition").Enabled, 10000), "the holdings were not fetched");
                return AppSession.Ui(() => holdings.DematHoldingDataGridView.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            };
            // The grid must show as many rows as the server holds for CLIENT1.
            Assert.Equal(before.Count(h => h.ClientId == "CLIENT1"), fetchClient1());

            try
            {
                // No leaves every holding in place.
                Assert.Equal(new[] { "Delete the holdings of all your clients?" }, AppSession.Answering(() => command.PerformClick(), "No"));
                Assert.Equal(before.Count, _api.GetStockHoldings("SUPER1").Values.Sum(h => h.Count));

                // After "Yes", the question is followed by a count, for example "5 holdings
                // cleared" when the snapshot held 5.
                Assert.Equal(new[] { "Delete the holdings of all your clients?", before.Count + " holdings cleared" }, AppSession.Answering(() => command.PerformClick(), "Yes"));
                Assert.Empty(_api.GetStockHoldings("SUPER1").Values.SelectMany(h => h));
                Assert.Equal(0, fetchClient1());
            }
            finally
            {
                // Puts back every holding captured before the delete.
                _api.InsertHoldings(before);
            }
        }

        [Fact]
        public void Deposit_fetches_a_clients_funds_updates_them_and_reads_them_back_and_the_cash_position_follows()
        {
            Main main = Start();
            // Snapshot of CLIENT2's funds; its values are compared and restored later.
            StaticMargins funds = _api.GetCashPositionRequest("CLIENT2").staticMarginValues[0];
            ctlAccounts cash = AppSession.Ui(() =>
            {
                main.cashpostionMenuItem.PerformClick();
                var control = ctlAccounts.GetInstance(main);
                // The client is chosen before the refresh that follows.
                Field<ComboBox>(control, "cboClientId").SelectedItem = "CLIENT2";
                return control;
            });
            Func<DataGridViewRow> cashRow = () => cash.cashPosDGV.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["client_id"].Value) == "CLIENT2");
            AppSession.Ui(() => Field<Button>(cash, "btnRefresh").PerformClick());
            Assert.True(AppSession.WaitUntil(() => cashRow() != null, 10000), "the cash position was not fetched");
            // The adhoc deposit is shown with two decimals, for example 1500 as "1500.00".
            AppSession.Ui(() => Assert.Equal(string.Format("{0:0.00}", funds.AdHocValue), cashRow().Cells["adhoc_deposit"].Value));

            try
            {
                frmDeposit deposit = AppSession.Ui(() =>
                {
                    // Opened with the mapped clients and CLIENT2 as the chosen client.
                    var form = frmDeposit.GetInstance(main, new List<string> { "CLIENT1", "CLIENT2" }, "CLIENT2", true);
                    form.Show();
                    return form;
                });
                // the mapped clients are listed when the form opens, the one passed in chosen and fetched
                AppSession.Ui(() => Assert.Equal(new object[] { "CLIENT1", "CLIENT2" }, Field<ComboBox>(deposit, "cboClientIdDeposits").Items.Cast<object>().ToArray()));
                // The box shows the value's default ToString form, for example 2500 as "2500".
                AppSession.Ui(() => Assert.Equal(funds.AdHocValue.ToString(), Field<TextBox>(deposit, "adhocDepositTxtBx").Text));

                List<string> shown = AppSession.Answering(() =>
                {
                    // typed with a leading zero: the box shows "4321" only when the form refetches after the update
                    Field<TextBox>(deposit, "adhocDepositTxtBx").Text = "04321";
                    Field<Button>(deposit, "updateDepositBtn").PerformClick();
                });

                Assert.Equal(new[] { "Funds updated" }, shown.Select(t => t.Trim()).ToArray());
                StaticMargins updated = _api.GetCashPositionRequest("CLIENT2").staticMarginValues[0];
                // Only the adhoc value changes; cash deposit, pay-in and manual collateral must
                // keep their earlier values.
                Assert.Equal(new[] { 4321, funds.CashDeposit, funds.PayIn, funds.ManualCollateral }, new[] { updated.AdHocValue, updated.CashDeposit, updated.PayIn, updated.ManualCollateral });
                AppSession.Ui(() => Assert.Equal("4321", Field<TextBox>(deposit, "adhocDepositTxtBx").Text));
                // The cash position row must follow the update without another refresh.
                Assert.True(AppSession.WaitUntil(() => (string)cashRow().Cells["adhoc_deposit"].Value == "4321.00", 10000), "the fund update did not reach the cash position");

                // another client chosen without a fetch is not updated with the fetched client's funds
                double otherAdHoc = _api.GetCashPositionRequest("CLIENT1").staticMarginValues[0].AdHocValue;
                shown = AppSession.Answering(() =>
                {
                    Field<ComboBox>(deposit, "cboClientIdDeposits").SelectedItem = "CLIENT1";
                    Field<Button>(deposit, "updateDepositBtn").PerformClick();
                });
                Assert.Equal(new[] { "Please fetch the deposit first." }, shown.Select(t => t.Trim()).ToArray());
                // The refused update must leave CLIENT1's adhoc value unchanged on the server.
                Assert.Equal(otherAdHoc, _api.GetCashPositionRequest("CLIENT1").staticMarginValues[0].AdHocValue);
                AppSession.Ui(() => deposit.Close());
            }
            finally
            {
                // Writes back CLIENT2's cash deposit and adhoc value from the snapshot.
                _api.InsertCashPositions(new StaticMargins { ClientId = "CLIENT2", CashDeposit = funds.CashDeposit, AdHocValue = funds.AdHocValue });
            }
        }
    }
}
