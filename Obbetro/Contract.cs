/*
 * Two serializable instrument records, Contract and NewContract, each with sequential,
 * one-byte-packed layout. Contract has a copy constructor that duplicates it field by field.
 * NewContract has only an empty constructor, so a copy of it has to be built member by member. The
 * two share many names, such as Token1, Symbol, LotSize, Strike, Multiplier and Precision, but
 * some types differ: HighDpr, LowDpr and TickSize are integers in Contract and decimal in
 * NewContract. Nothing here moves values between the two, so any conversion has to choose its own
 * rounding or scaling.
 */
using System;
using System.Runtime.InteropServices;

namespace Obbetro
{
    #region Contract Structure

    /// <summary>
    /// Sequential layout with Pack = 1 fixes the marshaled field order to declaration order with no
    /// padding, so inserting, removing or reordering fields changes that layout. [Serializable]
    /// also works on fields, so renaming one changes the serialized data.
    /// </summary>
    [Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public class Contract
    {
        public Exchange Exchange;
        public int Token1;
        public int Token2;
        public string MarketType;
        public int UlToken;
        public string InstName;
        public string Series;
        public string Symbol;
        public string TrdSymbol;
        public string DivNews;
        public string CompanyName;
        /// <summary>
        /// Three DateTime fields share one declaration; left unset they hold DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime BCstartDate, BCendDate, DivDate;
        /// <summary>
        /// Expiry1/Expiry2 as int, ExpiryDate1/ExpiryDate2 as DateTime and
        /// StrExpiryDt1/StrExpiryDt2 as string are kept side by side. No code derives one form from
        /// another, so changing one leaves the others as they were.
        /// </summary>
        public int Expiry1;
        public int Expiry2;
        public DateTime ExpiryDate1;
        public DateTime ExpiryDate2;
        public int Strike;
        public int Divisor;
        public int LotSize;
        public int Multiplier;
        public int Precision;
        /// <summary>
        /// HighDpr and LowDpr are long, while TickSize and the yearly bounds are int; NewContract
        /// holds the first three as decimal.
        /// </summary>
        public long HighDpr;
        public long LowDpr;
        public int TickSize;
        public int YearlyHigh, YearlyLow;
        public int openInterest;
        public int changeinOI;
        public string Isin;
        public string OptionTp;
        public string ReservedId;
        public string Permitted;
        public string StrExpiryDt1;
        public string StrExpiryDt2;
        public string UniqueSymbolPerExchange;
        public string CurDivisorFormat;
        /// <summary>
        /// Leaves ints at 0, strings null and dates at DateTime.MinValue.
        /// </summary>
        public Contract() { }
        /// <summary>
        /// Copies every one of the 38 fields by plain assignment. A null argument throws
        /// NullReferenceException at the first read. A field added to the class must also be added
        /// here, or copies will leave it at its default.
        /// </summary>
        public Contract(Contract contract)
        {
            this.Exchange = contract.Exchange;
            this.Token1 = contract.Token1;
            this.Token2 = contract.Token2;
            this.MarketType = contract.MarketType;
            this.UlToken = contract.UlToken;
            this.InstName = contract.InstName;
            this.Series = contract.Series;
            this.Symbol = contract.Symbol;
            this.TrdSymbol = contract.TrdSymbol;
            this.DivNews = contract.DivNews;
            this.CompanyName = contract.CompanyName;
            this.BCstartDate = contract.BCstartDate;
            this.BCendDate = contract.BCendDate;
            this.DivDate = contract.DivDate;
            this.YearlyLow = contract.YearlyLow;
            this.YearlyHigh = contract.YearlyHigh;
            this.Expiry1 = contract.Expiry1;
            this.Expiry2 = contract.Expiry2;
            this.ExpiryDate1 = contract.ExpiryDate1;
            this.ExpiryDate2 = contract.ExpiryDate2;
            this.Strike = contract.Strike;
            this.Divisor = contract.Divisor;
            this.LotSize = contract.LotSize;
            this.Multiplier = contract.Multiplier;
            this.Precision = contract.Precision;
            this.HighDpr = contract.HighDpr;
            this.LowDpr = contract.LowDpr;
            this.TickSize = contract.TickSize;
            this.Isin = contract.Isin;
            this.openInterest = contract.openInterest;
            this.changeinOI = contract.changeinOI;
            this.OptionTp = contract.OptionTp;
            this.ReservedId = contract.ReservedId;
            this.Permitted = contract.Permitted;
            this.StrExpiryDt1 = contract.StrExpiryDt1;
            this.StrExpiryDt2 = contract.StrExpiryDt2;
            this.UniqueSymbolPerExchange = contract.UniqueSymbolPerExchange;
            this.CurDivisorFormat = contract.CurDivisorFormat;
        }
    }

    #endregion
}
namespace Obbetro
{
    /// <summary>
    /// Uses the same packed sequential layout and field-based serialization as Contract, so field
    /// order and names are fixed in the same way.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class NewContract
    {
        public int LotSize;
        public int change_in_oi;
        public Exchange Exchange;
        public string expiry;
        public decimal HighDpr;
        public string InstName;
        public int Token1;
        public string Isin;
        public decimal LowDpr;
        public int Multiplier;
        public int open_interest;
        public string OptionTp;
        public int Precision;
        public string Series;
        public int Strike;
        public string Symbol;
        public decimal TickSize;
        public string TrdSymbol;
        public int underlying_token;
        /// <summary>
        /// raw_expiry is a long kept beside the string forms expiry, expiry_string and
        /// last_trading_date; nothing here keeps them consistent.
        /// </summary>
        public long raw_expiry;
        public int freeze;
        public int issue_rate;
        public string issue_start_date;
        public string list_date;
        public int max_order_size;
        public int price_numerator;
        public int price_denominator;
        public string comments;
        public string circuit_rating;
        public string CompanyName;
        public string display_name;
        public string raw_tick_size;
        public bool is_index;
        public bool tradable;
        public int max_single_qty;
        public string expiry_string;
        public string local_update_time;
        public string MarketType;
        public string price_units;
        public string qty_unit;
        public string last_trading_date;

        public string tender_period_end_date;
        public string delivery_start_date;
        public int price_quotation;
        public string general_denominator;
        public string tender_period_start_date;
        public string delivery_units;
        public string delivery_end_date;
        public double trading_unit_factor;
        public int delivery_unit_factor;
        public string book_closure_end_date;
        public string book_closure_start_date;
        public string no_delivery_date_end;
        public string no_delivery_date_start;
        public string re_admission_date;
        public string record_date;
        public string warning;
        public string dpr;
        public bool trade_to_trade;
        public string product_category_mcx;


        /// <summary>
        /// The only constructor; unlike Contract, there is no copy constructor.
        /// </summary>
        public NewContract() { }
    }
}
