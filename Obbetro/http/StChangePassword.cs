/*
 * Carries a client id with old and new password strings.
 */
namespace Obbetro.http
{
    public struct StChangePassword
    {
        public string client_id;
        public string old_password;
        public string new_password;
    }
}
