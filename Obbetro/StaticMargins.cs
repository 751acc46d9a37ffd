/*
 * Margin snapshots. StaticMargins holds a client's margin components as doubles, plus Category and
 * ClientId strings. ConfigurableMargins holds MTM and exposure figures per exchange, series and
 * product type. Neither computes anything: Available and NetMargin are stored as given, not
 * derived from the other fields.
 */
namespace Obbetro
{
    public class StaticMargins
    {
        #region Properties For Margin   

        public double AdHocValue;
        public double Available;
        public double CashDeposit;
        public string Category;
        public double DpCollateralBenefit;
        public double DpCreditForSale;
        public double DpPledgeCollateral;
        public double ExtremeLossMargin;
        public double ManualCollateral;
        public double PayIn;
        public double NetMargin;
        public double NotionDeposit;
        public double Overdraft;
        public double PayOut;
        public double PoolCollateralBenefit;
        public double PoolPledgeCollateral;
        public double Premium;
        public double SarCollateralBenefit;
        public double SarCreditForSale;
        public double SpanMargin;
        public double VarMargin;
        public double OptionCreditForSell;
        public double Delivery;
        public double DealerAdhoc;
        public string ClientId;
        #endregion
    }
    public class ConfigurableMargins
    {
        /// <summary>
        /// unrealized_mtm, RealizedMtm and MTM are separate doubles; MTM is not computed from the
        /// other two here.
        /// </summary>
        public double unrealized_mtm;
        public string Series;
        public double RealizedMtm;
        public string ProductType;
        public double ExposureMargin;
        public string Exchange;
        public double MTM;
    }
}
