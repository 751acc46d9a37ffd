/*
 * Holds a client's static margin parts as separate double amounts; no total field exists, so any
 * sum is computed elsewhere.
 */
namespace Obbetro.http
{
    public struct StStaticMargin
    {
        public double adhoc;
        public double cash;
        public string client_id;
        public double dp_collateral;
        public double dp_credit_for_sale;
        public double dp_pledge_collateral;
        public double misc;
        public double notion;
        public double over_draft;
        public double pay_out;
        public double pool_collateral;
        public double pool_pledge_collateral;
        public double sar_collateral;
        public double sar_credit_for_sale;


    }
}
