/*
 * Runs the role-management screen: it lists client or dealer roles, shows a selected role's flags
 * in checkboxes, and sends new roles, edited flags and role-to-user assignments to the server
 * through the host form's _httpCalls. Roles that are fetched or saved are cached in two
 * dictionaries keyed by role name. The list box, the assign combo boxes, the reset button and the
 * assign handlers all find a role by looking up its displayed text in those maps. One set of
 * checkboxes serves both user types: the client mapping and filling methods touch only the 13
 * shared flags, while the dealer ones cover all 40. Add and update first check the logged-in
 * user's permission map, then call the server, and write to the cache only after checking the
 * reply's message.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using System.Linq;
using System.Timers;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
#endregion

namespace Obbetro.UserControls
{
    public partial class ctlManageRoles : UserControl
    {
        #region Fields and construction

        /// <summary>
        /// Guards creation of the single shared control in GetInstance.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// The one control handed out by GetInstance; it is replaced only after it has been
        /// disposed.
        /// </summary>
        private static ctlManageRoles _instance;
        /// <summary>
        /// Host form; every server call goes through its _httpCalls, and its m_Style picks the
        /// theme at construction.
        /// </summary>
        private Obbetro.Forms.Main _main;
        /// <summary>
        /// Client roles keyed by role name. The keys are the same strings put into lBoxRoles and
        /// cboClientDealerRole, so a selected item is found here by its text. The map is written
        /// after a successful add or update, and it is replaced as a whole when refetched in
        /// rdoAssignClient_CheckedChanged.
        /// </summary>
        private Dictionary<string, RoleWiseClientPermission> _clientPermissionsMap = new Dictionary<string, RoleWiseClientPermission>();
        /// <summary>
        /// Dealer roles keyed by role name, kept in the same way as the client map and replaced as
        /// a whole when refetched in rdoAssignDealer_CheckedChanged.
        /// </summary>
        private Dictionary<string, RoleWiseDealerPermission> _dealerPermissionsMap = new Dictionary<string, RoleWiseDealerPermission>();
        /// <summary>
        /// Supplies the RoleId and RoleName sent by the client branch of
        /// btnUpdatePermissions_Click, which reads them without a null check.
        /// </summary>
        private RoleWiseClientPermission _roleClientPermissions;
        /// <summary>
        /// Supplies the RoleId and RoleName sent by the dealer branch of
        /// btnUpdatePermissions_Click, which reads them without a null check.
        /// </summary>
        private RoleWiseDealerPermission _roleDealerPermissions;
        /// <summary>
        /// Index of the last list item matched by btnSearchRole_Click; -1 makes the next search
        /// start at the first item, and FillRolesList sets it back to -1.
        /// </summary>
        private int _prevSearchedIndex = -1;

        /// <summary>
        /// Written by frmInputRoleName; null when no name was given.
        /// </summary>
        public string RoleName;

        /// <summary>
        /// The main argument is used only when a new control is built, so a later call with a
        /// different form still gets the control bound to the form it was first created with.
        /// </summary>
        public static ctlManageRoles GetInstance(Obbetro.Forms.Main main)
        {
            // Without the lock, two threads could both see null and each build a control, and one
            // caller would keep a different instance from the stored one.
            lock (_lock)
            {
                // A disposed control cannot be shown again, so a fresh one is built; Dispose does
                // not clear _instance, and this check covers that.
                if (_instance == null || _instance.IsDisposed)
                    _instance = new ctlManageRoles(main);
                return _instance;
            }
        }

        /// <summary>
        /// The constructor is private, so every caller has to go through GetInstance.
        /// </summary>
        private ctlManageRoles(Obbetro.Forms.Main main)
        {
            _main = main;
            // Must run before the loop below, since it creates the footer buttons, panels and
            // radios that the loop and later steps touch.
            InitializeComponent();
            // Mono leaves a right-anchored button that was hidden while its panel resized at a stale
            // place (off the footer), so the footer buttons dock from the right; the stand-in
            // buttons take their palette's colours.
            foreach (NButton button in pnlFooter.Controls.OfType<NButton>().Concat(new[] { btnSearchRole }))
            {
                // btnSearchRole is not in the footer, so it is set to no docking and keeps its
                // designer position; each footer button docks to the right edge of the footer
                // panel.
                button.Dock = button == btnSearchRole ? DockStyle.None : DockStyle.Right;
                // Reapplies each button's own palette after its docking has been set.
                NUIManager.ApplyPalette(button, button.Palette);
            }
            // The assign-user panel starts hidden, so the screen opens on role editing.
            pnlAssignUser.Visible = false;
            // Checking the radio loads the client roles into the list.
            rdoUserClient.Checked = true;
            // Runs last because it recolours controls created above; only "DarkTheme" and
            // "LightTheme" change anything, and any other style string leaves the designer
            // colours.
            UpdateThemeColor(_main.m_Style);
        }

        /// <summary>
        /// Copies the checkboxes into the given client role object (the client role has only the
        /// order, position, holding and account flags) and returns it.
        /// </summary>
        private RoleWiseClientPermission ClientPermissionsMappedForPuttingUpdateOrAddRequest(RoleWiseClientPermission roleClientPermissions)
        {
            // Only the 13 boxes shared by both user types are read; dealer-only boxes such as
            // chkAddDealer or chkbxAllowProOrders are ignored even when checked.
            roleClientPermissions.OrdersViewCompletedOrders = chkViewCompleteOrders.Checked;
            roleClientPermissions.OrdersViewPendingOrders = chkViewPendingOrders.Checked;
            roleClientPermissions.OrdersPlaceOrder = chkPlaceOrders.Checked;
            roleClientPermissions.OrdersModifyOrder = chkModifyOrders.Checked;
            roleClientPermissions.OrdersCancelOrder = chkCancelOrders.Checked;
            roleClientPermissions.OrdersViewTrades = chkOrderViewTrades.Checked;
            roleClientPermissions.HoldingsView = chkViewHoldings.Checked;
            roleClientPermissions.CashPositionView = chkViewCashPosition.Checked;
            roleClientPermissions.PositionsViewNetwise = chkNetWisePositions.Checked;
            roleClientPermissions.PositionsViewDaywise = chkDayWisePositions.Checked;
            roleClientPermissions.AccountResetLoginPassword = chkResetLoginPwd.Checked;
            roleClientPermissions.AccountResetTwofa = chkResetTwoFa.Checked;
            roleClientPermissions.AccountResetTransactionPassword = chkResetTxnPwd.Checked;
            // Returns the same object it was given, so a caller's input and result are one
            // reference with the flags written into it.
            return roleClientPermissions;
        }

        /// <summary>
        /// Copies all 40 checkboxes into the given dealer role object and returns it.
        /// </summary>
        private RoleWiseDealerPermission DealerPermissionsMappedForPuttingUpdateOrAddRequest(RoleWiseDealerPermission roleDealerPermissions)
        {
            // The flags are grouped in the same order as FillDealerPermissionControls, so a box
            // read here is the one written there; a new permission needs a line in both methods.
            roleDealerPermissions.AdminAddDealer = chkAddDealer.Checked;
            roleDealerPermissions.AdminViewDealer = chkViewDealer.Checked;
            roleDealerPermissions.AdminEditDealer = chkEditDealer.Checked;
            roleDealerPermissions.AdminRemoveDealer = chkRemoveDealer.Checked;
            roleDealerPermissions.AdminAddClient = chkAddClient.Checked;
            roleDealerPermissions.AdminViewClient = chkViewClient.Checked;
            roleDealerPermissions.AdminEditClient = chkEditClient.Checked;
            roleDealerPermissions.AdminRemoveClient = chkRemoveClient.Checked;
            roleDealerPermissions.AdminAssignClient = chkbxAssignClient.Checked;
            roleDealerPermissions.RoleAddRole = chkAddRole.Checked;
            roleDealerPermissions.RoleViewRole = chkViewRole.Checked;
            roleDealerPermissions.RoleEditRole = chkEditRole.Checked;
            roleDealerPermissions.RoleRemoveRole = chkRemoveRole.Checked;
            roleDealerPermissions.RmsSetClientLimit = chkSetClientLimit.Checked;
            roleDealerPermissions.RmsViewClientLimit = chkViewClientLimit.Checked;
            roleDealerPermissions.RmsEditClientLimit = chkEditClientLimit.Checked;
            roleDealerPermissions.RmsRemoveClientLimit = chkRemoveClientLimit.Checked;
            roleDealerPermissions.RmsAddAdhocMargin = chkAddAdhocMargin.Checked;
            roleDealerPermissions.RmsReduceMargin = chkReduceMargin.Checked;
            roleDealerPermissions.RmsCreateTemplate = chkbxCreateTemplate.Checked;
            roleDealerPermissions.RmsAssignTemplate = chkbxAssignTemplate.Checked;
            roleDealerPermissions.RmsCreateSurveillance = chkbxCreateSurveillance.Checked;
            roleDealerPermissions.RmsFetchSurveillance = chkbxFetchSurveillance.Checked;
            roleDealerPermissions.RmsResetSurveillance = chkbxResetSurveillance.Checked;
            roleDealerPermissions.OrdersViewCompletedOrders = chkViewCompleteOrders.Checked;
            roleDealerPermissions.OrdersViewPendingOrders = chkViewPendingOrders.Checked;
            roleDealerPermissions.OrdersPlaceOrder = chkPlaceOrders.Checked;
            roleDealerPermissions.OrdersModifyOrder = chkModifyOrders.Checked;
            roleDealerPermissions.OrdersCancelOrder = chkCancelOrders.Checked;
            roleDealerPermissions.OrdersViewTrades = chkOrderViewTrades.Checked;
            // The one order flag with no counterpart in the client mapping;
            // SetDealerOnlyPermissionsEnabled sets its box's Enabled on its own.
            roleDealerPermissions.OrdersAllowProOrders = chkbxAllowProOrders.Checked;
            roleDealerPermissions.HoldingsView = chkViewHoldings.Checked;
            roleDealerPermissions.CashPositionView = chkViewCashPosition.Checked;
            roleDealerPermissions.PositionsViewNetwise = chkNetWisePositions.Checked;
            roleDealerPermissions.PositionsViewDaywise = chkDayWisePositions.Checked;
            roleDealerPermissions.AccountResetLoginPassword = chkResetLoginPwd.Checked;
            roleDealerPermissions.AccountResetTwofa = chkResetTwoFa.Checked;
            roleDealerPermissions.AccountResetTransactionPassword = chkResetTxnPwd.Checked;
            roleDealerPermissions.BackOfficeUploadTrades = chkUploadTrades.Checked;
            roleDealerPermissions.BackofficeUploadPositions = chkUploadPositions.Checked;
            // Like the client version, this returns the object passed in, now carrying every box's
            // state.
            return roleDealerPermissions;
        }

        /// <summary>
        /// Shows a client role: its details in the labels and its flags in the checkboxes.
        /// </summary>
        private void FillClientPermissionControls(RoleWiseClientPermission role)
        {
            // Runs first because this method writes only the 13 shared boxes; every other box
            // keeps whatever ResetPermissions(true) leaves in it rather than a previously shown
            // dealer role's values.
            ResetPermissions(true);
            FillRoleDetails(role.RoleId, role.RoleName, role.InsertedAt, role.UpdatedAt);
            chkViewCompleteOrders.Checked = role.OrdersViewCompletedOrders;
            chkViewPendingOrders.Checked = role.OrdersViewPendingOrders;
            chkPlaceOrders.Checked = role.OrdersPlaceOrder;
            chkModifyOrders.Checked = role.OrdersModifyOrder;
            chkCancelOrders.Checked = role.OrdersCancelOrder;
            chkOrderViewTrades.Checked = role.OrdersViewTrades;
            chkViewHoldings.Checked = role.HoldingsView;
            chkViewCashPosition.Checked = role.CashPositionView;
            chkNetWisePositions.Checked = role.PositionsViewNetwise;
            chkDayWisePositions.Checked = role.PositionsViewDaywise;
            chkResetLoginPwd.Checked = role.AccountResetLoginPassword;
            chkResetTwoFa.Checked = role.AccountResetTwofa;
            chkResetTxnPwd.Checked = role.AccountResetTransactionPassword;
        }

        /// <summary>
        /// Shows a dealer role: its details in the labels and its 40 flags in the checkboxes.
        /// </summary>
        private void FillDealerPermissionControls(RoleWiseDealerPermission role)
        {
            // All 40 boxes are written from the role, so every box shows this role's state without
            // a reset beforehand.
            FillRoleDetails(role.RoleId, role.RoleName, role.InsertedAt, role.UpdatedAt);
            chkAddDealer.Checked = role.AdminAddDealer;
            chkViewDealer.Checked = role.AdminViewDealer;
            chkEditDealer.Checked = role.AdminEditDealer;
            chkRemoveDealer.Checked = role.AdminRemoveDealer;
            chkAddClient.Checked = role.AdminAddClient;
            chkViewClient.Checked = role.AdminViewClient;
            chkEditClient.Checked = role.AdminEditClient;
            chkRemoveClient.Checked = role.AdminRemoveClient;
            chkbxAssignClient.Checked = role.AdminAssignClient;
            chkAddRole.Checked = role.RoleAddRole;
            chkViewRole.Checked = role.RoleViewRole;
            chkEditRole.Checked = role.RoleEditRole;
            chkRemoveRole.Checked = role.RoleRemoveRole;
            chkSetClientLimit.Checked = role.RmsSetClientLimit;
            chkViewClientLimit.Checked = role.RmsViewClientLimit;
            chkEditClientLimit.Checked = role.RmsEditClientLimit;
            chkRemoveClientLimit.Checked = role.RmsRemoveClientLimit;
            chkAddAdhocMargin.Checked = role.RmsAddAdhocMargin;
            chkReduceMargin.Checked = role.RmsReduceMargin;
            chkbxCreateTemplate.Checked = role.RmsCreateTemplate;
            chkbxAssignTemplate.Checked = role.RmsAssignTemplate;
            chkbxCreateSurveillance.Checked = role.RmsCreateSurveillance;
            chkbxFetchSurveillance.Checked = role.RmsFetchSurveillance;
            chkbxResetSurveillance.Checked = role.RmsResetSurveillance;
            chkViewCompleteOrders.Checked = role.OrdersViewCompletedOrders;
            chkViewPendingOrders.Checked = role.OrdersViewPendingOrders;
            chkPlaceOrders.Checked = role.OrdersPlaceOrder;
            chkModifyOrders.Checked = role.OrdersModifyOrder;
            chkCancelOrders.Checked = role.OrdersCancelOrder;
            chkOrderViewTrades.Checked = role.OrdersViewTrades;
            chkbxAllowProOrders.Checked = role.OrdersAllowProOrders;
            chkViewHoldings.Checked = role.HoldingsView;
            chkViewCashPosition.Checked = role.CashPositionView;
            chkNetWisePositions.Checked = role.PositionsViewNetwise;
            chkDayWisePositions.Checked = role.PositionsViewDaywise;
            chkResetLoginPwd.Checked = role.AccountResetLoginPassword;
            chkResetTwoFa.Checked = role.AccountResetTwofa;
            chkResetTxnPwd.Checked = role.AccountResetTransactionPassword;
            chkUploadTrades.Checked = role.BackOfficeUploadTrades;
            chkUploadPositions.Checked = role.BackofficeUploadPositions;
        }

        /// <summary>
        /// Timestamps are shown as the strings they arrive in, with no parsing or formatting; the
        /// id goes through ToString, so 12 is shown as "12".
        /// </summary>
        private void FillRoleDetails(long roleId, string roleName, string insertedAt, string updatedAt)
        {
            lblRoleIdValue.Text = roleId.ToString();
            lblRoleNameValue.Text = roleName;
            lblInsertedAtValue.Text = insertedAt;
            lblUpdatedAtValue.Text = updatedAt;
        }

        /// <summary>
        /// Refills the role list box and offers Add Role for the checked user type.
        /// </summary>
        private void FillRolesList(IEnumerable<string> roleNames)
        {
            // Clearing first means repeated calls replace the list instead of adding duplicates;
            // names appear in the order the sequence yields them.
            lBoxRoles.Items.Clear();
            foreach (var roleName in roleNames)
                lBoxRoles.Items.Add(roleName);
            // A new list makes the old search index meaningless, since it could point past the end
            // or at a different role, so searching starts again from the top.
            _prevSearchedIndex = -1;
            btnAddRole.Visible = true;
        }

        /// <summary>
        /// Client roles carry no admin, role, RMS, back-office or pro-order flags, so those boxes
        /// are locked while client roles are shown.
        /// </summary>
        private void SetDealerOnlyPermissionsEnabled(bool enabled)
        {
            // Disabling a group box also disables every control inside it, so one property per
            // group covers all of its checkboxes.
            gBoxAdminRights.Enabled = enabled;
            gBoxRoles.Enabled = enabled;
            gBoxRms.Enabled = enabled;
            gBoxBackoffice.Enabled = enabled;
            chkbxAllowProOrders.Enabled = enabled;
        }

        #endregion

        #region User Defined Methods

        /// <summary>
        /// Saves the edited boxes for the role whose details are shown. The branch is picked by the
        /// checked radio: check the edit permission, build a request from the current role's id and
        /// name plus the boxes, send it, then replace the cached entry for the selected list item.
        /// With the assign radio checked nothing happens.
        /// </summary>
        private void btnUpdatePermissions_Click(object sender, EventArgs e)
        {
            if (((RadioButton)rdoUserClient).Checked)
            {
                // The logged-in user may edit roles only when "role_edit_role" is present and true
                // in their permission map, so a missing key counts as denied.
                // UserPermissionsDictionary needs an entry for loginId, since the indexer is used
                // without a check.
                if (!_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId].ContainsKey("role_edit_role") ||
                    !_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId]["role_edit_role"])
                {
                    MessageBox.Show("Permissons for editing role disabled, please contact administrator.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // A fresh object carries only the id and name across from _roleClientPermissions;
                // every flag comes from the boxes, and no other field is copied.
                var oneRoleWithPermissions =
                            new RoleWiseClientPermission
                            {
                                RoleId = _roleClientPermissions.RoleId,
                                RoleName = _roleClientPermissions.RoleName
                            };

                RoleWiseClientPermission requestObject =
                            ClientPermissionsMappedForPuttingUpdateOrAddRequest(roleClientPermissions: oneRoleWithPermissions);

                // The returned count is shown after the server message in the dialog below.
                var rowsAffected = _main._httpCalls.UpdateClientTypeRolePermissions(permissionsToUpdate: requestObject);
                // An empty message ends the click with no dialog and no change to the cache.
                if (_main._httpCalls.message == "")
                    return;

                MessageBox.Show(_main._httpCalls.message + " " + rowsAffected.ToString(), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The cache is changed only when the message contains "updated", matched
                // case-sensitively; any other message is shown and the cached role is left as it
                // was.
                if (!_main._httpCalls.message.Contains("updated"))
                    return;

                // This check runs after the server call, so it guards only the local cache write
                // and not the update already sent.
                if (lBoxRoles.SelectedItem == null)
                {
                    MessageBox.Show("No role is selected, please select one role and try again.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                var selectedRole = lBoxRoles.SelectedItem.ToString();
                if (!_clientPermissionsMap.ContainsKey(selectedRole))
                {
                    MessageBox.Show("Role doesn't exist, please contact administrator.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // The cached entry becomes the request object, so Reset Current later shows
                // exactly the flags that were sent, with only the id and name set besides them.
                _clientPermissionsMap[selectedRole] = requestObject;
            }
            else if (((RadioButton)rdoUserDealer).Checked)
            {
                // Same edit-permission gate as the client branch.
                if (!_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId].ContainsKey("role_edit_role") ||
                    !_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId]["role_edit_role"])
                {
                    MessageBox.Show("Permissons for editing role disabled, please contact administrator.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // As in the client branch, only the id and name come from the shown role, and
                // every flag comes from the boxes.
                var oneRoleWithPermissions =
                           new RoleWiseDealerPermission
                           {
                               RoleId = _roleDealerPermissions.RoleId,
                               RoleName = _roleDealerPermissions.RoleName
                           };

                RoleWiseDealerPermission requestObject =
                            DealerPermissionsMappedForPuttingUpdateOrAddRequest(roleDealerPermissions: oneRoleWithPermissions);

                var rowsAffected = _main._httpCalls.UpdateDealerTypeRolePermissions(permissionsToUpdate: requestObject);
                // Here a count of -1 is taken as failure and the message is shown with a stop
                // icon. The client branch instead relies on an empty message.
                if (rowsAffected == -1)
                    MessageBox.Show(_main._httpCalls.message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                else
                {
                    MessageBox.Show(_main._httpCalls.message + " " + rowsAffected.ToString(), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // As for clients, the dealer cache is touched only when the message contains
                    // "updated".
                    if (!_main._httpCalls.message.Contains("updated"))
                        return;

                    if (lBoxRoles.SelectedItem == null)
                    {
                        MessageBox.Show("No role is selected, please select one role and try again.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    var selectedRole = lBoxRoles.SelectedItem.ToString();
                    if (!_dealerPermissionsMap.ContainsKey(selectedRole))
                    {
                        MessageBox.Show("Role doesn't exist, please contact administrator.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    // Written under the selected item's text, the same key that was checked just
                    // above.
                    _dealerPermissionsMap[lBoxRoles.SelectedItem.ToString()] = requestObject;
                }
            }
            else if (((RadioButton)rdoAssignToUser).Checked)
            {
            }
        }

        /// <summary>
        /// Creates a role for the checked user type. It checks the add permission, asks for a name
        /// in a modal dialog, rejects names already cached, and sends the boxes' flags under that
        /// name. It then merges the response into the cache, rebuilds the list from the cache and
        /// selects the new role.
        /// </summary>
        private void btnAddRole_Click(object sender, EventArgs e)
        {
            if (((RadioButton)rdoUserClient).Checked)
            {
                // Creating needs "role_add_role" present and true for the logged-in user; a
                // missing key is a refusal.
                if (!_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId].ContainsKey("role_add_role") ||
                                            !_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId]["role_add_role"])
                {
                    MessageBox.Show("Permissons for creating role disabled, please contact administrator.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
        
                Obbetro.Forms.frmInputRoleName frmInputRoleName = new Obbetro.Forms.frmInputRoleName(manageRolesThis: this);
                // ShowDialog blocks until the name form closes; the form gets this control as
                // manageRolesThis, which is how RoleName is filled in.
                frmInputRoleName.ShowDialog();
       
                // When no name came back, no request is sent.
                if (RoleName == null)
                    return;

                // Uniqueness is checked only against the cache, with the dictionary's default
                // ordinal, case-sensitive comparison, so "Admin" passes when "admin" exists; a
                // server rejection is handled after the call.
                if (_clientPermissionsMap.ContainsKey(RoleName))
                {
                    MessageBox.Show("Use a unique name to a create the role.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Only the name is set here; RoleId keeps its default and every flag comes from
                // the boxes in the next step.
                var oneRoleWithPermissions =
                            new RoleWiseClientPermission
                            {
                                RoleName = RoleName
                            };

                RoleWiseClientPermission requestObject =
                    ClientPermissionsMappedForPuttingUpdateOrAddRequest(roleClientPermissions: oneRoleWithPermissions);

                // The name is passed both on its own and inside the permissions object.
                var responseObject = _main._httpCalls.CreateClientRoleWithPermissions(clientRoleName: requestObject.RoleName,
                                            newlyCreatedRolePermissions: requestObject);
              
                // A null response means the call failed, and the message is shown in a plain box.
                if (responseObject == null)
                {
                    MessageBox.Show(_main._httpCalls.message);
                    return;
                }

                // Stays null unless a response entry is added below, in which case nothing gets
                // selected after the list rebuild.
                string addedRole = null;
                // Each response entry is a name and role pair. The check below looks at the
                // requested name, not the entry's key, so entries are added until the requested
                // name is present and then skipped. For a request "X" with entries "Y", "X", "Z",
                // both Y and X are added, Z is skipped and addedRole ends as "X". Add throws if an
                // entry's key is already cached.
                foreach (var role in responseObject)
                {
                    if (_clientPermissionsMap.ContainsKey(requestObject.RoleName))
                        continue;

                    // If the server message says the name is taken, it is shown and the method
                    // stops before the list is rebuilt.
                    if (!_main._httpCalls.message.Contains("Name has already been taken"))
                    {
                        _clientPermissionsMap.Add(role.Key, role.Value);
                        addedRole = role.Key;
                    }
                    else
                    {
                        MessageBox.Show(_main._httpCalls.message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }

                // The list is rebuilt here directly rather than through FillRolesList, so
                // _prevSearchedIndex and btnAddRole are left as they were.
                lBoxRoles.Items.Clear();
                foreach (var clientRole in _clientPermissionsMap)
                {
                    lBoxRoles.Items.Add(clientRole.Key);
                }

                if (addedRole == null)
                    return;

                // FindString returns the first item that starts with addedRole, ignoring case, so
                // with "Ops Lead" listed before "Ops", adding "Ops" selects index 0.
                int index = lBoxRoles.FindString(addedRole);
                if (index != -1)
                    lBoxRoles.SetSelected(index, true);

            }
            else if (((RadioButton)rdoUserDealer).Checked)
            {
                // Same add-permission gate as the client branch.
                if (!_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId].ContainsKey("role_add_role") ||
                                           !_main._httpCalls.UserPermissionsDictionary[_main._httpCalls.loginId]["role_add_role"])
                {
                    MessageBox.Show("Permissons for creating role disabled, please contact administrator.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                Obbetro.Forms.frmInputRoleName frmInputRoleName = new Obbetro.Forms.frmInputRoleName(manageRolesThis: this);
                frmInputRoleName.ShowDialog();

                if (RoleName == null)
                    return;

                // The dealer map is checked with the same case-sensitive comparison as the client
                // map.
                if (_dealerPermissionsMap.ContainsKey(RoleName))
                {
                    MessageBox.Show("Use a unique name to a create the role.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var oneRoleWithPermissions =
                            new RoleWiseDealerPermission
                            {
                                RoleName = RoleName
                            };

                RoleWiseDealerPermission requestObject =
                     DealerPermissionsMappedForPuttingUpdateOrAddRequest(roleDealerPermissions: oneRoleWithPermissions);

                // The name is passed both on its own and inside the object, as in the client
                // branch.
                var responseObject = _main._httpCalls.CreateDealerRoleWithPermissions(dealerRoleName: requestObject.RoleName,
                                            newlyCreatedRolePermissions: requestObject);
                // Unlike the client branch, the failure message here gets the app title and a stop
                // icon.
                if (responseObject == null)
                {
                    MessageBox.Show(_main._httpCalls.message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                string addedRole = null;
                // Same merge as the client branch: entries are added until the requested name is
                // cached, then skipped.
                foreach (var role in responseObject)
                {
                    if (_dealerPermissionsMap.ContainsKey(requestObject.RoleName))
                        continue;

                    if (!_main._httpCalls.message.Contains("Name has already been taken"))
                    {
                        _dealerPermissionsMap.Add(role.Key, role.Value);
                        addedRole = role.Key;
                    }
                    else
                    {
                        MessageBox.Show(_main._httpCalls.message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                        
                }

                // Rebuilt from the whole dealer cache in dictionary enumeration order, without
                // resetting the search index.
                lBoxRoles.Items.Clear();
                foreach (var clientRole in _dealerPermissionsMap)
                {
                    lBoxRoles.Items.Add(clientRole.Key);
                }

                if (addedRole == null)
                    return;

                // First item starting with the new name, ignoring case, as in the client branch.
                int index = lBoxRoles.FindString(addedRole);
                if (index != -1)
                    lBoxRoles.SetSelected(index, true);
            }
            else if (((RadioButton)rdoAssignToUser).Checked)
            {

            }
        }

        /// <summary>
        /// "Reset Default" clears every box and relabels the button "Reset Current"; "Reset
        /// Current" shows the selected role's saved permissions again from the cached map.
        /// </summary>
        private void btnResetPermissions_Click(object sender, EventArgs e)
        {
            // Both modes work on the selected list item, so nothing happens until a role is
            // selected.
            if (lBoxRoles.SelectedIndex < 0)
            {
                MessageBox.Show("Please select a Role before Resetting the Permissions", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The button's text holds the mode, compared ignoring case; any text other than "Reset
            // Default" takes the Reset Current branch.
            if (btnDefaultResetPermissions.Text.Equals("Reset Default", StringComparison.OrdinalIgnoreCase))
            {
                // Clears the boxes without changing the cache, so the saved flags can still be
                // brought back with Reset Current.
                ResetPermissions(true);
                btnDefaultResetPermissions.Text = "Reset Current";
                // The second reset button is shown only while in Reset Current mode, and it is
                // hidden again when that mode ends below.
                btnPreviousResetPermissions.Visible = true;
                btnDefaultResetPermissions.Visible = true;
            }
            else
            {
                // Reads the cache, not the server, so this shows what was last fetched or last
                // saved locally.
                string selectedRole = lBoxRoles.SelectedItem.ToString();
                // If the selected name is not in the map for the checked type, the boxes stay
                // cleared but the button still returns to Reset Default.
                if (((RadioButton)rdoUserClient).Checked && _clientPermissionsMap.ContainsKey(selectedRole))
                    FillClientPermissionControls(_clientPermissionsMap[selectedRole]);
                else if (((RadioButton)rdoUserDealer).Checked && _dealerPermissionsMap.ContainsKey(selectedRole))
                    FillDealerPermissionControls(_dealerPermissionsMap[selectedRole]);
                btnDefaultResetPermissions.Text = "Reset Default";
                btnDefaultResetPermissions.Visible = true;
                btnPreviousResetPermissions.Visible = false;
            }
        }

        /// <summary>
        /// Selects the next item whose text contains the search term, ignoring case. Each press
        /// starts after the previous match. For items "Admin", "Sub Admin", "Viewer" and the term
        /// "admin", the first press selects 0, the second selects 1, and the third finds nothing
        /// past 1, so the selection and index stay unchanged.
        /// </summary>
        private void btnSearchRole_Click(object sender, EventArgs e)
        {
            // Checked on the raw text, so a string of spaces passes. It trims to "", which every
            // item contains, so each press steps to the next item.
            if (string.IsNullOrEmpty(txtSearchRole.Text))
            {
                MessageBox.Show("Please enter role name to search.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // ToLower uses the current culture on both the term and each item.
            string roleSearched = txtSearchRole.Text.Trim().ToLower();
            for (int idx = 0; idx < lBoxRoles.Items.Count; idx++)
            {
                if (!lBoxRoles.Items[idx].ToString().ToLower().Contains(roleSearched))
                    continue;

                // Matches at or before the last hit are skipped; only FillRolesList resets the
                // index, so the search does not wrap back to the top.
                if (_prevSearchedIndex >= idx)
                    continue;

                lBoxRoles.SetSelected(idx, true);
                _prevSearchedIndex = idx;
                break;
            }
        }

        /// <summary>
        /// CheckedChanged fires both when this radio is checked and when it is unchecked; only the
        /// checked case does any work. It fills the role combo from the dealer cache, optionally
        /// refreshed from the server, and then fills the id combo with all dealers.
        /// </summary>
        private void rdoAssignDealer_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)rdoAssignDealer).Checked == false)
                return;

            // Both combos are emptied first, so role names and ids from the other user type never
            // mix in.
            ClearAssignUserControls();

            if (_dealerPermissionsMap.Count > 0)
            {
                // Button2 is the default, so pressing Enter answers No and keeps the cache.
                var dialogResult = MessageBox.Show("Do you want to fetch updated dealer permissions list?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.Yes)
                {
                    // Empties the old dictionary and then replaces the reference with the one
                    // returned by the server call.
                    _dealerPermissionsMap.Clear();
                    _dealerPermissionsMap = _main._httpCalls.GetDealerRolesWithPermissions();
                    // The Count check needs a non-null dictionary from the server call.
                    if (_dealerPermissionsMap.Count > 0)
                    {
                        foreach (var entry in _dealerPermissionsMap)
                        {
                            cboClientDealerRole.Items.Add(entry.Key);
                        }

                        if (cboClientDealerRole.Items.Count > 0)
                            cboClientDealerRole.SelectedIndex = 0;
                    }
                    else
                    {
                        // Returning here skips the dealer id fetch, so the id combo stays empty.
                        MessageBox.Show("No dealer roles fetched.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    if (_dealerPermissionsMap.Count > 0)
                    {
                        foreach (var entry in _dealerPermissionsMap)
                        {
                            cboClientDealerRole.Items.Add(entry.Key);
                        }

                        if (cboClientDealerRole.Items.Count > 0)
                            cboClientDealerRole.SelectedIndex = 0;
                    }
                    else
                    {
                        MessageBox.Show("No dealer roles fetched.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            else if (_dealerPermissionsMap.Count == 0)
            {
                _dealerPermissionsMap.Clear();
                _dealerPermissionsMap = _main._httpCalls.GetDealerRolesWithPermissions();
                foreach (var entry in _dealerPermissionsMap)
                {
                    cboClientDealerRole.Items.Add(entry.Key);
                }

                if (cboClientDealerRole.Items.Count > 0)
                    cboClientDealerRole.SelectedIndex = 0;
            }

            // Dealer ids are fetched on every check of this radio, whatever the state of the role
            // cache.
            var dealerIds = _main._httpCalls.FetchAllDealers();
            if (dealerIds.Count == 0)
            {
                MessageBox.Show("No dealer ids fetched.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                foreach (var id in dealerIds)
                {
                    cboClientDealerId.Items.Add(id);
                }

                // The first id is preselected, so Assign can be pressed at once.
                if (cboClientDealerId.Items.Count > 0)
                    cboClientDealerId.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Mirrors rdoAssignDealer_CheckedChanged for client roles and client ids.
        /// </summary>
        private void rdoAssignClient_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)rdoAssignClient).Checked == false)
                return;

            ClearAssignUserControls();

            if (_clientPermissionsMap.Count > 0)
            {
                // No is the default here too, so Enter keeps the cached client roles.
                var dialogResult = MessageBox.Show("Do you want to fetch updated client permissions list?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dialogResult == DialogResult.Yes)
                {
                    _clientPermissionsMap.Clear();
                    // Replaces the reference after emptying the old dictionary, as in the dealer
                    // handler.
                    _clientPermissionsMap = _main._httpCalls.GetClientRolesWithPermissions();
                    if (_clientPermissionsMap.Count > 0)
                    {
                        foreach (var entry in _clientPermissionsMap)
                        {
                            cboClientDealerRole.Items.Add(entry.Key);
                        }

                        if (cboClientDealerRole.Items.Count > 0)
                            cboClientDealerRole.SelectedIndex = 0;
                    }
                    else
                    {
                        // Returning here leaves the client id combo empty.
                        MessageBox.Show("No client roles fetched.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                else
                {
                    if (_clientPermissionsMap.Count > 0)
                    {
                        foreach (var entry in _clientPermissionsMap)
                        {
                            cboClientDealerRole.Items.Add(entry.Key);
                        }

                        if (cboClientDealerRole.Items.Count > 0)
                            cboClientDealerRole.SelectedIndex = 0;
                    }
                    else
                    {
                        MessageBox.Show("No client roles fetched.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            // Reached with an empty map only when the cache was empty on entry, since every path
            // above that leaves it empty returns first.
            if (_clientPermissionsMap.Count == 0)
            {
                _clientPermissionsMap.Clear();
                _clientPermissionsMap = _main._httpCalls.GetClientRolesWithPermissions();
                foreach (var entry in _clientPermissionsMap)
                {
                    cboClientDealerRole.Items.Add(entry.Key);
                }

                if (cboClientDealerRole.Items.Count > 0)
                    cboClientDealerRole.SelectedIndex = 0;
            }

            // Client ids are fetched on every check of this radio.
            var clientIds = _main._httpCalls.FetchAllClients();
            if (clientIds.Count == 0)
            {
                MessageBox.Show("No client ids fetched.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
            {
                foreach (var id in clientIds)
                {
                    cboClientDealerId.Items.Add(id);
                }

                if (cboClientDealerId.Items.Count > 0)
                    cboClientDealerId.SelectedIndex = 0;  
            }
        }

        /// <summary>
        /// Works only in assign mode. It needs both an id and a role selected, then sends the
        /// role's cached RoleId for the chosen user and shows the server's reply.
        /// </summary>
        private void btnAssignRole_Click(object sender, EventArgs e)
        {
            if (((RadioButton)rdoAssignToUser).Checked)
            {
                if (((RadioButton)rdoAssignClient).Checked)
                {
                    if (cboClientDealerId.SelectedItem == null)
                    {
                        MessageBox.Show("Please select a valid client id before proceeding.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    if (cboClientDealerRole.SelectedItem == null)
                    {
                        MessageBox.Show("Please select a valid client role before proceeding.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    var targetUserId = cboClientDealerId.SelectedItem.ToString();
                    var targetRoleName = cboClientDealerRole.SelectedItem.ToString();

                    // A role name missing from the client cache ends the click silently, with no
                    // message.
                    if (!_clientPermissionsMap.ContainsKey(targetRoleName))
                        return;

                    // The id sent is the one in the cache, not one fetched now.
                    long roleId = _clientPermissionsMap[targetRoleName].RoleId;

                    var response = _main._httpCalls.AssignRoleToClient(clientId: targetUserId, roleId: roleId);

                    // The reply text is shown as it is, always with an information icon.
                    MessageBox.Show(response, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (((RadioButton)rdoAssignDealer).Checked)
                {
                    if (cboClientDealerId.SelectedItem == null)
                    {
                        MessageBox.Show("Please select a valid dealer id before proceeding.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    if (cboClientDealerRole.SelectedItem == null)
                    {
                        MessageBox.Show("Please select a valid dealer role before proceeding.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    var targetUserId = cboClientDealerId.SelectedItem.ToString();
                    var targetRoleName = cboClientDealerRole.SelectedItem.ToString();

                    // Same silent return as the client branch when the name is not in the dealer
                    // cache.
                    if (!_dealerPermissionsMap.ContainsKey(targetRoleName))
                        return;

                    long roleId = _dealerPermissionsMap[targetRoleName].RoleId;

                    var response = _main._httpCalls.AssignRoleToDealer(dealerId: targetUserId, roleId: roleId);

                    // The reply is shown as it is, with an information icon, as for clients.
                    MessageBox.Show(response, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        /// <summary>
        /// With both lists empty, nothing is selected, so btnAssignRole_Click reports a missing id
        /// until the combos are refilled.
        /// </summary>
        private void ClearAssignUserControls()
        {
            cboClientDealerId.Items.Clear();
            cboClientDealerRole.Items.Clear();
        }

        #region AutoSearch
        /// <summary>
        /// A shared key-press handler; a sender that is not a ComboBox is ignored.
        /// </summary>
        private void cboSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb == null) return;
            AutoSearch(cb, e);
        }

        /// <summary>
        /// Completes typed text to the first item starting with it and drops keys that match
        /// nothing. With items "ALPHA" and "BETA", typing "A" into an empty box gives "A", selects
        /// ALPHA and leaves the caret after "A" with "LPHA" selected. "L" then gives "AL" and the
        /// caret moves to 2, while "X" would give "AX", which matches nothing, so it is swallowed.
        /// </summary>
        private void AutoSearch(ComboBox xcb, KeyPressEventArgs e)
        {
            // For character code 8, the box is emptied only when the caret is at position 0 or 1;
            // otherwise e.Handled stays false and the combo box handles the key itself.
            if (e.KeyChar == (char)8)
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                }
            }

            else
            {
                // Stops when the caret position lies outside the current text, which would make
                // the Substring below fail.
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0) return;
                string _text;
                if (xcb.SelectionLength == 0)
                {
                    // With no selection, the key is added to the end of the whole text.
                    _text = xcb.Text + e.KeyChar;
                }
                else
                {
                    // With a selection, the part from the caret on is the completed tail from the
                    // last match, so it is dropped before the key is added.
                    _text = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                }
                int _index = xcb.FindString(_text);

                if (_index != -1)
                {
                    // The selected text is cleared before the index changes.
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = _index;
                    // Places the caret after the typed part and selects the rest, so the next key
                    // replaces the completed tail.
                    xcb.SelectionStart = _text.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    // Handled stops the combo from inserting the character itself, since the text
                    // already comes from the selected item.
                    e.Handled = true;
                }

                else
                {
                    // A character that matches no item is thrown away, so only text leading to an
                    // item can be typed.
                    e.Handled = true;
                }

            }
        }
        #endregion
        
        #region UpdateThemeColor
        /// <summary>
        /// Sets fore and back colours for one fixed set of panels, group boxes, labels, the list
        /// box and the combo boxes. Both branches touch the same controls, so switching themes
        /// either way overwrites every colour the other set. The string match is case-sensitive.
        /// </summary>
        internal void UpdateThemeColor(string theme)
        {
            switch (theme)
            {
                case "DarkTheme":
                    // The dark branch gives every listed control one shared dark background with
                    // white text, except the two combo boxes below.
                    pnlHeader.BackColor = Color.FromArgb(68, 68, 68);
                    pnlHeader.ForeColor = Color.White;

                    lblSelectUserType.BackColor = Color.FromArgb(68, 68, 68);
                    lblSelectUserType.ForeColor = Color.White;

                    pnlAssignUser.BackColor = Color.FromArgb(68, 68, 68);
                    pnlAssignUser.ForeColor = Color.White;


                    pnlHeaderRoles.BackColor = Color.FromArgb(68, 68, 68);
                    pnlHeaderRoles.ForeColor = Color.White;

                    lBoxRoles.BackColor = Color.FromArgb(68, 68, 68);
                    lBoxRoles.ForeColor = Color.White;

                    pnlRolePermissions.BackColor = Color.FromArgb(68, 68, 68);
                    pnlRolePermissions.ForeColor = Color.White;

                    pnlPermissionSelectedRoles.BackColor = Color.FromArgb(68, 68, 68);
                    pnlPermissionSelectedRoles.ForeColor = Color.White;

                    gBoxDetails.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxDetails.ForeColor = Color.White;

                    gBoxPositionAndHoldings.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxPositionAndHoldings.ForeColor = Color.White;

                    gBoxAdminRights.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxAdminRights.ForeColor = Color.White;

                    gBoxRoles.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxRoles.ForeColor = Color.White;

                    gBoxAccountSettings.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxAccountSettings.ForeColor = Color.White;

                    gBoxOrderAndTrades.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxOrderAndTrades.ForeColor = Color.White;

                    gBoxRms.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxRms.ForeColor = Color.White;

                    gBoxBackoffice.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxBackoffice.ForeColor = Color.White;

                    gBoxAssignUser.BackColor = Color.FromArgb(68, 68, 68);
                    gBoxAssignUser.ForeColor = Color.White;

                    lblRoleId.BackColor = Color.FromArgb(68, 68, 68);
                    lblRoleId.ForeColor = Color.White;

                    lblRoleName.BackColor = Color.FromArgb(68, 68, 68);
                    lblRoleName.ForeColor = Color.White;
                    lblUpdatedAt.BackColor = Color.FromArgb(68, 68, 68);
                    lblUpdatedAt.ForeColor = Color.White;
                    lblInsertedAt.BackColor = Color.FromArgb(68, 68, 68);
                    lblInsertedAt.ForeColor = Color.White;
                    lblClientDealerId.BackColor = Color.FromArgb(68, 68, 68);
                    lblClientDealerId.ForeColor = Color.White;
                    lblClientDealerRole.BackColor = Color.FromArgb(68, 68, 68);
                    lblClientDealerRole.ForeColor = Color.White;

                    lblRoleIdValue.BackColor = Color.FromArgb(68, 68, 68);
                    lblRoleIdValue.ForeColor = Color.White;
                    lblUpdatedAtValue.BackColor = Color.FromArgb(68, 68, 68);
                    lblUpdatedAtValue.ForeColor = Color.White;
                    lblInsertedAtValue.BackColor = Color.FromArgb(68, 68, 68);
                    lblInsertedAtValue.ForeColor = Color.White;
                    lblRoleNameValue.BackColor = Color.FromArgb(68, 68, 68);
                    lblRoleNameValue.ForeColor = Color.White;

                    // Only the combo boxes' backgrounds are set in either theme; their text
                    // colours are never set here.
                    cboClientDealerId.BackColor = Color.White;
                    cboClientDealerRole.BackColor = Color.White;

                    lblRoles.BackColor = Color.FromArgb(68, 68, 68);
                    lblRoles.ForeColor = Color.White;

                    lblHeaderRolePermissions.BackColor = Color.FromArgb(68, 68, 68);
                    lblHeaderRolePermissions.ForeColor = Color.White;
                    break;

                case "LightTheme":
                    pnlHeader.BackColor = Color.White;
                    pnlHeader.ForeColor = Color.Black;

                    // In the light theme, this label and the assign panel take a transparent
                    // background, so they show their parent's colour rather than white.
                    lblSelectUserType.BackColor = Color.Transparent;
                    lblSelectUserType.ForeColor = Color.Black;

                    pnlAssignUser.BackColor = Color.Transparent;
                    pnlAssignUser.ForeColor = Color.Black;

                    pnlHeaderRoles.BackColor = Color.White;
                    pnlHeaderRoles.ForeColor = Color.Black;

                    lBoxRoles.BackColor = Color.White;
                    lBoxRoles.ForeColor = Color.Black;

                    pnlRolePermissions.BackColor = Color.White;
                    pnlRolePermissions.ForeColor = Color.Black;

                    pnlPermissionSelectedRoles.BackColor = Color.White;
                    pnlPermissionSelectedRoles.ForeColor = Color.Black;

                    gBoxDetails.BackColor = Color.White;
                    gBoxDetails.ForeColor = Color.Black;

                    gBoxPositionAndHoldings.BackColor = Color.White;
                    gBoxPositionAndHoldings.ForeColor = Color.Black;

                    gBoxAdminRights.BackColor = Color.White;
                    gBoxAdminRights.ForeColor = Color.Black;

                    gBoxRoles.BackColor = Color.White;
                    gBoxRoles.ForeColor = Color.Black;

                    gBoxAccountSettings.BackColor = Color.White;
                    gBoxAccountSettings.ForeColor = Color.Black;

                    gBoxOrderAndTrades.BackColor = Color.White;
                    gBoxOrderAndTrades.ForeColor = Color.Black;

                    gBoxRms.BackColor = Color.White;
                    gBoxRms.ForeColor = Color.Black;

                    gBoxBackoffice.BackColor = Color.White;
                    gBoxBackoffice.ForeColor = Color.Black;

                    gBoxAssignUser.BackColor = Color.White;
                    gBoxAssignUser.ForeColor = Color.Black;

                    lblRoleId.BackColor = Color.White;
                    lblRoleId.ForeColor = Color.Black;

                    lblRoleName.BackColor = Color.White;
                    lblRoleName.ForeColor = Color.Black;
                    lblUpdatedAt.BackColor = Color.White;
                    lblUpdatedAt.ForeColor = Color.Black;
                    lblInsertedAt.BackColor = Color.White;
                    lblInsertedAt.ForeColor = Color.Black;
                    lblClientDealerId.BackColor = Color.White;
                    lblClientDealerId.ForeColor = Color.Black;
                    lblClientDealerRole.BackColor = Color.White;
                    lblClientDealerRole.ForeColor = Color.Black;

                    lblRoleIdValue.BackColor = Color.White;
                    lblRoleIdValue.ForeColor = Color.Black;
                    lblUpdatedAtValue.BackColor = Color.White;
                    lblUpdatedAtValue.ForeColor = Color.Black;
                    lblInsertedAtValue.BackColor = Color.White;
                    lblInsertedAtValue.ForeColor = Color.Black;
                    lblRoleNameValue.BackColor = Color.White;
                    lblRoleNameValue.ForeColor = Color.Black;

                    // In the light theme, the combo boxes get a LightGray background instead of
                    // white.
                    cboClientDealerId.BackColor = Color.LightGray;
                    cboClientDealerRole.BackColor = Color.LightGray;

                    lblRoles.BackColor = Color.White;
                    lblRoles.ForeColor = Color.Black;

                    lblHeaderRolePermissions.BackColor = Color.White;
                    lblHeaderRolePermissions.ForeColor = Color.Black;
                    break;
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; when called from a finalizer with
            // disposing false, only the base cleanup runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
