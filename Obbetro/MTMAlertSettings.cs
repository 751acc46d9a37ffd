/*
 * Holds one named set of MTM alert settings: fourteen boolean flags, four decimal thresholds, an
 * activity flag, a square-off switch and level, and a message. The copy constructor duplicates all
 * of these by assignment. The parameterless constructor leaves flags false, thresholds 0 and
 * strings null.
 */
namespace Obbetro
{
    public class MTMAlertSettings
    {
        /// <summary>
        /// The flag names parallel the amount fields of StaticMargins, such as CashDeposit,
        /// Overdraft and DpPledgeCollateral; nothing in this class reads those amounts.
        /// </summary>
        public string mtm_name;

        public bool cash_deposit;

        public bool adhoc_deposit;

        public bool notion_deposit;

        public bool misc_deposit;

        public bool manual_collateral;

        public bool overdraft;

        public bool dp_collateral_benefit;

        public bool pool_collateral_benefit;

        public bool saut_collateral_benefit;

        public bool dp_credit_for_sale;

        public bool sar_credit_for_sale;

        public bool dp_pledge_collateral;

        public bool pool_pledge_collateral;

        public bool option_credit_for_sell;

        /// <summary>
        /// The four thresholds are independent decimals, and no code here requires, for example,
        /// alert_value to lie below disable_value.
        /// </summary>
        public decimal release_value;

        public decimal alert_value;

        public decimal disable_value;

        public decimal square_off_value;

        public bool is_active;

        public bool square_enable;

        public int square_off_level;

        public string message;

        /// <summary>
        /// Assigns all 23 fields from the source, and a null source throws NullReferenceException.
        /// A new field must be added here too, or copies will drop it.
        /// </summary>
        public MTMAlertSettings(MTMAlertSettings mtmAlert)
        {
            this.mtm_name = mtmAlert.mtm_name;
            this.cash_deposit = mtmAlert.cash_deposit;
            this.adhoc_deposit = mtmAlert.adhoc_deposit;
            this.notion_deposit = mtmAlert.notion_deposit;
            this.misc_deposit = mtmAlert.misc_deposit;
            this.manual_collateral = mtmAlert.manual_collateral;
            this.overdraft = mtmAlert.overdraft;
            this.dp_collateral_benefit = mtmAlert.dp_collateral_benefit;
            this.pool_collateral_benefit = mtmAlert.pool_collateral_benefit;
            this.saut_collateral_benefit = mtmAlert.saut_collateral_benefit;
            this.dp_credit_for_sale = mtmAlert.dp_credit_for_sale;
            this.sar_credit_for_sale = mtmAlert.sar_credit_for_sale;
            this.dp_pledge_collateral = mtmAlert.dp_pledge_collateral;
            this.pool_pledge_collateral = mtmAlert.pool_pledge_collateral;
            this.option_credit_for_sell = mtmAlert.option_credit_for_sell;
            this.release_value = mtmAlert.release_value;
            this.alert_value = mtmAlert.alert_value;
            this.disable_value = mtmAlert.disable_value;
            this.square_off_value = mtmAlert.square_off_value;
            this.is_active = mtmAlert.is_active;
            this.square_enable = mtmAlert.square_enable;
            this.square_off_level = mtmAlert.square_off_level;
            this.message = mtmAlert.message;
        }

        public MTMAlertSettings()
        {

        }
    }

}
