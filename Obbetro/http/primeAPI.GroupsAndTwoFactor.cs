/*
 * Adds REST calls to primeAPI for listing user groups, placing an order for a group, choosing and
 * fetching two-factor questions, and reading a client's risk template. Each call builds an
 * HttpWebRequest against apiString, sends the session authToken in a header, and hands the request
 * to the shared _httpPortalInstance. It then turns ResponseBody, which holds the reply's "data"
 * value, into dictionaries or objects. The server's text lands in the shared message field, which
 * every call passes to OnUnAuthorizedAccessEvent before returning. If the portal instance is
 * missing, each call returns before the event fires.
 */
using Newtonsoft.Json;
using Obbetro.PrimeApi;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        public Dictionary<string, string> GetAllGroups()
        {
            message = "";

            // Group ids map to names, keyed by the id's string form.
            var getRMSBalUrl = this.apiString + "/v1/management/user/allGroups";

            var webRequest = (HttpWebRequest)WebRequest.Create(getRMSBalUrl);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = this.authToken;

            webRequest.Proxy = null;
            Dictionary <string, string> groupList = new Dictionary<string, string>();
            // A null return here means no portal was available. An empty dictionary means the
            // request ran but produced no groups.
            if (_httpPortalInstance == null)
                return null;
            var result = _httpPortalInstance.PerformRequest(webRequest);
            if (result != null)
            {
                var json_ = result.ResponseBody;
                JArray json = new JArray();
                if (json_ != null)
                {
                    // When "data" is not a JSON array, for instance an object or the empty
                    // dictionary used for a missing key, parsing throws JsonReaderException. The
                    // loop then sees an empty array.
                    try
                    {
                        json = JArray.Parse(json_.ToString());
                    }
                    catch (JsonReaderException)
                    {
                    }
                }
                foreach (JToken item in json)
                {
                    GetGrpClientList gLis = new GetGrpClientList();
                    gLis.groupIds = new List<string>();
                    gLis.groupName = new List<string>();
                    gLis.groupIds.Add(item["id"].ToString());
                    gLis.groupName.Add(item["name"].ToString());
                    // The first name for a repeated id wins: data
                    // [{"id":1,"name":"A"},{"id":1,"name":"B"}] gives {"1":"A"}.
                    if (!groupList.ContainsKey(item["id"].ToString()))
                    {
                        groupList.Add(item["id"].ToString(), item["name"].ToString());
                    }
                }
                if (result != null)
                    message = result.Message;
            }
            // If the request returned null, message stays "" from the reset above.
            OnUnAuthorizedAccessEvent(message);
            return groupList;
        }

        public string PlaceGroupOrderRequest(PlaceGroupOrderParams grpOrderParams)
        {
            message = "";

            // An order is refused only when this user has an explicit false for
            // "orders_place_order". Users or keys missing from the dictionary may place orders. A
            // refusal returns before any request or event.
            if (UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_place_order"))
            {
                if (!UserPermissionsDictionary[loginId]["orders_place_order"])
                {
                    message = "Permissons for order placement disabled; Contact Administrator";
                    return null;
                }
            }
            var url = this.apiString + "/v1/group/orders";

            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "POST";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = this.authToken;

            webRequest.Proxy = null;
            // The body is written before the portal is checked, so the request stream is opened
            // even when the method then returns null.
            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                var grpOrderObj = new StGrpPlaceOrderParams()
                {
                    exchange = grpOrderParams.Exchange,

                    group_id = grpOrderParams.GrpId,

                    instrument_token = grpOrderParams.InstrumentToken,

                    quantity = grpOrderParams.Quantity,

                    disclosed_quantity = grpOrderParams.DisclosedQuantity,

                    price = grpOrderParams.Price,

                    trigger_price = grpOrderParams.TriggerPrice,

                    market_protection_percentage = grpOrderParams.MarketProtectionPercentage,

                    product = grpOrderParams.Product,

                    order_side = grpOrderParams.OrderSide,

                    validity = grpOrderParams.Validity,

                    order_type = grpOrderParams.OrderType,

                    user_order_id = grpOrderParams.UserOrderId

                };

                var orderJson = JsonConvert.SerializeObject(grpOrderObj);

                streamWriter.Write(orderJson);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Stays null unless the server accepts the group order; the outcome is left in
            // message.
            var medium = (string)null;
            // Cleared on every attempt because this method only places group orders.
            orderLastPlacedForClientOrPro = (string)null;
            if (_httpPortalInstance == null)
                return null;
            var result = _httpPortalInstance.PerformRequest(webRequest);
            if (result != null &&  result.Successful ==true)
            {
                // Product and order type are recorded on both branches, so they reflect the last
                // attempt whether or not it succeeded.
                orderLastPlacedForProduct = grpOrderParams.Product;
                orderLastPlacedForOrderType = grpOrderParams.OrderType;
                
                message = result.Message;
                // On success the caller gets the server message, or "" if none. A null return
                // signals failure or refusal.
                medium = message ?? "";
                // Shows a modal dialog, so this method blocks until the user closes it when called
                // from the UI thread.
                MessageBox.Show(message);
            }
            else
            {
                if (result != null)
                    message = result.Message;
                orderLastPlacedForProduct = grpOrderParams.Product;
                orderLastPlacedForOrderType = grpOrderParams.OrderType;
                
            }
            OnUnAuthorizedAccessEvent(message);
            return medium;




        }

        /// <summary>
        /// Sends any object, serialized as JSON, as the chosen two-factor settings. message is not
        /// reset first, so when the request returns null the previous message is returned.
        /// </summary>
        public string Post2FAOptions(object _2FA)
        {
            var url = this.apiString + "/v1/choose_twofa";

            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "POST";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = this.authToken;

            webRequest.Proxy = null;
            using (var streamWriter = new StreamWriter(webRequest.GetRequestStream()))
            {
                var postOBJ = JsonConvert.SerializeObject(_2FA);

                streamWriter.Write(postOBJ);
                streamWriter.Flush();
                streamWriter.Close();
            }

            if (_httpPortalInstance == null)
                return null;
            var result = _httpPortalInstance.PerformRequest(webRequest);
            if (result != null && result.Successful == true)
            {
                message = result.Message.ToString();
            }
            else
            {
                if (result != null)
                    message = result.Message;
                
            }
            OnUnAuthorizedAccessEvent(message);

            return message;
            
        }

        /// <summary>
        /// Sends an empty POST and maps each question_id to its text. For a repeated id the first
        /// question text is kept.
        /// </summary>
        public Dictionary<int, string> POST2FAQuestions()
        {
            

            var url = this.apiString + "/v1/get_questions";

            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "POST";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = this.authToken;

            webRequest.Proxy = null;
            Dictionary<int, string> QuestLis = new Dictionary<int, string>();
            if (_httpPortalInstance == null)
                return null;
            var result = _httpPortalInstance.PerformRequest(webRequest);
            if (result != null && result.ResponseBody != null && result.Successful)
            {
                message = result.Message;
                var json_ = result.ResponseBody;
                if (json_ != null)
                {
                    // Each item needs an integer "question_id" and a "question" string for the
                    // cast and ToString below.
                    var json = JArray.Parse(json_.ToString());

                    foreach (JToken item in json)
                    {
                        var quesID = (int)item["question_id"];
                        var des = item["question"].ToString();
                        if (!QuestLis.ContainsKey(quesID))
                            QuestLis.Add(quesID, des);
                    }
                }
            }
            else
            {
                // On failure message is updated only when the body is null. Otherwise it keeps its
                // earlier value.
                if (result != null && result.ResponseBody == null)
                {
                    message = result.Message;

                }
            }
            OnUnAuthorizedAccessEvent(message);

            return QuestLis;
        }

        /// <summary>
        /// Signature for handlers that receive the server message after each call.
        /// </summary>
        public delegate void OnUnAuthorizedAccessDelegate(string message);


        /// <summary>
        /// Both margin lists start empty, so callers can add entries without null checks.
        /// </summary>
        public class CashDetailClass
        {
            public string ClientId;
            public List<StaticMargins> staticMarginValues = new List<StaticMargins>();
            public List<ConfigurableMargins> configurableMargins = new List<ConfigurableMargins>();
            public CashDetailClass()
            {
            }
        }



        /// <summary>
        /// Unlike the other calls, a missing portal gives an empty TemplateMapping, not null. On
        /// failure the returned object also stays empty.
        /// </summary>
        public TemplateMapping GetTemplateList(string clientId)
        {
            message = "";
            
            // clientId goes into the query string exactly as given.
            var getRMSBalUrl = this.apiString + "/v1/rms/templates/assignees/user/data?user_id="+clientId;

            var webRequest = (HttpWebRequest)WebRequest.Create(getRMSBalUrl);
            webRequest.ContentType = "application/json; charset=utf-8";
            webRequest.Method = "GET";
            webRequest.Accept = "application/json";
            webRequest.Headers["X-Authorization-Token"] = this.authToken;

            webRequest.Proxy = null;
            TemplateMapping Newtemplate = new TemplateMapping();
            if (_httpPortalInstance == null)
                return Newtemplate;
            var result = _httpPortalInstance.PerformRequest(webRequest);
            if (result != null && result.Successful == true)
            {
                message = result.Message;
                var json = result.ResponseBody;
                
                // "data" must be a JSON object with "new_user", "template_name", "template_type"
                // and "user_id". The indexers throw when a key is absent, and ToString throws when
                // a value is null.
                Dictionary<string, object> newTemplate = JsonConvert.DeserializeObject<Dictionary<string, object>>(json.ToString());
                Newtemplate.newUser=newTemplate["new_user"].ToString();
                Newtemplate.templateName = newTemplate["template_name"].ToString();
                Newtemplate.templateType = newTemplate["template_type"].ToString();
                Newtemplate.userId = newTemplate["user_id"].ToString();
                
            }
            else
            {
                if (result!=null)
                    message = result.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return Newtemplate;
        }




    }


}
