/*
 * Same layout as NetLot, with an int value rather than NetBuyValue's double.
 */
namespace Obbetro.http
{
    public struct NetQty
    {
        public bool is_enabled;
        public int value;
        public int multiplier;
        public string daily_or_expiry;
    }
}
