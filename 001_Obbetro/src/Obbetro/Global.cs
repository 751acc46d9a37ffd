using System;
using System.Xml.Serialization;

namespace Obbetro
{
    #region Settings

    /// <summary>
    /// Root of the XML settings file, written as an AppSettings element with no namespace.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "AppSettings")]
    public class AppSettings
    {
        public StrategySettings StrategySettings = new StrategySettings();
    }


    [Serializable]
    public class StrategySettings
    {
        
        /// <summary>
        /// These defaults are computed when the object is constructed. Example: NearMonth and
        /// FarMonth start one and two months after the current date unless loaded values replace
        /// them.
        /// </summary>
        public DateTime CurrentMonth = DateTime.Now;
        public DateTime NearMonth = DateTime.Now.AddMonths(1);
        public DateTime FarMonth = DateTime.Now.AddMonths(2);
        public decimal Cost = Convert.ToDecimal(0.00145);
        
        public string MarketWatchColumns = "";
        public string AdminPositionColumns = "";
        public string PendingOrderBookColumns = "";
        public string CompleteOrderBookColumns = "";
        public string TradeBookColumns = "";
        public string StockHoldingColumns = "";
        public string CashPositionColumns = "";
        public string StrategyWatchColumns = "";
        public string StrategyReportColumns = "";
        
    }

    #endregion
}
