/*
 * Wraps the order and trade endpoints of an HTTP API: fetching order books, order history and
 * trades, and cancelling or modifying orders, including a separate set of "pro" order calls. Each
 * public method follows the same path. It clears the shared message field, optionally checks a
 * per-login permission flag in UserPermissionsDictionary, builds an HttpWebRequest from apiString
 * and authToken, hands it to _httpPortalInstance.PerformRequest, and maps the JSON reply onto
 * OrderUpdate, OrderDetail or TradeUpdate objects. Calls that get as far as sending a request
 * finish by passing the resulting message to OnUnAuthorizedAccessEvent, so any handler sees the
 * outcome of the latest call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using Obbetro.PrimeApi;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Returns the "pending" or "completed" order book for one client, with bookType sent as
        /// the type query value. The result is an empty list when the permission check refuses or
        /// the call fails, null when no portal instance exists, and otherwise one OrderUpdate per
        /// element of the reply's "orders" array.
        /// </summary>
        public List<OrderUpdate> FetchOrderDetail(string clientId, string bookType)
        {
            // Cleared first so that a message from an earlier call cannot reach the caller or the
            // event when this call produces none, for example when PerformRequest returns null.
            message = "";

            // A fetch is refused only when the current login has an entry, that entry holds the
            // flag, and the flag is false. A missing login or a missing flag lets the fetch
            // through. For example, with {"orders_view_pending_orders": false}, bookType "pending"
            // is refused but "completed" is not. Any other bookType value skips both checks.
            if (bookType == "pending" && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_view_pending_orders") && !UserPermissionsDictionary[loginId]["orders_view_pending_orders"])
            {
                message = "Permisson for pending order fetch is disabled; contact administrator";
                // This early exit returns before OnUnAuthorizedAccessEvent, so the denial text is
                // only available through the message field.
                return new List<OrderUpdate>();
            }
            else if (bookType == "completed" && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_view_completed_orders") && !UserPermissionsDictionary[loginId]["orders_view_completed_orders"])
            {
                message = "Permisson for completed order fetch is disabled; contact administrator";
                return new List<OrderUpdate>();
            }

            // Both clientId and bookType go into the query string exactly as given, for example
            // type=pending&client_id=C1.
            string url = apiString + "/v1/orders?type=" + bookType + "&client_id=" + clientId;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            // Each request in this class carries the session token in this custom header. Without
            // it the server has no way to tie the call to the logged-in user.
            request.Headers["X-Authorization-Token"] = authToken;
            // A null Proxy makes HttpWebRequest connect directly and skip the system default proxy
            // lookup. Every request in this class does the same.
            request.Proxy = null;
            var orders = new List<OrderUpdate>();

            // Returning null here, rather than an empty list, lets callers tell "no transport
            // available" apart from "no orders". This happens before any network call and before
            // the event is raised.
            if (_httpPortalInstance == null) return null;

            // A null response and a response with Successful false both fall through to the else
            // branch, so only a successful reply is parsed.
            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                // The body is first read as a generic dictionary. The "orders" value is then
                // turned back into text and parsed as a JArray. A reply without an "orders" key
                // throws KeyNotFoundException instead of yielding an empty list.
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                JArray jArray = JArray.Parse(dict["orders"].ToString());
                foreach (var token in jArray)
                {
                    OrderUpdate order = new OrderUpdate
                    {
                        userOrderId = (((token as JObject)["user_order_id"]).ToString()),
                        RejectionCode = Convert.ToInt32((token as JObject)["rejection_code"]),
                        TriggerPrice = Convert.ToDouble((token as JObject)["trigger_price"]),
                        RemainingQuantity = Convert.ToInt32((token as JObject)["remaining_quantity"]),
                        OrderType = ((token as JObject)["order_type"]).ToString(),
                        OrderSide = ((token as JObject)["order_side"]).ToString(),
                        OrderStatus = ((token as JObject)["order_status"]).ToString(),
                        ExchangeTime = Convert.ToInt32((token as JObject)["exchange_time"]),
                        Device = ((token as JObject)["device"]).ToString(),
                        OrderEntryTime = Convert.ToInt32((token as JObject)["order_entry_time"]),
                        TradingSymbol = ((token as JObject)["trading_symbol"]).ToString(),
                        FilledQuantity = Convert.ToInt32((token as JObject)["filled_quantity"]),
                        Deposit = Convert.ToDouble((token as JObject)["deposit"]),
                        Price = Convert.ToDouble((token as JObject)["price"]),
                        InstrumentToken = Convert.ToInt32((token as JObject)["instrument_token"]),
                        LoginId = ((token as JObject)["login_id"]).ToString(),
                        ClientId = ((token as JObject)["client_id"]).ToString(),
                        ExchangeOrderId = ((token as JObject)["exchange_order_id"]).ToString(),
                        Quantity = Convert.ToInt32((token as JObject)["quantity"]),
                        Validity = ((token as JObject)["validity"]).ToString(),
                        TradePrice = Convert.ToDouble((token as JObject)["trade_price"]),
                        RejectionReason = ((token as JObject)["rejection_reason"]).ToString(),
                        Exchange = ((token as JObject)["exchange"]).ToString(),
                        DisclosedQuantity = Convert.ToInt32((token as JObject)["disclosed_quantity"]),
                        AverageTradePrice = Convert.ToDouble((token as JObject)["average_trade_price"]),
                        OmsOrderId = ((token as JObject)["oms_order_id"]).ToString(),
                        Product = ((token as JObject)["product"]).ToString(),
                        Procli = ((token as JObject)["pro_cli"]).ToString(),
                        nnfid=(((token as JObject)["nnf_id"]== null) ? null: ((token as JObject)["nnf_id"]).ToString())
                    };
                    // Orders are added in the order the server lists them. No sorting or
                    // de-duplication is done.
                    orders.Add(order);
                }
            }
            else
            {
                // On failure the server's message is kept for the caller. When PerformRequest
                // returned null, message stays empty.
                if (response != null)
                    message = response.Message;
            }

            // Raised on both success and failure paths, with whatever message this call left
            // behind, possibly empty.
            OnUnAuthorizedAccessEvent(message);
            return orders;
        }
        /// <summary>
        /// Sends a DELETE for one order and returns the "oms_order_id" echoed in a successful
        /// reply. The result is null when the server call fails or no portal instance exists.
        /// </summary>
        public string CancelOrderRequest(string clientId, string omsOrderNum, string execType) {

            message = "";
            // This uses the same refuse-only-when-explicitly-false rule as the order book fetch,
            // applied to the "orders_cancel_order" flag. The return value on refusal is the
            // message text.
            if (UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_cancel_order") && !UserPermissionsDictionary[loginId]["orders_cancel_order"])
            {
                message = "Permisson for cancelling an order is disabled; contact administrator";
                return message;
            }
            // The order number goes in the path, while client and execution type go in the query,
            // for example /v1/orders/123?client_id=C1&execution_type=X.
            string url = apiString + "/v1/orders/" + omsOrderNum + "?client_id=" + clientId + "&execution_type=" + execType;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "DELETE";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            // Stays null unless a successful reply supplies an order id, so null is what the
            // caller sees after any failed request.
            string Oms_OrderNumber = null;

            if (_httpPortalInstance == null) return null;

            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                // The reply must contain "oms_order_id", otherwise the dictionary lookup throws.
                // Its value is stored as text whatever its JSON type.
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                //UUID is string
                Oms_OrderNumber = dict["oms_order_id"].ToString();
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // Also runs when the order id is null, so the event sees failure messages from the
            // cancel call.
            OnUnAuthorizedAccessEvent(message);
            return Oms_OrderNumber;
           
        }

        /// <summary>
        /// Cancels a pro order by its number alone, sending no client id or execution type. The
        /// reply is handled exactly as in CancelOrderRequest.
        /// </summary>
        public string CancelProOrderRequest(string omsOrderNum)
        {
            message = "";

            // This checks the general "orders_allow_pro_order" flag, not "orders_cancel_order". A
            // login that is allowed pro orders can therefore cancel them even when ordinary
            // cancels are switched off.
            if (UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_allow_pro_order") && !UserPermissionsDictionary[loginId]["orders_allow_pro_order"])
            {
                message = "Permisson for cancelling an order is disabled; contact administrator";
                return message;
            }
            // The pro variant puts only the order number in the path and has no query string.
            string url = apiString + "/v1/orders/pro/" + omsOrderNum;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "DELETE";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            string Oms_OrderNumber = null;

            // As in the other calls, a missing portal gives null without raising the event.
            if (_httpPortalInstance == null) return null;

            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                // The reply is read the same way as for an ordinary cancel, and "oms_order_id"
                // must be present.
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                //UUID is string
                Oms_OrderNumber = dict["oms_order_id"].ToString();
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // Raised with the reply or failure text, never with the permission message, which
            // returned earlier.
            OnUnAuthorizedAccessEvent(message);
            return Oms_OrderNumber;

        }

        /// <summary>
        /// Sends the editable fields of an existing order as a JSON PUT body. It returns the order
        /// id from a successful reply, or null on refusal, on failure, or when no portal exists.
        /// </summary>
        public string ModifyOrderRequest(OrderDetailLatest order)
        {
            message = "";

            // Same permission pattern, on "orders_modify_order". Unlike the cancel calls, refusal
            // returns null and leaves the text in message.
            if (UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_modify_order") && !UserPermissionsDictionary[loginId]["orders_modify_order"])
            {
                message = "Permisson to modify an order is disabled; contact administrator";
                return null;
            }

            string url = apiString + "/v1/orders";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

            // The method, content type and auth header must all be set before GetRequestStream is
            // called, because HttpWebRequest rejects header changes once the request stream
            // exists. The body is written here, before PerformRequest sends the request.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                // Every editable field of the order is copied, including client id, product,
                // pro_cli and execution type. The server identifies the order by oms_order_id in
                // the body, not in the URL.
                StModifyOrderParams modifyOrderParams = new StModifyOrderParams()
                {
                    client_id = order.ClientId,
                    oms_order_id = order.OmsOrderId,
                    disclosed_quantity = order.DisclosedQuantity,
                    exchange = order.Exchange,
                    instrument_token = order.InstrumentToken,
                    order_type = order.OrderType,
                    price = order.Price,
                    product = order.Product,
                    quantity = order.Quantity,
                    trigger_price = order.TriggerPrice,
                    validity = order.Validity,
                    pro_cli = order.Procli,
                    execution_type=order.ExecutionType
                };
                // Newtonsoft serializes the object's members under their own snake_case names,
                // which become the JSON keys the server reads.
                string json = JsonConvert.SerializeObject(modifyOrderParams);
                streamWriter.Write(json);
                streamWriter.Flush();
                // Closing the writer also closes the request stream, which completes the body
                // before the request is performed.
                streamWriter.Close();

            }

            string Oms_OrderNumber = null;

            // This check runs after the body has already been written to the request.
            if (_httpPortalInstance == null) return null;

            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                // The same single-key reply contract as the cancel calls: "oms_order_id" must be
                // present.
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                //UUID is string
                Oms_OrderNumber = dict["oms_order_id"].ToString();
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // The event is raised on both outcomes, with the server's message or an empty string.
            OnUnAuthorizedAccessEvent(message);
            return Oms_OrderNumber;

        }

        /// <summary>
        /// This is the pro-order counterpart of ModifyOrderRequest. It PUTs to a separate path, and
        /// its body omits the client-specific fields.
        /// </summary>
        public string ModifyProOrderRequest(OrderDetailLatest order)
        {
            message = "";

            // Guarded by "orders_allow_pro_order", the same flag as the pro cancel. Refusal
            // returns the message text rather than null.
            if (UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_allow_pro_order") && !UserPermissionsDictionary[loginId]["orders_allow_pro_order"])
            {
                message = "Permisson to modify a pro order is disabled; contact administrator";
                return message;
            }

            string url = apiString + "/v1/orders/pro";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {

                // Only these nine fields are assigned. client_id, product, pro_cli and
                // execution_type are left at whatever StModifyOrderParams holds by default, and
                // they are serialized as such.
                StModifyOrderParams modifyOrderParams = new StModifyOrderParams()
                {
                    exchange = order.Exchange,
                    instrument_token = order.InstrumentToken,
                    quantity = order.Quantity,
                    disclosed_quantity = order.DisclosedQuantity,
                    price = order.Price,
                    trigger_price = order.TriggerPrice,
                    validity = order.Validity,
                    order_type = order.OrderType,
                    oms_order_id = order.OmsOrderId
                };

                // The serialization is the same as for the ordinary modify, so the key names match
                // between the two endpoints.
                string json = JsonConvert.SerializeObject(modifyOrderParams);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();

            }

            string Oms_OrderNumber = null;

            if (_httpPortalInstance == null) return null;

            // The request is sent only after the body stream above has been closed.
            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                // The reply shape is the same as for the other order mutations, and "oms_order_id"
                // must be present.
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                //UUID is string
                Oms_OrderNumber = dict["oms_order_id"].ToString();
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // Raised on both outcomes, as in the other mutations.
            OnUnAuthorizedAccessEvent(message);
            return Oms_OrderNumber;

        }



        /// <summary>
        /// Fetches the state history of one order as OrderDetail rows. No permission check is made.
        /// The result is an empty list on failure and null without a portal.
        /// </summary>
        public List<OrderDetail> FetchOrderHistoryRequest(string OmsOrderId, string ClientId)
        {
            message = "";

            // The path segment here is the singular "order", with the order id before "/history".
            string url = apiString + "/v1/order/" + OmsOrderId + "/history?client_id=" + ClientId;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            var orders = new List<OrderDetail>();

            if (_httpPortalInstance == null) return null;

            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                // This endpoint replies with a bare JSON array, not an object wrapping "orders",
                // so the body is parsed directly as a JArray.
                JArray jArray = JArray.Parse(responseBody.ToString());
                foreach (var token in jArray)
                {
                    // The key names differ from the order book: "symbol", "avg_price" (stored in
                    // TradePrice), "status", "order_id", "token" and "fill_quantity". Explicit
                    // JToken casts and ToString are used, so every listed key must be present with
                    // a value of a suitable type.
                    OrderDetail order = new OrderDetail
                    {
                        Validity = ((token as JObject)["validity"]).ToString(),
                        TriggerPrice = (double)(token as JObject)["trigger_price"],
                        TradingSymbol = ((token as JObject)["symbol"]).ToString(),
                        TradePrice = (double)(token as JObject)["avg_price"],
                        RemQuantity = (int)(token as JObject)["remaining_quantity"],
                        RejectionReason = ((token as JObject)["reject_reason"]).ToString(),
                        Quantity = (int)(token as JObject)["quantity"],
                        Product = ((token as JObject)["product"]).ToString(),
                        Price = (double)(token as JObject)["price"],
                        OrderType = ((token as JObject)["order_type"]).ToString(),
                        OrderStatus = ((token as JObject)["status"]).ToString(),
                        OrderSide = ((token as JObject)["order_side"]).ToString(),
                        OmsOrderId = (string)(token as JObject)["order_id"],
                        LoginId = ((token as JObject)["login_id"]).ToString(),
                        InstrumentToken = (int)(token as JObject)["token"],
                        FilledQty = (int)(token as JObject)["fill_quantity"],

                        ExchangeOrderId = ((token as JObject)["exchange_order_id"]).ToString(),
                        Exchange = ((token as JObject)["exchange"]).ToString(),
                        DisclosedQuantity = (int)(token as JObject)["disclosed_quantity"],
                        ClientId = ((token as JObject)["client_id"]).ToString()
                    };
                    // A zero timestamp is treated as "not set". For example, modified_at 0 leaves
                    // ExchangeTime at its default, while 45 copies 45. Both values are read as
                    // 64-bit longs, unlike the int timestamps in OrderUpdate.
                    if ((long)(token as JObject)["modified_at"] != 0)
                    {
                        order.ExchangeTime = (long)(token as JObject)["modified_at"];
                    }
                    if ((long)(token as JObject)["created_at"] != 0)
                    {
                        order.OrderEntryTime = (long)(token as JObject)["created_at"];
                    }

                    // History rows are kept in server order.
                    orders.Add(order);
                }
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // The event receives this call's message, or an empty string.
            OnUnAuthorizedAccessEvent(message);
            return orders;
        }

        /// <summary>
        /// Fetches orders for a client and the accounts below it through a POST body instead of a
        /// query string. It uses the same permission rules and returns the same OrderUpdate shape
        /// as FetchOrderDetail.
        /// </summary>
        public List<OrderUpdate> FetchAllOrders(string clientId, string bookType)
        {
            message = "";
            
            if (bookType == "pending" && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_view_pending_orders") && !UserPermissionsDictionary[loginId]["orders_view_pending_orders"])
            {
                message = "Permisson for pending order fetch is disabled; contact administrator";
                return new List<OrderUpdate>();
            }
            else if (bookType == "completed" && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_view_completed_orders") && !UserPermissionsDictionary[loginId]["orders_view_completed_orders"])
            {
                message = "Permisson for completed order fetch is disabled; contact administrator";
                return new List<OrderUpdate>();
            }

            // The URL has no parameters. Client id and book type both travel in the JSON body
            // built below.
            string url = apiString + "/v1/fetch/descendant/orders";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            var orders = new List<OrderUpdate>();

            // AllOrders carries only client_id and order_type, filled in while the request stream
            // is open.
            AllOrders ao = new AllOrders();

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                // The bookType checked by the permission guard above is the value sent as
                // order_type.
                ao.client_id = clientId;
                ao.order_type = bookType;
                string json = JsonConvert.SerializeObject(ao);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();

            }
            
            // As in the GET calls, null here means no transport. Note that the body has already
            // been written at this point.
            if (_httpPortalInstance == null) return null;
            
            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                // The reply wraps the array under "orders" exactly as the GET endpoint does, and
                // the key must be present.
                JArray jArray = JArray.Parse(dict["orders"].ToString());
                foreach (var token in jArray)
                {
                    // The mapping is the same as in FetchOrderDetail, with two differences: the
                    // average price comes from "average_price" instead of "average_trade_price",
                    // and "execution_type" is also required and copied.
                    OrderUpdate order = new OrderUpdate
                    {
                        userOrderId = (((token as JObject)["user_order_id"]).ToString()),
                        RejectionCode = Convert.ToInt32((token as JObject)["rejection_code"]),
                        TriggerPrice = Convert.ToDouble((token as JObject)["trigger_price"]),
                        RemainingQuantity = Convert.ToInt32((token as JObject)["remaining_quantity"]),
                        OrderType = ((token as JObject)["order_type"]).ToString(),
                        OrderSide = ((token as JObject)["order_side"]).ToString(),
                        OrderStatus = ((token as JObject)["order_status"]).ToString(),
                        ExchangeTime = Convert.ToInt32((token as JObject)["exchange_time"]),
                        Device = ((token as JObject)["device"]).ToString(),
                        OrderEntryTime = Convert.ToInt32((token as JObject)["order_entry_time"]),
                        TradingSymbol = ((token as JObject)["trading_symbol"]).ToString(),
                        FilledQuantity = Convert.ToInt32((token as JObject)["filled_quantity"]),
                        Deposit = Convert.ToDouble((token as JObject)["deposit"]),
                        Price = Convert.ToDouble((token as JObject)["price"]),
                        InstrumentToken = Convert.ToInt32((token as JObject)["instrument_token"]),
                        LoginId = ((token as JObject)["login_id"]).ToString(),
                        ClientId = ((token as JObject)["client_id"]).ToString(),
                        ExchangeOrderId = ((token as JObject)["exchange_order_id"]).ToString(),
                        Quantity = Convert.ToInt32((token as JObject)["quantity"]),
                        Validity = ((token as JObject)["validity"]).ToString(),
                        TradePrice = Convert.ToDouble((token as JObject)["trade_price"]),
                        RejectionReason = ((token as JObject)["rejection_reason"]).ToString(),
                        Exchange = ((token as JObject)["exchange"]).ToString(),
                        DisclosedQuantity = Convert.ToInt32((token as JObject)["disclosed_quantity"]),
                        AverageTradePrice = Convert.ToDouble((token as JObject)["average_price"]),
                        OmsOrderId = ((token as JObject)["oms_order_id"]).ToString(),
                        Product = ((token as JObject)["product"]).ToString(),
                        ExecutionType = ((token as JObject)["execution_type"]).ToString(),
                        Procli = ((token as JObject)["pro_cli"]).ToString(),
                        nnfid = (((token as JObject)["nnf_id"] == null) ? null : ((token as JObject)["nnf_id"]).ToString())
                    };
                    // Entries are appended unfiltered, so descendant accounts' orders appear
                    // alongside the client's own.
                    orders.Add(order);
                }
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }

            // Raised with the success or failure message, never with a permission message.
            OnUnAuthorizedAccessEvent(message);
            return orders;
        }

        /// <summary>
        /// Fetches the trade book for one client with a GET. No permission check is made. The
        /// result is an empty list on failure and null without a portal.
        /// </summary>
        public List<TradeUpdate> FetchTradeDetailRequest(string clientId)
        {
            message = "";

            string url = apiString + "/v1/trades?client_id=" + clientId;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            var trades = new List<TradeUpdate>();

            if (_httpPortalInstance == null) return null;

            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                // The reply wraps trades under "trades", and the key must exist or the lookup
                // throws.
                JArray jArray = JArray.Parse(dict["trades"].ToString());
                foreach (var token in jArray)
                {
                    // These keys are required: string fields call ToString, and the quantity and
                    // price fields use explicit casts. Several volume and time fields are stored
                    // as text rather than numbers.
                    TradeUpdate trade = new TradeUpdate
                    {
                        BookType = ((token as JObject)["book_type"]).ToString(),
                        BrokerId = ((token as JObject)["broker_id"]).ToString(),
                        ClientId = ((token as JObject)["client_id"]).ToString(),
                        DisclosedVaol = ((token as JObject)["disclosed_vol"]).ToString(),
                        DisclosedVolRemaining = ((token as JObject)["disclosed_vol_remaining"]).ToString(),
                        Exchange = ((token as JObject)["exchange"]).ToString(),
                        ExchangeTime = ((token as JObject)["exchange_time"]).ToString(),
                        FilledQty = (int)(token as JObject)["filled_quantity"],
                        GoodTillDate = ((token as JObject)["good_till_date"]).ToString(),
                        OmsOrderId = ((token as JObject)["oms_order_id"]).ToString(),
                        OrderEntryTime = ((token as JObject)["order_entry_time"]).ToString(),
                        OrderPrice = (double)(token as JObject)["order_price"],
                        OrderSide = ((token as JObject)["order_side"]).ToString(),
                        OriginalVol = ((token as JObject)["original_vol"]).ToString(),
                        PAN = ((token as JObject)["pan"]).ToString(),
                        ProCli = ((token as JObject)["pro_cli"]).ToString(),
                        Product = ((token as JObject)["product"]).ToString(),
                        RemQty = (int)(token as JObject)["remaining_quantity"],
                        TradeNumber = ((token as JObject)["trade_number"]).ToString(),
                        TradePrice = (double)(token as JObject)["trade_price"],
                        TradeQuantity = (int)(token as JObject)["trade_quantity"],
                        VolFilledToday = ((token as JObject)["vol_filled_today"]).ToString()
                    };
                    // These optional fields are copied only when their text is non-empty. A JSON
                    // null value prints as an empty string and leaves the property at its default,
                    // for example "trade_time": null leaves TradeTime unset. A key missing
                    // altogether still throws, because ToString is called on a null token.
                    if (!string.IsNullOrEmpty(((token as JObject)["exchange_order_id"]).ToString()))
                        trade.ExchangeOrderId = ((token as JObject)["exchange_order_id"]).ToString();
                    if (!string.IsNullOrEmpty(((token as JObject)["instrument_token"]).ToString()))
                        trade.InstrumentToken = (int)(token as JObject)["instrument_token"];
                    if (!string.IsNullOrEmpty(((token as JObject)["login_id"]).ToString()))
                        trade.LoginId = ((token as JObject)["login_id"]).ToString();
                    if (!string.IsNullOrEmpty(((token as JObject)["order_type"]).ToString()))
                        trade.OrderType = ((token as JObject)["order_type"]).ToString();
                    // trade_time is converted with an int cast, so a non-empty value that is not
                    // numeric throws.
                    if (!string.IsNullOrEmpty(((token as JObject)["trade_time"]).ToString()))
                        trade.TradeTime = (int)(token as JObject)["trade_time"];
                    if (!string.IsNullOrEmpty(((token as JObject)["trading_symbol"]).ToString()))
                        trade.TradingSymbol = ((token as JObject)["trading_symbol"]).ToString();
                    // trigger_price is stored through an int cast, even though order prices
                    // elsewhere are doubles.
                    if (!string.IsNullOrEmpty(((token as JObject)["trigger_price"]).ToString()))
                        trade.TriggerPrice = (int)(token as JObject)["trigger_price"];


                    // Trades keep the server's order.
                    trades.Add(trade);
                }
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // The event is raised with the reply or failure text.
            OnUnAuthorizedAccessEvent(message);
            return trades;
        }
        /// <summary>
        /// POSTs to the same "/v1/trades" path that the GET call uses, with the id in a JSON body,
        /// to fetch trades for an account and its descendants. Parsing is identical to
        /// FetchTradeDetailRequest.
        /// </summary>
        public List<TradeUpdate> FetchAllTradesDescendantsRequest(string loginId)
        {
            message = "";

            string url = apiString + "/v1/trades";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            var trades = new List<TradeUpdate>();
            var result = new FetchTradeAll();
            // This null is overwritten before serialization, so the body always carries the value
            // passed in.
            result.client_id = null;


            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                // The loginId parameter, not the instance member of the same name used by the
                // permission checks, is sent under the key client_id.
                result.client_id = loginId;

                string json = JsonConvert.SerializeObject(result);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();

            }

            // As with the other POSTs, this check follows the body write.
            if (_httpPortalInstance == null) return null;

            var response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
                Dictionary<string, Object> dict = JsonConvert.DeserializeObject<Dictionary<string, Object>>(responseBody.ToString());
                // The "trades" key is required here as well.
                JArray jArray = JArray.Parse(dict["trades"].ToString());
                foreach (var token in jArray)
                {
                    // The required keys and their conversions are the same as in
                    // FetchTradeDetailRequest.
                    TradeUpdate trade = new TradeUpdate
                    {
                        BookType = ((token as JObject)["book_type"]).ToString(),
                        BrokerId = ((token as JObject)["broker_id"]).ToString(),
                        ClientId = ((token as JObject)["client_id"]).ToString(),
                        DisclosedVaol = ((token as JObject)["disclosed_vol"]).ToString(),
                        DisclosedVolRemaining = ((token as JObject)["disclosed_vol_remaining"]).ToString(),
                        Exchange = ((token as JObject)["exchange"]).ToString(),
                        ExchangeTime = ((token as JObject)["exchange_time"]).ToString(),
                        FilledQty = (int)(token as JObject)["filled_quantity"],
                        GoodTillDate = ((token as JObject)["good_till_date"]).ToString(),
                        OmsOrderId = ((token as JObject)["oms_order_id"]).ToString(),
                        OrderEntryTime = ((token as JObject)["order_entry_time"]).ToString(),
                        OrderPrice = (double)(token as JObject)["order_price"],
                        OrderSide = ((token as JObject)["order_side"]).ToString(),
                        OriginalVol = ((token as JObject)["original_vol"]).ToString(),
                        PAN = ((token as JObject)["pan"]).ToString(),
                        ProCli = ((token as JObject)["pro_cli"]).ToString(),
                        Product = ((token as JObject)["product"]).ToString(),
                        RemQty = (int)(token as JObject)["remaining_quantity"],
                        TradeNumber = ((token as JObject)["trade_number"]).ToString(),
                        TradePrice = (double)(token as JObject)["trade_price"],
                        TradeQuantity = (int)(token as JObject)["trade_quantity"],
                        VolFilledToday = ((token as JObject)["vol_filled_today"]).ToString()
                    };
                    // The same rule as in FetchTradeDetailRequest applies: a key with a null or
                    // empty value is skipped, while a key that is absent throws.
                    if (!string.IsNullOrEmpty(((token as JObject)["exchange_order_id"]).ToString()))
                        trade.ExchangeOrderId = ((token as JObject)["exchange_order_id"]).ToString();
                    if (!string.IsNullOrEmpty(((token as JObject)["instrument_token"]).ToString()))
                        trade.InstrumentToken = (int)(token as JObject)["instrument_token"];
                    if (!string.IsNullOrEmpty(((token as JObject)["login_id"]).ToString()))
                        trade.LoginId = ((token as JObject)["login_id"]).ToString();
                    if (!string.IsNullOrEmpty(((token as JObject)["order_type"]).ToString()))
                        trade.OrderType = ((token as JObject)["order_type"]).ToString();
                    if (!string.IsNullOrEmpty(((token as JObject)["trade_time"]).ToString()))
                        trade.TradeTime = (int)(token as JObject)["trade_time"];
                    if (!string.IsNullOrEmpty(((token as JObject)["trading_symbol"]).ToString()))
                        trade.TradingSymbol = ((token as JObject)["trading_symbol"]).ToString();
                    if (!string.IsNullOrEmpty(((token as JObject)["trigger_price"]).ToString()))
                        trade.TriggerPrice = (int)(token as JObject)["trigger_price"];
                    

                    // All trades are appended in reply order.
                    trades.Add(trade);
                }
            }
            else
            {
                if (response != null)
                    message = response.Message;
            }
            // Raised last on both outcomes, with the message from this call.
            OnUnAuthorizedAccessEvent(message);
            return trades;
        }

    }

    
}
