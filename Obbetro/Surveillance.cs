/*
 * Groups one client's limit settings as public fields with no constructor or logic: four key
 * strings, the LimitInclusion choice, seven Include flags, nine lists and eight single-value
 * limits.
 */
using System.Collections.Generic;
using Obbetro.http;

namespace Obbetro
{
    /// <summary>
    /// Surveillance limits of one client for one exchange, series and product. The single-value
    /// limits are fields, so their members can be set in place.
    /// </summary>
    public class Surveillance
    {
        public string ClientId;
        public string Exchange;
        public string ProductType;
        public string Series;
        public LimitInclusion LimitInclusion;
        /// <summary>
        /// The Include flags start false, so a new object has every flag off until it is set.
        /// </summary>
        public bool IncludeUnrealizedMtmLoss;
        public bool IncludeBookedLoss;
        public bool IncludeUnrealizedMtmProfit;
        public bool IncludeBookedProfit;
        public bool IncludeExposureMargin;
        public bool IncludePremiumMargin;
        public bool IncludePremiumBenefit;
        /// <summary>
        /// The nine lists start null, not empty; code that adds to one must assign a list first.
        /// </summary>
        public List<GrossBuyQty> GrossBuyQuantity;
        public List<GrossSellQty> GrossSellQuantity;
        public List<GrossBuyValue> GrossBuyValue;
        public List<GrossSellValue> GrossSellValue;
        public List<NetQty> NetQty;
        public List<NetLot> NetLot;
        public List<NetBuyValue> NetBuyValue;
        public List<NetSellValue> NetSellValue;
        public List<Turnover> Turnover;
        public MaxSingleOrderQty MaxSingleOrderQuantity;
        public MaxSingleOrderValue MaxSingleOrderValue;
        public MinSingleOrderQty MinSingleOrderQuantity;
        public MinSingleOrderValue MinSingleOrderValue;
        public PendingOrderValue PendingOrderValue;
        public PendingBuyOrderValue PendingBuyOrderValue;
        public PendingSellOrderValue PendingSellOrderValue;
        public MtmLossLimit MtmLossLimit;
    }
}
