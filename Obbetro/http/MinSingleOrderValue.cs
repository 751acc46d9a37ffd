/*
 * Holds an enable flag, a double limit and an integer multiplier.
 */
namespace Obbetro.http
{
    public struct MinSingleOrderValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
    }
}
