/*
 * Drives main-window commands inside the one program AppSession keeps running. Every test calls
 * AppSession.Start, and after the first call Start returns the same Main without logging in again.
 * Control work runs on the UI thread through AppSession.Ui. Fetches and ticks arrive later, so
 * results are polled with WaitUntil. Rows, Cell and Find read grids and locate controls by text or
 * items rather than by field. Tests that change shared state (the settings file, Global.Timeout,
 * an added market watch) put it back in finally blocks, because later tests meet the same program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.PrimeApi;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Main-window commands with logic of their own, run in the logged-in program (SUPER1) against
    /// the stand-in server: wallet, option chain, user settings, the idle lock and the workspace.
    /// </summary>
    [Collection("server")]
    public class CommandsTests
    {
        /// <summary>
        /// Fixture xUnit hands in for the "server" collection; it gives the port and settings that
        /// AppSession.Start copies into the program.
        /// </summary>
        private readonly ServerFixture _server;

        public CommandsTests(ServerFixture server) { _server = server; }

        [Fact]
        public void The_wallet_lists_one_clients_transactions_and_shows_an_approval()
        {
            // The pay-in call below uses the program's own auth token, so it must run after Start
            // has logged the program in.
            var main = AppSession.Start(_server);
            // A pay-in request made on the payment page the client's Pay In link opens.
            using (var web = new WebClient())
                web.DownloadString("http://127.0.0.1:" + _server.Port + "/payment/payin/?clientId=CLIENT2&platform=web&token=" + main._httpCalls.authToken + "&amount=1234");

            // Set inside the UI call through the closure, so the test thread can later poll the
            // control's grid.
            CtlWallet wallet = null;
            AppSession.Ui(() => { main.WalletMenuItem.PerformClick(); wallet = CtlWallet.GetInstance(main); });
            // The opening fetch keeps Fetch disabled (a click on it does nothing) until its rows are in.
            Assert.True(AppSession.WaitUntil(() => Find<Button>(wallet, b => b.Text == "Fetch").Enabled, 10000), "the opening fetch did not finish");
            AppSession.Ui(() =>
            {
                // The combo is found as the first ComboBox, depth-first, whose items include
                // CLIENT2, not by its name.
                Find<ComboBox>(wallet, c => c.Items.Contains("CLIENT2")).SelectedItem = "CLIENT2";
                Find<Button>(wallet, b => b.Text == "Fetch").PerformClick();
            });
            // Opening the wallet fetches every client's transactions; the client's fetch replaces them.
            DataGridViewRow request = null;
            // All() is also true on an empty grid, so the second clause (a row with amount 1234)
            // is what proves rows are present; it also stores that row in request for the checks
            // below.
            Assert.True(AppSession.WaitUntil(() => Rows(wallet.dgvWallet).All(r => Cell(r, "client_id") == "CLIENT2")
                && (request = Rows(wallet.dgvWallet).FirstOrDefault(r => Cell(r, "amount") == "1234")) != null, 10000), "the client's request is not listed alone");
            // The cell is read on the UI thread because the grid belongs to it.
            Assert.Equal("PENDING", AppSession.Ui(() => Cell(request, "status")));

            // Approve sends PUTWallet for the selected transaction; the next fetch shows it.
            string id = AppSession.Ui(() => Cell(request, "id"));
            // The approval is sent from the test thread through the program's HTTP client, with
            // its login id; only the word "approved" in the reply is checked.
            Assert.Contains("approved", main._httpCalls.PUTWallet(main._httpCalls.loginId, "APPROVED", id));
            // CLIENT2 is still selected, so this Fetch reloads only that client's rows.
            AppSession.Ui(() => Find<Button>(wallet, b => b.Text == "Fetch").PerformClick());
            Assert.True(AppSession.WaitUntil(() => Rows(wallet.dgvWallet).Any(r => Cell(r, "id") == id && Cell(r, "status") == "APPROVED"), 10000), "the approval is not shown");
        }

        [Fact]
        public void The_option_chain_puts_call_and_put_of_a_strike_on_one_row_with_live_prices()
        {
            // The shared program is reused as it is, with the same login and the same contracts.
            var main = AppSession.Start(_server);
            DataGridView grid = null;
            AppSession.Ui(() =>
            {
                main.OptionChainMenuItem.PerformClick();
                // The control is taken after the menu click, inside the same UI call, so the grid
                // lookup below finds a live control.
                var chain = CtlOptionChain.GetInstance(main, null);
                grid = Find<DataGridView>(chain, g => g.Name == "dgvOptionChain");
                // Choosing NIFTY is the only input; the rows the wait below expects follow from
                // this selection alone.
                Find<ComboBox>(chain, c => c.Items.Contains("NIFTY")).SelectedItem = "NIFTY";
            });

            // One row for the strike means call and put were merged; Cell returns "" for a null
            // value, so non-empty LTP cells mean both sides have had a price.
            Assert.True(AppSession.WaitUntil(() => Rows(grid).Count == 1 && Cell(Rows(grid)[0], "CE_LTP") != "" && Cell(Rows(grid)[0], "PE_LTP") != "", 10000), "no live call and put prices");
            var row = AppSession.Ui(() => Rows(grid)[0]);
            // Compared as text, so the cell must hold exactly "19500" in its string form.
            Assert.Equal("19500", AppSession.Ui(() => Cell(row, "Strike")));
            // NIFTY 19500 CE closes at 182.40 and the PE at 201.15; the ticks move a little from there.
            Assert.InRange(AppSession.Ui(() => double.Parse(Cell(row, "CE_LTP"))), 150, 215);
            // The put's range is about 31 below and 34 above its close of 201.15, like the call's
            // range around 182.40.
            Assert.InRange(AppSession.Ui(() => double.Parse(Cell(row, "PE_LTP"))), 170, 235);
        }

        [Fact]
        public void User_settings_are_saved_to_the_settings_file_and_read_back_at_start()
        {
            // The program's settings file lives in the Res folder under its start-up path;
            // AppSession.Start copies it there.
            var main = AppSession.Start(_server);
            string path = Path.Combine(Application.StartupPath, "Res", "userSettings.xml");
            // Kept so the finally block can put the file back; when no file exists, nothing is
            // restored.
            string shipped = File.Exists(path) ? File.ReadAllText(path) : null;
            // UserSetting is private, so it is reached by reflection; its return value is cast to
            // AppSettings below.
            var readSettings = typeof(Main).GetMethod("UserSetting", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                AppSession.Ui(() =>
                {
                    var form = frmUserSettings.GetInstance(main, main._marketWatch);
                    form.Show();
                    // Controls are matched by their visible text, so renaming a label breaks the
                    // lookup.
                    Find<CheckBox>(form, c => c.Text == "Voice on order modified").Checked = true;
                    var flags = Find<DataGridView>(form, g => g.Name == "dgvSurveillance");
                    // The row whose Funds cell is NotionDeposit gets its Surveillance2 cell set,
                    // which is why the file must then hold notionDepositflag2.
                    Rows(flags).First(r => (string)r.Cells["Funds"].Value == "NotionDeposit").Cells["Surveillance2"].Value = true;
                    Find<Button>(form, b => b.Text == "Save").PerformClick();
                });

                // The file is read right after the UI call returns, so Save has to write the file
                // within its click.
                string saved = File.ReadAllText(path);
                Assert.Contains("<VoiceOrderModify>true</VoiceOrderModify>", saved);
                Assert.Contains("<notionDepositflag2>true</notionDepositflag2>", saved);

                // Main reads the file at start (main_Load -> UserSetting).
                var read = AppSession.Ui(() => (AppSettings)readSettings.Invoke(main, null));
                Assert.True(read.OrderSettings.VoiceOrderModify);
                Assert.True(read.SurveillanceSettings.Surveillance2.NotionDeposit);
                // The first flag for the same fund must stay false; the test expects setting
                // column 2 to touch only flag 2.
                Assert.False(read.SurveillanceSettings.Surveillance1.NotionDeposit);
            }
            finally
            {
                // The shipped text is written back before the reread, so UserSetting reads the
                // original values again.
                if (shipped != null) File.WriteAllText(path, shipped);
                // The reread's result is discarded; only the read itself is wanted here.
                AppSession.Ui(() => readSettings.Invoke(main, null));
            }
        }

        [Fact]
        public void The_idle_lock_fires_on_idle_time_and_again_after_the_re_login()
        {
            var main = AppSession.Start(_server);
            // Global.Timeout is a static the whole program reads, so it is saved and restored in
            // finally.
            long timeout = Global.Timeout;
            try
            {
                // Nothing is typed or clicked in the test, so the program's idle time grows.
                Global.Timeout = 1500;
                // The lock screen counts as up when reLogin exists and is visible.
                Assert.True(AppSession.WaitUntil(() => main.reLogin != null && main.reLogin.Visible, 10000), "the idle lock did not fire");
                Unlock(main);
                // Unlocking may either clear reLogin or only hide it; both are accepted.
                Assert.True(AppSession.WaitUntil(() => main.reLogin == null || !main.reLogin.Visible, 5000), "the password did not unlock");

                // The timeout stays small, so with no input the idle time passes the limit again
                // after the re-login.
                Assert.True(AppSession.WaitUntil(() => main.reLogin != null && main.reLogin.Visible, 10000), "the idle lock did not fire a second time");
            }
            finally
            {
                Global.Timeout = timeout;
                // If any lock screen is left, it is unlocked so later tests find a usable main
                // window.
                if (AppSession.Ui(() => main.reLogin != null))
                    Unlock(main);
                // Waits for the lock screen to be cleared; the result is not asserted.
                AppSession.WaitUntil(() => main.reLogin == null, 5000);
            }
        }

        [Fact]
        public void The_default_watch_is_saved_to_the_workspace_and_restored_into_the_default_watch()
        {
            var main = AppSession.Start(_server);
            MarketWatch other = null, defaultWatch = null;
            List<string> saved = null;
            try
            {
                AppSession.Ui(() =>
                {
                    // The workspace is expected to save from and load into the watch stored under
                    // this key.
                    defaultWatch = main._MarketWatchDictionary["Default MW"];
                    // Two NSE contracts are added to the default watch, so the saved Symbols list
                    // has more than one line.
                    foreach (int token in new[] { 1594, 2885 })
                        defaultWatch.AddContractToDatagrid(MarketDepth.MarketData, main.ContractDictionary[Exchange.NSE][token]);
                    // A second watch with a ticking contract, as a named market watch is added.
                    other = new MarketWatch(main) { Name = "Ws Test MW" };
                    // CreateControl plus reading Handle gives the watch a window handle before
                    // rows are added; WinForms cannot Invoke or BeginInvoke onto a control that
                    // has no handle.
                    other.CreateControl();
                    var handle = other.Handle;
                    main._MarketWatchDictionary.Add("Ws Test MW", other);
                    other.AddContractToDatagrid(MarketDepth.MarketData, main.ContractDictionary[Exchange.NSE][3045]);
                    // Writes default.workspace under the start-up path; that file is read below.
                    main.saveWorkspace();
                    // Captured on the UI thread as "Exchange_Token" strings in grid order, so
                    // order matters in the checks that follow.
                    saved = Symbols(defaultWatch);
                });
                Assert.Contains("NSE_1594", saved);
                string file = File.ReadAllText(Path.Combine(Application.StartupPath, "default.workspace"));
                // The symbols follow a "Symbols" line, each one ending in CRLF, in grid order.
                Assert.Contains("Symbols\r\n" + string.Join("\r\n", saved) + "\r\n", file);
                Assert.Contains("MarketIndices\r\nFalse\r\n", file);

                // Ticks reach every watch; the default watch stays the one the workspace loads into.
                Assert.True(AppSession.WaitUntil(() => Cell(Rows(other.marketWatchDataGridView)[0], "LastTradePrice") != "", 10000), "no tick reached the second watch");
                // Adding another watch must not replace the default watch in main._marketWatch.
                Assert.Same(defaultWatch, AppSession.Ui(() => main._marketWatch));

                AppSession.Ui(() =>
                {
                    // The menu item is found by its text and clicked once per row.
                    var delete = defaultWatch.marketWatchDataGridView.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "Delete");
                    // The loop ends only when each Delete removes the current row; row 0 is made
                    // current before every click.
                    while (defaultWatch.marketWatchDataGridView.Rows.Count > 0)
                    {
                        defaultWatch.marketWatchDataGridView.CurrentCell = defaultWatch.marketWatchDataGridView.Rows[0].Cells["TradingSymbol"];
                        delete.PerformClick();
                    }
                    // The grid is empty at this point, so every row after the load comes from the
                    // file.
                    main.LoadWorkspace();
                });
                Assert.Equal(saved, AppSession.Ui(() => Symbols(defaultWatch)));
                // After the load, the second watch holds just its own contract, with nothing added
                // from the default list and no duplicate.
                Assert.Equal(new List<string> { "NSE_3045" }, AppSession.Ui(() => Symbols(other)));
            }
            finally
            {
                AppSession.Ui(() =>
                {
                    // other stays null when the test failed before creating it, and then there is
                    // nothing to clean up.
                    if (other == null) return;
                    // Stopped, removed from the dictionary and disposed, so later saves and ticks
                    // never see this watch.
                    other.StopData();
                    main._MarketWatchDictionary.Remove("Ws Test MW");
                    other.Dispose();
                });
            }
        }

        /// <summary>
        /// Enters the program's own stored password into the lock screen's first TextBox
        /// (depth-first) and presses its AcceptButton.
        /// </summary>
        private static void Unlock(Main main)
        {
            AppSession.Ui(() =>
            {
                Find<TextBox>(main.reLogin, t => true).Text = main.LoginPwd;
                main.reLogin.AcceptButton.PerformClick();
            });
        }

        /// <summary>
        /// Builds each row's "Exchange_Token" key, the same form used for the workspace symbol
        /// lines.
        /// </summary>
        private static List<string> Symbols(MarketWatch watch)
        {
            return Rows(watch.marketWatchDataGridView).Select(r => Cell(r, "Exchange") + "_" + Cell(r, "Token")).ToList();
        }

        /// <summary>
        /// Leaves out the placeholder row that a grid shows when it allows adding rows.
        /// </summary>
        private static List<DataGridViewRow> Rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
        }

        /// <summary>
        /// Convert.ToString returns "" for null or DBNull, so an empty cell compares equal to "".
        /// </summary>
        private static string Cell(DataGridViewRow row, string column)
        {
            return Convert.ToString(row.Cells[column].Value);
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first match, or null when no descendant
        /// matches.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T typed && match(typed)) return typed;
                var found = Find(child, match);
                if (found != null) return found;
            }
            return null;
        }
    }
}
