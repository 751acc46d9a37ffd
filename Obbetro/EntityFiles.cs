/*
 * Two structs with the same fields pair an exchange name with a long nnfId. Neither is partial, so
 * no conversion between them exists.
 */
using Obbetro.Forms;

namespace Obbetro
{
    public struct ExchangeSubscribed
    {
        public string Exchange;
        public long nnfId;
    }

    public struct ExchangeSubscribedCreateUser
    {
        public string Exchange;
        public long nnfId;
    }
}
