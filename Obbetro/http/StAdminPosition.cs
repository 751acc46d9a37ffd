/*
 * Wraps a Positions list; a default instance leaves it null.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    public struct StAdminPosition
    {
        public List<Positions> positions;
    }
}
