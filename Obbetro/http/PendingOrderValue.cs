/*
 * Same flag, double value and multiplier layout as PendingBuyOrderValue.
 */
namespace Obbetro.http
{
    public struct PendingOrderValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
    }
}
