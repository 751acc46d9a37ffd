/*
 * Sets surveillance limits for one client, exchange, product type and series. It shares the
 * limit-inclusion struct and include_* flags with RmsTemplate, but holds limits as nested structs.
 * The net and turnover limits are lists whose entries each carry their own daily_or_expiry string,
 * while the minimum-order-value, pending-order and MTM loss limits are single structs holding an
 * enable flag, value and multiplier.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    public struct SurveillanceStruct
    {
        public string client_id;
        public string exchange;
        public string product_type;
        public string series;
        public LimitInclusionStruct limit_inclusion;
        public bool include_unrealized_mtm_loss;
        public bool include_booked_loss;
        public bool include_unrealized_mtm_profit;
        public bool include_booked_profit;
        public bool include_exposure_margin;
        public bool include_premium_margin;
        public bool include_premium_benefit;
        /// <summary>
        /// Every list field is null in a default instance and must be created before entries are
        /// added.
        /// </summary>
        public List<GrossBuyQty> gross_buy_quantity;
        public List<GrossSellQty> gross_sell_quantity;
        public List<GrossBuyValue> gross_buy_value;
        public List<GrossSellValue> gross_sell_value;
        public List<NetQty> net_qty;
        public List<NetLot> net_lot;
        public List<NetBuyValue> net_buy_value;
        public List<NetSellValue> net_sell_value;
        public List<Turnover> turnover;
        public MaxSingleOrderQty max_single_order_quantity;
        public MaxSingleOrderValue max_single_order_value;
        public MinSingleOrderQty min_single_order_quantity;
        public MinSingleOrderValue min_single_order_value;
        public PendingOrderValue pending_order_value;
        public PendingBuyOrderValue pending_buy_order_value;
        public PendingSellOrderValue pending_sell_order_value;
        public MtmLossLimit mtm_loss_limit;
    }
}
