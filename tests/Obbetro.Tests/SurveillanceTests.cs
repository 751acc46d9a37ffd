/*
 * Tests the surveillance and MTM alert screens of a started Main against the shared server
 * fixture, comparing what their grids show with values read back through the same primeAPI
 * instance. Each test first seeds the server through primeAPI with a position, funds, alert
 * settings or a square-off block. It then builds the control or form through its GetInstance and
 * reads the grid's DataTable with Grid. Where a value only arrives after a tick or a push, it
 * polls with AppSession.WaitUntil. Every test puts back what it changed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obbetro.Forms;
using Obbetro.http;
using Obbetro.PrimeApi;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Surveillance views (CtlSurveillance), MTM alert and MTM user settings (FrmMtmAlertSettings,
    /// frmMtmUserSettings) and MTM alert notifications (CtlMtmAlertsNotifications), each built by its
    /// own code inside the logged-in program, against the stand-in server.
    /// </summary>
    [Collection("server")]
    public class SurveillanceTests
    {
        /// <summary>
        /// Server fixture shared by the "server" collection, passed to AppSession.Start at the top
        /// of every test.
        /// </summary>
        private readonly ServerFixture _server;

        public SurveillanceTests(ServerFixture server) { _server = server; }

        /// <summary>
        /// Searches every descendant of control for the named grid and casts its DataSource to
        /// DataTable; indexing [0] throws when no control has that name.
        /// </summary>
        private static DataTable Grid(Control control, string name)
        {
            return (DataTable)((DataGridView)control.Controls.Find(name, true)[0]).DataSource;
        }

        /// <summary>
        /// Creates the control inside AppSession.Ui, docks it to fill a new Form and shows that
        /// form, so the control has a live host before the test reads its grid.
        /// </summary>
        private static T Shown<T>(Func<T> create) where T : Control
        {
            return AppSession.Ui(() =>
            {
                T control = create();
                control.Dock = DockStyle.Fill;
                var host = new Form();
                host.Controls.Add(control);
                host.Show();
                return control;
            });
        }

        /// <summary>
        /// Writes one CNC position on NSE for the client and token; the finally blocks call it with
        /// quantity and amount 0 to clear the position again.
        /// </summary>
        private static void Position(primeAPI api, string client, int token, int quantity, double amount)
        {
            api.InsertPositions(new List<AdminPosition> { new AdminPosition { ClientId = client, Exchange = "NSE", InstrumentToken = token, Product = "CNC", BuyQty = quantity, BuyAmount = amount } });
        }

        [Fact]
        public void Surveillance_rows_take_funds_by_the_variants_rule_and_follow_ticks_and_fund_updates()
        {
            Main main = AppSession.Start(_server);
            var api = main._httpCalls;
            // Waits up to 30 s for the contract dictionary to fill before any grid is read.
            Assert.True(AppSession.WaitUntil(() => main.ContractDictionary.Count > 0, 30000));
            // Kept so the finally block can put the user's own settings back after
            // main.AppSettings is replaced below.
            AppSettings userSettings = main.AppSettings;
            // CLIENT1's current funds serve both as expected values and as the record written back
            // in finally.
            StaticMargins funds = api.POSTCashPositionRequest(new[] { "CLIENT1" })["CLIENT1"];
            // 5 INFY bought for 50000 stays far below cost whatever the ticks do.
            Position(api, "CLIENT1", 1594, 5, 50000);
            try
            {
                // The user's settings for this test: only these fund components are counted.
                main.AppSettings = new AppSettings();
                // Surveillance2 counts only the cash deposit and Surveillance3 counts cash plus
                // adhoc deposit; both flags are set before GetInstance builds the two controls.
                main.AppSettings.SurveillanceSettings.Surveillance2.CashDeposit = true;
                main.AppSettings.SurveillanceSettings.Surveillance3.CashDeposit = main.AppSettings.SurveillanceSettings.Surveillance3.AdhocDeposit = true;
                CtlSurveillance cashOnly = Shown(() => CtlSurveillance.GetInstance(main, "Surveillance2"));
                CtlSurveillance cashAndAdhoc = Shown(() => CtlSurveillance.GetInstance(main, "Surveillance3"));

                AppSession.Ui(() =>
                {
                    // Rows.Find on the client id needs a primary key on the table. With the cash
                    // flag alone, fundsavailable equals the cash deposit and the table has no
                    // adhocDeposit column.
                    DataRow cash = Grid(cashOnly, "dgvSurveillance").Rows.Find("CLIENT1");
                    Assert.Equal((decimal)funds.CashDeposit, cash["fundsavailable"]);
                    Assert.False(cash.Table.Columns.Contains("adhocDeposit"));
                    DataRow row = Grid(cashAndAdhoc, "dgvSurveillance").Rows.Find("CLIENT1");
                    // For example, cash 100000 plus adhoc 5000 gives 105000, which is expected in
                    // both fundsavailable and tradinglimit.
                    decimal available = (decimal)(funds.CashDeposit + funds.AdHocValue);
                    Assert.Equal(available, row["fundsavailable"]);
                    Assert.Equal(available, row["tradinglimit"]);
                    Assert.Equal((decimal)funds.AdHocValue, row["adhocDeposit"]);
                    decimal margin = (decimal)row["marginutilized"];
                    // Shortfall is 0 while funds cover the margin, otherwise funds minus margin:
                    // funds 1000 and margin 1500 give -500.
                    Assert.Equal(available >= margin ? 0 : available - margin, row["shortfall"]);
                });

                // The table is fetched once, and each poll looks the row up in this same object,
                // so the test depends on the control updating it in place.
                DataTable table = AppSession.Ui(() => Grid(cashAndAdhoc, "dgvSurveillance"));
                Assert.True(AppSession.WaitUntil(() =>
                {
                    DataRow row = table.Rows.Find("CLIENT1");
                    decimal mtm = (decimal)row["mtm"];
                    // The loss % is mtm * 100 / fundsavailable rounded to two places away from
                    // zero: mtm -500 on funds 105000 gives -0.476..., shown as -0.48.
                    return mtm < 0 && (decimal)row["mtmlosspercentage"] == Math.Round(mtm * 100 / (decimal)row["fundsavailable"], 2, MidpointRounding.AwayFromZero);
                }, 15000), "a price tick should revalue the client's MTM and loss %");

                // New funds for CLIENT1; the cash-and-adhoc view should show 123400 + 5600 =
                // 129000 within 10 s.
                api.InsertCashPositions(new StaticMargins { ClientId = "CLIENT1", CashDeposit = 123400, AdHocValue = 5600 });
                Assert.True(AppSession.WaitUntil(() => (decimal)table.Rows.Find("CLIENT1")["fundsavailable"] == 129000, 10000), "a fund update should rewrite the funds");
            }
            finally
            {
                // Restores the user's settings and CLIENT1's original funds, then clears the INFY
                // position by writing quantity and amount 0.
                main.AppSettings = userSettings;
                api.InsertCashPositions(funds);
                Position(api, "CLIENT1", 1594, 0, 0);
            }
        }

        [Fact]
        public void An_mtm_alert_setting_and_a_square_off_block_are_saved_and_read_back_by_their_forms()
        {
            Main main = AppSession.Start(_server);
            var api = main._httpCalls;
            // adhoc_deposit and is_active are left unset here, so the form must read both back as
            // false.
            api.PostMTMAlerts(new MTMAlertSettings { mtm_name = "SURVEILLANCE_READBACK", cash_deposit = true, pool_pledge_collateral = true, release_value = 5, alert_value = 12.5M, disable_value = 20, square_off_value = 30, square_enable = true, square_off_level = 2, message = "read back" });
            // Maps CLIENT1 to "false", which the user settings grid should show as mtm_square_off
            // unticked.
            api.BlockUsersForSquareoffMTMSettings(new Dictionary<string, string> { { "CLIENT1", "false" } });
            try
            {
                AppSession.Ui(() =>
                {
                    // Each form is only constructed, never shown, and the using block disposes it
                    // after its grid is read.
                    using (var form = FrmMtmAlertSettings.GetInstance(main))
                    {
                        // Single throws unless exactly one row carries the test's mtm_name.
                        DataRow row = Grid(form, "dgvMtmAlertSettings").Select("mtm_name = 'SURVEILLANCE_READBACK'").Single();
                        Assert.True((bool)row["cash_deposit"] && (bool)row["pool_pledge_collateral"] && !(bool)row["adhoc_deposit"] && !(bool)row["is_active"] && (bool)row["square_enable"]);
                        // The elements are compared with their own types, so the decimals must
                        // come back as decimal and the level as an int: an int 5 would not equal
                        // 5M.
                        Assert.Equal(new object[] { 5M, 12.5M, 20M, 30M, 2, "read back" }, new[] { row["release_value"], row["alert_value"], row["disable_value"], row["square_off_value"], row["square_off_level"], row["message"] });
                    }
                    using (var form = frmMtmUserSettings.GetInstance(main))
                        Assert.False((bool)Grid(form, "dgvClientSettings").Select("client_id = 'CLIENT1'").Single()["mtm_square_off"]);
                });
            }
            finally
            {
                // Removes the test setting and CLIENT1's square-off entry, whether or not the
                // asserts passed.
                api.DeleteMTMAlerts("SURVEILLANCE_READBACK");
                api.DeleteMTMSquareOffClientSetting(new List<string> { "CLIENT1" });
            }
        }

        [Fact]
        public void Alert_history_is_fetched_and_an_alert_pushed_when_a_clients_loss_passes_the_set_percentage_is_shown()
        {
            Main main = AppSession.Start(_server);
            var api = main._httpCalls;
            // Keeps the settings that are active before the test; each entry is a JSON string and
            // is deserialized here so finally can post it again.
            List<MTMAlertSettings> active = api.FetchMTMAlertDetail().Select(JsonConvert.DeserializeObject<MTMAlertSettings>).Where(s => s.is_active).ToList();
            CtlMtmAlertsNotifications alerts = Shown(() => CtlMtmAlertsNotifications.GetInstance(main));
            DataTable table = AppSession.Ui(() => (DataTable)alerts.dgvAlertsNotifctn.DataSource);
            // The grid starts with one row for each alert the server returns from
            // FetchAllMtmAlerts.
            Assert.Equal(api.FetchAllMtmAlerts().Count, AppSession.Ui(() => table.Rows.Count));
            try
            {
                // Only an alert level: no disable or square-off level is set.
                api.PostMTMAlerts(new MTMAlertSettings { mtm_name = "SURVEILLANCE_ALERT", cash_deposit = true, adhoc_deposit = true, release_value = 0.5M, alert_value = 1, is_active = true, message = "Surveillance alert" });
                // 10 of token 3045 bought for 100000 gives CLIENT3 a loss that the 1 percent
                // alert_value is set to catch.
                Position(api, "CLIENT3", 3045, 10, 100000);
                // With LIKE, a trailing * matches any message that starts with the setting's text.
                Assert.True(AppSession.WaitUntil(() => table.Select("clientId = 'CLIENT3' AND message LIKE 'Surveillance alert*'").Any(), 15000), "the pushed alert should be shown");

                MTMAlerts alert = api.FetchAllMtmAlerts().First(a => a.client_id == "CLIENT3" && a.message.StartsWith("Surveillance alert"));
                // The stored alert must carry a percentage of at least alert_value 1 and a
                // negative MTM.
                Assert.True(alert.percent_value >= 1 && alert.mtm_value < 0);
                AppSession.Ui(() =>
                {
                    ((Button)alerts.Controls.Find("btnFetchAll", true)[0]).PerformClick();
                    Assert.Equal(api.FetchAllMtmAlerts().Count, table.Rows.Count);
                    DataRow row = table.Select("clientId = 'CLIENT3' AND message LIKE 'Surveillance alert*'").Single();
                    Assert.Equal(new object[] { string.Format("{0:0.00}", alert.mtm_value), string.Format("{0:0.00}", alert.percent_value), string.Format("{0:0.00}", alert.net_balance) }, new[] { row["mtm"], row["percent_value"], row["net_balance"] });
                });
            }
            finally
            {
                // Clears CLIENT3's position, deletes the test setting and posts each previously
                // active setting again.
                Position(api, "CLIENT3", 3045, 0, 0);
                api.DeleteMTMAlerts("SURVEILLANCE_ALERT");
                foreach (MTMAlertSettings setting in active)
                    api.PostMTMAlerts(setting);
            }
        }
    }
}
