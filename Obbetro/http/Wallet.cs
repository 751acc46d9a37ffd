/*
 * Holds a user id, a status and transactions as a string array.
 */
namespace Obbetro.http
{
    public struct Wallet
    {
        public string[] transactions;
        public string user_id;
        public string status;
    }
}
