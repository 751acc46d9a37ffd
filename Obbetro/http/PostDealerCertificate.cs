/*
 * Groups dealer, exchange login and certificate fields; every field, expiry included, is plain
 * text.
 */
namespace Obbetro.http
{
    public struct PostDealerCertificate
    {
        public string dealer_id;
        public string exchange;
        public string dealer_pan;
        public string ctcl_id;
        public string ex_login_id;
        public string expiry;
    }
}
