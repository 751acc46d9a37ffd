/*
 * Lists a dealer role's permissions as snake_case bools covering back-office uploads, orders,
 * admin, rms, role and account actions, plus position, holdings and cash views. It contains every
 * flag of clientRolePermissions and adds the dealer-only ones. A default instance grants nothing,
 * since every bool starts false.
 */
namespace Obbetro.http
{
    public struct dealerRolePermissions
    {
        public bool backoffice_upload_trades;
        public bool backoffice_upload_positions;
        public bool orders_place_order;
        public bool orders_modify_order;
        public bool orders_cancel_order;
        public bool orders_view_pending_orders;
        public bool orders_view_completed_orders;
        public bool orders_view_trades;
        public bool orders_allow_pro_order;
        public bool admin_add_client;
        public bool admin_add_dealer;
        /// <summary>
        /// admin_view_client has no counterpart in StRoleWisePermission.
        /// </summary>
        public bool admin_view_client;
        public bool admin_view_dealer;
        public bool admin_edit_client;
        public bool admin_edit_dealer;
        public bool admin_remove_client;
        public bool admin_remove_dealer;
        public bool admin_assign_client;
        public bool rms_create_template;
        public bool rms_assign_template;
        public bool rms_view_client_limit;
        public bool rms_set_client_limit;
        public bool rms_edit_client_limit;
        public bool rms_remove_client_limit;
        public bool rms_add_adhoc_margin;
        public bool rms_reduce_margin;
        /// <summary>
        /// These three surveillance flags also have no StRoleWisePermission counterpart.
        /// </summary>
        public bool rms_create_surveillance;
        public bool rms_fetch_surveillance;
        public bool rms_reset_surveillance;
        public bool role_add_role;
        public bool role_edit_role;
        public bool role_remove_role;
        public bool role_view_role;
        public bool account_reset_twofa;
        public bool account_reset_login_password;
        public bool account_reset_transaction_password;
        public bool cash_position_view;
        public bool positions_view_daywise;
        public bool holdings_view;
        public bool positions_view_netwise;
    }
}
