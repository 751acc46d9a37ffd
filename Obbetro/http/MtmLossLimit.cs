/*
 * Holds an enable flag, a double loss limit and an integer multiplier.
 */
namespace Obbetro.http
{
    public struct MtmLossLimit
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
    }
}
