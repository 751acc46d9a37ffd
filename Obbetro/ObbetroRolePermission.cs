/*
 * Two flat permission records for a role: one for clients and one for dealers. Each is identified
 * by RoleId and RoleName, with UpdatedAt and InsertedAt kept as unparsed strings. Every permission
 * is a bool, so a new instance grants nothing until a flag is set. The dealer record repeats every
 * client flag and adds back-office, admin, role and RMS flags. The two share no base type, so
 * copying between them is done field by field.
 */
namespace Obbetro
{
    public class RoleWiseClientPermission
    {
        public long RoleId;
        public string RoleName;
        public string UpdatedAt;
        public string InsertedAt;
        public bool AccountResetTwofa;
        public bool AccountResetTransactionPassword;
        public bool AccountResetLoginPassword;
        public bool OrdersViewTrades;
        public bool OrdersViewPendingOrders;
        public bool OrdersViewCompletedOrders;
        public bool OrdersPlaceOrder;
        public bool OrdersModifyOrder;
        public bool OrdersCancelOrder;
        public bool HoldingsView;
        public bool PositionsViewNetwise;
        public bool PositionsViewDaywise;
        public bool CashPositionView;
    }
/// <summary>
/// Dealer flags spell the back-office prefix two ways, BackOfficeUploadTrades and
/// BackofficeUploadPositions, while RoleWisePermission uses Backoffice for both. Matching fields by
/// name has to respect that casing.
/// </summary>
public class RoleWiseDealerPermission
{
    public bool BackOfficeUploadTrades;
    public bool AccountResetTransactionPassword;
    public string UpdatedAt;
    public bool PositionsViewNetwise;
    public bool PositionsViewDaywise;
    public bool OrdersViewTrades;
    public bool OrdersViewPendingOrders;
    public bool OrdersViewCompletedOrders;
    public bool OrdersPlaceOrder;
    public bool OrdersModifyOrder;
    public bool OrdersCancelOrder;
    public bool OrdersAllowProOrders;
    public bool AdminRemoveClient;
    public bool AdminEditClient;
    public bool AdminEditDealer;
    public bool AdminAddClient;
    public bool AdminViewClient;
    public bool AdminRemoveDealer;
    public bool AdminAssignClient;
    public bool RoleAddRole;
    public bool RoleEditRole;
    public bool RoleRemoveRole;
    public bool RoleViewRole;
    public bool AccountResetTwofa;
    public bool AccountResetLoginPassword;
    public bool RmsCreateTemplate;
    public bool RmsAssignTemplate;
    public bool RmsViewClientLimit;
    public bool RmsSetClientLimit;
    public bool RmsEditClientLimit;
    public bool RmsRemoveClientLimit;
    public bool RmsAddAdhocMargin;
    public bool RmsReduceMargin;
    public bool RmsCreateSurveillance;
    public bool RmsFetchSurveillance;
    public bool RmsResetSurveillance;
    public bool HoldingsView;
    public bool CashPositionView;
    public bool BackofficeUploadPositions;
    public bool AdminAddDealer;
    public bool AdminViewDealer;
    public string RoleName;
    public string InsertedAt;
    public long RoleId;
}
}
