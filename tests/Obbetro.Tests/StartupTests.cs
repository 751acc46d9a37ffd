using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obbetro.Forms;
using Phoenix;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// The start: BackendLogin's own login button (right password through AppSession, wrong
    /// password, empty field, wrong security answers), the main window it opens as SUPERADMIN,
    /// the contract master from the stand-in's zip, and order pushes on Main's PhoenixChannels.
    /// </summary>
    [Collection("server")]
    public class StartupTests
    {
        private readonly ServerFixture _server;

        public StartupTests(ServerFixture server) { _server = server; }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static string[] Texts(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().Where(i => i.Enabled).Select(i => i.Text).ToArray();
        }

        [Fact]
        public void The_right_password_opens_Main_online_with_the_superadmin_menus_and_the_default_market_watch()
        {
            Main main = AppSession.Start(_server);

            Assert.True(AppSession.WaitUntil(() => Field<StatusBarPanel>(main, "nConnectionStatusBar").Text == "Online", 30000));
            var menus = AppSession.Ui(() => Texts(Field<MenuStrip>(main, "menuStrip1").Items));
            Assert.Subset(new HashSet<string> { "File", "Orders", "Positions", "Admin", "Manage User", "Surveillance", "BackOffice", "Views", "Help" }, new HashSet<string>(menus));
            var file = AppSession.Ui(() => Texts(((ToolStripMenuItem)Field<MenuStrip>(main, "menuStrip1").Items[0]).DropDownItems));
            Assert.Contains("Block/Unblock User", file);
            Assert.Contains("Lock", file);
            Assert.Contains("Logout", file);
            Assert.Contains("Default MW", AppSession.Ui(() => main.MDocMan.Documents.Select(d => d.Text).ToArray()));
            Assert.Equal("SUPERADMIN", Global.UserType);
        }

        [Fact]
        public void Contracts_come_from_the_stand_ins_zip_into_ContractDictionary()
        {
            Main main = AppSession.Start(_server);

            Assert.True(AppSession.WaitUntil(() => main.ContractDictionary.ContainsKey(Exchange.NFO) && main.ContractDictionary[Exchange.NFO].Count > 0, 30000));
            var reliance = AppSession.Ui(() => main.ContractDictionary[Exchange.NSE][2885]);
            Assert.Equal("RELIANCE", reliance.Symbol);
            Assert.Equal("INE002A01018", reliance.Isin);
            var call = AppSession.Ui(() => main.ContractDictionary[Exchange.NFO][35002]);
            Assert.Equal("NIFTY", call.Symbol);
            Assert.Equal("CE", call.OptionTp);
            Assert.Equal(Exchange.NFO, call.Exchange);
        }

        [Fact]
        public void A_wrong_password_or_an_empty_field_shows_the_servers_message_and_stays_on_the_login_form()
        {
            AppSession.Start(_server);
            var login = AppSession.Ui(() => { var form = new BackendLogin(); form.Show(); return form; });
            try
            {
                foreach (var password in new[] { "", "wrong-password" })
                {
                    var message = AppSession.Ui(() =>
                    {
                        login.Controls.Find("txtUserId", true)[0].Text = "SUPER1";
                        login.Controls.Find("txtPassword", true)[0].Text = password;
                        ((Button)login.Controls.Find("btnLogin", true)[0]).PerformClick();
                        return login.Controls.Find("lblMessage", true)[0].Text;
                    });

                    Assert.Equal("Invalid login id or password", message);
                    Assert.True(AppSession.Ui(() => login.Visible));
                    Assert.Single(AppSession.Ui(() => Application.OpenForms.OfType<Main>().ToArray()));
                }
            }
            finally
            {
                AppSession.Ui(() => login.Dispose());
            }
        }

        [Fact]
        public void Wrong_security_answers_asked_by_the_login_form_keep_it_open_with_the_servers_message()
        {
            AppSession.Start(_server);
            var login = AppSession.Ui(() => { var form = new BackendLogin(); form.Show(); return form; });
            try
            {
                AppSession.Ui(() =>
                {
                    login.Controls.Find("txtUserId", true)[0].Text = "ADMIN1";
                    login.Controls.Find("txtPassword", true)[0].Text = "admin@123";
                });
                login.BeginInvoke(new MethodInvoker(((Button)login.Controls.Find("btnLogin", true)[0]).PerformClick));

                Func<string> message = () => login.Controls.Find("lblMessage", true)[0].Text;
                Form answered = null;
                int asked = 0;
                while (true)
                {
                    Form prompt = null;
                    Assert.True(AppSession.WaitUntil(() => message() != "" || (prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Security question" && f != answered && f.Visible)) != null, 15000));
                    if (prompt == null)
                        break;
                    AppSession.Ui(() => { prompt.Controls.OfType<TextBox>().First().Text = "wrong"; ((Button)prompt.AcceptButton).PerformClick(); });
                    answered = prompt;
                    asked++;
                }

                Assert.Equal(2, asked);
                Assert.Equal("Incorrect answers", AppSession.Ui(message));
                Assert.Single(AppSession.Ui(() => Application.OpenForms.OfType<Main>().ToArray()));
            }
            finally
            {
                AppSession.Ui(() => login.Dispose());
                Assert.True(_server.Api.LoginRequest("SUPER1", "super@123"));
            }
        }

        [Fact]
        public void An_order_placed_for_a_client_reaches_Mains_PhoenixChannels_as_an_OrderUpdateEvent()
        {
            Main main = AppSession.Start(_server);
            var api = _server.Api;
            Assert.True(api.LoginRequest("SUPER1", "super@123"));
            var phoenix = Field<PhoenixChannels>(main, "_phoenixInstance");
            var updates = new ConcurrentQueue<StOrderUpdate>();
            string orderId = null;
            PhoenixChannels.OrderUpdateDelegate handler = updates.Enqueue;
            phoenix.OrderUpdateEvent += handler;
            try
            {
                orderId = api.PlaceOrderRequest(new PlaceOrderParams
                {
                    Exchange = "NSE", ClientId = "CLIENT1", InstrumentToken = 2885, Quantity = 1, Price = 2000.00, Product = "MIS",
                    OrderSide = "BUY", Validity = "DAY", OrderType = "LIMIT", ProCli = "CLIENT", ExecType = "REGULAR"
                });
                Assert.False(string.IsNullOrEmpty(orderId), api.message);

                Assert.True(AppSession.WaitUntil(() => updates.Any(u => u.OmsOrderId == orderId), 15000));
                var update = updates.First(u => u.OmsOrderId == orderId);
                Assert.Equal("CLIENT1", update.ClientId);
                Assert.Equal(2885, update.InstrumentToken);
                Assert.Equal("BUY", update.OrderSide);
            }
            finally
            {
                phoenix.OrderUpdateEvent -= handler;
                if (!string.IsNullOrEmpty(orderId))
                    api.CancelOrderRequest("CLIENT1", orderId, "REGULAR");
            }
        }
    }
}
