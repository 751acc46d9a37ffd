/*
 * Sends role and user queries and changes to a remote REST service and turns the JSON replies into
 * permission objects and name lists. Every method follows one pattern: build an HttpWebRequest
 * from the shared base address apiString with the shared authToken header, write a JSON body for
 * writes, hand the request to _httpPortalInstance.PerformRequest, and parse the body only when the
 * response reports success. The shared message field takes the response text and is passed to
 * OnUnAuthorizedAccessEvent at the end of each call that gets as far as PerformRequest. apiString
 * and authToken are read when each request is built, so they must be set before any of these
 * calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obbetro.PrimeApi;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Downloads the dealer-type roles and returns them keyed by role name. Each role carries
        /// every flag, read from the JSON field of the same name in snake_case. Returns null when
        /// no portal instance is set and an empty map when the request fails or no response comes
        /// back. Otherwise it holds one entry per array element.
        /// </summary>
        public Dictionary<string, RoleWiseDealerPermission> GetDealerRolesWithPermissions()
        {
            // The role type travels as a query value here. The update and create calls below post
            // to separate dealer_roles and client_roles paths instead.
            var url = apiString + "/v1/rbac/roles?type=dealer";
            // WebRequest.Create returns an HttpWebRequest only for http and https addresses; any
            // other scheme makes this cast throw, so apiString must start with one of those two.
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            // The token is read at the moment the request is built, so a token replaced elsewhere
            // in the class applies to the next call without other changes.
            webRequest.Headers["X-Authorization-Token"] = authToken;
            // A null Proxy sends the request straight to the host and bypasses any system proxy
            // settings.
            webRequest.Proxy = null;
            var roleNametoPermissionMap = new Dictionary<string, RoleWiseDealerPermission>();
            // The portal check comes after the request object is built but before anything is
            // sent. With no portal the caller gets null, and OnUnAuthorizedAccessEvent is not
            // raised.
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                // The body is expected to be a JSON array of role objects. Any other shape makes
                // JArray.Parse throw, and the exception leaves the method before the event is
                // raised.
                var fetchedResponse = JArray.Parse(result.ToString());
                // Roles are added in array order. An empty array yields an empty map, which looks
                // the same to the caller as a failed request.
                foreach(var eachToken in fetchedResponse)
                {
                    var tempDealerPermissionObject = new RoleWiseDealerPermission();
                    // Each explicit bool conversion needs the field to be present and boolean. A
                    // missing or differently typed field throws, so one malformed role aborts the
                    // whole list rather than being skipped.
                    tempDealerPermissionObject.OrdersPlaceOrder = (bool) eachToken["orders_place_order"];
                    tempDealerPermissionObject.OrdersModifyOrder = (bool) eachToken["orders_modify_order"];
                    tempDealerPermissionObject.OrdersCancelOrder = (bool) eachToken["orders_cancel_order"];
                    tempDealerPermissionObject.OrdersViewPendingOrders = (bool) eachToken["orders_view_pending_orders"];
                    tempDealerPermissionObject.OrdersViewCompletedOrders =
                        (bool) eachToken["orders_view_completed_orders"];
                    tempDealerPermissionObject.OrdersViewTrades = (bool) eachToken["orders_view_trades"];
                    tempDealerPermissionObject.OrdersAllowProOrders = (bool)eachToken["orders_allow_pro_order"];
                    tempDealerPermissionObject.AdminAddClient = (bool) eachToken["admin_add_client"];
                    tempDealerPermissionObject.AdminAddDealer = (bool) eachToken["admin_add_dealer"];
                    tempDealerPermissionObject.AdminViewClient = (bool) eachToken["admin_view_client"];
                    tempDealerPermissionObject.AdminViewDealer = (bool) eachToken["admin_view_dealer"];
                    tempDealerPermissionObject.AdminEditClient = (bool) eachToken["admin_edit_client"];
                    tempDealerPermissionObject.AdminEditDealer = (bool) eachToken["admin_edit_dealer"];
                    tempDealerPermissionObject.AdminRemoveClient = (bool) eachToken["admin_remove_client"];
                    tempDealerPermissionObject.AdminRemoveDealer = (bool) eachToken["admin_remove_dealer"];
                    tempDealerPermissionObject.AdminAssignClient = (bool) eachToken["admin_assign_client"];
                    tempDealerPermissionObject.RmsCreateTemplate = (bool) eachToken["rms_create_template"];
                    tempDealerPermissionObject.RmsAssignTemplate = (bool) eachToken["rms_assign_template"];
                    tempDealerPermissionObject.RmsViewClientLimit = (bool) eachToken["rms_view_client_limit"];
                    tempDealerPermissionObject.RmsSetClientLimit = (bool) eachToken["rms_set_client_limit"];
                    tempDealerPermissionObject.RmsEditClientLimit = (bool) eachToken["rms_edit_client_limit"];
                    tempDealerPermissionObject.RmsRemoveClientLimit = (bool) eachToken["rms_remove_client_limit"];
                    tempDealerPermissionObject.RmsAddAdhocMargin = (bool) eachToken["rms_add_adhoc_margin"];
                    tempDealerPermissionObject.RmsReduceMargin = (bool) eachToken["rms_reduce_margin"];
                    tempDealerPermissionObject.RmsCreateSurveillance = (bool) eachToken["rms_create_surveillance"];
                    tempDealerPermissionObject.RmsFetchSurveillance = (bool) eachToken["rms_fetch_surveillance"];
                    tempDealerPermissionObject.RmsResetSurveillance = (bool) eachToken["rms_reset_surveillance"];
                    tempDealerPermissionObject.RoleViewRole = (bool) eachToken["role_view_role"];
                    tempDealerPermissionObject.RoleAddRole = (bool) eachToken["role_add_role"];
                    tempDealerPermissionObject.RoleEditRole = (bool) eachToken["role_edit_role"];
                    tempDealerPermissionObject.RoleRemoveRole = (bool) eachToken["role_remove_role"];
                    // The id goes through an int conversion here and widens into RoleId. The
                    // create methods below unbox the same field as long instead.
                    tempDealerPermissionObject.RoleId = (int) eachToken["id"];
                    // The timestamps and the name are kept as their raw text without parsing, so
                    // callers see whatever format the server sends.
                    tempDealerPermissionObject.UpdatedAt = eachToken["updated_at"].ToString();
                    tempDealerPermissionObject.RoleName = eachToken["name"].ToString();
                    tempDealerPermissionObject.InsertedAt = eachToken["inserted_at"].ToString();
                    tempDealerPermissionObject.AccountResetTransactionPassword =
                        (bool) eachToken["account_reset_transaction_password"];
                    tempDealerPermissionObject.AccountResetTwofa = (bool) eachToken["account_reset_twofa"];
                    tempDealerPermissionObject.AccountResetLoginPassword = (bool) eachToken["account_reset_login_password"];
                    tempDealerPermissionObject.PositionsViewDaywise = (bool) eachToken["positions_view_daywise"];
                    tempDealerPermissionObject.HoldingsView = (bool) eachToken["holdings_view"];
                    tempDealerPermissionObject.CashPositionView = (bool) eachToken["cash_position_view"];
                    tempDealerPermissionObject.PositionsViewNetwise = (bool) eachToken["positions_view_netwise"];
                    tempDealerPermissionObject.BackofficeUploadPositions = (bool) eachToken["backoffice_upload_positions"];
                    tempDealerPermissionObject.BackOfficeUploadTrades = (bool)eachToken["backoffice_upload_trades"];
                    // Dictionary.Add throws ArgumentException on a repeated key, so two roles with
                    // the same name make the whole call fail. Keys are compared case-sensitively
                    // by the default comparer.
                    roleNametoPermissionMap.Add(tempDealerPermissionObject.RoleName, tempDealerPermissionObject);
                }
            }
            else
            {
                // This method does not clear message first, so after a null response the text left
                // by an earlier call is what reaches the event.
                if(response!=null) message = response.Message;
            }
            // Called on both branches, including success, with whatever text message holds at this
            // point.
            OnUnAuthorizedAccessEvent(message);
            return roleNametoPermissionMap;
        }

        /// <summary>
        /// Replaces the flags of an existing client role with a PUT that carries its id, name and
        /// the thirteen client flags, and returns the id the server sends back. The result is 0
        /// both when no portal is set and when the request fails, so 0 is the only failure signal
        /// callers get.
        /// </summary>
        public long UpdateClientTypeRolePermissions(RoleWiseClientPermission permissionsToUpdate)
        {
            var url = apiString + "/v1/rbac/client_roles";
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "PUT";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            // 0 is also the failure result. It is returned unchanged unless a successful response
            // supplies an id.
            long id = 0;
            // HttpWebRequest expects the request stream to be written and closed before a response
            // is requested. The using block does that before PerformRequest runs.
            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                // The body carries the role's id and name beside the client-level flags; no
                // dealer-only flag is sent.
                var requestString = JsonConvert.SerializeObject(new ClientRoleTypeUpdateRequest
                {
                    id = permissionsToUpdate.RoleId,
                    name = permissionsToUpdate.RoleName,
                    permissions = new clientRolePermissions
                    {
                        positions_view_netwise = permissionsToUpdate.PositionsViewNetwise,
                        positions_view_daywise = permissionsToUpdate.PositionsViewDaywise,
                        orders_view_trades = permissionsToUpdate.OrdersViewTrades,
                        orders_view_pending_orders = permissionsToUpdate.OrdersViewPendingOrders,
                        orders_view_completed_orders = permissionsToUpdate.OrdersViewCompletedOrders,
                        orders_place_order = permissionsToUpdate.OrdersPlaceOrder,
                        orders_modify_order = permissionsToUpdate.OrdersModifyOrder,
                        orders_cancel_order = permissionsToUpdate.OrdersCancelOrder,
                        holdings_view = permissionsToUpdate.HoldingsView,
                        cash_position_view = permissionsToUpdate.CashPositionView,
                        account_reset_twofa = permissionsToUpdate.AccountResetTwofa,
                        account_reset_transaction_password = permissionsToUpdate.AccountResetTransactionPassword,
                        account_reset_login_password = permissionsToUpdate.AccountResetLoginPassword
                    }
                });
                // StreamWriter over a stream defaults to UTF-8 without a byte order mark, which
                // matches the charset declared in ContentType.
                streamWriter.Write(requestString);
                streamWriter.Flush();
                streamWriter.Close();
            }

            // This check runs only after the request stream has been opened and written. Returning
            // 0 here leaves that request without a response being read.
            if (_httpPortalInstance == null) return 0;
            // PerformRequest may return null. A null response and an unsuccessful one both take
            // the else branch, and only a non-null response updates message.
            var response = _httpPortalInstance.PerformRequest(webRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                // Json.NET stores a whole JSON number in an object slot as a boxed long, which is
                // why the unboxing cast to long matches. A reply without an id key throws
                // KeyNotFoundException.
                var parsedResponse =
                    JsonConvert.DeserializeObject<Dictionary<string, object>>(result.ToString());
                id = (long) parsedResponse["id"];
            }
            else
            {
                // As in the fetch above, message is not cleared in this method, so a null response
                // passes on an earlier call's text.
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return id;
        }

        /// <summary>
        /// Sends a PUT with the dealer role's id, name and the same flags that
        /// GetDealerRolesWithPermissions reads, and returns the id from the reply. A failed or null
        /// response yields -1, while a missing portal yields 0. Callers have to treat both values
        /// as failure.
        /// </summary>
        public long UpdateDealerTypeRolePermissions(RoleWiseDealerPermission permissionsToUpdate)
        {
            var url = apiString + "/v1/rbac/dealer_roles";
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "PUT";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            // -1 is the failure value on the response path. The portal-missing return below gives
            // 0 instead.
            var id = (long) -1;
            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                var requestString = JsonConvert.SerializeObject(new DealerRoleTypeUpdateRequest
                {
                    id = permissionsToUpdate.RoleId,
                    name = permissionsToUpdate.RoleName,
                    permissions = new dealerRolePermissions
                    {
                        backoffice_upload_trades = permissionsToUpdate.BackOfficeUploadTrades,
                        backoffice_upload_positions = permissionsToUpdate.BackofficeUploadPositions,
                        orders_view_trades = permissionsToUpdate.OrdersViewTrades,
                        orders_allow_pro_order = permissionsToUpdate.OrdersAllowProOrders,
                        orders_cancel_order = permissionsToUpdate.OrdersCancelOrder,
                        orders_view_pending_orders = permissionsToUpdate.OrdersViewPendingOrders,
                        orders_place_order = permissionsToUpdate.OrdersPlaceOrder,
                        orders_modify_order = permissionsToUpdate.OrdersModifyOrder,
                        orders_view_completed_orders = permissionsToUpdate.OrdersViewCompletedOrders,
                        admin_view_dealer = permissionsToUpdate.AdminViewDealer,
                        admin_remove_client = permissionsToUpdate.AdminRemoveClient,
                        admin_edit_client = permissionsToUpdate.AdminEditClient,
                        admin_edit_dealer = permissionsToUpdate.AdminEditDealer,
                        admin_view_client = permissionsToUpdate.AdminViewClient,
                        admin_remove_dealer = permissionsToUpdate.AdminRemoveDealer,
                        admin_add_dealer = permissionsToUpdate.AdminAddDealer,
                        admin_add_client = permissionsToUpdate.AdminAddClient,
                        admin_assign_client = permissionsToUpdate.AdminAssignClient,
                        rms_create_template = permissionsToUpdate.RmsCreateTemplate,
                        rms_assign_template = permissionsToUpdate.RmsAssignTemplate,
                        rms_view_client_limit = permissionsToUpdate.RmsViewClientLimit,
                        rms_set_client_limit = permissionsToUpdate.RmsSetClientLimit,
                        rms_edit_client_limit = permissionsToUpdate.RmsEditClientLimit,
                        rms_remove_client_limit = permissionsToUpdate.RmsRemoveClientLimit,
                        rms_add_adhoc_margin = permissionsToUpdate.RmsAddAdhocMargin,
                        rms_reduce_margin = permissionsToUpdate.RmsReduceMargin,
                        rms_create_surveillance = permissionsToUpdate.RmsCreateSurveillance,
                        rms_fetch_surveillance = permissionsToUpdate.RmsFetchSurveillance,
                        rms_reset_surveillance = permissionsToUpdate.RmsResetSurveillance,
                        role_view_role = permissionsToUpdate.RoleViewRole,
                        role_add_role = permissionsToUpdate.RoleAddRole,
                        role_edit_role = permissionsToUpdate.RoleEditRole,
                        role_remove_role = permissionsToUpdate.RoleRemoveRole,
                        account_reset_transaction_password = permissionsToUpdate.AccountResetTransactionPassword,
                        positions_view_daywise = permissionsToUpdate.PositionsViewDaywise,
                        holdings_view = permissionsToUpdate.HoldingsView,
                        positions_view_netwise = permissionsToUpdate.PositionsViewNetwise,
                        cash_position_view = permissionsToUpdate.CashPositionView,
                        account_reset_twofa = permissionsToUpdate.AccountResetTwofa,
                        account_reset_login_password = permissionsToUpdate.AccountResetLoginPassword
                    }
                });
                streamWriter.Write(requestString);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null) return 0;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            // Cleared before the branch, so a null response leaves message empty rather than
            // carrying text from an earlier call.
            message = "";
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                var parsedResponse=JsonConvert.DeserializeObject<Dictionary<string, object>>(result.ToString());
                // A reply that succeeds but has no id key throws KeyNotFoundException instead of
                // returning -1.
                id = (long) parsedResponse["id"];
            }
            else
            {
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return id;
        }

        /// <summary>
        /// Creates a client role with a POST and returns a one-entry map describing the outcome. On
        /// success the key is the name the server returns, and the value holds the server's id with
        /// the flags copied from the argument. On failure the key is clientRoleName and the value
        /// is null. With no portal the whole result is null. Callers tell the three cases apart by
        /// checking the map first and then the value.
        /// </summary>
        public Dictionary<string, RoleWiseClientPermission> CreateClientRoleWithPermissions(string clientRoleName,RoleWiseClientPermission newlyCreatedRolePermissions)
        {
            var url = apiString + "/v1/rbac/client_roles";
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "POST";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                // The id is left unset in the body and taken from the reply below.
                var requestString = JsonConvert.SerializeObject(new ClientRoleTypeUpdateRequest
                {
                    name = clientRoleName,
                    permissions = new clientRolePermissions
                    {
                        positions_view_netwise = newlyCreatedRolePermissions.PositionsViewNetwise,
                        positions_view_daywise = newlyCreatedRolePermissions.PositionsViewDaywise,
                        orders_view_trades = newlyCreatedRolePermissions.OrdersViewTrades,
                        orders_view_pending_orders = newlyCreatedRolePermissions.OrdersViewPendingOrders,
                        orders_view_completed_orders = newlyCreatedRolePermissions.OrdersViewCompletedOrders,
                        orders_place_order = newlyCreatedRolePermissions.OrdersPlaceOrder,
                        orders_modify_order = newlyCreatedRolePermissions.OrdersModifyOrder,
                        orders_cancel_order = newlyCreatedRolePermissions.OrdersCancelOrder,
                        holdings_view = newlyCreatedRolePermissions.HoldingsView,
                        cash_position_view = newlyCreatedRolePermissions.CashPositionView,
                        account_reset_twofa = newlyCreatedRolePermissions.AccountResetTwofa,
                        account_reset_transaction_password = newlyCreatedRolePermissions.AccountResetTransactionPassword,
                        account_reset_login_password = newlyCreatedRolePermissions.AccountResetLoginPassword
                    }
                });
                streamWriter.Write(requestString);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Cleared before the request, so a null response hands an empty message to the event.
            message = "";
            var roleNametoPermissionMap = new Dictionary<string, RoleWiseClientPermission>();
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            if (response != null && response.Successful)
            {
                // Only the name and id come from the reply. Every flag is copied from the
                // argument, so the returned object reflects what was requested, not values read
                // back from the server.
                var newCreatedRoleInfo = new RoleWiseClientPermission();
                message = response.Message;
                var result = response.ResponseBody;
                var createdInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.ToString());
                // The success key is the name text from the reply, while the failure key further
                // down is the argument itself.
                newCreatedRoleInfo.RoleName = createdInfo["name"].ToString();
                newCreatedRoleInfo.RoleId =(long) createdInfo["id"];
                newCreatedRoleInfo.PositionsViewNetwise = newlyCreatedRolePermissions.PositionsViewNetwise;
                newCreatedRoleInfo.PositionsViewDaywise = newlyCreatedRolePermissions.PositionsViewDaywise;
                newCreatedRoleInfo.OrdersViewTrades = newlyCreatedRolePermissions.OrdersViewTrades;
                newCreatedRoleInfo.OrdersViewPendingOrders = newlyCreatedRolePermissions.OrdersViewPendingOrders;
                newCreatedRoleInfo.OrdersViewCompletedOrders = newlyCreatedRolePermissions.OrdersViewCompletedOrders;
                newCreatedRoleInfo.OrdersPlaceOrder = newlyCreatedRolePermissions.OrdersPlaceOrder;
                newCreatedRoleInfo.OrdersModifyOrder = newlyCreatedRolePermissions.OrdersModifyOrder;
                newCreatedRoleInfo.OrdersCancelOrder = newlyCreatedRolePermissions.OrdersCancelOrder;
                newCreatedRoleInfo.HoldingsView = newlyCreatedRolePermissions.HoldingsView;
                newCreatedRoleInfo.CashPositionView = newlyCreatedRolePermissions.CashPositionView;
                newCreatedRoleInfo.AccountResetTwofa = newlyCreatedRolePermissions.AccountResetTwofa;
                newCreatedRoleInfo.AccountResetTransactionPassword = newlyCreatedRolePermissions.AccountResetTransactionPassword;
                newCreatedRoleInfo.AccountResetLoginPassword = newlyCreatedRolePermissions.AccountResetLoginPassword;
                roleNametoPermissionMap.Add(newCreatedRoleInfo.RoleName, newCreatedRoleInfo);
            }
            else
            {
                if (response != null) message = response.Message;
                // A null value under the requested name marks the failure. Once a request has been
                // sent, the caller always gets a non-null map.
                roleNametoPermissionMap.Add(clientRoleName, null);
            }
            OnUnAuthorizedAccessEvent(message);
            return roleNametoPermissionMap;
        }

        /// <summary>
        /// Dealer counterpart of the client create: it posts the full dealer flag set to
        /// dealer_roles and returns a one-entry map with the same three outcomes. The map is built
        /// before the body is written, but with no portal the method still returns null rather than
        /// that empty map.
        /// </summary>
        public Dictionary<string, RoleWiseDealerPermission> CreateDealerRoleWithPermissions(string dealerRoleName,RoleWiseDealerPermission newlyCreatedRolePermissions)
        {
            var url = apiString + "/v1/rbac/dealer_roles";
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "POST";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            var roleNametoPermissionMap = new Dictionary<string, RoleWiseDealerPermission>();
            // The initializer lists the fields in a different order from the update call. Json.NET
            // writes properties in the order they are declared on the request type, so this order
            // does not change the body.
            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                var requestString = JsonConvert.SerializeObject(new DealerRoleTypeUpdateRequest
                {
                    name = dealerRoleName,
                    permissions = new dealerRolePermissions
                    {
                        backoffice_upload_trades = newlyCreatedRolePermissions.BackOfficeUploadTrades,
                        orders_view_trades = newlyCreatedRolePermissions.OrdersViewTrades,
                        admin_view_dealer = newlyCreatedRolePermissions.AdminViewDealer,
                        rms_add_adhoc_margin = newlyCreatedRolePermissions.RmsAddAdhocMargin,
                        role_view_role = newlyCreatedRolePermissions.RoleViewRole,
                        account_reset_transaction_password =
                            newlyCreatedRolePermissions.AccountResetTransactionPassword,
                        positions_view_daywise = newlyCreatedRolePermissions.PositionsViewDaywise,
                        orders_cancel_order = newlyCreatedRolePermissions.OrdersCancelOrder,
                        holdings_view = newlyCreatedRolePermissions.HoldingsView,
                        orders_place_order = newlyCreatedRolePermissions.OrdersPlaceOrder,
                        orders_view_completed_orders = newlyCreatedRolePermissions.OrdersViewCompletedOrders,
                        admin_remove_client = newlyCreatedRolePermissions.AdminRemoveClient,
                        admin_edit_client = newlyCreatedRolePermissions.AdminEditClient,
                        admin_edit_dealer = newlyCreatedRolePermissions.AdminEditDealer,
                        role_add_role = newlyCreatedRolePermissions.RoleAddRole,
                        admin_view_client = newlyCreatedRolePermissions.AdminViewClient,
                        rms_reduce_margin = newlyCreatedRolePermissions.RmsReduceMargin,
                        admin_remove_dealer = newlyCreatedRolePermissions.AdminRemoveDealer,
                        role_edit_role = newlyCreatedRolePermissions.RoleEditRole,
                        account_reset_twofa = newlyCreatedRolePermissions.AccountResetTwofa,
                        account_reset_login_password = newlyCreatedRolePermissions.AccountResetLoginPassword,
                        rms_set_client_limit = newlyCreatedRolePermissions.RmsSetClientLimit,
                        rms_remove_client_limit = newlyCreatedRolePermissions.RmsRemoveClientLimit,
                        orders_view_pending_orders = newlyCreatedRolePermissions.OrdersViewPendingOrders,
                        cash_position_view = newlyCreatedRolePermissions.CashPositionView,
                        rms_edit_client_limit = newlyCreatedRolePermissions.RmsEditClientLimit,
                        backoffice_upload_positions = newlyCreatedRolePermissions.BackofficeUploadPositions,
                        admin_add_dealer = newlyCreatedRolePermissions.AdminAddDealer,
                        orders_modify_order = newlyCreatedRolePermissions.OrdersModifyOrder,
                        positions_view_netwise = newlyCreatedRolePermissions.PositionsViewNetwise,
                        rms_view_client_limit = newlyCreatedRolePermissions.RmsViewClientLimit,
                        role_remove_role = newlyCreatedRolePermissions.RoleRemoveRole,
                        admin_add_client = newlyCreatedRolePermissions.AdminAddClient,
                        orders_allow_pro_order = newlyCreatedRolePermissions.OrdersAllowProOrders,
                        admin_assign_client = newlyCreatedRolePermissions.AdminAssignClient,
                        rms_create_template = newlyCreatedRolePermissions.RmsCreateTemplate,
                        rms_assign_template = newlyCreatedRolePermissions.RmsAssignTemplate,
                        rms_create_surveillance = newlyCreatedRolePermissions.RmsCreateSurveillance,
                        rms_fetch_surveillance = newlyCreatedRolePermissions.RmsFetchSurveillance,
                        rms_reset_surveillance = newlyCreatedRolePermissions.RmsResetSurveillance
                    }
                });
                streamWriter.Write(requestString);

                streamWriter.Flush();
                streamWriter.Close();
            }

            // Cleared first, so a null response leaves the event with empty text.
            message = "";
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            if (response != null && response.Successful)
            {
                var newCreatedRoleInfo = new RoleWiseDealerPermission();
                message = response.Message;
                var result = response.ResponseBody;
                var createdInfo = JsonConvert.DeserializeObject<Dictionary<string, object>>(result.ToString());
                newCreatedRoleInfo.RoleName= createdInfo["name"].ToString();
                // Json.NET stores whole numbers in an object dictionary as Int64, which this
                // unboxing cast expects. A number beyond the long range would be stored as
                // BigInteger, and the cast would throw.
                newCreatedRoleInfo.RoleId = (long) createdInfo["id"];
                // The flags are copied one by one. A new flag on RoleWiseDealerPermission must be
                // added here, in the request body above, in the update call and in
                // GetDealerRolesWithPermissions, or it is dropped somewhere along the way.
                newCreatedRoleInfo.BackOfficeUploadTrades = newlyCreatedRolePermissions.BackOfficeUploadTrades;
                newCreatedRoleInfo.OrdersViewTrades = newlyCreatedRolePermissions.OrdersViewTrades;
                newCreatedRoleInfo.AdminViewDealer = newlyCreatedRolePermissions.AdminViewDealer;
                newCreatedRoleInfo.RmsAddAdhocMargin = newlyCreatedRolePermissions.RmsAddAdhocMargin;
                newCreatedRoleInfo.RoleViewRole = newlyCreatedRolePermissions.RoleViewRole;
                newCreatedRoleInfo.AccountResetTransactionPassword = newlyCreatedRolePermissions.AccountResetTransactionPassword;
                newCreatedRoleInfo.PositionsViewDaywise = newlyCreatedRolePermissions.PositionsViewDaywise;
                newCreatedRoleInfo.OrdersCancelOrder = newlyCreatedRolePermissions.OrdersCancelOrder;
                newCreatedRoleInfo.HoldingsView = newlyCreatedRolePermissions.HoldingsView;
                newCreatedRoleInfo.OrdersPlaceOrder = newlyCreatedRolePermissions.OrdersPlaceOrder;
                newCreatedRoleInfo.OrdersViewCompletedOrders = newlyCreatedRolePermissions.OrdersViewCompletedOrders;
                newCreatedRoleInfo.AdminRemoveClient = newlyCreatedRolePermissions.AdminRemoveClient;
                newCreatedRoleInfo.AdminEditClient = newlyCreatedRolePermissions.AdminEditClient;
                newCreatedRoleInfo.AdminEditDealer = newlyCreatedRolePermissions.AdminEditDealer;
                newCreatedRoleInfo.RoleAddRole = newlyCreatedRolePermissions.RoleAddRole;
                newCreatedRoleInfo.AdminViewClient = newlyCreatedRolePermissions.AdminViewClient;
                newCreatedRoleInfo.RmsReduceMargin = newlyCreatedRolePermissions.RmsReduceMargin;
                newCreatedRoleInfo.AdminRemoveDealer = newlyCreatedRolePermissions.AdminRemoveDealer;
                newCreatedRoleInfo.RoleEditRole = newlyCreatedRolePermissions.RoleEditRole;
                newCreatedRoleInfo.AccountResetTwofa = newlyCreatedRolePermissions.AccountResetTwofa;
                newCreatedRoleInfo.AccountResetLoginPassword = newlyCreatedRolePermissions.AccountResetLoginPassword;
                newCreatedRoleInfo.RmsSetClientLimit = newlyCreatedRolePermissions.RmsSetClientLimit;
                newCreatedRoleInfo.RmsRemoveClientLimit = newlyCreatedRolePermissions.RmsRemoveClientLimit;
                newCreatedRoleInfo.OrdersViewPendingOrders = newlyCreatedRolePermissions.OrdersViewPendingOrders;
                newCreatedRoleInfo.CashPositionView = newlyCreatedRolePermissions.CashPositionView;
                newCreatedRoleInfo.RmsEditClientLimit = newlyCreatedRolePermissions.RmsEditClientLimit;
                newCreatedRoleInfo.BackofficeUploadPositions = newlyCreatedRolePermissions.BackofficeUploadPositions;
                newCreatedRoleInfo.AdminAddDealer = newlyCreatedRolePermissions.AdminAddDealer;
                newCreatedRoleInfo.OrdersModifyOrder = newlyCreatedRolePermissions.OrdersModifyOrder;
                newCreatedRoleInfo.PositionsViewNetwise = newlyCreatedRolePermissions.PositionsViewNetwise;
                newCreatedRoleInfo.RmsViewClientLimit = newlyCreatedRolePermissions.RmsViewClientLimit;
                newCreatedRoleInfo.RoleRemoveRole = newlyCreatedRolePermissions.RoleRemoveRole;
                newCreatedRoleInfo.AdminAddClient = newlyCreatedRolePermissions.AdminAddClient;
                newCreatedRoleInfo.OrdersAllowProOrders = newlyCreatedRolePermissions.OrdersAllowProOrders;
                newCreatedRoleInfo.AdminAssignClient = newlyCreatedRolePermissions.AdminAssignClient;
                newCreatedRoleInfo.RmsCreateTemplate = newlyCreatedRolePermissions.RmsCreateTemplate;
                newCreatedRoleInfo.RmsAssignTemplate = newlyCreatedRolePermissions.RmsAssignTemplate;
                newCreatedRoleInfo.RmsCreateSurveillance = newlyCreatedRolePermissions.RmsCreateSurveillance;
                newCreatedRoleInfo.RmsFetchSurveillance = newlyCreatedRolePermissions.RmsFetchSurveillance;
                newCreatedRoleInfo.RmsResetSurveillance = newlyCreatedRolePermissions.RmsResetSurveillance;
                roleNametoPermissionMap.Add(newCreatedRoleInfo.RoleName, newCreatedRoleInfo);
            }
            else
            {
                if (response != null) message = response.Message;
                // This is keyed by the method argument, which is the name that was sent in the
                // body.
                roleNametoPermissionMap.Add(dealerRoleName, null);
            }
            OnUnAuthorizedAccessEvent(message);
            return roleNametoPermissionMap;
        }

        /// <summary>
        /// Returns every dealer id the server lists, upper-cased. Null means no portal. An empty
        /// list covers both a failed request and a server with no dealers, so the result alone
        /// cannot tell those apart.
        /// </summary>
        public List<string> FetchAllDealers()
        {
            var url = apiString + "/v1/rbac/dealers";
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            var dealerList = new List<string>();
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            message = "";
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                var fetchedResponse = JArray.Parse(result.ToString());
                foreach (var eachToken in fetchedResponse)
                {
                    // Each element is expected to be a JSON string, for which ToString gives the
                    // bare text; an object element would yield its JSON text instead. ToUpper uses
                    // the current culture, and duplicates are kept in the order the server sent
                    // them.
                    dealerList.Add(eachToken.ToString().ToUpper());
                }
            }
            else
            {
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return dealerList;
        }

        /// <summary>
        /// Client counterpart of FetchAllDealers with the same result rules: null without a portal,
        /// otherwise an upper-cased list that is empty on failure.
        /// </summary>
        public List<string> FetchAllClients()
        {
            var url = apiString + "/v1/rbac/clients";
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            var clientList = new List<string>();
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            message = "";
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                var fetchedResponse = JArray.Parse(result.ToString());
                foreach (var eachToken in fetchedResponse)
                {
                    // Names are upper-cased here too, so a server entry "ab12" is stored as
                    // "AB12". Lookups against this list must be upper-cased to match.
                    clientList.Add(eachToken.ToString().ToUpper());
                }
            }
            else
            {
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return clientList;
        }

        /// <summary>
        /// Lists the users the server places under the dealer given by userId, upper-cased. It
        /// follows the same null and empty-list rules as the other list fetches.
        /// </summary>
        public List<string> FetchAllUsers(string userId)
        {
            // userId is appended to the query string verbatim, so it must be a value that needs no
            // URL escaping.
            var url = apiString + "/v1/rbac/users_under_dealers?dealer_id="+userId;
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            var usersList = new List<string>();
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            message = "";
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                var fetchedResponse = JArray.Parse(result.ToString());
                foreach (var eachToken in fetchedResponse)
                {
                    usersList.Add(eachToken.ToString().ToUpper());
                }
            }
            else
            {
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return usersList;
        }

        /// <summary>
        /// Asks for the descendants of loginId, filtered by userType, and returns their distinct
        /// non-empty user_id values in first-seen order. Unlike the rbac list fetches, the ids keep
        /// their original case and repeats are dropped.
        /// </summary>
        public List<string> FetchUserBasedOnTypeWithLoggedInId(string loginId,string userType)
        {
            // loginId becomes a path segment and userType the types query value, both inserted
            // verbatim without escaping.
            var url = apiString + "/v1/management/user/"+loginId+"/descendants?types="+userType;
            var webRequest = (HttpWebRequest) WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            var usersList = new List<string>();
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            message = "";
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                var fetchedResponse = JArray.Parse(result.ToString());
                foreach (var eachToken in fetchedResponse)
                {
                    // Each element must be an object that carries user_id. A missing field makes
                    // the indexer return null and ToString throw. A JSON null value gives an empty
                    // string, which the next line skips.
                    var userObtained = eachToken["user_id"].ToString();
                    if (string.IsNullOrEmpty(userObtained)) continue;
                    // List.Contains compares case-sensitively and scans the list for each element.
                    // For user_id values A, B, A and empty, the result is A, B.
                    if (!usersList.Contains(userObtained))
                        usersList.Add(userObtained);
                }
            }
            else
            {
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return usersList;
        }

        /// <summary>
        /// Walks upward instead of downward: it asks for loginId's ancestors of the given types and
        /// returns their distinct non-empty user_id values in reply order. The path and query are
        /// built from the arguments verbatim.
        /// </summary>
        public List<string> FetchDealerForTheLoggedInUser(string loginId, string userType)
        {
            var url = apiString + "/v1/management/user/" + loginId + "/ancestors?types=" + userType;
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = authToken;
            webRequest.Proxy = null;
            var usersList = new List<string>();
            if (_httpPortalInstance == null) return null;
            var response = _httpPortalInstance.PerformRequest(webRequest);
            message = "";
            if (response != null && response.Successful)
            {
                message = response.Message;
                var result = response.ResponseBody;
                var fetchedResponse = JArray.Parse(result.ToString());
                foreach (var eachToken in fetchedResponse)
                {
                    // Same parsing rules as the descendants lookup: an element without user_id
                    // throws, a null or empty id is skipped, and repeats are dropped by
                    // case-sensitive comparison.
                    var userObtained = eachToken["user_id"].ToString();
                    if (string.IsNullOrEmpty(userObtained)) continue;
                    if (!usersList.Contains(userObtained))
                        usersList.Add(userObtained);
                }
            }
            else
            {
                if (response != null) message = response.Message;
            }
            // Raised after both branches, with the response text or with an empty string when the
            // portal returned no response.
            OnUnAuthorizedAccessEvent(message);
            return usersList;
        }
    }
}
