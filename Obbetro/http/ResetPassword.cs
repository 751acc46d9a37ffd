/*
 * Carries a login id with the current and replacement password strings.
 */
namespace Obbetro.http
{
    public struct ResetPassword
    {
        public string login_id;
        public string password;
        public string new_password;
    }
}
