/*
 * Holds one role's permissions as PascalCase bool flags grouped by prefix (Positions, Orders,
 * Holdings, CashPosition, Account, Rms, Admin, Role, Backoffice), plus name, id and two timestamp
 * strings. StUserDetails embeds it as its role field. Compared with dealerRolePermissions it lacks
 * an admin view-client flag and the surveillance flags, and it includes OrdersAllowProOrder, which
 * clientRolePermissions lacks.
 */
using System;

namespace Obbetro.http
{
    /// <summary>
    /// StUserDetails is also [Serializable], and runtime serialization of it reaches this nested
    /// struct, so this struct needs the attribute too.
    /// </summary>
    [Serializable]
    public struct StRoleWisePermission
    {
        /// <summary>
        /// UpdateAt and InsertedAt are plain strings; no date format is parsed here.
        /// </summary>
        public string UpdateAt;
        public bool PositionsViewNetwise;
        public bool PositionsViewDaywise;
        public bool OrdersViewTrades;
        public bool OrdersViewPendingOrders;
        public bool OrdersViewCompletedOrders;
        public bool OrdersPlaceOrder;
        public bool OrdersModifyOrder;
        public bool OrdersCancelOrder;
        public bool OrdersAllowProOrder;
        public string name;
        public string InsertedAt;
        public long id;
        public bool HoldingsView;
        public bool CashPositionView;
        public bool AccountResetTwoFa;
        public bool AccountResetTransactionPassword;
        public bool AccountResetLoginPassword;
        public bool RmsRemoveClientLimit;
        public bool RmsEditClientLimit;
        public bool RmsAssignTemplate;
        public bool RmsCreateTemplate;
        public bool RmsSetClientLimit;
        public bool RmsViewClientLimit;
        public bool RmsAddAdhocMargin;
        public bool RmsReduceMargin;
        public bool AdminAssignClient;
        public bool AdminEditDealer;
        public bool AdminAddClient;
        public bool AdminAddDealer;
        public bool AdminRemoveClient;
        public bool AdminRemoveDealer;
        public bool AdminEditClient;
        public bool AdminViewDealer;
        public bool RoleRemoveRole;
        public bool RoleViewRole;
        public bool RoleAddRole;
        public bool RoleEditRole;
        public bool BackofficeUploadTrades;
        public bool BackofficeUploadPositions;
    }
}
