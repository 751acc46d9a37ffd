/*
 * Checks how HTTPPortal.PerformRequest turns an HTTP reply into an ObbetroHttpResponse, or into
 * null. Each test instance opens its own HttpListener on a free loopback port. Reply serves
 * exactly one request on a background task while PerformRequest runs on the test thread, then
 * waits for that task. The cases cover a success status, other status values, a JSON error body,
 * bodies that are not JSON, and no listener at all.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Obbetro.PrimeApi;
using Xunit;

namespace Obbetro.Tests
{
    /// <summary>
    /// HTTPPortal's reading of a reply, against a listener that answers one request with a given
    /// status code and body.
    /// </summary>
    public sealed class HTTPPortalTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own listener and port;
        /// Dispose closes it.
        /// </summary>
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url;

        public HTTPPortalTests()
        {
            // A port free when it is picked; the listener claims it right after.
            _url = "http://127.0.0.1:" + ServerFixture.FreePort() + "/";
            _listener.Prefixes.Add(_url);
            _listener.Start();
        }

        public void Dispose() { _listener.Close(); }

        /// <summary>
        /// GetContext blocks until PerformRequest's request arrives, so the server task must start
        /// before the request is made.
        /// </summary>
        private ObbetroHttpResponse Reply(int statusCode, string body)
        {
            var server = Task.Run(() =>
            {
                var context = _listener.GetContext();
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = statusCode;
                // The length is set before writing, so the reply goes out with a Content-Length
                // and not chunked.
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
            // The prefix covers every path under the root, so this path reaches the listener.
            var response = HTTPPortal.GetInstance().PerformRequest(WebRequest.Create(_url + "api/v1/x"));
            // Waiting ensures the reply was fully written, and rethrows any exception from the
            // listener task.
            server.Wait();
            return response;
        }

        [Fact]
        public void Status_success_gives_a_successful_reply_with_message_and_data()
        {
            var response = Reply(200, "{\"status\":\"success\",\"message\":\"done\",\"data\":{\"oms_order_id\":\"7\"}}");

            Assert.True(response.Successful);
            Assert.Equal("done", response.Message);
            Assert.Equal("7", (string)((JObject)response.ResponseBody)["oms_order_id"]);
            Assert.Equal(HttpStatusCode.OK, response.HTTPCode);
        }

        /// <summary>
        /// A status of "ok", or no status at all, both count as unsuccessful, and ErrorCode is ""
        /// when the body has no error_code.
        /// </summary>
        [Theory]
        [InlineData("{\"status\":\"ok\",\"message\":\"m\",\"data\":{}}")]
        [InlineData("{\"message\":\"m\"}")]
        public void Any_other_status_fails_even_on_http_200(string body)
        {
            var response = Reply(200, body);

            Assert.False(response.Successful);
            Assert.Equal("m", response.Message);
            Assert.Equal("", response.ErrorCode);
        }

        [Fact]
        public void A_json_error_body_is_read_like_a_reply()
        {
            var response = Reply(401, "{\"status\":\"error\",\"message\":\"Request Unauthorised\",\"error_code\":\"E401\"}");

            Assert.False(response.Successful);
            Assert.Equal("Request Unauthorised", response.Message);
            Assert.Equal("E401", response.ErrorCode);
            Assert.Equal(HttpStatusCode.Unauthorized, response.HTTPCode);
        }

        /// <summary>
        /// A 404 with a JSON body still gives null, while the 401 JSON body above is read, so the
        /// status code decides as well as the body.
        /// </summary>
        [Theory]
        [InlineData(404, "{\"status\":\"error\",\"message\":\"Not Found\"}")]
        [InlineData(500, "Internal Server Error")]
        [InlineData(400, "Bad Request")]
        [InlineData(422, "plain text")]
        [InlineData(200, "plain text")]
        public void Error_phrases_and_bodies_that_are_not_json_give_null(int statusCode, string body)
        {
            Assert.Null(Reply(statusCode, body));
        }

        [Fact]
        public void No_reply_at_all_gives_null()
        {
            // Nothing listens on a freshly picked port, so the connection fails and no reply
            // exists.
            var closed = "http://127.0.0.1:" + ServerFixture.FreePort() + "/api/v1/x";

            Assert.Null(HTTPPortal.GetInstance().PerformRequest(WebRequest.Create(closed)));
        }
    }
}
