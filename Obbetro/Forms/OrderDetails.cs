/*
 * Holds order attributes as public fields, each a list of strings. The copy constructor gives a
 * second object that points at the same lists, so changes made through either object are seen by
 * both.
 */
using System.Collections.Generic;

namespace Obbetro.Forms
{
    public class OrderDetails
    {
        public List<string> DtTime;
        public List<string> Price;
        public List<string> TotalQty;
        public List<string> PendingQty;
        public List<string> Status;
        public List<string> ModifiedBy;
        public List<string> ExchangeEntryTime;
        public List<string> ExchangeUpdateTime;
        public List<string> PriceType;
        public List<string> ProductCode;
        public List<string> ExchangeOrderId;
        public List<string> TriggerPrice;
        public List<string> AveragePrice;
        public List<string> PriceToFill;
        public List<string> TransactionType;
        public List<string> SymbolName;
        public List<string> Exchange;
        public List<string> ScriptName;
        public List<string> NestOrderNumber;
        public List<string> NestRequestId;
        public List<string> Validity;
        public List<string> DisclosedQty;
        /// <summary>
        /// This constructor creates no lists, so every field stays null until a caller assigns one.
        /// A caller must create each list before adding to it.
        /// </summary>
        public OrderDetails()
        {
        }

        /// <summary>
        /// This copies each of the 22 list references, not the lists' contents. Clearing or
        /// appending through either instance therefore shows in the other, and null fields stay
        /// null. A null orderDetails throws NullReferenceException at the first field read.
        /// </summary>
        public OrderDetails(OrderDetails orderDetails)
        {
            DtTime = orderDetails.DtTime;
            Price = orderDetails.Price;
            TotalQty = orderDetails.TotalQty;
            PendingQty = orderDetails.PendingQty;
            Status = orderDetails.Status;
            ModifiedBy = orderDetails.ModifiedBy;
            ExchangeEntryTime = orderDetails.ExchangeEntryTime;
            ExchangeUpdateTime = orderDetails.ExchangeUpdateTime;
            PriceType = orderDetails.PriceType;
            ProductCode = orderDetails.ProductCode;
            ExchangeOrderId = orderDetails.ExchangeOrderId;
            TriggerPrice = orderDetails.TriggerPrice;
            AveragePrice = orderDetails.AveragePrice;
            PriceToFill = orderDetails.PriceToFill;
            TransactionType = orderDetails.TransactionType;
            SymbolName = orderDetails.SymbolName;
            Exchange = orderDetails.Exchange;
            ScriptName = orderDetails.ScriptName;
            NestOrderNumber = orderDetails.NestOrderNumber;
            NestRequestId = orderDetails.NestRequestId;
            Validity = orderDetails.Validity;
            DisclosedQty = orderDetails.DisclosedQty;
        }
    }
}
