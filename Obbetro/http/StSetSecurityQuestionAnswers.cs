/*
 * Pairs a login id with a list of question-id and answer entries.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    public struct StSetSecurityQuestionAnswers
    {
        public string login_id;
        public List<TwoFaIdAndAnswers> twofa;
    }
}
