/*
 * Carries a login id, a 2FA token, a type string and question answers.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    public struct TwoFaAuthParams
    {
        public string login_id;
        public string twofa_token;
        public List<TwoFaIdAndAnswers> twofa;
        public string type;
    }
}
