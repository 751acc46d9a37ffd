/*
 * Same layout as NetBuyValue: flag, double value, multiplier, daily_or_expiry string.
 */
namespace Obbetro.http
{
    public struct NetSellValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
        public string daily_or_expiry;
    }
}
