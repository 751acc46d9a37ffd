namespace Obbetro.PrimeApi
{
    /// <summary>
    /// A client's fund figures pushed by the ticker's "fund" event: the same figures as one
    /// StaticMargins row of the funds fetch, with the client id filled in.
    /// </summary>
    public class FundUpdate : StaticMargins
    {
    }
}
