/*
 * Defines the sections of the application's settings, which are saved to and read from XML.
 * AppSettings is the root, and each of its fields is one section, named in the file after the
 * field. Every section field starts with a new object, so a fresh AppSettings has no null
 * sections. When the XML is read back, the objects are built first with these defaults, and any
 * elements found in the file then replace them. Fields marked XmlIgnore are never written, so they
 * keep their defaults after every load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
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
        public GeneralSettings GeneralSettings = new GeneralSettings();
        public SoundSettings SoundSettings = new SoundSettings();
        public FontSettings FontSettings = new FontSettings();
        public MarketIndicesSettings MarketIndicesSettings = new MarketIndicesSettings();
        /// <summary>
        /// The element is named after this field, PiBridgeSetting, not after its type. Renaming the
        /// field changes the element name, and a file written before the rename would load this
        /// section with its defaults.
        /// </summary>
        public PiBridgeSettings PiBridgeSetting = new PiBridgeSettings();
        public OrderSettings OrderSettings = new OrderSettings();
        public PositionSettings PositionSettings = new PositionSettings();
        public ChartColorSettings ChartColorSettings = new ChartColorSettings();
        public SurveillanceSettings SurveillanceSettings = new SurveillanceSettings();
        /// <summary>
        /// The XML element is named _2FAOptions, so the same renaming rule applies here.
        /// </summary>
        public TWOFAOptions _2FAOptions = new TWOFAOptions();
    }

    public class GeneralSettings
    {
        /// <summary>Idle minutes before the window locks; null keeps Global.Timeout.</summary>
        public string SessionExpiryTime;
    }

    public class SoundSettings
    {
    }

    public class FontSettings
    {
        public string Font;
        public FontStyle FontStyle;
        public string Size;
        /// <summary>
        /// These colors are never saved, so every load starts them at LimeGreen and Tomato again.
        /// </summary>
        [XmlIgnore] public Color UpPriceColor = Color.LimeGreen;
        [XmlIgnore] public Color DownPriceColor = Color.Tomato;
    }

    /// <summary>
    /// XmlSerializer cannot handle a Dictionary, so the map is ignored in the XML and starts empty
    /// after each load; whatever fills it has to do so at run time.
    /// </summary>
    public class MarketIndicesSettings
    {
        /// <summary>"EXCHANGE_n" -> trading symbol of the index shown in the market indices window.</summary>
        [XmlIgnore] public Dictionary<string, string> MarketIndicesMap = new Dictionary<string, string>();
    }

    public class PiBridgeSettings
    {
    }

    public class OrderSettings
    {
        public bool PreConfirmOrderFlag;
        public bool PostConfirmOrderFlag;
        public bool VoiceOrderPlace;
        public bool VoiceOrderModify;
        public bool VoiceOrderComplete;
        public string PreferredClient;
        public string OrderType;
        public string ProductType;
        public string ProCli;
    }

    public class PositionSettings
    {
        public bool MTM;
        public bool PrevCloseFlag;
    }

    public class ChartColorSettings
    {
    }

    public class SurveillanceSettings
    {
        public Surveillance1 Surveillance1 = new Surveillance1();
        public Surveillance2 Surveillance2 = new Surveillance2();
        public Surveillance3 Surveillance3 = new Surveillance3();
    }

    /// <summary>
    /// The three views keep the same set of flags, each view in its own element under
    /// SurveillanceSettings.
    /// </summary>
    public class Surveillance1 : SurveillanceItems
    {
    }

    public class Surveillance2 : SurveillanceItems
    {
    }

    public class Surveillance3 : SurveillanceItems
    {
    }

    /// <summary>The columns one surveillance view shows.</summary>
    public class SurveillanceItems
    {
        public bool CashDeposit;
        public bool AdhocDeposit;
        public bool PayIn;
        public bool DPCollateralBenefit;
        public bool DPCreditForSale;
        public bool DPPledgeCollateral;
        public bool PoolCreditForSale;
        public bool PoolCollateralBenefit;
        public bool PoolPledgeCollateral;
        public bool NotionDeposit;
        public bool ManualCollateral;
        public bool Overdraft;
        public bool OptionCreditForSell;
        public bool SarCollateralBenefit;
        public bool SarCreditforSale;
    }

    public class TWOFAOptions
    {
        public bool PIN;
        public bool Questions;
        public bool OTP;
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
        /// <summary>
        /// AddMonths keeps the day of the month but clamps it to the month's last day. Built on 31
        /// January, NearMonth falls on 28 or 29 February and FarMonth on 31 March.
        /// </summary>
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
