using System.Collections.Generic;
using Protocols;

namespace Obbetro.http
{
    /// <summary>
    /// holdings is null in a default instance.
    /// </summary>
    public struct StStockHoldings
    {
        public List<Holdings> holdings;
    }
}
