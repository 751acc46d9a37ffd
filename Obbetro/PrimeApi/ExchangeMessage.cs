/*
 * Declares two empty types with no members.
 */
namespace Obbetro.PrimeApi
{
    public class ExchangeMessage
    {
    }

    public class MarketStatus
    {
    }
}
