/*
 * Wraps a Holdings list; a default instance leaves it null.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    public struct StStockHoldings
    {
        public List<Holdings> holdings;
    }
}
