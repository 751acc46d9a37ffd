/*
 * Holds an enable flag, an int value, a multiplier and a daily_or_expiry string.
 */
namespace Obbetro.http
{
    public struct NetLot
    {
        public bool is_enabled;
        public int value;
        public int multiplier;
        public string daily_or_expiry;
    }
}
