/*
 * Tests frmAllUploads' upload buttons by filling the private record lists that its browse step
 * would fill, pressing the button and checking the result in the screen that shows it, or in the
 * server's answer to an order. Start logs the fixture's primeAPI in as SUPER1 and waits for
 * contracts. Choose fills the lists by reflection, and Upload clicks a button with message boxes
 * answered. Each finally closes the form and writes back a zeroed record, through Register's S3
 * steps or through InsertPositions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.http;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Back-office uploads through frmAllUploads' own upload buttons (the rows its browse step reads,
    /// the file it writes, the S3 flow and the register call), and what the stand-in made of them
    /// in the views that show it.
    /// </summary>
    [Collection("server")]
    public class UploadsTests
    {
        private readonly ServerFixture _server;
        private readonly primeAPI _api;

        /// <summary>
        /// _api is the fixture's own primeAPI; Start logs it in and every server check in this
        /// class goes through it.
        /// </summary>
        public UploadsTests(ServerFixture server) { _server = server; _api = server.Api; }

        /// <summary>
        /// Starts the program, asserts that the SUPER1 login succeeds, then waits up to 30 s for
        /// the contract dictionary to fill.
        /// </summary>
        private Main Start()
        {
            Main main = AppSession.Start(_server);
            Assert.True(_api.LoginRequest("SUPER1", "super@123"));
            Assert.True(AppSession.WaitUntil(() => main.ContractDictionary.Count > 0, 30000));
            return main;
        }

        /// <summary>
        /// Finds a control by Name among all descendants and casts it; indexing [0] throws when no
        /// control has that name.
        /// </summary>
        private static T Field<T>(Control control, string name) where T : Control
        {
            return (T)control.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Leaves the form as its browse button does once the dialog has chosen the file: the lines
        /// split on ',' and '|' in the records list, and the chosen dialog where the upload looks for it.
        /// </summary>
        private static void Choose(frmAllUploads form, string records, string dialog, params string[] lines)
        {
            var fields = typeof(frmAllUploads);
            // The records argument names a private List<List<string>> field on frmAllUploads, read
            // by reflection; a wrong name makes GetField return null and GetValue throw.
            var list = (List<List<string>>)fields.GetField(records, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // Cleared first so that rows from an earlier choice are not uploaded again.
            list.Clear();
            // For example, "RELIANCE,500,250" becomes the record ["RELIANCE", "500", "250"].
            list.AddRange(lines.Select(l => l.Split(',', '|').ToList()));
            // With a null dialog name the form's dialog field is left as it is, as the NFO
            // position upload does.
            if (dialog != null)
                fields.GetField(dialog, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new OpenFileDialog { FileName = "chosen.csv" });
        }

        /// <summary>
        /// Clicks the upload button, answering the wait box, and returns the button's text. The form
        /// writes its file to the working directory and sends it from its start-up path, which are one
        /// folder when the program is started from its own folder.
        /// </summary>
        private static string Upload(frmAllUploads form, string button)
        {
            string folder = Environment.CurrentDirectory;
            // The working directory is moved to the start-up path only for the click, and the
            // finally block moves it back even if the click throws.
            Environment.CurrentDirectory = Application.StartupPath;
            try
            {
                AppSession.Answering(() => Field<Button>(form, button).PerformClick());
            }
            finally
            {
                Environment.CurrentDirectory = folder;
            }
            // The tests expect this text to start with "File Uploaded Successfully".
            return AppSession.Ui(() => Field<Button>(form, button).Text);
        }

        /// <summary>
        /// Sends rows through the S3 flow. PostS3Filename returns a triple: its third item is the
        /// address the PUT goes to, and its first two are passed to call, the register endpoint.
        /// The PUT must answer "OK" before call runs.
        /// </summary>
        private void Register(string fileName, string rows, Func<string, string, string> call)
        {
            var target = _api.PostS3Filename(fileName);
            Assert.Equal("OK", _api.PUTS3FileContent(target.Item3, Encoding.UTF8.GetBytes(rows)));
            call(target.Item1, target.Item2);
        }

        [Fact]
        public void A_holdings_file_uploaded_from_the_form_shows_its_quantity_and_price_in_stock_holding()
        {
            Main main = Start();
            // The form is created and shown inside Ui so that it has a handle before Choose and
            // Upload touch it.
            frmAllUploads form = AppSession.Ui(() => { var f = frmAllUploads.GetInstance(main); f.Show(); return f; });
            try
            {
                // One holding for CLIENT2 with quantity 35 and price 571.25; "FD" is the dialog
                // field this upload reads.
                AppSession.Ui(() => Choose(form, "holdingRecord", "FD", "CLIENT2,INE062A01020,35,571.25"));
                Assert.StartsWith("File Uploaded Successfully", Upload(form, "btnHoldgUpldFile"));

                ctlDematHoldings holdings = AppSession.Ui(() =>
                {
                    // Clicking the stock-holding menu item opens the control, and GetInstance then
                    // returns that same instance.
                    main.stockholdingMenuItem.PerformClick();
                    return ctlDematHoldings.GetInstance(main, null);
                });
                // The client cannot be chosen until btnPosition is enabled, so the test waits up
                // to 10 s for it.
                Assert.True(AppSession.WaitUntil(() => Field<Button>(holdings, "btnPosition").Enabled, 10000));
                AppSession.Ui(() =>
                {
                    Field<ComboBox>(holdings, "cboUsersId").SelectedItem = "CLIENT2";
                    Field<Button>(holdings, "btnPosition").PerformClick();
                });
                // The lookup is a delegate so that each poll reads the grid again instead of
                // keeping one stale row.
                Func<DataGridViewRow> row = () => holdings.DematHoldingDataGridView.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells["isin"].Value) == "INE062A01020");
                Assert.True(AppSession.WaitUntil(() => row() != null && Convert.ToInt32(row().Cells["availableQty"].Value) == 35, 10000), "the uploaded holding was not shown");
                // t1price is compared as the string "571.25", the same text that was uploaded.
                AppSession.Ui(() => Assert.Equal(new object[] { "CLIENT2", "SBIN", "571.25" }, new[] { row().Cells["clientId"].Value, row().Cells["symbol"].Value, row().Cells["t1price"].Value }));
            }
            finally
            {
                AppSession.Ui(() => form.Close());
                // Registers the holding again with the quantity and price columns at 0, through
                // the holdings register call.
                Register("holdings.csv", "CLIENT2,INE062A01020,0,0,0,0,0,0,200,560,MUM,NSE,SBIN,3045,Capital\r\n", _api.PostCreateHoldingsUrl);
            }
        }

        [Fact]
        public void An_NFO_position_file_uploaded_from_the_form_shows_the_carried_position_in_admin_position()
        {
            Main main = Start();
            frmAllUploads form = AppSession.Ui(() => { var f = frmAllUploads.GetInstance(main); f.Show(); return f; });
            // The exchange's position file layout: client in column 7, the contract in 8-12, the
            // post exercise/assignment long and short quantity and value in 28-31.
            const string header = "Position Date,Segment Indicator,Settlement Type,Clearing Member Code,Member Type,Trading Member Code,Account Type,Client Account,Instrument Type,Symbol,Expiry Date,Strike Price,Option Type,CA Level,BF Long Qty,BF Long Value,BF Short Qty,BF Short Value,Day Buy Qty,Day Buy Value,Day Sell Qty,Day Sell Value,Pre Long Qty,Pre Long Value,Pre Short Qty,Pre Short Value,Exercised Qty,Assigned Qty,Post Long Qty,Post Long Value,Post Short Qty,Post Short Value,Settlement Price,Net Premium,Daily MTM,Final Settlement,Ex Asg Value";
            try
            {
                // In the data row CLIENT2 holds post-assignment long 250 worth 612500 at
                // settlement price 2450.
                AppSession.Ui(() => Choose(form, "nfoPositionsRecord", null, header, "11-Dec-2026,F,F,OBBCM,M,OBB,C,CLIENT2,FUTSTK,RELIANCE,31-Dec-2026,0,FF,0,0,0,0,0,250,612500,0,0,250,612500,0,0,0,0,250,612500,0,0,2450,0,0,0,0"));
                Assert.StartsWith("File Uploaded Successfully", Upload(form, "btnNfoUploadFile"));

                CtlAdminPosition positions = AppSession.Ui(() =>
                {
                    main.adminpositionMenuItem.PerformClick();
                    var control = CtlAdminPosition.GetInstance(main, null);
                    // Choosing NETWISE by index raises a selection change; when NETWISE is already
                    // chosen, setting it again would raise nothing, so Fetch All is clicked
                    // instead.
                    var type = Field<ComboBox>(control, "cboPositionType");
                    if (type.Text != "NETWISE")
                        type.SelectedIndex = type.FindStringExact("NETWISE");
                    else
                        Field<Button>(control, "btnFetchAll").PerformClick();
                    return control;
                });
                Func<DataRow> row = () => ((DataTable)Field<DataGridView>(positions, "dgvAdminPosition").DataSource).Rows.Find("CLIENT2_NRML_NFO_35010");
                Assert.True(AppSession.WaitUntil(() => row() != null, 10000), "the uploaded position was not shown");
                // 250 is the post long quantity, and 612500 / 250 = 2450 is the average buy price.
                AppSession.Ui(() => Assert.Equal(new[] { 250m, 2450m }, new[] { Convert.ToDecimal(row()["NetQty"]), Convert.ToDecimal(row()["overallBuyAvgPrice"]) }));
            }
            finally
            {
                AppSession.Ui(() => form.Close());
                // A position with no quantities for the same client, exchange, token and product
                // clears what the upload carried.
                _api.InsertPositions(new List<AdminPosition> { new AdminPosition { ClientId = "CLIENT2", Exchange = "NFO", InstrumentToken = 35010, Product = "NRML" } });
            }
        }

        [Fact]
        public void An_NFO_position_limit_file_uploaded_from_the_form_limits_orders_on_that_underlying()
        {
            Main main = Start();
            frmAllUploads form = AppSession.Ui(() => { var f = frmAllUploads.GetInstance(main); f.Show(); return f; });
            try
            {
                // A header row and one RELIANCE limit: overall 500, single order 250.
                AppSession.Ui(() => Choose(form, "nfoPositioinLimit", "FDNFO", "Symbol,Overall Limit,Single Limit", "RELIANCE,500,250"));
                Assert.StartsWith("File Uploaded Successfully", Upload(form, "btnPositionupload"));

                // 500 lots sit within the overall limit of 500 but exceed the single-order limit
                // of 250, so the order must be refused.
                var order = new PlaceOrderParams { Exchange = "NFO", ClientId = "CLIENT1", InstrumentToken = 35010, Quantity = 500, Product = "NRML", OrderSide = "BUY", Validity = "DAY", OrderType = "MARKET", MarketProtectionPercentage = 5, UserOrderId = "1", ProCli = "CLIENT", ExecType = "REGULAR" };
                _api.PlaceOrderRequest(order);
                // The refusal is read from _api.message after the order call.
                Assert.Contains("single order limit 250 for RELIANCE", _api.message);
            }
            finally
            {
                AppSession.Ui(() => form.Close());
                // Registers RELIANCE with both limits 0, together with the exchange and token
                // columns.
                Register("Nfopositionlimit.csv", "Symbol,Overall Limit,Single Limit,Exchange,Token\r\nRELIANCE,0,0,NFO,2885\r\n", _api.PostPositionLimitNFO);
            }
        }
    }
}
