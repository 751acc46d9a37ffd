/*
 * One role's permissions as bool flags, all false on a new instance, with the role held in id and
 * name and the timestamps as strings. It carries most of the dealer flags of
 * RoleWiseDealerPermission, but uses id, name and UpdateAt where the other records use RoleId,
 * RoleName and UpdatedAt. Some flags differ slightly, such as OrdersAllowProOrder against
 * OrdersAllowProOrders, and AdminViewClient has no counterpart here, so conversion maps those by
 * hand.
 */
namespace Obbetro
{
    public class RoleWisePermission
    {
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
        public bool AccountResetTwofa;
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
