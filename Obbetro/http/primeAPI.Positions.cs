/*
 * Wraps the portal's funds, positions, holdings and pledge endpoints as blocking HTTP calls that
 * map JSON to and from the app's model objects. Each method builds an HttpWebRequest against
 * apiString with JSON headers and the authToken header, and writes a serialised body first for
 * POST and PUT. It hands the request to _httpPortalInstance.PerformRequest, then reads
 * ResponseBody with Newtonsoft into new objects field by field. Most methods store the response
 * Message in the shared message field and pass it to OnUnAuthorizedAccessEvent before returning,
 * so a later call can overwrite what an earlier one left there. Early returns skip that event
 * call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Fetches one client's funds record and returns its static and configurable margin lists.
        /// Returns null when no portal instance is set. Returns an empty CashDetailClass when the
        /// call fails or the body is empty. Any missing key or non-numeric field in a successful
        /// body throws out of the method.
        /// </summary>
        public CashDetailClass GetCashPositionRequest(string ClientId)
        {
            // ClientId is appended to the query string as is, so the caller passes it already in
            // the form the server expects.
            string url = apiString + "/v1/funds?client_id=" + ClientId;
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            // Setting Proxy to null makes HttpWebRequest skip the default system proxy and connect
            // directly; every request in this class does the same.
            request.Proxy = null;
            CashDetailClass cashDetailClass = new CashDetailClass();
            List<StaticMargins> staticMargins = new List<StaticMargins>();
            List<ConfigurableMargins> configurableMargins = new List<ConfigurableMargins>();
            // The request object is already built at this point, but nothing has been sent, so
            // returning null here costs no network call.
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                var _result = result.ResponseBody;
                // An empty body returns the still-empty object built above, and because this
                // return comes before the event call below, no message is reported for this case.
                if (string.IsNullOrEmpty(_result.ToString())) return cashDetailClass;
                // Deserialising to Dictionary<string, object> leaves the nested values as JSON
                // tokens, so each is turned back into text and re-parsed as a JArray; an absent
                // key throws KeyNotFoundException rather than yielding an empty list.
                var jsonObjects = JsonConvert.DeserializeObject<Dictionary<string, object>>(_result.ToString());
                var jsonStaticArray = Newtonsoft.Json.Linq.JArray.Parse(jsonObjects["static_margins"].ToString());
                var jsonConfigurableArray = Newtonsoft.Json.Linq.JArray.Parse(jsonObjects["configurable_margins"].ToString());
                var ClientID = jsonObjects["client_id"].ToString();
                // Each element of static_margins becomes one StaticMargins in response order; the
                // explicit (double) casts throw if a field is absent, JSON null, or not
                // convertible to a number.
                foreach (var jobj in jsonStaticArray)
                {
                    StaticMargins margins = new StaticMargins();
                    margins.AdHocValue = (double)jobj["adhoc_deposit"];
                    margins.VarMargin = (double)jobj["var_margin"];
                    margins.SpanMargin = (double)jobj["span_margin"];
                    margins.SarCreditForSale = (double)jobj["sar_credit_for_sale"];
                    margins.SarCollateralBenefit = (double)jobj["sar_collateral_benefit"];
                    margins.Premium = (double)jobj["premium"];
                    margins.PoolPledgeCollateral = (double)jobj["pool_pledge_collateral"];
                    margins.PoolCollateralBenefit = (double)jobj["pool_collateral_benefit"];
                    margins.PayOut = (double)jobj["pay_out"];
                    margins.Overdraft = (double)jobj["overdraft"];
                    margins.NotionDeposit = (double)jobj["notion_deposit"];
                    margins.PayIn = (double)jobj["pay_in"];
                    margins.ManualCollateral = (double)jobj["manual_collateral"];
                    margins.DpPledgeCollateral = (double)jobj["dp_pledge_collateral"];
                    margins.DpCreditForSale = (double)jobj["dp_credit_for_sale"];
                    margins.DpCollateralBenefit = (double)jobj["dp_collateral_benefit"];
                    // category is read as text, so a JSON null here becomes an empty string
                    // instead of throwing.
                    margins.Category = jobj["category"].ToString();
                    margins.CashDeposit = (double)jobj["cash_deposit"];
                    margins.Available = (double)jobj["available"];
                    margins.ExtremeLossMargin = (double)jobj["extreme_loss_margin"];
                    margins.NetMargin = (double)jobj["net_margin"];
                    margins.OptionCreditForSell = (double)jobj["option_credit_for_sell"];
                    margins.Delivery = (double)jobj["delivery"];
                    staticMargins.Add(margins);
                }
                // Only four values are read from each configurable_margins element; any other
                // fields the server sends are ignored.
                foreach (var jobj in jsonConfigurableArray)
                {
                    ConfigurableMargins margins = new ConfigurableMargins();
                    margins.unrealized_mtm = (double)jobj["unrealized_mtm"];
                    margins.RealizedMtm = (double)jobj["realized_mtm"];
                    margins.ExposureMargin = (double)jobj["exposure_margin"];
                    margins.MTM = (double)jobj["mtm"];
                    configurableMargins.Add(margins);
                }
                // The result object is replaced only after both loops finish, so a parse failure
                // part way through never yields a half-filled CashDetailClass.
                cashDetailClass = new CashDetailClass() { ClientId = ClientID, staticMarginValues = staticMargins, configurableMargins = configurableMargins };
            }
            // This method never assigns message, so the event receives whatever value the last
            // call that set it left behind, on success and on failure alike.
            OnUnAuthorizedAccessEvent(this.message);

            return cashDetailClass;
        }

        /// <summary>
        /// Posts several client ids at once and returns one StaticMargins per client_id found in
        /// the response. Returns null when no portal instance is set, and an empty dictionary on
        /// failure or an empty body.
        /// </summary>
        public Dictionary<string,StaticMargins> POSTCashPositionRequest(string[] ClientId)
        {
            // Unlike the GET variant, the client list travels in the request body, so the URL
            // carries no query string.
            string url = apiString + "/v1/funds/fetch";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            CashDetailClass cashDetailClass = new CashDetailClass();
            Dictionary<string, StaticMargins> dCashPosition = new Dictionary<string, StaticMargins>();
            // This check comes before GetRequestStream, so with no portal instance no body is
            // written.
            if (_httpPortalInstance == null) return null;

            // The body must be fully written and the stream closed before PerformRequest is
            // called; the using block guarantees the close even if serialisation throws.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                // The id array is wrapped in a ClientIds object so the body is a JSON object
                // holding the array rather than a bare array.
                var _cli = new ClientIds();
                _cli.client_ids = ClientId;
                string json = JsonConvert.SerializeObject(_cli);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {                
                    var _result = result.ResponseBody;
                    // As in the GET variant, this early return skips the event call at the end.
                    if (string.IsNullOrEmpty(_result.ToString())) return dCashPosition;
                    // The response is expected to be a top-level JSON array with one funds object
                    // per client; a non-array body makes JArray.Parse throw.
                    var _jsonCol = Newtonsoft.Json.Linq.JArray.Parse(_result.ToString());
                    foreach (var json in _jsonCol)
                    {

                        // Each element is re-serialised and read back as a dictionary so the same
                        // key lookups as the single-client method can be used;
                        // configurable_margins must still be present and an array, or parsing
                        // throws.
                        var jsonObjects = JsonConvert.DeserializeObject<Dictionary<string, object>>(json.ToString());
                        var jsonStaticArray = Newtonsoft.Json.Linq.JArray.Parse(jsonObjects["static_margins"].ToString());
                        var jsonConfigurableArray = Newtonsoft.Json.Linq.JArray.Parse(jsonObjects["configurable_margins"].ToString());
                        var ClientID = jsonObjects["client_id"].ToString();
                        // A client appears in the result even when its static_margins array is
                        // empty, in which case its value is this default StaticMargins.
                        if (!dCashPosition.Keys.Contains(ClientID))
                        {
                            dCashPosition.Add(ClientID, new StaticMargins());
                        }

                        // Each element overwrites the client's dictionary entry, so only the last
                        // one survives: with two static_margins entries, the dictionary holds the
                        // second. A later response element with the same client_id likewise
                        // replaces the earlier value.
                        foreach (var jobj in jsonStaticArray)
                        {
                            StaticMargins margins = new StaticMargins();
                            margins.AdHocValue = (double)jobj["adhoc_deposit"];
                            margins.VarMargin = (double)jobj["var_margin"];
                            margins.SpanMargin = (double)jobj["span_margin"];
                            margins.SarCreditForSale = (double)jobj["sar_credit_for_sale"];
                            margins.SarCollateralBenefit = (double)jobj["sar_collateral_benefit"];
                            margins.Premium = (double)jobj["premium"];
                            margins.PoolPledgeCollateral = (double)jobj["pool_pledge_collateral"];
                            margins.PoolCollateralBenefit = (double)jobj["pool_collateral_benefit"];
                            margins.PayOut = (double)jobj["pay_out"];
                            margins.Overdraft = (double)jobj["overdraft"];
                            margins.NotionDeposit = (double)jobj["notion_deposit"];
                            margins.PayIn = (double)jobj["pay_in"];
                            margins.ManualCollateral = (double)jobj["manual_collateral"];
                            margins.DpPledgeCollateral = (double)jobj["dp_pledge_collateral"];
                            margins.DpCreditForSale = (double)jobj["dp_credit_for_sale"];
                            margins.DpCollateralBenefit = (double)jobj["dp_collateral_benefit"];
                            margins.Category = jobj["category"].ToString();
                            margins.CashDeposit = (double)jobj["cash_deposit"];
                            margins.Available = (double)jobj["available"];
                            margins.ExtremeLossMargin = (double)jobj["extreme_loss_margin"];
                            margins.NetMargin = (double)jobj["net_margin"];
                            margins.OptionCreditForSell = (double)jobj["option_credit_for_sell"];
                            margins.Delivery = (double)jobj["delivery"];
                            dCashPosition[ClientID] = (margins);
                        }

                    }
                
            }
            // message is not assigned in this method, so the event gets the value left by an
            // earlier call.
            OnUnAuthorizedAccessEvent(this.message);
            return dCashPosition;
        }
        /// <summary>
        /// Sends one client's editable funds fields as a PUT and returns the server's message. The
        /// same message field also goes to the event.
        /// </summary>
        public string UpdateCashPositionRequest(StaticMargins margins)
        {
            string url = apiString + "/v1/funds";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            // Only a subset of StaticMargins is copied into the StStaticMargin body; margins such
            // as VarMargin, SpanMargin, Premium and NetMargin are not sent, and several values go
            // out under different names.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                StStaticMargin st_margin = new StStaticMargin();
                st_margin.client_id = margins.ClientId;
                st_margin.sar_credit_for_sale = margins.SarCreditForSale;
                st_margin.sar_collateral = margins.SarCollateralBenefit;
                st_margin.pool_pledge_collateral = margins.PoolPledgeCollateral;
                st_margin.pool_collateral = margins.PoolCollateralBenefit;
                st_margin.over_draft = margins.Overdraft;
                st_margin.notion = margins.NotionDeposit;
                // PayIn is sent under the misc key, not a pay-in key.
                st_margin.misc = margins.PayIn;
                st_margin.dp_pledge_collateral = margins.DpPledgeCollateral;
                st_margin.dp_credit_for_sale = margins.DpCreditForSale;
                st_margin.dp_collateral = margins.DpCollateralBenefit;
                st_margin.cash = margins.CashDeposit;
                st_margin.adhoc = margins.AdHocValue;
                st_margin.pay_out = margins.PayOut;
                string json = JsonConvert.SerializeObject(st_margin);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Here the null check comes after the body has already been written to the request
            // stream, so a missing portal instance returns null only after that write.
            if (_httpPortalInstance == null) return null;
            var httpResponse = _httpPortalInstance.PerformRequest(request);
            
            if (httpResponse != null && httpResponse.Successful)
            {
                // The response body is read into a local but not parsed; only the Message is kept.
                message = httpResponse.Message;
                var output = httpResponse.ResponseBody;

            }
            else
            {
                // With a null response, message is left unchanged, so the returned string is the
                // previous call's message.
                if(httpResponse != null) message = httpResponse.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return message;
        }

        /// <summary>
        /// Fetches the client's live positions (type=live in the query) and maps each array element
        /// to an AdminPosition. Returns null with no portal instance and an empty list on failure.
        /// </summary>
        public List<AdminPosition> GetLiveAdminPositionRequest(string ClientId)
        {
            string url = apiString + "/v1/positions?client_id=" + ClientId + "&type=live";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            List<AdminPosition> adminPositions = new List<AdminPosition>();
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);

            if (result != null && result.Successful)
            {
                message = result.Message;
                var _result = result.ResponseBody;
                // There is no empty-body check here, so a successful response must be a JSON
                // array; an empty or non-array body makes JArray.Parse throw.
                var jsonArray = Newtonsoft.Json.Linq.JArray.Parse(_result.ToString());

                foreach (var jobj in jsonArray)
                {
                    AdminPosition position = new AdminPosition();
                    position.BuyAmount = (double)jobj["buy_amount"];
                    // Integer fields use explicit (int) casts, which throw for absent, null or
                    // out-of-range values.
                    position.BuyQty = (int)jobj["buy_quantity"];
                    position.ClientId = jobj["client_id"].ToString();
                    position.Exchange = jobj["exchange"].ToString();
                    position.InstrumentToken = (int)jobj["instrument_token"];
                    position.Product = jobj["product"].ToString();
                    position.SellAmount = (double)jobj["sell_amount"];
                    position.SellQty = (int)jobj["sell_quantity"];
                    position.TradingSymbol = jobj["trading_symbol"].ToString();
                    position.AverageBuyPrice = (double)jobj["average_buy_price"];
                    // JSON null tokens stringify to an empty string, so this guard leaves
                    // AveragePrice at its default for a null value; an absent key still throws,
                    // because indexing gives null and ToString is called on it.
                    if (!String.IsNullOrEmpty(jobj["average_price"].ToString()))
                        position.AveragePrice = (double)jobj["average_price"];
                    position.AverageSellPrice = (double)jobj["average_sell_price"];
                    position.CfBuyAmount = (double)jobj["cf_buy_amount"];
                    position.CfBuyQty = (int)jobj["cf_buy_quantity"];
                    position.CfSellAmount = (double)jobj["cf_sell_amount"];
                    position.CfSellQty = (int)jobj["cf_sell_quantity"];
                    position.Multiplier = (double)jobj["multiplier"];
                    position.NetAmount = (double)jobj["net_amount"];
                    position.NetQuantity = (int)jobj["net_quantity"];
                    position.ProductType = (int)jobj["prod_type"];
                    // Same null guard as average_price: close_price may be JSON null in live data
                    // without failing the whole list.
                    if (!String.IsNullOrEmpty(jobj["close_price"].ToString()))
                        position.ClosePrice = (double)jobj["close_price"];
                    position.RealisedMTM = (double)jobj["realized_mtm"];
                    position.Segment = jobj["segment"].ToString();
                    position.Symbol = jobj["symbol"].ToString();
                    // This guard differs from the two above: it tolerates a missing pro_cli key,
                    // and a JSON null value gives an empty string.
                    if (jobj["pro_cli"] != null)
                        position.ProCli = jobj["pro_cli"].ToString();
                    adminPositions.Add(position);
                }

            }
            else
            {
                // On failure the list returned is empty rather than null, so callers cannot tell a
                // failed call from a client with no positions except through message.
                if (result != null) message = result.Message;

            }
            OnUnAuthorizedAccessEvent(this.message);
            return adminPositions;
        }

        /// <summary>
        /// Fetches the client's historical positions (type=historical) with the same mapping as the
        /// live call. Here no field is guarded, so any null or missing value throws.
        /// </summary>
        public List<AdminPosition> GetHistoricalAdminPositionRequest(string ClientId)
        {
            string url = apiString + "/v1/positions?client_id=" + ClientId + "&type=historical";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            List<AdminPosition> adminPositions = new List<AdminPosition>();
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                message = result.Message;
                var _result = result.ResponseBody;
                // As with the live call, the body must be a JSON array; there is no empty-body
                // shortcut.
                var jsonArray = Newtonsoft.Json.Linq.JArray.Parse(_result.ToString());

                foreach (var jobj in jsonArray)
                {
                    AdminPosition position = new AdminPosition();
                    position.TradingSymbol = jobj["trading_symbol"].ToString();
                    position.SellQty = (int)jobj["sell_quantity"];
                    position.SellAmount = (double)jobj["sell_amount"];
                    position.Product = jobj["product"].ToString();
                    position.InstrumentToken = (int)jobj["instrument_token"];
                    position.Exchange = jobj["exchange"].ToString();
                    position.ClientId = jobj["client_id"].ToString();
                    position.BuyQty = (int)jobj["buy_quantity"];
                    position.BuyAmount = (double)jobj["buy_amount"];
                    position.CfSellQty = (int)jobj["cf_sell_quantity"];
                    position.CfSellAmount = (double)jobj["cf_sell_amount"];
                    position.CfBuyQty = (int)jobj["cf_buy_quantity"];
                    position.CfBuyAmount = (double)jobj["cf_buy_amount"];
                    position.AverageBuyPrice = (double)jobj["average_buy_price"];
                    // Unlike the live call, average_price, close_price and pro_cli are read
                    // without guards, so historical rows must carry non-null values for them.
                    position.AveragePrice = (double)jobj["average_price"];
                    position.AverageSellPrice = (double)jobj["average_sell_price"];
                    position.Multiplier = (double)jobj["multiplier"];
                    position.NetAmount = (double)jobj["net_amount"];
                    position.NetQuantity = (int)jobj["net_quantity"];
                    position.ProductType = (int)jobj["prod_type"];
                    position.ClosePrice = (double)jobj["close_price"];
                    position.RealisedMTM = (double)jobj["realized_mtm"];
                    position.Segment = jobj["segment"].ToString();
                    position.Symbol = jobj["symbol"].ToString();
                    position.ProCli = jobj["pro_cli"].ToString();
                    adminPositions.Add(position);
                }

            }
            else
            {
                // With a null response, message keeps its earlier value and the empty list is
                // returned.
                if (result != null) message = result.Message;

            }
            OnUnAuthorizedAccessEvent(this.message);
            return adminPositions;
        }

        /// <summary>
        /// Posts a client id and a live or historical selector to the descendant positions endpoint
        /// and maps the returned array to AdminPosition objects, with the same unguarded field
        /// reads as the historical call.
        /// </summary>
        public List<AdminPosition> FetchAllPositions(string user, string dayOrNet, string userType)
        {
            // message is cleared first, so a null response leaves an empty string for the event
            // rather than a stale value.
            message = "";
            string url = apiString + "/v1/fetch/descendant/positions";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

            List<AdminPosition> adminPositions = new List<AdminPosition>();
            AllPositions _positions;
            _positions = new AllPositions();
            string _type = null;
            // The check is a case-sensitive prefix test: "DAY" or "DAYWISE" select live, while
            // "NET", "day" or an empty string select historical; a null dayOrNet throws.
            if (dayOrNet.StartsWith("DAY")) _type = "live"; else _type = "historical";
            
            // The body is written before the portal null check below, so it is serialised even
            // when the method then returns null.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {                
                _positions.client_id = user;
                _positions.position_type = _type;
                string json = JsonConvert.SerializeObject(_positions);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                message = result.Message;
                var _result = result.ResponseBody;
                // The response is parsed as an array and then parsed again from its own text,
                // which gives an array with the same elements to iterate.
                var jObject = Newtonsoft.Json.Linq.JArray.Parse(_result.ToString());
                var jArray = Newtonsoft.Json.Linq.JArray.Parse(jObject.ToString());

                // Every field is cast without a null check, so one malformed row throws and no
                // partial list is returned.
                foreach(var _object in jArray)
                {
                    AdminPosition position = new AdminPosition();
                    position.TradingSymbol = _object["trading_symbol"].ToString();
                    position.SellQty = (int)_object["sell_quantity"];
                    position.SellAmount = (double)_object["sell_amount"];
                    position.Product = _object["product"].ToString();
                    position.InstrumentToken = (int)_object["instrument_token"];
                    position.Exchange = _object["exchange"].ToString();
                    position.ClientId = _object["client_id"].ToString();
                    position.BuyQty = (int)_object["buy_quantity"];
                    position.BuyAmount = (double)_object["buy_amount"];
                    position.CfSellQty = (int)_object["cf_sell_quantity"];
                    position.CfSellAmount = (double)_object["cf_sell_amount"];
                    position.CfBuyQty = (int)_object["cf_buy_quantity"];
                    position.CfBuyAmount = (double)_object["cf_buy_amount"];
                    position.AverageBuyPrice = (double)_object["average_buy_price"];
                    position.AveragePrice = (double)_object["average_price"];
                    position.AverageSellPrice = (double)_object["average_sell_price"];
                    position.Multiplier = (double)_object["multiplier"];
                    position.NetAmount = (double)_object["net_amount"];
                    position.NetQuantity = (int)_object["net_quantity"];
                    position.ProductType = (int)_object["prod_type"];
                    position.ClosePrice = (double)_object["close_price"];
                    position.RealisedMTM = (double)_object["realized_mtm"];
                    position.Segment = _object["segment"].ToString();
                    position.Symbol = _object["symbol"].ToString();
                    position.ProCli = _object["pro_cli"].ToString();
                    adminPositions.Add(position);
                }
            }
            else
            {
                // Because message was cleared at the start, a null response gives an empty message
                // here.
                if (result != null) message = result.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return adminPositions;
        }

        /// <summary>
        /// Sends the given PledgeUnpledge object as the POST body and reports whether the portal
        /// call succeeded.
        /// </summary>
        public bool PledgeUnpledge(PledgeUnpledge pledgeUnpledge)
        {
            string url = apiString + "/v1/pledge";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            // Clearing message first means a null response leaves an empty string for the caller
            // to read.
            message = "";
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {

                // The object is serialised directly, so its own property names become the JSON
                // keys.
                string json = JsonConvert.SerializeObject(pledgeUnpledge);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // A missing portal instance is reported as false, the same as a failed call, but only
            // after the body has been written.
            if (_httpPortalInstance == null) return false;
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                message = result.Message;
                var output = result.ResponseBody;

            }
            else
            {
                if (result != null) message = result.Message;
                // Returning here skips the event call, so failures are not reported through
                // OnUnAuthorizedAccessEvent; only success reaches it.
                return false;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return true;
        }

        /// <summary>
        /// Fetches holdings for a client and groups them by the client_id on each row. Returns null
        /// with no portal instance and an empty dictionary on failure.
        /// </summary>
        public Dictionary<string, List<StockHolding>> GetStockHoldings(string ClientId)
        {
            string url = apiString + "/v1/holdings?client_id=" + ClientId;
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            Dictionary<string, List<StockHolding>> stockHoldings = new Dictionary<string, List<StockHolding>>();
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);

            if (result != null && result.Successful)
            {
                message = result.Message;
                var _result = result.ResponseBody;
                // The body must be a JSON object with a holdings array; a missing key throws
                // KeyNotFoundException and an empty body fails to deserialise.
                var jObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(_result.ToString());
                var jsonArray = Newtonsoft.Json.Linq.JArray.Parse(jObject["holdings"].ToString());

                foreach (var jobj in jsonArray)
                {
                    StockHolding holdings = new StockHolding();
                    // The t0/t1/t2 price fields are stored in the *_Value properties, so a value
                    // named t2_price lands in T2_Value.
                    holdings.T2_Quantity = (int)jobj["t2_quantity"];
                    holdings.T2_Value = (double)jobj["t2_price"];
                    holdings.T1_Quantity = (int)jobj["t1_quantity"];
                    holdings.T1_Value = (double)jobj["t1_price"];
                    holdings.UsedQty = (int)jobj["used_quantity"];
                    holdings.IsinCode = jobj["isin"].ToString();
                    holdings.Exchange = jobj["exchange"].ToString();
                    holdings.ClientId = jobj["client_id"].ToString();
                    holdings.BranchCode = jobj["branch_code"].ToString();
                    holdings.Quantity = (int)jobj["quantity"];
                    holdings.Symbol = jobj["symbol"].ToString();
                    holdings.T0_Value = (double)jobj["t0_price"];
                    holdings.T0_Quantity = (int)jobj["t0_quantity"];
                    holdings.Token = (int)jobj["token"];
                    // Convert.ToDecimal and Convert.ToInt32 receive the token as an object, so an
                    // absent key gives null and converts to 0, whereas the explicit casts above
                    // throw on an absent key.
                    holdings.Price = Convert.ToDecimal(jobj["buy_avg"]);
                    // Quantity is set a second time from the same key; the earlier cast has
                    // already thrown if the key was missing, so this line only re-reads it.
                    holdings.Quantity = Convert.ToInt32(jobj["quantity"]);
                    holdings.PledgeQty = Convert.ToInt32(jobj["pledge_quantity"]);
                    holdings.DailyPledgeQty = Convert.ToInt32(jobj["today_pledge_quantity"]);
                    holdings.PendingQty = Convert.ToInt32(jobj["pending_quantity"]);
                    holdings.FreeQty = Convert.ToInt32(jobj["free_quantity"]);
                    holdings.LastTransactionType = jobj["transaction_type"].ToString();
                    // Rows are grouped in response order under their own client_id: rows for A, B,
                    // A give A with the first and third rows and B with the second.
                    if (!stockHoldings.ContainsKey(holdings.ClientId))
                    {
                        stockHoldings.Add(holdings.ClientId, new List<StockHolding>());
                        stockHoldings[holdings.ClientId].Add(holdings);
                    }   
                    else
                        stockHoldings[holdings.ClientId].Add(holdings);
                }

            }
            else
            {
                if (result != null) message = result.Message;

            }
            // The event is called on success and failure alike; with a null response message holds
            // the previous call's value.
            OnUnAuthorizedAccessEvent(this.message);
            return stockHoldings;
        }


        /// <summary>
        /// Sends a DELETE to the holdings endpoint with no body and no client filter, and returns
        /// true only when the portal reports success.
        /// </summary>
        public bool ClearHoldings()
        {
            string url = apiString + "/v1/holdings";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "DELETE";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            bool deleted = false;
            if (_httpPortalInstance == null) return false;
            // Nothing is written to the request stream, so the DELETE goes out with no content
            // even though ContentType is set.
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                deleted = true;
                message = result.Message;
                var output = result.ResponseBody;

            }
            else
            {
                // With a null response message is left as it was, so the caller sees false
                // alongside an older message.
                deleted = false;
                if (result != null) message = result.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return deleted;
        }



        /// <summary>
        /// Uploads holdings with a PUT and returns the server's message. Only the settlement
        /// quantities and prices, ISIN, exchange, client id and branch code of each StockHolding
        /// are sent; symbol, token, quantity and pledge fields are not.
        /// </summary>
        public string InsertHoldings(List<StockHolding> stockHold)
        {
            string url = apiString + "/v1/holdings";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            StStockHoldings _stokholding;
            _stokholding = new StStockHoldings();
            _stokholding.holdings = new List<Holdings>();
            Holdings holdings;
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {

                // Rows keep the input order; an empty list sends an empty holdings array, and a
                // null list throws before anything is sent.
                foreach (StockHolding stock in stockHold)
                {
                    holdings = new Holdings();
                    holdings.t2_quantity = stock.T2_Quantity;
                    holdings.t2_price = stock.T2_Value;
                    holdings.t1_quantity = stock.T1_Quantity;
                    holdings.t1_price = stock.T1_Value;
                    holdings.isin = stock.IsinCode;
                    holdings.exchange = stock.Exchange;
                    holdings.client_id = stock.ClientId;
                    holdings.branch_code = stock.BranchCode;
                    _stokholding.holdings.Add(holdings);
                }
                string json = JsonConvert.SerializeObject(_stokholding);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // The body has already been written by this point, so a missing portal instance
            // returns null after the write.
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                message = result.Message;
                var output = result.ResponseBody;

            }
            else
            {
                // A null response leaves message unchanged, so the returned string may be an
                // earlier call's message.
                if (result != null) message = result.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return message;
        }

        /// <summary>
        /// Uploads positions with a PUT and returns the server's message. Only symbol, token,
        /// exchange, product, client id and the buy and sell quantities and amounts of each
        /// AdminPosition are sent; prices, carry-forward and MTM fields are not.
        /// </summary>
        public string InsertPositions(List<AdminPosition> adminPos)
        {
            string url = apiString + "/v1/positions";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            StAdminPosition _Admposition;
            _Admposition = new StAdminPosition();
            _Admposition.positions = new List<Positions>();
            Positions p;
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                
                // One Positions element is built per input position in list order; an empty list
                // sends an empty positions array, and a null list throws.
                foreach (AdminPosition position in adminPos)
                {
                    p = new Positions();
                    p.trading_symbol = position.TradingSymbol;
                    p.sell_quantity = position.SellQty;
                    p.sell_amount = position.SellAmount;
                    p.product = position.Product;
                    p.instrument_token = position.InstrumentToken;
                    p.exchange = position.Exchange;
                    p.client_id = position.ClientId;
                    p.buy_quantity = position.BuyQty;
                    p.buy_amount = position.BuyAmount;
                    _Admposition.positions.Add(p);
                }
                string json = JsonConvert.SerializeObject(_Admposition);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // As in InsertHoldings, the null check follows the body write.
            if (_httpPortalInstance == null) return null;
            var result = _httpPortalInstance.PerformRequest(request);
            if (result != null && result.Successful)
            {
                message = result.Message;
                var output = result.ResponseBody;

            }
            else
            {
                // With a null response the method returns whatever message already held, and the
                // event receives the same value.
                if (result != null) message = result.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return message;
        }
    }
}
