/*
 * Holds an enable flag, a double value, a multiplier and a daily_or_expiry string.
 */
namespace Obbetro.http
{
    public struct NetBuyValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
        public string daily_or_expiry;
    }
}
