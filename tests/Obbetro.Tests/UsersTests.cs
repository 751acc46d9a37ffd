/*
 * Tests user and role administration by driving the forms' own buttons and reading the results
 * back through the fixture's primeAPI. Field reads private fields by reflection, and
 * OpenRoleManager opens the role manager through Main's private click handler.
 * AppSession.Answering returns the message texts shown during an action, and the asserts search
 * those texts. Role, mapping, block and password changes are undone in finally blocks or at the
 * end of the test. Tests that log in as another user on the shared primeAPI finish by logging in
 * as SUPER1 again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbetro.Forms;
using Obbetro.http;
using Obbetro.UserControls;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Users and roles through the logged-in program: the role manager (ctlManageRoles with
    /// frmInputRoleName), frmAssignClientDealer, BlockUnBlockUser and ChangePassword, driven by
    /// their own buttons against the stand-in server. Every message box the program shows is
    /// answered and its text kept.
    /// </summary>
    [Collection("server")]
    public class UsersTests
    {
        private readonly ServerFixture _server;
        private readonly primeAPI _api;

        /// <summary>
        /// _api is the fixture's primeAPI; the forms act on the server and the test reads the
        /// result back through this instance.
        /// </summary>
        public UsersTests(ServerFixture server) { _server = server; _api = server.Api; }

        /// <summary>
        /// Reads a private instance field by name. GetField returns null for an unknown name, so a
        /// misspelt name throws NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Starts the program and asserts that SUPER1 logs in on the shared primeAPI, which the
        /// checks below use.
        /// </summary>
        private Main Start()
        {
            Main main = AppSession.Start(_server);
            Assert.True(_api.LoginRequest("SUPER1", "super@123"));
            return main;
        }

        private static ctlManageRoles OpenRoleManager(Main main)
        {
            // Calls Main's private roleManager_Click with a null sender and null args, as a menu
            // click would, then takes the instance GetInstance returns.
            AppSession.Ui(() => typeof(Main).GetMethod("roleManager_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, null }));
            var roles = AppSession.Ui(() => ctlManageRoles.GetInstance(main));
            AppSession.Ui(() =>
            {
                // Checking dealer and then client changes the client radio even if it was already
                // checked, which the existing comment further down relies on to list the client
                // roles.
                Field<RadioButton>(roles, "rdoUserDealer").Checked = true;
                Field<RadioButton>(roles, "rdoUserClient").Checked = true;
            });
            return roles;
        }

        private static void Select(ctlManageRoles roles, string roleName)
        {
            var list = Field<ListBox>(roles, "lBoxRoles");
            // IndexOf returns -1 for a name that is not listed, and setting -1 clears the
            // selection instead of throwing.
            list.SelectedIndex = list.Items.IndexOf(roleName);
        }

        /// <summary>
        /// Reads whether the named private check box is ticked.
        /// </summary>
        private static bool Ticked(ctlManageRoles roles, string box)
        {
            return Field<CheckBox>(roles, box).Checked;
        }

        [Fact]
        public void A_role_created_in_the_role_manager_is_listed_from_the_server_with_the_ticked_permissions()
        {
            Main main = Start();
            var roles = OpenRoleManager(main);
            AppSession.Ui(() =>
            {
                // Starting from DEFAULT_CLIENT's boxes, the new role should be saved with
                // place-orders off and view-holdings on.
                Select(roles, "DEFAULT_CLIENT");
                Field<CheckBox>(roles, "chkPlaceOrders").Checked = false;
                Field<CheckBox>(roles, "chkViewHoldings").Checked = true;
            });

            // Add Role asks for the name in frmInputRoleName.
            var add = Task.Run(() => AppSession.Answering(() => Field<Button>(roles, "btnAddRole").PerformClick()));
            // The Add Role click runs on another task because the name dialog holds it until OK;
            // meanwhile this test finds the dialog through Application.OpenForms.
            Form input = null;
            Assert.True(AppSession.WaitUntil(() => (input = Application.OpenForms.OfType<frmInputRoleName>().FirstOrDefault()) != null, 10000), "no role name was asked");
            AppSession.Ui(() =>
            {
                // The dialog has a single text box and one button labelled OK; Single throws if
                // either is not unique.
                input.Controls.OfType<TextBox>().Single().Text = "USERS_TEST_ROLE";
                input.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            // add finishes once the role request has returned and every message box has been
            // answered.
            Assert.True(add.Wait(10000));

            // Listed again from the server: the client radio reloads the roles.
            AppSession.Ui(() =>
            {
                Field<RadioButton>(roles, "rdoUserDealer").Checked = true;
                Field<RadioButton>(roles, "rdoUserClient").Checked = true;
                // Selecting the new role fills the boxes and the name label from the server's
                // listing.
                Select(roles, "USERS_TEST_ROLE");
            });
            // Both ticks, the changed one and the cleared one, must have survived the round trip
            // through the server.
            Assert.True(AppSession.Ui(() => Ticked(roles, "chkViewHoldings")));
            Assert.False(AppSession.Ui(() => Ticked(roles, "chkPlaceOrders")));
            Assert.Equal("USERS_TEST_ROLE", AppSession.Ui(() => Field<Label>(roles, "lblRoleNameValue").Text));

            // A second role of the same name is refused before any request.
            add = Task.Run(() => AppSession.Answering(() => Field<Button>(roles, "btnAddRole").PerformClick()));
            // The same steps are repeated with the same name.
            Assert.True(AppSession.WaitUntil(() => (input = Application.OpenForms.OfType<frmInputRoleName>().FirstOrDefault()) != null, 10000));
            AppSession.Ui(() =>
            {
                input.Controls.OfType<TextBox>().Single().Text = "USERS_TEST_ROLE";
                input.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.True(add.Wait(10000));
            // add.Result holds the texts of the message boxes; one of them must ask for a unique
            // name.
            Assert.Contains(add.Result, t => t.Contains("unique name"));
            // The server must still list the role only once.
            Assert.Single(_api.GetClientRolesWithPermissions().Keys, k => k == "USERS_TEST_ROLE");
        }

        [Fact]
        public void Update_saves_the_ticked_permissions_of_the_selected_dealer_role_and_reset_shows_them_again()
        {
            Main main = Start();
            var roles = OpenRoleManager(main);
            AppSession.Ui(() =>
            {
                // The dealer radio lists dealer roles; DEALER_TRADE gets allow-pro-orders ticked
                // on top of the permissions it already has.
                Field<RadioButton>(roles, "rdoUserDealer").Checked = true;
                Select(roles, "DEALER_TRADE");
                Field<CheckBox>(roles, "chkbxAllowProOrders").Checked = true;
            });
            // shown holds the message texts from the update, one of which must mention "updated".
            var shown = AppSession.Answering(() => Field<Button>(roles, "btnUpdatePermissions").PerformClick());
            Assert.Contains(shown, t => t.Contains("updated"));
            // place-order stays set and add-client stays clear, so the saved role changed only in
            // the box that was ticked.
            var saved = _api.GetDealerRolesWithPermissions()["DEALER_TRADE"];
            Assert.True(saved.OrdersAllowProOrders);
            Assert.True(saved.OrdersPlaceOrder);
            Assert.False(saved.AdminAddClient);

            // Reset Default clears the boxes; Reset Current shows the saved role again.
            var reset = AppSession.Ui(() => Field<Button>(roles, "btnDefaultResetPermissions"));
            AppSession.Ui(() => reset.PerformClick());
            Assert.False(AppSession.Ui(() => Ticked(roles, "chkbxAllowProOrders")));
            AppSession.Ui(() => reset.PerformClick());
            Assert.True(AppSession.Ui(() => Ticked(roles, "chkbxAllowProOrders")));

            // Unticking and saving again leaves DEALER_TRADE as it was before the test.
            AppSession.Ui(() => Field<CheckBox>(roles, "chkbxAllowProOrders").Checked = false);
            AppSession.Answering(() => Field<Button>(roles, "btnUpdatePermissions").PerformClick());
            Assert.False(_api.GetDealerRolesWithPermissions()["DEALER_TRADE"].OrdersAllowProOrders);
        }

        [Fact]
        public void Assign_role_gives_the_chosen_client_the_chosen_role()
        {
            Main main = Start();
            var roles = OpenRoleManager(main);
            // Creates a client role with no permissions directly on the server and asserts the
            // reply holds it.
            Assert.NotNull(_api.CreateClientRoleWithPermissions("USERS_ASSIGN_ROLE", new RoleWiseClientPermission { RoleName = "USERS_ASSIGN_ROLE" })["USERS_ASSIGN_ROLE"]);
            try
            {
                // Switching to assign mode asks a question, which is answered "Yes".
                AppSession.Answering(() => Field<RadioButton>(roles, "rdoAssignToUser").Checked = true, "Yes");
                AppSession.Ui(() =>
                {
                    // The assign combos take CLIENT2 and the new role by item value.
                    Field<ComboBox>(roles, "cboClientDealerId").SelectedItem = "CLIENT2";
                    Field<ComboBox>(roles, "cboClientDealerRole").SelectedItem = "USERS_ASSIGN_ROLE";
                });
                var shown = AppSession.Answering(() => Field<Button>(roles, "btnAssignRole").PerformClick());
                Assert.Contains(shown, t => t.Contains("assigned"));
                // The server's user details for CLIENT2 must now name the new role.
                Assert.Equal("USERS_ASSIGN_ROLE", _api.FetchUserDetails("CLIENT2").role.Name);
            }
            finally
            {
                // Gives CLIENT2 DEFAULT_CLIENT's role id again and returns the manager to the
                // client list.
                _api.AssignRoleToClient("CLIENT2", _api.GetClientRolesWithPermissions()["DEFAULT_CLIENT"].RoleId);
                AppSession.Ui(() => Field<RadioButton>(roles, "rdoUserClient").Checked = true);
            }
        }

        [Fact]
        public void A_client_is_assigned_to_a_dealer_and_unassigned_again()
        {
            Main main = Start();
            var form = AppSession.Ui(() =>
            {
                // Calls Main's private assignSubMenuItem_Click; Single throws unless exactly one
                // frmAssignClientDealer is open afterwards.
                typeof(Main).GetMethod("assignSubMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, null });
                return Application.OpenForms.OfType<frmAssignClientDealer>().Single();
            });
            try
            {
                AppSession.Ui(() =>
                {
                    Field<ComboBox>(form, "cboParent").SelectedItem = "DEALER2";
                    Field<ComboBox>(form, "cboUser").SelectedItem = "CLIENT2";
                });
                // Assigning moves CLIENT2 from DEALER1 to DEALER2, checked on both dealers' user
                // lists.
                Assert.Contains(AppSession.Answering(() => form.btnAssign.PerformClick()), t => t.Contains("assigned"));
                Assert.Contains("CLIENT2", _api.FetchUsersList("DEALER2"));
                Assert.DoesNotContain("CLIENT2", _api.FetchUsersList("DEALER1"));

                // The test switches the same button to unassigning by setting its text, and the
                // next click then removes the mapping.
                AppSession.Ui(() => form.btnAssign.Text = "Unassign");
                Assert.Contains(AppSession.Answering(() => form.btnAssign.PerformClick()), t => t.Contains("unassigned"));
                Assert.DoesNotContain("CLIENT2", _api.FetchUsersList("DEALER2"));

                // Unassigning again is refused by the server and shown.
                Assert.Contains(AppSession.Answering(() => form.btnAssign.PerformClick()), t => t.Contains("not assigned"));
            }
            finally
            {
                // Maps CLIENT2 back to DEALER1 before the form is closed.
                _api.AssignClientToDealer("DEALER1", "CLIENT2");
                AppSession.Ui(() => form.Close());
            }
        }

        [Fact]
        public void A_mapping_file_uploaded_the_way_frmAssignClientDealer_does_assigns_in_bulk()
        {
            // Only the login is needed, since the upload steps are called on primeAPI directly.
            Start();
            try
            {
                // btnUpload_Click: PostS3Filename, PUT of the file to the returned url, then the bulk call.
                var upload = _api.PostS3Filename("AssignClientDealer.csv");
                // A CSV with a user_id,parent_id header and one mapping, CLIENT1 to DEALER2.
                Assert.Equal("OK", _api.PUTS3FileContent(upload.Item3, System.Text.Encoding.UTF8.GetBytes("user_id,parent_id\nCLIENT1,DEALER2\n")));
                // "assign" selects the bulk action, and the server's reply text is compared
                // exactly.
                Assert.Equal("user mapping file uploaded successfully", _api.PutAssignClientDealer(upload.Item1, upload.Item2, "assign"));
                Assert.Contains("CLIENT1", _api.FetchUsersList("DEALER2"));
            }
            finally
            {
                _api.AssignClientToDealer("DEALER1", "CLIENT1");
            }
            // Checked after the finally block to confirm that CLIENT1 is back under DEALER1.
            Assert.Contains("CLIENT1", _api.FetchUsersList("DEALER1"));
        }

        [Fact]
        public void Unblock_with_reset_lets_the_blocked_CLIENT3_in_to_set_new_questions_and_block_refuses_their_login_again()
        {
            Main main = Start();
            // The form is built with its constructor and shown, not taken from GetInstance.
            var form = AppSession.Ui(() => { var f = new BlockUnBlockUser(main); f.Show(); return f; });
            try
            {
                // CLIENT3 starts out blocked. The refused login changes the shared session, so
                // SUPER1 logs in again before the form acts.
                Assert.False(_api.LoginRequest("CLIENT3", "client@123"));
                Assert.True(_api.LoginRequest("SUPER1", "super@123"));
                AppSession.Ui(() =>
                {
                    // The user id is typed in lower case, and the unblock still reaches CLIENT3.
                    form.Controls.Find("txtUserId", true)[0].Text = "client3";
                    ((RadioButton)form.Controls.Find("rdoActive", true)[0]).Checked = true;
                });
                // Unblock with reset must report the user active and two-factor reset; CLIENT3's
                // next login then has resetTwoFa set.
                var shown = AppSession.Answering(() => ((Button)form.Controls.Find("btnUnblockReset", true)[0]).PerformClick());
                Assert.Contains(shown, t => t.Contains("active"));
                Assert.Contains(shown, t => t.Contains("Two-factor"));
                Assert.True(_api.LoginRequest("CLIENT3", "client@123"));
                Assert.True(_api.resetTwoFa);

                Assert.True(_api.LoginRequest("SUPER1", "super@123"));
                // rdoUnblock with btnClick blocks CLIENT3 again, and the refused login leaves a
                // message mentioning "blocked".
                AppSession.Ui(() => ((RadioButton)form.Controls.Find("rdoUnblock", true)[0]).Checked = true);
                Assert.Contains(AppSession.Answering(() => ((Button)form.Controls.Find("btnClick", true)[0]).PerformClick()), t => t.Contains("blocked"));
                Assert.False(_api.LoginRequest("CLIENT3", "client@123"));
                Assert.Contains("blocked", _api.message);
            }
            finally
            {
                // Runs even after a failed assert, so later tests start with SUPER1 logged in.
                Assert.True(_api.LoginRequest("SUPER1", "super@123"));
                AppSession.Ui(() => form.Close());
            }
        }

        [Fact]
        public void ChangePassword_sets_the_new_password_for_the_next_login_and_refuses_a_wrong_old_one()
        {
            Main main = Start();
            // Logging in as CLIENT2 makes the password change below apply to that user.
            Assert.True(_api.LoginRequest("CLIENT2", "client@123"));
            try
            {
                // Each call builds the form through GetInstance, fills the old, new and confirm
                // boxes, clicks change and returns the message texts.
                Func<string, string, List<string>> change = (oldPassword, newPassword) => AppSession.Answering(() =>
                {
                    var form = ChangePassword.GetInstance(main, _api);
                    form.Show();
                    Field<TextBox>(form, "txtOldPassword").Text = oldPassword;
                    Field<TextBox>(form, "txtNewPassword").Text = newPassword;
                    Field<TextBox>(form, "txtConfirmPassword").Text = newPassword;
                    Field<Button>(form, "btnChange").PerformClick();
                });

                // A wrong old password is refused, and only the correct one changes the password.
                Assert.Contains(change("wrong@123", "client@456"), t => t.Contains("incorrect"));
                Assert.Contains(change("client@123", "client@456"), t => t.Contains("changed"));
                Assert.False(_api.LoginRequest("CLIENT2", "client@123"));
                Assert.True(_api.LoginRequest("CLIENT2", "client@456"));
                // Sets the old password back through the API and compares the server's reply text.
                Assert.Equal("Password changed successfully", _api.ChangePassword("client@456", "client@123"));
            }
            finally
            {
                // Logs SUPER1 in again whatever happened above.
                Assert.True(_api.LoginRequest("SUPER1", "super@123"));
            }
        }
    }
}
