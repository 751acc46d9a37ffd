using System;

namespace Obbetro.http
{
    /// <summary>
    /// Carries both request fields and order-state fields; the state fields are zero or null until
    /// the order exists.
    /// </summary>
    public struct OrderParams
    {
        /// <summary>
        /// Same format as login_id; both identify a user.
        /// </summary>
        public string client_id;                        // 2 Char + 8 numeric
        public string client_order_id;
        public ContractDescription contract_desc;
        public string device;                           // WEB/ANDROID/IOS
        public int disclosed_quantity;
        public string exchange;                         // NSE,BSE
        public int instrument_token;
        public int market_protection_percentage;
        public string login_id;                         // 2 Char + 8 numeric
        public string order_side;                       // B, BUY, S, SELL, BL, SL
        public string order_type;                       // MARKET, LIMIT, STOPLOSS_LIMIT, STOPLOSS_MARKET
        public double price;
        public string product;                          // MIS, CO, BO, NRML, CNC
        public int quantity;
        public string series;                           // NS, EQ
        public string trading_symbol;
        public double trigger_price;
        public string validity;                         // DAY, IOC, GTC, GTD
        /// <summary>
        /// long rather than int, unlike the other numeric identifiers here.
        /// </summary>
        public long nnfid;
        public string order_mode;                       // NORMAL, AUCTION
        /// <summary>
        /// An int here but a string in StModifyOrderParams, so it must be converted when building a
        /// modify request.
        /// </summary>
        public int oms_order_id;
        public string pan;
        public int segment;
        /// <summary>
        /// An int here but a string in the place and modify requests.
        /// </summary>
        public int pro_cli;
        public string exchange_order_id;
        /// <summary>
        /// Microseconds, not milliseconds: divide by 1000 before using
        /// DateTimeOffset.FromUnixTimeMilliseconds.
        /// </summary>
        public long created_at;                         // epoch microseconds
        public long modified_at;                        // epoch microseconds
        public long cancelled_at;                       // epoch microseconds
        public int remaining_quantity;                 
        /// <summary>
        /// decimal, while price and trigger_price are double, so comparing them needs a cast.
        /// </summary>
        public decimal avg_price;
        public int fill_quantity;
        public int last_activity_reference;
        public int reject_code;
        public string reject_reason;
    }
}
