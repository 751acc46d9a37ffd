/*
 * Carries one position row with separate buy and sell quantities and amounts, so any net figure
 * must be derived from them.
 */
namespace Obbetro.http
{
    public struct Positions
    {
        public string trading_symbol;
        public int sell_quantity;
        public double sell_amount;
        public string product;
        public int instrument_token;
        public string exchange;
        public string client_id;
        public int buy_quantity;
        public double buy_amount;
    }
}
