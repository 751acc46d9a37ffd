/*
 * Position and holding records. ClientPosition and FundPosition each pair an overall decimal MTM
 * with a string-keyed dictionary of AdminPosition. Each dictionary is created empty at
 * construction, so it is never null on a new instance. As a Dictionary, it compares keys
 * case-sensitively, rejects null keys and throws when Add meets an existing key. StockHolding
 * refers to an InstrumentDetails instance, which starts as null.
 */
using System.Collections.Generic;

namespace Obbetro
{
    public class ClientPosition
    {
        public decimal mtmOverAllClient;

        public Dictionary<string, AdminPosition> PositionsMap = new Dictionary<string, AdminPosition>();
    }
    public class FundPosition
    {
        public decimal mtmOverAllClient;

        public Dictionary<string, AdminPosition> fundMap = new Dictionary<string, AdminPosition>();
    }
    public class AdminPosition
    {
        public string ClientId;
        public double AverageBuyPrice;
        public double AveragePrice;
        public double AverageSellPrice;
        public double BuyAmount;
        public int BuyQty;
        public double CfBuyAmount;
        public int CfBuyQty;
        public double CfSellAmount;
        public int CfSellQty;
        public double ClosePrice;
        public string Exchange;
        public int InstrumentToken;
        public double Multiplier;
        public double NetAmount;
        public int NetQuantity;
        public int ProductType;
        public string Product;
        public double RealisedMTM;
        public string Segment;
        public double SellAmount;
        public int SellQty;
        public string Symbol;
        public string TradingSymbol;
        public string ProCli;
        /// <summary>
        /// mtm and Ltp are decimal while the prices and amounts above are double, so combining them
        /// needs an explicit cast.
        /// </summary>
        public decimal mtm;
        public decimal Ltp;
    }

    public class StockHolding
    {
        public string ClientId;
        public string BranchCode;
        public string BrokerId;
        public string Exchange;
        public string IsinCode;
        public int Quantity;
        public decimal Price;
        public string Symbol;
        /// <summary>
        /// T0, T1 and T2 each carry their own value and quantity; nothing here totals them into
        /// Quantity.
        /// </summary>
        public double T0_Value;
        public int T0_Quantity;
        public double T1_Value;
        public int T1_Quantity;
        public double T2_Value;
        public int T2_Quantity;
        public int UsedQty;
        public int Token;
        public string SequenceNumber;
        public InstrumentDetails InstrumentDetail;
        public string Segment;
        public int PendingQty;
        public int PledgeQty;
        public int FreeQty;
        public string LastTransactionType;
        public int DailyPledgeQty;
    }

    public class InstrumentDetails
    {
        public string Exchange;
        /// <summary>
        /// InstrumentToken is a string here, while StockHolding.Token and
        /// AdminPosition.InstrumentToken are int.
        /// </summary>
        public string InstrumentToken;
        public string TradingSymbol;
    }
}
