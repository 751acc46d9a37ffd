/*
 * Data-only record that pairs a token, client and quantity with source and target product types;
 * nothing here validates them.
 */
namespace Obbetro
{
    public class ConvertPosition
    {
        public string Exchange;

        public int Token;

        public string ClientId;

        public string FromProductType;

        public string ToProductType;

        public int Quantity;

        public string Validity;

        public string OrderSide;
    }
}
