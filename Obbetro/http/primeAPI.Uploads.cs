/*
 * Builds and sends the administrative HTTP calls of primeAPI to the server rooted at apiString,
 * each carrying authToken in the X-Authorization-Token header. The JSON calls serialize their
 * argument with Json.NET straight into the request stream. The file uploads instead assemble a
 * multipart/form-data body in memory first, so its length is known before anything is sent. Server
 * calls go through _httpPortalInstance.PerformRequest, copy the response message into the shared
 * message field, and most then raise OnUnAuthorizedAccessEvent with it; they return null when
 * _httpPortalInstance is null. Bulk data can go through storage in three steps: PostS3Filename
 * obtains a bucket, key and upload URL, PUTS3FileContent writes the bytes to that URL, and the
 * PostCreate methods and PostPositionLimitNFO pass the bucket and key to the server. SecurityInfo
 * makes no request and only flattens a NewContract into a dictionary.
 */
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obbetro.PrimeApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Obbetro.http;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Flattens a NewContract into a dictionary keyed by field name, with no network call. Most
        /// values are stored as text through ToString, so each of those members must be non-null or
        /// the call throws NullReferenceException. The members added further down without ToString
        /// are stored as the objects themselves. Every key is added at most once, so Dictionary.Add
        /// never meets a duplicate key here.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> SecurityInfo(NewContract newContract)
        {
            var paramDic = new Dictionary<string, object>();
            // Price-like fields use four decimals when Precision is 4 and two for any other
            // precision; the branch below overwrites this starting value in both cases. For
            // example, a TickSize of 0.05 becomes "0.0500" at precision 4, and 1.23456 becomes
            // "1.23" at precision 2 after rounding.
            string fmt_string = "{0:0.0000}";
            if (newContract.Precision == 4)
                fmt_string = "{0:0.0000}";
            else
                fmt_string = "{0:0.00}";
            paramDic.Add("trade_to_trade", newContract.trade_to_trade.ToString());
            paramDic.Add("dpr", newContract.dpr.ToString());
            paramDic.Add("warning", newContract.warning.ToString());
            paramDic.Add("record_date", newContract.record_date.ToString());
            paramDic.Add("re_admission_date", newContract.re_admission_date.ToString());
            paramDic.Add("no_delivery_date_start", newContract.no_delivery_date_start.ToString());
            paramDic.Add("no_delivery_date_end", newContract.no_delivery_date_end.ToString());
            paramDic.Add("book_closure_start_date", newContract.book_closure_start_date.ToString());
            paramDic.Add("book_closure_end_date", newContract.book_closure_end_date.ToString());
            paramDic.Add("delivery_unit_factor", newContract.delivery_unit_factor.ToString());
            paramDic.Add("trading_unit_factor", newContract.trading_unit_factor.ToString());
            paramDic.Add("delivery_end_date", newContract.delivery_end_date.ToString());
            paramDic.Add("delivery_units", newContract.delivery_units.ToString());
            paramDic.Add("tender_period_start_date", newContract.tender_period_start_date.ToString());
            paramDic.Add("general_denominator", newContract.general_denominator.ToString());
            paramDic.Add("price_quotation", newContract.price_quotation.ToString());
            paramDic.Add("delivery_start_date", newContract.delivery_start_date.ToString());
            paramDic.Add("tender_period_end_date", newContract.tender_period_end_date.ToString());
            paramDic.Add("last_trading_date", newContract.last_trading_date.ToString());
            paramDic.Add("qty_unit", newContract.qty_unit.ToString());
            paramDic.Add("price_units", newContract.price_units.ToString());
            // Several keys come from members with other names: market_type from MarketType,
            // company_name from CompanyName, instrument_type from InstName and trading_symbol from
            // TrdSymbol.
            paramDic.Add("market_type", newContract.MarketType.ToString());
            paramDic.Add("local_update_time", newContract.local_update_time.ToString());
            paramDic.Add("expiry_string", newContract.expiry_string.ToString());
            paramDic.Add("max_single_qty", newContract.max_single_qty.ToString());
            paramDic.Add("tradable", newContract.tradable.ToString());
            paramDic.Add("is_index", newContract.is_index.ToString());
            paramDic.Add("raw_tick_size", newContract.raw_tick_size.ToString());
            paramDic.Add("display_name", newContract.display_name.ToString());
            paramDic.Add("company_name", newContract.CompanyName.ToString());
            paramDic.Add("circuit_rating", newContract.circuit_rating.ToString());
            paramDic.Add("comments", newContract.comments.ToString());
            paramDic.Add("price_denominator", newContract.price_denominator.ToString());
            paramDic.Add("price_numerator", newContract.price_numerator.ToString());
            paramDic.Add("max_order_size", newContract.max_order_size.ToString());
            paramDic.Add("list_date", newContract.list_date.ToString());
            paramDic.Add("issue_start_date", newContract.issue_start_date.ToString());
            paramDic.Add("issue_rate", newContract.issue_rate.ToString());
            // InstName feeds two keys: instrument_type here as text, and instrument_name further
            // down as the unconverted member.
            paramDic.Add("instrument_type", newContract.InstName.ToString());
            paramDic.Add("freeze", newContract.freeze.ToString());
            paramDic.Add("raw_expiry", newContract.raw_expiry.ToString());
            paramDic.Add("underlying_token", newContract.underlying_token.ToString());
            paramDic.Add("trading_symbol", newContract.TrdSymbol.ToString());
            // Tick size and both circuit limits use the precision-dependent format chosen above;
            // for example, a LowDpr of 101.5 at a precision other than 4 is stored as "101.50".
            paramDic.Add("tick_size", String.Format(fmt_string, newContract.TickSize));
            paramDic.Add("symbol", newContract.Symbol.ToString());
            paramDic.Add("strike", newContract.Strike.ToString());
            paramDic.Add("series", newContract.Series.ToString());
            paramDic.Add("precision", newContract.Precision.ToString());
            paramDic.Add("option_type", newContract.OptionTp.ToString());
            paramDic.Add("open_interest", newContract.open_interest.ToString());
            // From here on, values are added without ToString, so the dictionary holds the member
            // values as they are, and a null member becomes a null entry instead of an exception.
            paramDic.Add("multiplier", newContract.Multiplier);
            paramDic.Add("lower_circuit_limit", String.Format(fmt_string, newContract.LowDpr));
            paramDic.Add("isin", newContract.Isin);
            paramDic.Add("instrument_token", newContract.Token1);
            paramDic.Add("instrument_name", newContract.InstName);
            paramDic.Add("higher_circuit_limit", String.Format(fmt_string, newContract.HighDpr));
            // An expiry of "0" leaves the expiry key out entirely, so instruments without an
            // expiry carry no such key rather than a "0" value.
            if (newContract.expiry != "0")
                paramDic.Add("expiry", newContract.expiry);
            paramDic.Add("exchange", newContract.Exchange);
            paramDic.Add("change_in_oi", newContract.change_in_oi);
            paramDic.Add("board_lot_quantity", newContract.LotSize);
            // product_category_mcx is added only for MCX contracts; for every other exchange the
            // key is absent.
            if (newContract.Exchange == Exchange.MCX)
                paramDic.Add("product_category_mcx", newContract.product_category_mcx);

            return paramDic;
        }


        /// <summary>
        /// Sends the whole ban list in one PUT to the securities ban endpoint, with a BanScripStr
        /// serialized as JSON. Returns the server message, or null when no portal instance is set.
        /// </summary>
        public string BanScripRequets(List<string> banList)
        {
            // Clearing the shared message first means an empty string comes back when
            // PerformRequest yields no response.
            message = "";
            string url = apiString + @"/v1//securities/ban";


            // Content type, method, accept and auth headers are all set before GetRequestStream,
            // because HttpWebRequest refuses header changes once the request stream is open.
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "PUT";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            // A null Proxy sends the request directly, without going through any configured system
            // proxy.
            httpRequest.Proxy = null;
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                BanScripStr ban = default(BanScripStr);
                ban.NSE = new List<string>();
                ban.NFO = new List<string>();

                // Each code adds one empty string to NSE and the code itself to NFO, so both lists
                // end up as long as banList. For example, codes ABC and XYZ give NSE two empty
                // strings and NFO the entries ABC and XYZ.
                foreach (var scripCode in banList)
                {
                    ban.NSE.Add("");
                    ban.NFO.Add(scripCode);
                }

                // Json.NET serializes the struct's NSE and NFO lists as JSON arrays under those
                // member names.
                string json = JsonConvert.SerializeObject(ban);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            // Without a portal instance the method returns null, although the JSON body has
            // already been written into the request stream by this point.
            if (_httpPortalInstance == null)
                return null;

            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            // Success and failure both take resp.Message; only a null response leaves message as
            // the empty string set above.
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            // The event is raised on success and failure alike and receives only the message text,
            // so any handler has to work from that text.
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        //Holdings Upload
        public string UploadHoldingsFile(string file, string path)
        {
            // Uploads the file at path as multipart/form-data to the NSE holdings endpoint and
            // returns the server message, or null without a portal instance. The boundary is a run
            // of dashes plus the current tick count in hex, so uploads started at different ticks
            // get different boundaries. The boundary text must not occur inside the file bytes, or
            // the server would split the part early.
            String sFormBoundary = "----------------------------"
                                   + DateTime.Now.Ticks.ToString("x");
            // The exchange segment is fixed to NSE here, while UploadPositionFile takes it from
            // the caller.
            string url = apiString + @"/v1/holdings/upload/NSE";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);

            // The boundary named in the Content-Type header must be exactly the one written
            // between the parts below, or the server can't find where the part starts and ends.
            httpRequest.ContentType = "multipart/form-data; boundary="
                                      + sFormBoundary;
            httpRequest.Method = "POST";
            httpRequest.Headers["X-Authorization-Token"] = authToken;

            // The whole body is built in a MemoryStream because ContentLength has to be known
            // before GetRequestStream. The file is therefore held in memory in full, and again in
            // tempBuffer when it is copied out.
            Stream postDataStream = new MemoryStream();
            // Each delimiter starts with CRLF, so the body opens with an empty preamble line. The
            // trailer adds the closing two dashes that end the multipart body. The layout is
            // CRLF--B CRLF, then the header, the file bytes and CRLF--B--, where B is the
            // boundary.
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "\r\n");
            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "--");

            // The empty line that ends this header block separates the part headers from the raw
            // file bytes, which follow unencoded.
            const string fileheaderTemplate =
               "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
               "Content-Type: application/octet-stream\r\n\r\n";

            postDataStream.Write(boundarybytes, 0, boundarybytes.Length);
            // The part is declared as form field file with filename uplTheFile, whatever the name
            // of the file on disk.
            string postData = string.Format(fileheaderTemplate, "file", "uplTheFile", file);
            // The header is encoded as UTF-8 while the delimiters use ASCII; for ASCII-only header
            // text both encodings give the same bytes.
            Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
            postDataStream.Write(bytes, 0, bytes.Length);

            // FileMode.Open throws FileNotFoundException for a missing path. This happens before
            // any connection is opened, since WebRequest.Create alone does not connect.
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[1024];

                int bytesRead = 0;

                // Read returns 0 only at end of file, so the loop copies chunks of up to 1024
                // bytes; for example, a 2500-byte file is copied as 1024, 1024 and 452 bytes.
                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    postDataStream.Write(buffer, 0, bytesRead);
                }
            }

            postDataStream.Write(trailer, 0, trailer.Length);

            // The length now covers preamble, header, file and trailer. For a 2500-byte file it is
            // 2500 plus the byte counts of the two delimiters and the header text.
            httpRequest.ContentLength = postDataStream.Length;

            using (Stream s = httpRequest.GetRequestStream())
            {
                // Writing left the position at the end, so without this rewind Read would return 0
                // bytes and an empty buffer would be sent.
                postDataStream.Position = 0;
                byte[] tempBuffer = new byte[postDataStream.Length];
                // Reading from a MemoryStream returns everything requested in one call, so
                // tempBuffer is filled completely.
                int bytesRead = postDataStream.Read(tempBuffer, 0, tempBuffer.Length);
                postDataStream.Close();

                // The bytes written must add up to ContentLength exactly; HttpWebRequest throws if
                // more are written, and the request fails to complete if fewer are.
                s.Write(tempBuffer, 0, tempBuffer.Length);
            }
            // message is cleared only after the body has been sent, so an exception thrown above
            // leaves the value from an earlier call in place.
            message = "";

            if (_httpPortalInstance == null)
                return null;

            // PerformRequest receives a request whose body is already complete, so its job is to
            // obtain and interpret the response.
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            // Unlike the other uploads, this one returns without raising
            // OnUnAuthorizedAccessEvent.
            return message;
        }

        //Position Upload (FuturePosition)
        public string UploadPositionFile(string file, string path, string exng)
        {
            // Performs the same multipart upload as UploadHoldingsFile, but takes the exchange
            // segment of the positions trade upload path from exng, and raises
            // OnUnAuthorizedAccessEvent with the message before returning.
            String sFormBoundary = "----------------------------"
                                   + DateTime.Now.Ticks.ToString("x");
            // exng is appended as given, without escaping, so it must already be a valid path
            // segment; for example, NFO posts to the upload path ending in /NFO.
            string url = apiString + @"/v1/positions/trade/upload/" + exng;
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);

            httpRequest.ContentType = "multipart/form-data; boundary="
                                      + sFormBoundary;
            httpRequest.Method = "POST";
            httpRequest.Headers["X-Authorization-Token"] = authToken;

            // The body layout matches the holdings upload: preamble delimiter, part header, file
            // bytes and closing trailer, all buffered before sending.
            Stream postDataStream = new MemoryStream();
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "\r\n");
            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "--");

            const string fileheaderTemplate =
               "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
               "Content-Type: application/octet-stream\r\n\r\n";

            postDataStream.Write(boundarybytes, 0, boundarybytes.Length);
            string postData = string.Format(fileheaderTemplate, "file", "uplTheFile", file);
            Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
            postDataStream.Write(bytes, 0, bytes.Length);

            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[1024];

                int bytesRead = 0;

                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    postDataStream.Write(buffer, 0, bytesRead);
                }
            }

            postDataStream.Write(trailer, 0, trailer.Length);

            // Setting ContentLength from the buffered stream lets HttpWebRequest send a
            // fixed-length body instead of buffering or chunking it itself.
            httpRequest.ContentLength = postDataStream.Length;

            using (Stream s = httpRequest.GetRequestStream())
            {
                // Rewinding is needed here for the same reason as in the holdings upload: the
                // writes left the position at the end of the stream.
                postDataStream.Position = 0;
                byte[] tempBuffer = new byte[postDataStream.Length];
                int bytesRead = postDataStream.Read(tempBuffer, 0, tempBuffer.Length);
                postDataStream.Close();

                s.Write(tempBuffer, 0, tempBuffer.Length);
            }
            message = "";

            if (_httpPortalInstance == null)
                return null;

            // A null response leaves message empty, and that empty string is what the event
            // receives and the caller gets back.
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            // The event fires with the message whether the upload succeeded or failed.
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        //Client Margin Upload
        public string UploadClientMarginFile(string file, string path)
        {
            // Posts the file at path to the client margin upload endpoint, using the same
            // multipart layout, boundary scheme and response handling as the position upload.
            String sFormBoundary = "----------------------------"
                                   + DateTime.Now.Ticks.ToString("x");
            string url = apiString + @"/v1/margins/client/upload";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);

            httpRequest.ContentType = "multipart/form-data; boundary="
                                      + sFormBoundary;
            httpRequest.Method = "POST";
            httpRequest.Headers["X-Authorization-Token"] = authToken;

            Stream postDataStream = new MemoryStream();
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "\r\n");
            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "--");

            // A fixed filename and an octet-stream content type are declared for every margin
            // file, whatever its real type.
            const string fileheaderTemplate =
               "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
               "Content-Type: application/octet-stream\r\n\r\n";

            postDataStream.Write(boundarybytes, 0, boundarybytes.Length);
            string postData = string.Format(fileheaderTemplate, "file", "uplTheFile", file);
            Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
            postDataStream.Write(bytes, 0, bytes.Length);

            // The file is opened read-only and closed when the using block ends, before the
            // request stream is opened.
            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[1024];

                int bytesRead = 0;

                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    postDataStream.Write(buffer, 0, bytesRead);
                }
            }

            // Without the closing delimiter, the server would find no end marker for the multipart
            // body.
            postDataStream.Write(trailer, 0, trailer.Length);

            httpRequest.ContentLength = postDataStream.Length;

            using (Stream s = httpRequest.GetRequestStream())
            {
                postDataStream.Position = 0;
                byte[] tempBuffer = new byte[postDataStream.Length];
                int bytesRead = postDataStream.Read(tempBuffer, 0, tempBuffer.Length);
                postDataStream.Close();

                s.Write(tempBuffer, 0, tempBuffer.Length);
            }
            message = "";

            // Returning null here is the only way a null result arises; a failed upload instead
            // gives the server message or an empty string.
            if (_httpPortalInstance == null)
                return null;

            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            // The event is raised with the message on both success and failure paths.
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        //UploadFunds
        public string UploadFundsFile(string file, string path)
        {
            // Posts the file at path to the funds upload endpoint with the same multipart layout
            // and response handling as the other uploads.
            String sFormBoundary = "----------------------------"
                                   + DateTime.Now.Ticks.ToString("x");
            string url = apiString + @"/v1/funds/upload";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);

            httpRequest.ContentType = "multipart/form-data; boundary="
                                      + sFormBoundary;
            httpRequest.Method = "POST";
            httpRequest.Headers["X-Authorization-Token"] = authToken;

            // The in-memory body is sized to the whole file, so very large fund files raise memory
            // use by at least twice their size.
            Stream postDataStream = new MemoryStream();
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "\r\n");
            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("\r\n--" + sFormBoundary + "--");

            const string fileheaderTemplate =
               "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
               "Content-Type: application/octet-stream\r\n\r\n";

            postDataStream.Write(boundarybytes, 0, boundarybytes.Length);
            string postData = string.Format(fileheaderTemplate, "file", "uplTheFile", file);
            Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(postData);
            postDataStream.Write(bytes, 0, bytes.Length);

            using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[1024];

                int bytesRead = 0;

                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    postDataStream.Write(buffer, 0, bytesRead);
                }
            }

            // The trailer goes in before the length is measured, so ContentLength includes it.
            postDataStream.Write(trailer, 0, trailer.Length);

            httpRequest.ContentLength = postDataStream.Length;

            using (Stream s = httpRequest.GetRequestStream())
            {
                postDataStream.Position = 0;
                byte[] tempBuffer = new byte[postDataStream.Length];
                int bytesRead = postDataStream.Read(tempBuffer, 0, tempBuffer.Length);
                postDataStream.Close();

                s.Write(tempBuffer, 0, tempBuffer.Length);
            }
            message = "";

            if (_httpPortalInstance == null)
                return null;

            // The request body is complete before PerformRequest sees the request, so only the
            // response is handled past this point.
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            // The event receives the final message, which is empty only when PerformRequest
            // returned null.
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Sends instruments, serialized by Json.NET, as the body of a DELETE to the instrument
        /// setting endpoint and returns the server message. Any object Json.NET can serialize is
        /// accepted, so the shape of the body is left entirely to the caller.
        /// </summary>
        public string DeleteInstrument(object instruments)
        {
            string url = apiString + @"/v1/instrumentSetting";


            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "DELETE";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;

            // HttpWebRequest permits a body on DELETE, because GetRequestStream refuses only GET
            // and HEAD.
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                string json = JsonConvert.SerializeObject(instruments);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            // message is not cleared in this method, so a null response returns whatever an
            // earlier call left in it.
            if (_httpPortalInstance == null)
                return null;

            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Sends the same DELETE to the same endpoint as DeleteInstrument, with identical
        /// serialization, null handling and event raising.
        /// </summary>
        public string DltInstrument(object instruments)
        {
            string url = apiString + @"/v1/instrumentSetting";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "DELETE";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;

            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                string json = JsonConvert.SerializeObject(instruments);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;

            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// POSTs the serialized instruments to the instrument setting endpoint, the same path the
        /// GET methods read from and the DELETE methods send to.
        /// </summary>
        public string InstrumentToken(object instruments)
        {
            string url = apiString + @"/v1/instrumentSetting";


            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;

            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                string json = JsonConvert.SerializeObject(instruments);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;

            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Reads the instrument setting list with a GET and returns the text of each non-empty
        /// element. On a failed or null response it returns the empty list; it returns null only
        /// when no portal instance is set.
        /// </summary>
        public List<string> FetchInstrumentToken()
        {
            string url = apiString + @"/v1/instrumentSetting";

            // No request stream is opened, because GetRequestStream throws for GET.
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "GET";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            List<string> instruments = new List<string>();

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
                // JArray.Parse throws if the body is not a JSON array. For a string element,
                // ToString gives the text without quotes, so a body of "123", "" and "456" yields
                // 123 and 456 and skips the empty one.
                JArray array = JArray.Parse(body.ToString());

                foreach (JToken jt in array)
                {
                    if (!string.IsNullOrEmpty(jt.ToString()))
                        instruments.Add(jt.ToString());
                }
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            // On failure the event still fires, and the caller sees only an empty list, since the
            // message itself is not returned.
            OnUnAuthorizedAccessEvent(message);
            return instruments;
        }

        /// <summary>
        /// Sends the same POST as InstrumentToken, with the same body, null handling and event
        /// raising.
        /// </summary>
        public string PostInstrumentToken(object instruments)
        {
            string url = apiString + @"/v1/instrumentSetting";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;

            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                string json = JsonConvert.SerializeObject(instruments);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;

            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Performs the same GET and parsing as FetchInstrumentToken; only the braces around the
        /// Add call differ.
        /// </summary>
        public List<string> GETInstrumentToken()
        {
            string url = apiString + @"/v1/instrumentSetting";

            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "GET";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            List<string> instruments = new List<string>();


            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                object body = resp.ResponseBody;
                // A successful response whose body is not a JSON array throws here, before the
                // event is raised.
                JArray array = JArray.Parse(body.ToString());

                foreach (JToken jt in array)
                {
                    if (!string.IsNullOrEmpty(jt.ToString()))
                    {
                        instruments.Add(jt.ToString());
                    }
                }
            }
            else
            {
                if (resp != null)
                    message = resp.Message;

            }
            OnUnAuthorizedAccessEvent(message);
            return instruments;
        }

        /// <summary>
        /// Asks the upload endpoint for a storage slot for fileName and returns the bucket name,
        /// key and upload URL in that order. Returns null on a failed or null response, or when no
        /// portal instance is set.
        /// </summary>
        public Tuple<string, string, string> PostS3Filename(string fileName)
        {
            Tuple<string, string, string> urlString = null;
            string url = apiString + @"/v1/upload/s3Url";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            BankDetailUpload bankDetail = default(BankDetailUpload);

            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                // Only file_name is assigned, so any other members of BankDetailUpload serialize
                // with their default values.
                bankDetail.file_name = fileName;
                string json = JsonConvert.SerializeObject(bankDetail);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                JObject temp = JObject.Parse(resp.ResponseBody.ToString());
                // The three fields are read by name; a missing one makes the indexer return null,
                // and the following ToString throws NullReferenceException.
                urlString = new Tuple<string, string, string>(temp["bucket_name"].ToString(), temp["s3_key"].ToString(), temp["url"].ToString());
            }
            // message is not assigned in this method, so the event receives whatever an earlier
            // call left in it.
            OnUnAuthorizedAccessEvent(message);
            return urlString;
        }

        /// <summary>
        /// Writes fileContent directly to url, such as the upload URL returned by PostS3Filename,
        /// as a PUT with content type text/csv. It bypasses _httpPortalInstance and sends no
        /// X-Authorization-Token, so any authorization has to come from the URL itself.
        /// </summary>
        public string PUTS3FileContent(string url, byte[] fileContent)
        {
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "text/csv";
            httpRequest.Method = "PUT";
            httpRequest.Accept = "*/*";
            // ContentLength is set before GetRequestStream and matches the bytes written below; a
            // null fileContent throws on this line.
            httpRequest.ContentLength = fileContent.Length;
            httpRequest.Headers.Add("x-device-type", "web");
            // BinaryWriter.Write of a byte array writes the raw bytes with no length prefix, so
            // exactly ContentLength bytes go out.
            using (BinaryWriter bw = new BinaryWriter(httpRequest.GetRequestStream()))
            {
                bw.Write(fileContent);
                bw.Flush();
                bw.Close();
            }
            // GetResponse throws WebException for error statuses, so this returns the name of a
            // non-error status such as OK; the response is disposed once the code has been read.
            using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
                message = httpResponse.StatusCode.ToString();

            return message;
        }

        /// <summary>
        /// Passes the bucket_name and s3_key of an already stored object to the user bank details
        /// endpoint and returns the server message.
        /// </summary>
        public string PostCreateBankUrl(string bucket_name, string s3_key)
        {
            string url = apiString + @"/v1/management/user/update/bankDetails";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            // The body carries only the bucket and key, so the object has to be in storage before
            // this call; PUTS3FileContent writes it there.
            CreateURL createURL = default(CreateURL);
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                createURL.bucket_name = bucket_name;
                createURL.s3_key = s3_key;
                string json = JsonConvert.SerializeObject(createURL);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;
                // On success the body must parse as a JSON object, or JObject.Parse throws before
                // the event is raised.
                JObject temp = JObject.Parse(resp.ResponseBody.ToString());
            }
            else
            {
                if (resp != null)
                    message = resp.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Sends the same bucket and key body as PostCreateBankUrl to the NSE position limit upload
        /// endpoint. Its success branch does not parse the body, so any response text is accepted.
        /// </summary>
        public string PostPositionLimitNFO(string bucket_name, string s3_key)
        {
            string url = apiString + @"/v1/positions/limit/upload/NSE";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            CreateURL createURL = default(CreateURL);
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                createURL.bucket_name = bucket_name;
                createURL.s3_key = s3_key;
                string json = JsonConvert.SerializeObject(createURL);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Sends a stored object's bucket and key to the create user profile endpoint and returns
        /// the server message.
        /// </summary>
        public string PostCreateUserUrl(string bucket_name, string s3_key)
        {
            string url = apiString + @"/v1/management/user/create_user_profile";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            CreateURL createURL = default(CreateURL);
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                createURL.bucket_name = bucket_name;
                createURL.s3_key = s3_key;
                string json = JsonConvert.SerializeObject(createURL);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;

                // As in PostCreateBankUrl, a successful body that is not a JSON object makes
                // JObject.Parse throw before the event fires.
                JObject temp = JObject.Parse(resp.ResponseBody.ToString());
            }
            else
            {
                if (resp != null)
                    message = resp.Message;
            }
            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Sends a stored object's bucket and key to the funds uploads3 endpoint, rather than
        /// posting the file itself as UploadFundsFile does, and returns the server message.
        /// </summary>
        public string PostCreateFundsUrl(string bucket_name, string s3_key)
        {
            string url = apiString + @"/v1/funds/uploads3";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            CreateURL createURL = default(CreateURL);
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                createURL.bucket_name = bucket_name;
                createURL.s3_key = s3_key;
                string json = JsonConvert.SerializeObject(createURL);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            // Success and failure both take resp.Message, and no body parsing happens on either
            // path.
            if (resp != null && resp.Successful)
            {
                message = resp.Message;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;
            }
            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Sends a stored object's bucket and key to the instrument haircut uploads3 endpoint and
        /// returns the server message, with the same null and event handling as the other
        /// storage-based calls.
        /// </summary>
        public string PostCreateHairCutUrl(string bucket_name, string s3_key)
        {
            string url = apiString + @"/v1/instrument/haircut/uploads3";
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.ContentType = "application/json; charset=utf-8";
            httpRequest.Method = "POST";
            httpRequest.Accept = "application/json";
            httpRequest.Headers["X-Authorization-Token"] = authToken;
            httpRequest.Proxy = null;
            CreateURL createURL = default(CreateURL);
            using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
            {
                createURL.bucket_name = bucket_name;
                createURL.s3_key = s3_key;
                string json = JsonConvert.SerializeObject(createURL);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            ObbetroHttpResponse resp = this._httpPortalInstance.PerformRequest(httpRequest);
            if (resp != null && resp.Successful)
            {
                message = resp.Message;
            }
            else
            {
                if (resp != null)
                    message = resp.Message;
            }
            // The event is raised on every path that reaches a response check, including a null
            // response.
            OnUnAuthorizedAccessEvent(message);

            return message;
        }
    }
}
