/*
 * Lists a client role's permissions as snake_case bools for positions, orders, holdings, cash
 * position and account resets. Every one of these flags also exists in dealerRolePermissions,
 * which adds the admin, rms, role, back-office and pro-order flags.
 */
namespace Obbetro.http
{
    public struct clientRolePermissions
    {
        public bool positions_view_netwise;
        public bool positions_view_daywise;
        public bool orders_view_trades;
        public bool orders_view_pending_orders;
        public bool orders_view_completed_orders;
        public bool orders_place_order;
        public bool orders_modify_order;
        public bool orders_cancel_order;
        public bool holdings_view;
        public bool cash_position_view;
        public bool account_reset_twofa;
        public bool account_reset_transaction_password;
        public bool account_reset_login_password;
    }
}
