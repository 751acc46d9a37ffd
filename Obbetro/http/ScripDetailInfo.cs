namespace Obbetro.http
{
    /// <summary>
    /// expiry is a long, while PostDealerCertificate uses a string; exchange is an int here and a
    /// string in most request structs.
    /// </summary>
    public struct ScripDetailInfo
    {
        public string trading_symbol;
        /// <summary>
        /// decimal, so price rounding to a tick avoids double error.
        /// </summary>
        public decimal tick_size;
        public string symbol;
        /// <summary>
        /// An int, so a fractional strike is cut off.
        /// </summary>
        public int strike;
        public string series;
        public int precision;
        public string option_type;
        public long open_interest;
        public int multiplier;
        public decimal lower_circuit_limit;
        public string isin;
        public long instrument_token;
        public decimal higher_circuit_limit;
        public long expiry;
        public int exchange;
        public decimal close_price;
        public decimal change_in_oi;
        public long board_lot_quantity;
    }
}
