/*
 * Describes a risk template as flat fields: identifying strings, a nested limit-inclusion struct,
 * include_* flags, then limit groups for expiry, daily, single-order, pending-order and MTM loss
 * checks, MIS square-off settings and margin multipliers. Each limit pairs a bool *_enabled flag
 * with a value field of matching name. A default instance has every flag false, every number zero
 * and every string null. SurveillanceStruct carries the same kinds of limits as nested structs and
 * lists instead of these flat pairs.
 */
namespace Obbetro.http
{
    public struct RmsTemplate
    {
        public string template_type;
        public string template_name;
        public string exchange;
        public string product_type;
        public string series;
        public string margin_calculation_method;
        public LimitInclusionStruct limit_inclusion;
        public bool include_unrealized_mtm_loss;
        public bool include_booked_loss;
        public bool include_unrealized_mtm_profit;
        public bool include_booked_profit;
        public bool include_exposure_margin;
        public bool include_premium_margin;
        public bool include_premium_benefit;

        /// <summary>
        /// Each expiry _enabled flag pairs with the same-named value below; quantities and lots are
        /// long, values and turnover double.
        /// </summary>
        public bool expiry_gross_buy_qty_enabled, expiry_gross_sell_qty_enabled, expiry_gross_buy_value_enabled, expiry_gross_sell_value_enabled;
        public bool expiry_net_qty_enabled, expiry_net_lot_enabled, expiry_net_buy_value_enabled, expiry_net_sell_value_enabled, expiry_turn_over_enabled;
        public long expiry_gross_buy_qty, expiry_gross_sell_qty;
        public double expiry_gross_buy_value, expiry_gross_sell_value;
        public long expiry_net_qty, expiry_net_lot;
        public double expiry_net_buy_value, expiry_net_sell_value, expiry_turn_over;

        /// <summary>
        /// The daily group mirrors the expiry group field for field, differing only in prefix.
        /// </summary>
        public bool daily_gross_buy_qty_enabled, daily_gross_sell_qty_enabled, daily_gross_buy_value_enabled, daily_gross_sell_value_enabled;
        public bool daily_net_qty_enabled, daily_net_lot_enabled, daily_net_buy_value_enabled, daily_net_sell_value_enabled, daily_turn_over_enabled;
        public long daily_gross_buy_qty, daily_gross_sell_qty;
        public double daily_gross_buy_value, daily_gross_sell_value;
        public long daily_net_qty, daily_net_lot;
        public double daily_net_buy_value, daily_net_sell_value, daily_turn_over;

        /// <summary>
        /// Single-order and pending-order limits follow the same flag-plus-value pairing, with
        /// quantities long and values double.
        /// </summary>
        public bool max_single_order_qty_enabled, max_single_order_value_enabled;
        public bool min_single_order_qty_enabled, min_single_order_value_enabled;
        public bool pending_order_value_enabled, pending_buy_order_value_enabled, pending_sell_order_value_enabled;
        public bool mtm_loss_enabled;
        public long max_single_order_qty;
        public double max_single_order_value;
        public long min_single_order_qty;
        public double min_single_order_value;
        public double pending_order_value, pending_buy_order_value, pending_sell_order_value;
        public double mtm_loss_limit;

        public bool mis_square_off_enabled;
        /// <summary>
        /// Each square-off time is a plain string, one per category letter; no time format is
        /// checked here.
        /// </summary>
        public string mis_square_off_time_cat_a, mis_square_off_time_cat_b, mis_square_off_time_cat_c, mis_square_off_time_cat_d;
        public double mis_buy_leverage, mis_sell_leverage;

        /// <summary>
        /// These four fields use decimal, unlike the double limit values above.
        /// </summary>
        public decimal multiplier_balance;
        public decimal buy_side_margin_percentage;
        public decimal sell_side_margin_percentage;
        public decimal dealer_adhoc_multiplier;

    }

}
