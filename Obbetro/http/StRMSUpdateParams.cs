/*
 * Carries a client's per-exchange limit updates; the fields match the limits and Allow* ceilings
 * of StRiskParamsPerExchange but include none of its used-amount counters.
 */
namespace Obbetro.http
{
    public struct StRMSUpdateParams
    {
        public int single_qty_limit;
        public double single_order_value;
        public double price_range_in_percentage;
        public int overall_qty_limit;
        public double loss_limit;
        public double gross_exposure;
        public string client_id;
        public string exchange;
        public double allow_total_turn_over;
        public double allow_sell_pending_order_value;
        public double allow_sell_exposure;
        public int allow_overall_sell_qty;
        public int allow_overall_buy_qty;
        public double allow_buy_pending_order_value;
        public double allow_buy_exposure;
    }
}
