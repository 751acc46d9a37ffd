/*
 * Runs primeAPI's login calls directly against the seeded users, using the one primeAPI instance
 * the fixture shares with other tests. Each test logs in as another user and reads the flags and
 * tokens the call leaves on the object. Dispose runs after every test (xUnit makes a new instance
 * per test) and logs back in as SUPER1. Some tests also change server data, such as DEALER2's
 * password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obbetro.http;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// Login, two-factor answers, an expired password and the profile, through primeAPI against the
    /// stand-in server's seeded users (stubs/PrimeServer/seed.json).
    /// </summary>
    [Collection("server")]
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// Shared with every test that takes the fixture, so its login state outlives each test.
        /// </summary>
        private readonly primeAPI _api;

        public LoginTests(ServerFixture server) { _api = server.Api; }

        /// <summary>The tests log the shared primeAPI in as other users; the next test finds it as SUPER1 again.</summary>
        public void Dispose() { Assert.True(_api.LoginRequest("SUPER1", "super@123")); }

        [Fact]
        public void The_right_password_logs_in_with_a_token_and_the_login_flags()
        {
            // Cleared first, so a non-empty token afterwards proves this login set it.
            _api.authToken = null;

            Assert.True(_api.LoginRequest("DEALER1", "dealer@123"));
            Assert.Equal("DEALER1", _api.loginId);
            Assert.False(string.IsNullOrEmpty(_api.authToken));
            Assert.NotNull(_api.alert);
            Assert.False(_api.twofaEnabled);
            Assert.False(_api.resetPassword);
            Assert.Null(_api.twoFaToken);
        }

        [Fact]
        public void A_wrong_password_fails_and_keeps_the_servers_message()
        {
            Assert.False(_api.LoginRequest("DEALER1", "wrong-password"));
            Assert.False(string.IsNullOrEmpty(_api.message));
        }

        [Fact]
        public void Two_factor_questions_answered_right_give_a_token()
        {
            // Answers keyed by question id; ToDictionary below throws if the server asks an id
            // other than 1 or 2.
            var answers = new Dictionary<int, string> { { 1, "delhi public" }, { 2, "blue" } };
            Assert.True(_api.LoginRequest("ADMIN1", "admin@123"));
            Assert.True(_api.twofaEnabled);
            Assert.False(string.IsNullOrEmpty(_api.twoFaToken));
            Assert.NotEmpty(_api.IdAndQuestionDic);
            // Cleared so the token checked below must come from the two-factor validation, not
            // from the login.
            _api.authToken = null;

            Assert.True(_api.ValidateTwofaRequest(_api.IdAndQuestionDic.Keys.ToDictionary(id => id, id => answers[id])));
            Assert.False(string.IsNullOrEmpty(_api.authToken));
        }

        [Fact]
        public void Wrong_two_factor_answers_fail()
        {
            Assert.True(_api.LoginRequest("ADMIN1", "admin@123"));

            // Every question id the server asked gets the same wrong answer.
            Assert.False(_api.ValidateTwofaRequest(_api.IdAndQuestionDic.Keys.ToDictionary(id => id, id => "wrong")));
            Assert.False(string.IsNullOrEmpty(_api.message));
        }

        [Fact]
        public void An_expired_password_is_reset_and_the_new_one_logs_in()
        {
            Assert.True(_api.LoginRequest("DEALER2", "dealer@123"));
            // DEALER2 is seeded as needing a password reset.
            Assert.True(_api.resetPassword);

            // Changes DEALER2's password on the server; the old password must then fail and the
            // new one succeed.
            _api.ResetPasswordExpiry("dealer@123", "dealer@456");

            Assert.False(_api.LoginRequest("DEALER2", "dealer@123"));
            Assert.True(_api.LoginRequest("DEALER2", "dealer@456"));
            Assert.False(_api.resetPassword);
        }

        [Fact]
        public void FetchUserDetails_reads_the_profile()
        {
            Assert.True(_api.LoginRequest("DEALER1", "dealer@123"));

            // The expected name, type and PAN come from the seeded profile of CLIENT1.
            var user = _api.FetchUserDetails("CLIENT1");

            Assert.Equal("CLIENT1", user.ClientId);
            Assert.Equal("Asha Rao", user.Name);
            Assert.Equal("CLIENT", user.UserType);
            Assert.Equal("ABCPR1234K", user.PanNumber);

            // the logged-in user's own role gates the order calls: DEALER_TRADE has no pro orders
            _api.FetchUserDetails("DEALER1");
            // The exact text CancelProOrderRequest returns is compared, character for character.
            Assert.Equal("Permisson for cancelling an order is disabled; contact administrator", _api.CancelProOrderRequest("1"));
        }
    }
}
