/*
 * Order record with a field-by-field copy constructor, two static helpers that map Side to and
 * from "Long" and "Short", and nested enums for expiration, order type, side and status. Several
 * facts are held twice with no code linking the copies: OrdTypeEnum beside OrdType and OrdStatus
 * beside OrdStatusStr. OrderId, OmsOrderId and ExgOrderId are separate ids. Fields ending in Leg2
 * and Leg3 sit beside the primary symbol, side, quantities and price.
 */
using System;

namespace Obbetro
{
    public class Order
    {
        #region members 
        public Exchange Exchange;
        /// <summary>
        /// Expiration, OrderType and Side start at 1, so a new Order holds 0 in Expires,
        /// OrdTypeEnum and OrdSide, a value no member of those enums names. OrdStatus defaults to
        /// Status.UNKNOWN, which is 0.
        /// </summary>
        public Expiration Expires;
        public double LimitPrice;
        public OrderType OrdTypeEnum;
        public string OrdRejReason;
        public string OrdType;
        public string ProdTypeStr;
        public long OrderId;
        public int Token;
        public string Component;
        public int TradeId;
        public long OmsOrderId;
        public long ExgOrderId;
        public string Password;
        public int InitQuantity;
        public int DiscQuantity;
        /// <summary>
        /// InitQuantity, RemQuantity and FilledQuantity are stored separately; nothing here keeps
        /// RemQuantity equal to InitQuantity minus FilledQuantity.
        /// </summary>
        public int RemQuantity;
        public int FilledQuantity;
        public double TotTradedValue;
        public double LastTradePrice;
        public double AvgTradePrice;
        public Side OrdSide;
        public string TrdSymbol;
        public string Symbol;
        public string ClientId;
        public string UserId;
        public string Remarks;
        public string Validity;
        public string LtpOrAtp;
        public string SqrAbsoluteOrTicks;
        public string TrailingSl;
        public string StopLossAbsOrTicks;
        public double SqrOffValue;
        public double StopLossValue;
        public double TrailingStopLossTicks;
        public string SymbolLeg2;
        public Side OrdSideLeg2;
        public int InitQtyLeg2;
        public int TrdQtyLeg2;
        public int DiscQtyLeg2;
        public double PriceLeg2;
        public string SymbolLeg3;
        public Side OrdSideLeg3;
        public int InitQtyLeg3;
        public int TrdQtyLeg3;
        public int DiscQtyLeg3;
        public double PriceLeg3;
        public double TriggerPrice;
        public double MarketProtectionPerc;
        public string TriggerPriceRange;
        public DateTime EntryTime;
        public DateTime ExecTime;
        public Status OrdStatus;
        public string OrdStatusStr;
        #endregion members
        #region CTORS
        /// <summary>
        /// Copies all of the order's fields by assignment, including Token, which is listed out of
        /// order. A null source throws NullReferenceException, and any new field must be added here
        /// as well.
        /// </summary>
        public Order(Order obj)
        {
            this.Exchange = obj.Exchange;
            this.Expires = obj.Expires;
            this.LimitPrice = obj.LimitPrice;
            this.OrdTypeEnum = obj.OrdTypeEnum;
            this.OrdRejReason = obj.OrdRejReason;
            this.OrdType = obj.OrdType;
            this.ProdTypeStr = obj.ProdTypeStr;
            this.OrderId = obj.OrderId;
            this.Component = obj.Component;
            this.TradeId = obj.TradeId;
            this.OmsOrderId = obj.OmsOrderId;
            this.ExgOrderId = obj.ExgOrderId;
            this.Password = obj.Password;
            this.InitQuantity = obj.InitQuantity;
            this.DiscQuantity = obj.DiscQuantity;
            this.RemQuantity = obj.RemQuantity;
            this.FilledQuantity = obj.FilledQuantity;
            this.TotTradedValue = obj.TotTradedValue;
            this.LastTradePrice = obj.LastTradePrice;
            this.AvgTradePrice = obj.AvgTradePrice;
            this.OrdSide = obj.OrdSide;
            this.TrdSymbol = obj.TrdSymbol;
            this.Token = obj.Token;
            this.Symbol = obj.Symbol;
            this.ClientId = obj.ClientId;
            this.UserId = obj.UserId;
            this.Remarks = obj.Remarks;
            this.Validity = obj.Validity;
            this.LtpOrAtp = obj.LtpOrAtp;
            this.SqrAbsoluteOrTicks = obj.SqrAbsoluteOrTicks;
            this.TrailingSl = obj.TrailingSl;
            this.StopLossAbsOrTicks = obj.StopLossAbsOrTicks;
            this.SqrOffValue = obj.SqrOffValue;
            this.StopLossValue = obj.StopLossValue;
            this.TrailingStopLossTicks = obj.TrailingStopLossTicks;
            this.SymbolLeg2 = obj.SymbolLeg2;
            this.OrdSideLeg2 = obj.OrdSideLeg2;
            this.InitQtyLeg2 = obj.InitQtyLeg2;
            this.TrdQtyLeg2 = obj.TrdQtyLeg2;
            this.DiscQtyLeg2 = obj.DiscQtyLeg2;
            this.PriceLeg2 = obj.PriceLeg2;
            this.SymbolLeg3 = obj.SymbolLeg3;
            this.OrdSideLeg3 = obj.OrdSideLeg3;
            this.InitQtyLeg3 = obj.InitQtyLeg3;
            this.TrdQtyLeg3 = obj.TrdQtyLeg3;
            this.DiscQtyLeg3 = obj.DiscQtyLeg3;
            this.PriceLeg3 = obj.PriceLeg3;
            this.TriggerPrice = obj.TriggerPrice;
            this.MarketProtectionPerc = obj.MarketProtectionPerc;
            this.TriggerPriceRange = obj.TriggerPriceRange;
            this.EntryTime = obj.EntryTime;
            this.ExecTime = obj.ExecTime;
            this.OrdStatus = obj.OrdStatus;
            this.OrdStatusStr = obj.OrdStatusStr;
        }

        public Order()
        {
        }

        #endregion CTORS

        #region Static Functions

        /// <summary>
        /// Only LongSide yields "Long"; ShortSide and Unknown both yield "Short". Unknown therefore
        /// comes back as ShortSide after a round trip through SideFromString.
        /// </summary>
        public static string SideToString(Side Value)
        {
            return (Value == Side.LongSide) ? "Long" : "Short";
        }

        /// <summary>
        /// Uses an exact, case-sensitive comparison: "Long" gives LongSide, while "long", "Unknown"
        /// or null all give ShortSide.
        /// </summary>
        public static Side SideFromString(string Value)
        {
            return (Value == "Long") ? Side.LongSide : Side.ShortSide;
        }

        #endregion

        #region Enumerations

        /// <summary>
        /// The values are explicit, so numbers stored or sent elsewhere keep their meaning only
        /// while these assignments stay unchanged.
        /// </summary>
        public enum Expiration
        {
            GoodTillCanceled = 1,
            GoodTillCanceledPlusAfterHours = 2,
            DayOrder = 3,
            DayOrderPlusAfterHours = 4,
            GoodTillDate = 5,
            ImmediateOrCancel = 6,
            Unknown = 7
        }

        /// <summary>
        /// TwoLeg and ThreeLeg share this enum with LIMIT and MARKET, so a single OrdTypeEnum value
        /// cannot record both a leg count and a price type.
        /// </summary>
        public enum OrderType
        {
            LIMIT = 1,
            MARKET = 2,
            SL = 3,
            SLM = 4,
            TwoLeg = 5,
            ThreeLeg = 6,
            Unknown = 7
        }

        public enum Side
        {
            LongSide = 1,
            ShortSide = 2,
            Unknown = 3
        }

        /// <summary>
        /// Only UNKNOWN is numbered; the rest count up from it, so NEWORDER is 1, COMPLETE is 11
        /// and AMO_MODIFY_CONFIRMED is 25. Inserting a member mid-list shifts every later value.
        /// </summary>
        public enum Status
        {
            UNKNOWN = 0,
            NEWORDER,
            CONFIRMED,
            REJECTED,
            MODORDER,
            MODCONFIRMED,
            MODREJECTED,
            CANORDER,
            CANCEL_CONFIRMED,
            CANREJECTED,
            PARTIALTRADE,
            COMPLETE,
            REJECTEDBYOMS,
            MODREJECTEDBYOMS,
            CANREJECTEDBYOMS,
            REJECTEDBYRMS,
            RECEIVED,
            VALIDATIONPENDING,
            PENDING,
            /// <summary>
            /// COMPLETED, CANCONFIRMED and PARTIAL_TRADE are distinct from COMPLETE,
            /// CANCEL_CONFIRMED and PARTIALTRADE, so a check against one spelling does not match
            /// the other.
            /// </summary>
            COMPLETED,
            CANCONFIRMED,
            ACCEPTED,
            PARTIAL_TRADE,
            AMO_REQ_RECEIVED,
            AMO_CANCEL_CONFIRMED,
            AMO_MODIFY_CONFIRMED
        }

        #endregion Enumerations

    }
}
