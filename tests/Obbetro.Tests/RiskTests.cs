using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.http;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Risk templates, branch limits and banned scrips, instrument/CTCL settings and a back-office
    /// upload, through the calls the views make (and the views themselves where they need no dialog).
    /// </summary>
    [Collection("server")]
    public class RiskTests
    {
        private readonly ServerFixture _server;
        private readonly primeAPI _api;

        public RiskTests(ServerFixture server) { _server = server; _api = server.Api; }

        private void LoginSuper()
        {
            Assert.True(_api.LoginRequest("SUPER1", "super@123"));
        }

        [Fact]
        public void A_client_template_is_created_listed_assigned_and_deleted()
        {
            Main main = AppSession.Start(_server);
            LoginSuper();
            var template = new CreateUpdateRmsTemplate { TemplateName = "risktest", TemplateType = "CLIENT", Exchange = "NSE", Series = "EQ", Segment = "EQ", ProductType = "MIS", MarginCalculationMethod = "VAR" };
            Assert.Contains("created", _api.CreateOrUpdateRmsTemplate(template, "create", "CLIENT"));

            // the Client view lists it after Fetch
            var view = AppSession.Ui(() => CtlRiskTemplateClient.GetInstance(main));
            AppSession.Ui(() => view.btnFetch.PerformClick());
            var id = AppSession.Ui(() => view.previewDataDGV.Rows.Cast<DataGridViewRow>()
                .Where(r => (string)r.Cells["TemplateName"].Value == "RISKTEST").Select(r => (string)r.Cells["TemplateId"].Value).SingleOrDefault());
            Assert.False(string.IsNullOrEmpty(id));

            Assert.Contains("assigned", _api.AssignTemplateToUser("RISKTEST", "CLIENT2", "CLIENT"));
            Assert.Contains("CLIENT2", _api.FetchMappedUsersWithSpecificTemplate("RISKTEST", "CLIENT"));

            Assert.Contains("deleted", _api.DeleteTemplate(id));
            Assert.DoesNotContain(_api.FetchAllRmsTemplates("CLIENT").Values, t => t.TemplateName == "RISKTEST");
            Assert.Contains("assigned", _api.AssignTemplateToUser("DEFAULT", "CLIENT2", "CLIENT"));
        }

        [Fact]
        public void Branch_limits_are_saved_and_the_form_loads_them_back()
        {
            Main main = AppSession.Start(_server);
            LoginSuper();
            var request = new BranchLimitUpdateRequest { exchange = "NSE", constraints = new Constraints { max_single_order_value = 5000000, max_single_order_qty = 100000, daily_turn_over = 1234567.5m, bad_price_percent = 5 } };
            Assert.Contains("NSE", _api.AddUpdateBranchLimitValues(request));

            var loaded = _api.FetchBranchLimitValues("NSE");
            Assert.Equal(1234567.5m, loaded.constraints.daily_turn_over);
            Assert.Equal(100000, loaded.constraints.max_single_order_qty);

            string turnover = AppSession.Ui(() =>
            {
                var form = frmBranchLimit.GetInstance(main);
                form.Show();
                string text = form.Controls.Find("txtTurnover", true)[0].Text;
                form.Close();
                return text;
            });
            Assert.Equal(string.Format("{0:#,###0.#}", 1234567.5m), turnover);
        }

        [Fact]
        public void A_banned_scrip_csv_is_read_through_the_excel_stand_in_and_sent()
        {
            LoginSuper();
            string file = Path.Combine(Path.GetTempPath(), "risktests-banned.csv");
            File.WriteAllText(file, "Sr,Symbol\r\n1,SBIN\r\n2,INFY\r\n");

            // the same Open arguments and cell rule as frmBranchLimit.btnUpload_Click (the interop
            // interfaces are embedded in Obbetro.exe, so they are reached here late-bound)
            dynamic excel = new Microsoft.Office.Interop.Excel.Application();
            dynamic book = excel.Workbooks.Open(file, 0, true, 5, "", "", true, 2 /* xlWindows */, "\t", false, false, 0, true, 1, 0);
            dynamic range = book.Worksheets[1].UsedRange;
            var scrips = new List<string>();
            for (int r = 2; r <= (int)range.Rows.Count; r++)
                for (int c = 1; c <= (int)range.Columns.Count; c++)
                {
                    string[] parts = ((string)range.Cells[r, c].Text).Split(',');
                    if (parts.Length == 2) scrips.Add(parts[1]);
                }
            excel.Quit();

            Assert.Equal(new[] { "SBIN", "INFY" }, scrips);
            Assert.Equal("2 securities in ban period: SBIN, INFY", _api.BanScripRequets(scrips));
        }

        [Fact]
        public void The_bank_details_upload_runs_the_s3_flow_and_the_register_call_each_time()
        {
            LoginSuper();
            string file = Path.Combine(Path.GetTempPath(), "risktests-bank.csv");
            // three uploads in a row: each PUT's response must be released, or the third waits for a connection
            for (int i = 1; i <= 3; i++)
            {
                File.WriteAllText(file, "client_id,bank_name,account_number,ifsc\r\nCLIENT3,BANK" + i + ",50100012345,HDFC0000123\r\n");
                var values = _api.PostS3Filename(Path.GetFileName(file));
                Assert.NotNull(values);
                Assert.Equal("OK", _api.PUTS3FileContent(values.Item3, File.ReadAllBytes(file)));
                Assert.Equal("Bank File Uploaded succesfully.", _api.PostCreateBankUrl(values.Item1, values.Item2));
            }
            Assert.Equal("BANK3", _api.FetchUserDetails("CLIENT3").BankName);
        }
    }
}
