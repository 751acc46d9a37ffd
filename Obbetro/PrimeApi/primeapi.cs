/*
 * Holds two process-wide singletons: Octopus owns one connected MarketTicker market feed, and
 * HTTPPortal sends prepared WebRequests and turns their JSON replies into ObbetroHttpResponse
 * objects. A request goes through PerformRequest, which adds a common header and reads the reply.
 * Error statuses take a separate path through the WebException's response. Both paths check that
 * the body is JSON, read it into a dictionary, and map its "status", "message", "error_code" and
 * "data" keys with parseResponse. Non-JSON or missing bodies yield null rather than an exception,
 * so callers must check for null before reading the result.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obbetro.PrimeApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using static Obbetro.http.primeAPI;

namespace Obbetro.PrimeApi
{
    /// <summary>
    /// Single shared owner of a market feed connection, reached only through Instance because the
    /// constructor is private.
    /// </summary>
    public class Octopus
    {
        public  static Octopus _instance;

        public MarketTicker MarketDataSource { get; set; }

        /// <summary>
        /// Builds and connects the ticker at once, so the first call to Instance opens the feed
        /// connection.
        /// </summary>
        Octopus(string authToken, string loginId, string feedurl)
        {

            MarketDataSource = new MarketTicker(feedurl, true, 5, 50, false);
            MarketDataSource.Connect();

        }

        /// <summary>
        /// Returns a new, separately connected ticker on every call; it is not stored on the
        /// instance, so the caller owns it.
        /// </summary>
        public MarketTicker  GetWebSocketSource(string authToken, string loginId, string feedurl)
        {
            MarketTicker MarketDataSource=new MarketTicker(feedurl, true, 5, 50, false);
            MarketDataSource.Connect();
            return MarketDataSource;

        }

        /// <summary>
        /// Creation happens under the lock, so only one Octopus is built. Arguments passed after
        /// the first call are ignored and the existing instance comes back.
        /// </summary>
        public static Octopus Instance(string authToken, string loginId, string feedurl)
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new Octopus(authToken, loginId, feedurl);
                }

                return _instance;
            }
        }

        private static readonly object _lock = new object();
    }

    public class HTTPPortal
    {
        private static HTTPPortal _instance;

        /// <summary>
        /// Lazily creates the shared portal on first call; later calls return the same object.
        /// </summary>
        public static HTTPPortal GetInstance()
        {
            if (_instance == null)
                return _instance = new HTTPPortal();

            return _instance;
        }

        /// <summary>
        /// Error statuses such as 4xx or 5xx arrive as a WebException, and their body is parsed
        /// through HandleError instead of escaping to the caller.
        /// </summary>
        public ObbetroHttpResponse PerformRequest(WebRequest webRequest)
        {
            try
            {
                AddCommonRequestHeaders(webRequest);
                return MakeRequest(webRequest);
            }
            catch (WebException ex)
            {
                return HandleError(ex.Response);
            }
        }

        private void AddCommonRequestHeaders(WebRequest webRequest)
        {
            webRequest.Headers.Add("x-device-type", "web");
        }






        private ObbetroHttpResponse MakeRequest(WebRequest webRequest)
        {
            // Both the response and its reader are disposed when the body has been read in full.
            using (var httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
            {

                using (var streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    var jsonResponse = streamReader.ReadToEnd();
                    var isJSONValid = ValidateJSON(jsonResponse);

                    if (isJSONValid)
                    {
                        var responseJson = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonResponse);
                        return parseResponse(responseJson, httpWebResponse.StatusCode);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Parses only to check syntax. Any parse failure is written to the console and reported as
        /// false, never thrown.
        /// </summary>
        private bool ValidateJSON(string value)
        {

            try
            {
                var json = JToken.Parse(value);
            }
            catch (JsonReaderException jex)
            {
                Console.WriteLine(jex.Message);
                
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
            return true;


        }


        /// <summary>
        /// Response is null when no reply arrived, for example on a connection failure, so there is
        /// nothing to read.
        /// </summary>
        private ObbetroHttpResponse HandleError(WebResponse httpWebResponse)
        {
            if (httpWebResponse == null)
                return null;
            using (var streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
            {
                var jsonResponse = streamReader.ReadToEnd();
                // Bodies containing these phrases are treated as having no usable payload and map
                // to null.
                if (jsonResponse.Contains("Internal Server Error") || jsonResponse.Contains("Not Found") || jsonResponse.Contains("Bad Request"))
                {
                    return null;
                }
                var isJSONValid = ValidateJSON(jsonResponse);
                if (isJSONValid)
                {
                    var responseJson = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonResponse);
                    return parseResponse(responseJson, ((HttpWebResponse)httpWebResponse).StatusCode);
                }
                return null;
            }
        }

        /// <summary>
        /// Only a "status" equal to "success" marks success; a missing status defaults to "error".
        /// For {"status":"success","message":"ok","data":[...]}, Successful is true, Message is
        /// "ok" and ResponseBody holds the "data" value. Nested JSON stays as a JToken after
        /// Newtonsoft deserialization, so callers re-parse ResponseBody.ToString().
        /// </summary>
        private ObbetroHttpResponse parseResponse(Dictionary<string, object> responseJson, HttpStatusCode statusCode)
        {
            var parsedResponse = new ObbetroHttpResponse();
            // When "data" is absent, ResponseBody is an empty dictionary rather than null.
            var responseData = TryGetValue(responseJson, "data", new Dictionary<string, object>());
            var errorCode = TryGetValue(responseJson, "error_code", "");
            var message = TryGetValue(responseJson, "message", "");
            var status = TryGetValue(responseJson, "status", "error");

            if (status.Equals("success"))
            {
                parsedResponse.Successful = true;
            }
            else
            {
                parsedResponse.Successful = false;
                parsedResponse.ErrorCode = Convert.ToString(errorCode);
            }
            // TryGetValue returns a JSON null "message" as null, which Convert.ToString turns into
            // an empty string.
            parsedResponse.Message = Convert.ToString(message);
            parsedResponse.ResponseBody = responseData;
            parsedResponse.HTTPCode = statusCode;

            return parsedResponse;
        }

        /// <summary>
        /// A key that is present with a JSON null value returns null, not the default.
        /// </summary>
        private object TryGetValue(Dictionary<string, object> dictionary, string key, object defaultValue)
        {
            if (dictionary.ContainsKey(key))
                return dictionary[key];
            return defaultValue;
        }
    }

    /// <summary>
    /// ErrorCode is set only when Successful is false.
    /// </summary>
    public class ObbetroHttpResponse
    {
        public string ErrorCode;
        public string Message;
        public object ResponseBody;
        public bool Successful;
        public HttpStatusCode HTTPCode;
    }
}
