/*
 * Builds the main window's menus according to the signed-in user's role, keeps the form's lists of
 * mapped clients, dealers and users up to date, and runs the form's startup and teardown wiring.
 * LoadingMenusBasedOnUserType reads UserDetails.UserType, calls one of the ifX helpers, then one
 * EnableControlsForX method that fills the top-level menus with that role's commands, and finally
 * takes mapping lists from _parent. UserCreateUpdateCallBack and UserRemoveUpdateCallBack move
 * onto the UI thread and then add or remove ids in those same lists. main_Load reads saved
 * settings, opens the first windows, downloads contracts and starts the timers, while
 * DeRegisterEvents, reached through Destructor, drops the market data hooks and subscriptions for
 * the logged-in id.
 */
using Nevron.UI.WinForm.Controls;
using Obbetro.Properties;
using Obbetro.UserControls;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Windows.Forms;

namespace Obbetro.Forms
{
    public partial class Main : Nevron.UI.WinForm.Controls.NForm
    {

        #region UI Access Controllers

        /// <summary>
        /// Client layout: the File menu without user blocking, an Orders menu with pay-in and
        /// pay-out but no bulk or group orders, a Positions menu with only the three position
        /// views, and the Help and Views menus shared by every role. AddRange appends to each
        /// menu's command collection, so these entries follow anything the menu already holds.
        /// </summary>
        private void EnableControlsForClient()
        {
            // The array order is the order the entries appear in the drop-down, so LogoutMenuItem
            // is the last File entry here and in every other role.
            FileToolStripMenuItem.Commands.AddRange(
                new[] { MarketWatchMenuItem, CreateMarketWatchMenuItem, PredefinedWorkSpaceMenuItem, ChangePassMenuItem, TransPassMenuItem, LockAppMenuItem, LogoutMenuItem });
            FileToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            FileToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.FileToolStripMenuItem.Properties.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.FileToolStripMenuItem.Properties.Text = "File";

            // Pay-in and pay-out are added to the Orders menu only in the client layout. The
            // dealer, admin and branch layouts list bulk and group orders in their place.
            Orders.Commands.AddRange(
                new[] { BuyOrderMenuItem, SellorderMenuItem, OrderBookMenuItem, TradeBookMenuItem, payInMenuItem, payOutMenuItem, mtmAlertNotiftnMenuItem });
            Orders.Properties.MenuOptions.ColumnOnLeft = false;
            Orders.Properties.MenuOptions.ImageSpace = false;
            Orders.Properties.MenuOptions.Shadow = false;
            Orders.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            Orders.Properties.Text = "Orders";

            postionsToolStripMenuItem.Commands.AddRange(
                new[] {adminpositionMenuItem, stockholdingMenuItem, cashpostionMenuItem});
            postionsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            postionsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            postionsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.postionsToolStripMenuItem.Properties.Name = "postionsToolMenuItem";
            this.postionsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.postionsToolStripMenuItem.Properties.Text = "Positions";

            // The Help entries are the same five in all four role layouts.
            helpToolStripMenuItem.Commands.AddRange(new[] { aboutUsToolStripMenuItem, updaterToolStripMenuItem, mnuWebLinks, mnuContents, passwordPolicyMenuItem });
            helpToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            helpToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            helpToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.helpToolStripMenuItem.Properties.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.helpToolStripMenuItem.Properties.Text = "Help";

            // Views carries the same five entries in every role. The client layout is the only one
            // that leaves ColumnOnLeft unset on this menu.
            viewsToolStripMenuItem.Commands.AddRange(new[] { ChainMenuItem, MarketIndexMenuItem, UserSettingsMenuItem, ThemeMenuItem, SearchSymbolMenuItem });
            viewsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            viewsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.viewsToolStripMenuItem.Properties.Name = "viewsToolStripMenuItem";
            this.viewsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.viewsToolStripMenuItem.Properties.Text = "Views";
        }

        /// <summary>
        /// Dealer layout: the File, Positions, Help and Views menus match the client layout. Orders
        /// swaps pay-in and pay-out for bulk and group orders, and ColumnOnLeft is set to false on
        /// Views as well.
        /// </summary>
        private void EnableControlsForDealer()
        {
            FileToolStripMenuItem.Commands.AddRange(
                new[] { MarketWatchMenuItem, CreateMarketWatchMenuItem, PredefinedWorkSpaceMenuItem, ChangePassMenuItem, TransPassMenuItem, LockAppMenuItem, LogoutMenuItem });
            FileToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            FileToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.FileToolStripMenuItem.Properties.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.FileToolStripMenuItem.Properties.Text = "File";

            // Dealer orders: bulk and group order entries sit between sell and the order book.
            // There is no wallet entry, which only the admin and branch layouts add.
            Orders.Commands.AddRange(
                new[]
                    {
                        BuyOrderMenuItem, SellorderMenuItem, BulkorderMenuItem, GroupOrderMenuItem, OrderBookMenuItem, TradeBookMenuItem, mtmAlertNotiftnMenuItem
                    });
            Orders.Properties.MenuOptions.ColumnOnLeft = false;
            Orders.Properties.MenuOptions.ImageSpace = false;
            Orders.Properties.MenuOptions.Shadow = false;
            Orders.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            Orders.Properties.Text = "Orders";

            postionsToolStripMenuItem.Commands.AddRange(
                new[] { adminpositionMenuItem, stockholdingMenuItem, cashpostionMenuItem });
            postionsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            postionsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            postionsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.postionsToolStripMenuItem.Properties.Name = "postionsToolMenuItem";
            this.postionsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.postionsToolStripMenuItem.Properties.Text = "Positions";

            helpToolStripMenuItem.Commands.AddRange(new[] { aboutUsToolStripMenuItem, updaterToolStripMenuItem, mnuWebLinks, mnuContents, passwordPolicyMenuItem });
            helpToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            helpToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            helpToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.helpToolStripMenuItem.Properties.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.helpToolStripMenuItem.Properties.Text = "Help";

            viewsToolStripMenuItem.Commands.AddRange(new[] { ChainMenuItem, MarketIndexMenuItem, UserSettingsMenuItem, ThemeMenuItem, SearchSymbolMenuItem });
            viewsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            viewsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            viewsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.viewsToolStripMenuItem.Properties.Name = "viewsToolStripMenuItem";
            this.viewsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.viewsToolStripMenuItem.Properties.Text = "Views";
        }

        /// <summary>
        /// Admin layout, the widest of the four. It adds user blocking to File, the wallet to
        /// Orders, and instrument and CTCL settings to Positions. It also builds the Admin, Manage
        /// User and Surveillance menus and is the only layout that enables BackOffice.
        /// </summary>
        private void EnableControlsForAdmin()
        {
            // BlockUnBlockAUser sits just before LockAppMenuItem, and only the admin and branch
            // File menus include it.
            FileToolStripMenuItem.Commands.AddRange(
                new[] { MarketWatchMenuItem, CreateMarketWatchMenuItem, PredefinedWorkSpaceMenuItem, ChangePassMenuItem, TransPassMenuItem, BlockUnBlockAUser, LockAppMenuItem, LogoutMenuItem });
            FileToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            FileToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.FileToolStripMenuItem.Properties.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.FileToolStripMenuItem.Properties.Text = "File";

            Orders.Commands.AddRange(
                new[]
                    {
                        BuyOrderMenuItem, SellorderMenuItem, BulkorderMenuItem, GroupOrderMenuItem, OrderBookMenuItem, TradeBookMenuItem, WalletMenuItem, mtmAlertNotiftnMenuItem
                    });
            Orders.Properties.MenuOptions.ColumnOnLeft = false;
            Orders.Properties.MenuOptions.ImageSpace = false;
            Orders.Properties.MenuOptions.Shadow = false;
            Orders.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            Orders.Properties.Text = "Orders";

            // Positions here has five entries. The branch layout drops instrumentSettingsMenuItem
            // and keeps frmCTCLSettingsMenuItem, while the client and dealer layouts keep only the
            // first three.
            postionsToolStripMenuItem.Commands.AddRange(
                new[] { adminpositionMenuItem, stockholdingMenuItem, cashpostionMenuItem, this.instrumentSettingsMenuItem, frmCTCLSettingsMenuItem});
            postionsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            postionsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            postionsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.postionsToolStripMenuItem.Properties.Name = "postionsToolMenuItem";
            this.postionsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.postionsToolStripMenuItem.Properties.Text = "Positions";

            // The Admin menu with the three risk templates and client password reset is filled
            // only in this layout. For other roles it gets no commands from this class.
            adminSettingsStripMenuItem.Commands.AddRange(new[] { riskTemplateClient, riskTemplateDealer, riskTemplateCustom,  resetPasswordClient });
            adminSettingsStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            adminSettingsStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            adminSettingsStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.adminSettingsStripMenuItem.Properties.Name = "adminSettingsStripMenuItem";
            this.adminSettingsStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.adminSettingsStripMenuItem.Properties.Text = "Admin";

            #region Manage User Menu

            // Manage User holds the same four entries in the admin and branch layouts, with all
            // tooltip parts turned off.
            manageUserMainMenuItem.Commands.AddRange(new[] { userHierarchySubMenuItem, userSubMenuItem, assignSubMenuItem, unAssignSubMenuItem });
            manageUserMainMenuItem.Properties.MenuOptions.ImageSpace = false;
            manageUserMainMenuItem.Properties.Name = "manageUserMainMenuItem";
            manageUserMainMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            manageUserMainMenuItem.Properties.Text = "Manage User";
            manageUserMainMenuItem.Properties.TooltipHeading = false;
            manageUserMainMenuItem.Properties.TooltipImage = false;
            manageUserMainMenuItem.Properties.TooltipShortcut = false;

            #endregion

            #region Surveillance Menu

            // The admin version of Surveillance uses SurveillanceWatchMenuItem and adds the two
            // MTM settings entries. The branch version uses watchSubMenuItem instead and has no
            // MTM settings.
            surveillanceMainMenuItem.Commands.AddRange(
                new[] { depositSubMenuItem, SurveillanceWatchMenuItem,this.MTMAlertSettings, MTMUserSettings, rmsRejectedSubMenuItem });
            surveillanceMainMenuItem.Properties.MenuOptions.ImageSpace = false;
            surveillanceMainMenuItem.Properties.Name = "surveillanceMainMenuItem";
            surveillanceMainMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            surveillanceMainMenuItem.Properties.Text = "Surveillance";

            #endregion


            // BackOffice gets no commands here. It is only enabled and styled, and no other role
            // layout touches it.
            BackOfficeMenuItem.Enabled = true;
            BackOfficeMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            BackOfficeMenuItem.Properties.MenuOptions.ImageSpace = false;
            BackOfficeMenuItem.Properties.MenuOptions.Shadow = false;
            this.BackOfficeMenuItem.Properties.Name = "BackOfficeMenuItem";
            this.BackOfficeMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.BackOfficeMenuItem.Properties.Text = "BackOffice";

            helpToolStripMenuItem.Commands.AddRange(new[] { aboutUsToolStripMenuItem, updaterToolStripMenuItem, mnuWebLinks, mnuContents, passwordPolicyMenuItem });
            helpToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            helpToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            helpToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.helpToolStripMenuItem.Properties.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.helpToolStripMenuItem.Properties.Text = "Help";

            viewsToolStripMenuItem.Commands.AddRange(new[] { ChainMenuItem, MarketIndexMenuItem, UserSettingsMenuItem, ThemeMenuItem, SearchSymbolMenuItem });
            viewsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            viewsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            viewsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.viewsToolStripMenuItem.Properties.Name = "viewsToolStripMenuItem";
            this.viewsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.viewsToolStripMenuItem.Properties.Text = "Views";
        }

        /// <summary>
        /// Branch layout: the admin layout without instrument settings, the Admin menu and
        /// BackOffice, and with a three-entry Surveillance menu. File and Orders match the admin
        /// layout exactly.
        /// </summary>
        private void EnableControlsForBranch()
        {
            FileToolStripMenuItem.Commands.AddRange(
                new[] { MarketWatchMenuItem, CreateMarketWatchMenuItem, PredefinedWorkSpaceMenuItem, ChangePassMenuItem, TransPassMenuItem, BlockUnBlockAUser, LockAppMenuItem, LogoutMenuItem });
            FileToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            FileToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.FileToolStripMenuItem.Properties.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.FileToolStripMenuItem.Properties.Text = "File";

            Orders.Commands.AddRange(
                new[]
                    {
                        BuyOrderMenuItem, SellorderMenuItem, BulkorderMenuItem, GroupOrderMenuItem, OrderBookMenuItem, TradeBookMenuItem, WalletMenuItem, mtmAlertNotiftnMenuItem
                    });
            Orders.Properties.MenuOptions.ColumnOnLeft = false;
            Orders.Properties.MenuOptions.ImageSpace = false;
            Orders.Properties.MenuOptions.Shadow = false;
            Orders.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            Orders.Properties.Text = "Orders";

            postionsToolStripMenuItem.Commands.AddRange(
                new[] { adminpositionMenuItem, stockholdingMenuItem, cashpostionMenuItem, frmCTCLSettingsMenuItem });
            postionsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            postionsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            postionsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.postionsToolStripMenuItem.Properties.Name = "postionsToolMenuItem";
            this.postionsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.postionsToolStripMenuItem.Properties.Text = "Positions";

            #region Manage User Menu

            manageUserMainMenuItem.Commands.AddRange(new[] { userHierarchySubMenuItem, userSubMenuItem, assignSubMenuItem, unAssignSubMenuItem });
            manageUserMainMenuItem.Properties.MenuOptions.ImageSpace = false;
            manageUserMainMenuItem.Properties.Name = "manageUserMainMenuItem";
            manageUserMainMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            manageUserMainMenuItem.Properties.Text = "Manage User";
            manageUserMainMenuItem.Properties.TooltipHeading = false;
            manageUserMainMenuItem.Properties.TooltipImage = false;
            manageUserMainMenuItem.Properties.TooltipShortcut = false;

            #endregion

            #region Surveillance Menu

            // The branch surveillance menu holds deposits, watchSubMenuItem and RMS rejections,
            // with no MTM alert or MTM user settings.
            surveillanceMainMenuItem.Commands.AddRange(
                new[] { depositSubMenuItem, watchSubMenuItem, rmsRejectedSubMenuItem });
            surveillanceMainMenuItem.Properties.MenuOptions.ImageSpace = false;
            surveillanceMainMenuItem.Properties.Name = "surveillanceMainMenuItem";
            surveillanceMainMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            surveillanceMainMenuItem.Properties.Text = "Surveillance";

            #endregion


            helpToolStripMenuItem.Commands.AddRange(
                new[] { aboutUsToolStripMenuItem, updaterToolStripMenuItem, mnuWebLinks, mnuContents, passwordPolicyMenuItem });
            helpToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            helpToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            helpToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.helpToolStripMenuItem.Properties.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.helpToolStripMenuItem.Properties.Text = "Help";

            viewsToolStripMenuItem.Commands.AddRange(new[] { ChainMenuItem, MarketIndexMenuItem, UserSettingsMenuItem, ThemeMenuItem, SearchSymbolMenuItem });
            viewsToolStripMenuItem.Properties.MenuOptions.ColumnOnLeft = false;
            viewsToolStripMenuItem.Properties.MenuOptions.ImageSpace = false;
            viewsToolStripMenuItem.Properties.MenuOptions.Shadow = false;
            this.viewsToolStripMenuItem.Properties.Name = "viewsToolStripMenuItem";
            this.viewsToolStripMenuItem.Properties.ShowArrowStyle = Nevron.UI.WinForm.Controls.ShowArrowStyle.Always;
            this.viewsToolStripMenuItem.Properties.Text = "Views";
        }

        #endregion

        /// <summary>
        /// Picks the menu layout and mapping lists from the exact, case-sensitive text of
        /// UserDetails.UserType. The three administrative roles are matched as literals, and dealer
        /// and client through the _dealer and _client constants. Each case runs its ifX helper
        /// before building menus.
        /// </summary>
        private void LoadingMenusBasedOnUserType()
        {
            switch (UserDetails.UserType)
            {
                case "SUPERADMIN":
                    ifSuperadmin();
                    //Enable UI Controls for all the Roles means admin.				
                    EnableControlsForAdmin();
                    // SUPERADMIN takes client, dealer and admin lists from _parent. It is the only
                    // case that sets AdminMappedWithThisAccount.
                    clientMapped = _parent.clientMappedList;
                    dealersMappedWithThisAccount = _parent.dealersMappedList;
                    AdminMappedWithThisAccount = _parent.AdminMappedList;
                    // With zero or one mapped client this block is skipped, and entityManager,
                    // roleManager and riskTemplateDealer keep whatever state they already had.
                    // With three mapped clients, for example, the block runs.
                    if (clientMapped.Count > 1)
                    {
                        // Both managers are turned off first, so their final state depends only on
                        // the role flags below. For example, AdminAddClient false, AdminEditClient
                        // true and RoleViewRole false leave entityManager enabled and roleManager
                        // disabled.
                        entityManager.Enabled = false;
                        roleManager.Enabled = false;
                        // riskTemplateDealer is enabled whenever the block runs, whatever the role
                        // flags say.
                        riskTemplateDealer.Enabled = true;

                        if (UserDetails.Role.AdminAddClient)
                            entityManager.Enabled = true;
                        if (UserDetails.Role.RoleViewRole)
                            roleManager.Enabled = true;
                        if (UserDetails.Role.AdminEditClient)
                            entityManager.Enabled = true;
                    }

                    break;
                // ADMIN follows the SUPERADMIN path with ifAdmin in place of ifSuperadmin and no
                // admin list. AdminMappedWithThisAccount is not assigned here.
                case "ADMIN":
                    ifAdmin();
                    //Enable UI Controls for all the Roles means admin.				
                    EnableControlsForAdmin();
                    clientMapped = _parent.clientMappedList;
                    dealersMappedWithThisAccount = _parent.dealersMappedList;
                    if (clientMapped.Count > 1)
                    {
                        entityManager.Enabled = false;
                        roleManager.Enabled = false;
                        riskTemplateDealer.Enabled = true;

                        if (UserDetails.Role.AdminAddClient)
                            entityManager.Enabled = true;
                        if (UserDetails.Role.RoleViewRole)
                            roleManager.Enabled = true;
                        if (UserDetails.Role.AdminEditClient)
                            entityManager.Enabled = true;
                    }
                    break;

                // BRANCH users get the branch menu layout here, together with the branch mapping
                // list.
                case "BRANCH":
                    ifBranch();
                    //Enable UI Controls for all the Roles means branch.				
                    EnableControlsForBranch();
                    clientMapped = _parent.clientMappedList;
                    dealersMappedWithThisAccount = _parent.dealersMappedList;
                    // BRANCH is the only case that assigns BranchMappedWithThisAccount. Its
                    // manager-enabling block is identical to the admin cases.
                    BranchMappedWithThisAccount = _parent.BranchMappedList;
                    if (clientMapped.Count > 1)
                    {
                        entityManager.Enabled = false;
                        roleManager.Enabled = false;
                        riskTemplateDealer.Enabled = true;

                        if (UserDetails.Role.AdminAddClient)
                            entityManager.Enabled = true;
                        if (UserDetails.Role.RoleViewRole)
                            roleManager.Enabled = true;
                        if (UserDetails.Role.AdminEditClient)
                            entityManager.Enabled = true;
                    }
                    break;
                // Dealers get only the client list from _parent. The dealer list and the entity
                // and role manager states are left as they were.
                case _dealer:
                    ifClientDealer();
                    EnableControlsForDealer();
                    clientMapped = _parent.clientMappedList;

                    break;
                case _client:
                    ifClientDealer();
                    //Enable UI Controls for all the Roles means client.				
                    EnableControlsForClient();
                    // A client does not take _parent's list. It appends its own login id to
                    // clientMapped, so clientMapped must already hold a list object when this case
                    // runs.
                    clientMapped.Add(_httpCalls.loginId);
                    break;
                default:
                    // Any other user type returns with no menus filled and no mapping list
                    // assigned.
                    return;
            }
        }

        /// <summary>
        /// Can be raised off the UI thread. BeginInvoke queues the same call onto the UI thread and
        /// returns at once, and the second pass, where InvokeRequired is false, does the work.
        /// </summary>
        private void UnAuthorizedAccessEventHandler(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => UnAuthorizedAccessEventHandler(message)));
            }
            else
            {
                // Only the text "Request Unauthorised", compared ordinally and ignoring case, ends
                // the application. Any other message is dropped without a trace.
                if (String.Compare(message, "Request Unauthorised", System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The flag is set before the modal dialog, so it is already true while the box
                    // is shown and through the exit that follows.
                    _unAuthorizedFlag = true;
                    MessageBox.Show("Application will exit as " + message);
                    // Runs only after the user closes the message box. Application.Exit then asks
                    // every message loop to stop and closes the open forms.
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// An ordinary private method, not a C# finalizer, so it runs only when called explicitly.
        /// It just forwards to DeRegisterEvents.
        /// </summary>
        private void Destructor()
        {
            //deregister all pubsub events for updatevent
            DeRegisterEvents();
        }

        /// <summary>
        /// Removes the price update handler, then calls the four unsubscribe methods for
        /// order/trade, fund, MTM and position updates. Each call passes _httpCalls.loginId and the
        /// literal "web".
        /// </summary>
        private void DeRegisterEvents()
        {
            //Market data callback
            _octopusInstance.MarketDataSource.PriceUpdateEvent -=
                MarketDataSource_PriceUpdateEvent;
            //Order updates subscription
            _octopusInstance.MarketDataSource.UnSubscribeOrderTradeUpdates(_httpCalls.loginId, "web");
            //Fund updates subscription
            _octopusInstance.MarketDataSource.UnSubscribeFundUpdates(_httpCalls.loginId, "web");

            //MTM updates subscription
            _octopusInstance.MarketDataSource.UnSubscribeMTMUpdates(_httpCalls.loginId, "web");

            //Position subscription
            _octopusInstance.MarketDataSource.UnSubscribePositionUpdates(_httpCalls.loginId, "web");
        }

        /// <summary>
        /// Runs on the UI thread through the same BeginInvoke re-entry. userType is upper-cased
        /// before it is compared with _client and _dealer, and a null userType throws at ToUpper.
        /// Types other than those two leave every list unchanged.
        /// </summary>
        private void UserCreateUpdateCallBack(string userType, string userId)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(() => UserCreateUpdateCallBack(userType, userId)));
            else
            {
                switch (userType.ToUpper())
                {
                    case _client:
                        {
                            // The Contains checks keep each id once. Creating dealer "D1" twice
                            // adds it to dealersMappedWithThisAccount and
                            // usersMappedWithThisAccount the first time and changes nothing the
                            // second.
                            if (!clientMapped.Contains(userId))
                                clientMapped.Add(userId);
                            // Every accepted id goes into both its role list and the combined
                            // usersMappedWithThisAccount list, so the combined list covers clients
                            // and dealers alike.
                            if (!usersMappedWithThisAccount.Contains(userId))
                                usersMappedWithThisAccount.Add(userId);
                        }
                        break;
                    case _dealer:
                        {
                            if (!dealersMappedWithThisAccount.Contains(userId))
                                dealersMappedWithThisAccount.Add(userId);
                            if (!usersMappedWithThisAccount.Contains(userId))
                                usersMappedWithThisAccount.Add(userId);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Mirror of UserCreateUpdateCallBack: the same UI-thread re-entry and upper-casing. The id
        /// is removed from its role list and from usersMappedWithThisAccount, and an id missing
        /// from either list is skipped.
        /// </summary>
        private void UserRemoveUpdateCallBack(string userType, string userId)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(() => UserRemoveUpdateCallBack(userType, userId)));
            else
            {
                switch (userType.ToUpper())
                {
                    case _client:
                        {
                            if (clientMapped.Contains(userId))
                            {
                                clientMapped.Remove(userId);
                            }
                            if (usersMappedWithThisAccount.Contains(userId))
                            {
                                usersMappedWithThisAccount.Remove(userId);
                            }
                        }
                        break;
                    case _dealer:
                        {
                            if (dealersMappedWithThisAccount.Contains(userId))
                            {
                                dealersMappedWithThisAccount.Remove(userId);
                            }
                            if (usersMappedWithThisAccount.Contains(userId))
                            {
                                usersMappedWithThisAccount.Remove(userId);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Startup sequence for the form: title and header timer, stored credentials, user settings
        /// and log display, index list, first windows and contract download, then the client-only
        /// worker, the message filter, the update timer and the offline client list.
        /// </summary>
        private void main_Load(object sender, System.EventArgs e)
        {
            // The Tick handler is attached here, but the timer is started only near the end, after
            // the windows and settings below are loaded.
            frmMainUpdateTimetimer.Tick += frmMainUpdateTimetimer_Tick;
            Text = Global.AppName + " [ Version " + Application.ProductVersion + "] ";
            // The title ends up as the application name, " [ Version ", the product version, "] ",
            // then the load time as two-digit day-month-year with 24-hour hours, minutes and
            // seconds.
            Text = Text + System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");
            frmHeaderUpdateTimer.Start();
            // The stored user id and password are copied into fields. The stored password is then
            // blanked, and Save writes that change back, so the user settings no longer hold it
            // after this load.
            UserId = Obbetro.Properties.Settings.Default.Userid;
            LoginPwd = Obbetro.Properties.Settings.Default.LoginPwd;
            Obbetro.Properties.Settings.Default.LoginPwd = "";
            Obbetro.Properties.Settings.Default.Save();

            UserApplicationSettings = this.UserSetting();
            _logsDisplay = LogsDisplay.GetInstance();
            // IndexList is comma-separated. For "A, B,,A" the parts are "A", " B", "" and "A": the
            // empty part is skipped, " B" is trimmed to "B", and the second "A" is not added
            // because it is already in SelectIndexList.
            for (int i = 0; i < Obbetro.Properties.Settings.Default.IndexList.Split(',').Length; i++)
            {
                string item = Obbetro.Properties.Settings.Default.IndexList.Split(',')[i];
                if (item == "")
                    continue;
                if (!IndexSettings.SelectIndexList.Contains(item.Trim()))
                    IndexSettings.SelectIndexList.Add(item.Trim());
            }
            // Opening the market watch through its menu item runs the same click handler a user
            // would trigger, before contracts are downloaded.
            this.MarketWatchMenuItem.PerformClick();
            this.DownloadContracts();
            UpdateStyle();
            ContractToBeDownloadedDecider();
            // SelectIndexList has been filled from settings by the time LoadIndices runs and
            // before the index window is reopened below.
            this.LoadIndices();
            // The click handler toggles _marketIndexChecked. Setting it to the opposite of the saved
            // flag first means PerformClick lands back on the saved state and opens the index window.
            if (Obbetro.Properties.Settings.Default.MarketIndexWindow)
            {
                _marketIndexChecked = !Obbetro.Properties.Settings.Default.MarketIndexWindow;
                MarketIndexMenuItem.PerformClick();
            }

            // The worker is created and given its DoWork handler only for CLIENT users. It is not
            // started here, and for other roles BackgroundWorker1 is not assigned by this method.
            if (UserDetails.UserType == UserType.CLIENT.ToString())
            {
                BackgroundWorker1 = new BackgroundWorker();
                BackgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            }

            // Registers this form as a message filter, so its PreFilterMessage sees messages on
            // this thread before they are dispatched. Main must implement IMessageFilter for this
            // call to compile.
            Application.AddMessageFilter(this);
            frmMainUpdateTimetimer.Start();

            // The last startup step fetches the client users mapped with the "OFFLINE" template
            // and keeps them in offlineClientList.
            offlineClientList = _httpCalls.FetchMappedUsersWithSpecificTemplate("OFFLINE", UserType.CLIENT.ToString());
        }
    }
}
