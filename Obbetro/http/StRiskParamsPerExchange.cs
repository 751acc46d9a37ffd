/*
 * Holds a client's risk figures for one exchange in three groups: configured limits (single order
 * quantity and value, price range, overall quantity, loss, gross exposure), Client* amounts
 * already used, and Allow* ceilings. Each Allow* field has a Client* counterpart for turnover, buy
 * and sell pending order value, buy and sell exposure, and buy and sell overall quantity, while
 * ClientGrossExposure pairs with GrossExposure. Field casing is mixed, so any code matching fields
 * by name must use each spelling exactly as written.
 */
using System;

namespace Obbetro.http
{
    /// <summary>
    /// The attribute marks the struct for runtime serializers that check it; every field is a
    /// number or a string.
    /// </summary>
    [Serializable]
    public struct StRiskParamsPerExchange
    {
        public int singleQtylLimit;                   //SingleOrderQtyLimit
        public double singleOrderValue;     // SingleOrderValueLimit
        public double priceRangeInPercentage;           //MinPriceRestriction
        public int overallQtyLimit;                   // OrderQtyLimit
        public double lossLimit;            //BookedProfitLoss
        public double GrossExposure;        //Exposure
        public string Exchange;
        public double ClientUsedSellExposure;          //UsedSellExposure
        /// <summary>
        /// Used quantities are int, the same type as the AllowOverAll quantity ceilings they pair
        /// with.
        /// </summary>
        public int clientUsedOverAllSellQty;       //used_overall_sell_qty
        public int clientUsedOverAllBuyQty;       //used_overall_buy_qty
        public double ClientUsedBuyExposure;           //UsedBuyExposure

        public double ClientTotalTurnOver;             //UsedTurnOverRestriction
        public double ClientSellPendingOrderValue;     //used_Sell_PendingOrder_Value
        public string ClientId;
        /// <summary>
        /// This used figure pairs with GrossExposure above rather than with an Allow* field.
        /// </summary>
        public double ClientGrossExposure;             //UsedExposure
        public double ClientBuyPendingOrderValue;      //Used_Buy_PendingOrder_Value
        public double AllowTotalTurnOver;              //allow_TurnOverRestriction
        public double AllowSellPendingOrderValue;      //allow_Sell_PendingOrder_Value
        public double AllowSellExposure;               //allow_SellExposure
        public int AllowOverAllSellQty;            //allow_overall_sell_qty
        public int AllowOverAllBuyQty;            //allow_overall_buy_qty
        public double AllowBuyPendingOrderValue;       //allow_Buy_PendingOrder_Value
        public double AllowBuyExposure;                //allow_BuyExposure


    }
}
