/*
 * Per-exchange risk figures for one client. Allow-prefixed fields sit opposite ClientUsed- and
 * Client-prefixed ones for exposure, buy and sell quantity, pending-order value and turnover.
 * Nothing in this class compares a used amount with its allowance.
 */
namespace Obbetro
{
    public class RiskParamsPerExchange
    {
        #region Members

        /// <summary>
        /// Quantities are int and money values double throughout.
        /// </summary>
        public int SingleQtylLimit;
        public double SingleOrderValue;
        public double PriceRangeInPercentage;
        public int OverallQtyLimit;
        public double LossLimit;
        public double GrossExposure;
        public string Exchange;
        public double ClientUsedSellExposure;
        public int ClientUsedOverAllSellQty;
        public int ClientUsedOverAllBuyQty;
        public double ClientUsedBuyExposure;
        public double ClientTotalTurnOver;
        public double ClientSellPendingOrderValue;
        public string ClientId;
        public double ClientGrossExposure;
        public double ClientBuyPendingOrderValue;
        public double AllowTotalTurnOver;
        public double AllowSellPendingOrderValue;
        public double AllowSellExposure;
        public int AllowOverAllSellQty;
        public int AllowOverAllBuyQty;
        public double AllowBuyPendingOrderValue;
        public double AllowBuyExposure;
        #endregion Members
    }
}
