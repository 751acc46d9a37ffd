/*
 * One security answer, matched to its question by integer id.
 */
namespace Obbetro.http
{
    public struct TwoFaIdAndAnswers
    {
        public int question_id;
        public string answer;
    }
}
