/*
 * Sends authenticated JSON requests to a REST API whose base address is in apiString. The requests
 * register S3 uploads, manage MTM alert settings, client square-off settings, CTCL settings,
 * wallet transactions, position conversion, bank details and user groups. Each method builds an
 * HttpWebRequest carrying authToken in the X-Authorization-Token header, writes a serialized body
 * where one is needed, and passes the request to _httpPortalInstance.PerformRequest. It then sets
 * the class's shared message field from the response and, on most paths, hands that message to
 * OnUnAuthorizedAccessEvent. Callers read the result either from the return value or from message.
 */
using System;
using System.Net;
using Newtonsoft.Json.Linq;
using Obbetro.PrimeApi;
using Newtonsoft.Json;
using System.IO;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ComponentModel.Design.Serialization;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Registers an uploaded S3 object, given by bucket and key, with the trade-positions
        /// endpoint for one exchange. Exchange is appended raw as the last path segment, so "NSE"
        /// gives apiString + "/v1/positions/trade/uploads3/NSE". Returns response.Message, or null
        /// when _httpPortalInstance is null. When PerformRequest returns null, message keeps
        /// whatever value an earlier call left in it, and that stale value is returned.
        /// </summary>
        public string PostCreateTradePositionsUrl(string bucket_name, string s3_key, string Exchange)
        {
            string url = apiString + "/v1/positions/trade/uploads3/" + Exchange;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            // A null Proxy sends the request directly and bypasses any system-wide proxy settings.
            userRequest.Proxy = null;
            CreateURL contractJson = new CreateURL();
            //Create package according to protocol


            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                contractJson.bucket_name = bucket_name;
                contractJson.s3_key = s3_key;
                // Json.NET serializes the CreateURL object with default settings, so the body is a
                // JSON object holding the two assigned properties along with any other public
                // members CreateURL declares.
                string postdata = JsonConvert.SerializeObject(contractJson);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // The body has already been written into the request stream by this point, so this
            // early return happens after the request stream was opened and filled.
            if (_httpPortalInstance == null)
                return null;

            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            // Both branches copy response.Message, so success and failure only differ in that a
            // null response leaves message untouched.
            if (response != null && response.Successful)
            {
                message = response.Message;
            }
            else if (response != null)
                message = response.Message;

            // Runs whether the request succeeded or not, passing along whatever message now holds.
            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Same flow as the trade-positions upload, but the exchange segment is fixed to NSE, so
        /// only the bucket and key vary.
        /// </summary>
        public string PostCreateHoldingsUrl(string bucket_name, string s3_key)
        {
            string url = apiString + "/v1/holdings/uploads3/NSE";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            CreateURL contractJson = new CreateURL();


            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                contractJson.bucket_name = bucket_name;
                contractJson.s3_key = s3_key;
                string postdata = JsonConvert.SerializeObject(contractJson);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;

            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Sends a PUT that bulk-assigns or bulk-unassigns users from an S3 file, using the bucket
        /// and key in the body.
        /// </summary>
        public string PutAssignClientDealer(string bucket_name, string s3_key, string text)
        {
            // The comparison is case-sensitive: only the exact string "assign" picks bulk_assign,
            // while "Assign", null or any other value ends up at bulk_unassign.
            if (text == "assign")
            {
                text = "bulk_assign";
            }
            else
                text = "bulk_unassign";

            string url = apiString + "/v1/management/user/" + text;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "PUT";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            CreateURL contractJsonObj = new CreateURL();
            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                contractJsonObj.bucket_name = bucket_name;
                contractJsonObj.s3_key = s3_key;
                string postdata = JsonConvert.SerializeObject(contractJsonObj);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;
            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                // On success the body must be a JSON object; a JSON array or plain text makes
                // JObject.Parse throw, and a null ResponseBody throws before parsing, and either
                // exception reaches the caller.
                JObject jsonObj = JObject.Parse(response.ResponseBody.ToString());
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Posts a contract-category upload for the given exchange, appended raw to the path. The
        /// body is the same bucket_name and s3_key pair used by the other S3 upload calls.
        /// </summary>
        public string POSTContract(string bucket_name, string s3_key, string Exchange)
        {
            string url = apiString + "/v1/contract_upload/categories/" + Exchange;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            CreateURL contractJsonObj = new CreateURL();
            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                contractJsonObj.bucket_name = bucket_name;
                contractJsonObj.s3_key = s3_key;
                // The extra parentheses around the argument have no effect; the payload is the
                // same CreateURL JSON as elsewhere.
                string postdata = JsonConvert.SerializeObject((contractJsonObj));
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;
            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                JObject jsonObj = JObject.Parse(response.ResponseBody.ToString());
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Registers an S3 file with the RMS template-assignment upload endpoint. It returns
        /// response.Message, following the same rules as the other upload calls.
        /// </summary>
        public string PostCreateDefaultersUrl(string bucket_name, string s3_key)
        {
            string url = apiString + "/v1/rms/templates/assign/upload";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            CreateURL contractJsonObj = new CreateURL();

            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                contractJsonObj.bucket_name = bucket_name;
                contractJsonObj.s3_key = s3_key;
                string postdata = JsonConvert.SerializeObject(contractJsonObj);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
            {
                return null;
            }

            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Posts one MTM alert setting. Returns the raw response body text on success and
        /// response.Message on failure.
        /// </summary>
        public string PostMTMAlerts(MTMAlertSettings mtmAlert)
        {
            string url = apiString + "/v1/mtmWorkStation";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                // Copies the listed properties one by one into a fresh object; any
                // MTMAlertSettings member not named here is serialized with its default value, not
                // the caller's.
                MTMAlertSettings mtmSettings = new MTMAlertSettings
                {
                    mtm_name = mtmAlert.mtm_name,
                    cash_deposit = mtmAlert.cash_deposit,
                    adhoc_deposit = mtmAlert.adhoc_deposit,
                    notion_deposit = mtmAlert.notion_deposit,
                    misc_deposit = mtmAlert.misc_deposit,
                    manual_collateral = mtmAlert.manual_collateral,
                    overdraft = mtmAlert.overdraft,
                    dp_collateral_benefit = mtmAlert.dp_collateral_benefit,
                    pool_collateral_benefit = mtmAlert.pool_collateral_benefit,
                    saut_collateral_benefit = mtmAlert.saut_collateral_benefit,
                    dp_credit_for_sale = mtmAlert.dp_credit_for_sale,
                    sar_credit_for_sale = mtmAlert.sar_credit_for_sale,
                    dp_pledge_collateral = mtmAlert.dp_pledge_collateral,
                    pool_pledge_collateral = mtmAlert.pool_pledge_collateral,
                    option_credit_for_sell = mtmAlert.option_credit_for_sell,
                    release_value = mtmAlert.release_value,
                    alert_value = mtmAlert.alert_value,
                    disable_value = mtmAlert.disable_value,
                    square_off_value = mtmAlert.square_off_value,
                    is_active = mtmAlert.is_active,
                    square_enable = mtmAlert.square_enable,
                    square_off_level = mtmAlert.square_off_level,
                    message = mtmAlert.message
                };
                string postdata = JsonConvert.SerializeObject(mtmSettings);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;
            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                // Unlike the upload calls, success yields the body text (ResponseBody.ToString())
                // rather than the status message.
                message = response.ResponseBody.ToString();
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Reads all MTM alert settings. The body must be a top-level JSON array, and the method
        /// returns each element's JSON text. The list is empty when the call fails, and null only
        /// when _httpPortalInstance is null.
        /// </summary>
        public List<string> FetchMTMAlertDetail()
        {
            string url = apiString + "/v1/mtmWorkStation";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            List<string> strAlerts = new List<string>();

            if(_httpPortalInstance == null)
                return null;

            var response = _httpPortalInstance.PerformRequest(userRequest);
            // The list is filled only when the body is present and the request succeeded;
            // otherwise message takes response.Message and the empty list is returned.
            if (response.ResponseBody != null && response.Successful)
            {
                message = response.Message;
                object mtmObj = response.ResponseBody;
                if (mtmObj != null)
                {
                    // JArray.Parse throws when the body is a JSON object such as {"result":[...]},
                    // so this call depends on the endpoint returning a bare array.
                    JArray JsonObj = JArray.Parse(mtmObj.ToString());
                    foreach (var obj in JsonObj)
                    {
                        // JToken.ToString prints objects and arrays as indented JSON, which is
                        // never empty, so those are always kept; a JSON null or an empty string
                        // element prints as "" and is skipped.
                        if (!string.IsNullOrEmpty(obj.ToString()))
                        {
                            strAlerts.Add(obj.ToString());
                        }
                    }
                }
            }
            else
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return strAlerts;
        }

        /// <summary>
        /// Deletes one MTM alert setting whose identifier is appended raw to the path, so "A1"
        /// targets .../v1/mtmWorkStation/A1. Returns the body text on success and response.Message
        /// otherwise.
        /// </summary>
        public string DeleteMTMAlerts(string mtmAlert)
        {
            string url = apiString + "/v1/mtmWorkStation/" + mtmAlert;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "DELETE";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            // No request body is written for this DELETE, so the request is handed to
            // PerformRequest as soon as its headers are set.
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.ResponseBody.ToString();
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Posts the square-off flag for each client, where the dictionary key is the client id and
        /// the value is a text flag. Returns the "message" value from the response body on success.
        /// </summary>
        public string BlockUsersForSquareoffMTMSettings(Dictionary<string, string> userMTMSettingDic)
        {
            string url = apiString + "/v1/clientSetting";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            MTMSquareOffBlockSetting mtmSquareOffSetting = new MTMSquareOffBlockSetting();
            mtmSquareOffSetting.clients = new List<ClientSettingsMTMBlock>();
            // Each dictionary entry becomes one element of the clients array; an empty dictionary
            // sends {"clients":[]} with Json.NET's default member naming.
            foreach (KeyValuePair<string, string> dictUser in userMTMSettingDic)
            {
                ClientSettingsMTMBlock mtmBlock = new ClientSettingsMTMBlock();
                mtmBlock.client_id = dictUser.Key;
                // Only "false", in any letter case, disables square-off; "False" gives false,
                // while "no", "0" or "" all give true. A null value throws at ToLower.
                if (dictUser.Value.ToLower() == "false")
                    mtmBlock.mtm_square_off = false;
                else
                    mtmBlock.mtm_square_off = true;

                mtmSquareOffSetting.clients.Add(mtmBlock);
            }
            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                string jsonReq = JsonConvert.SerializeObject(mtmSquareOffSetting);
                streamWriter.Write(jsonReq);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;

            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                object juserObj = response.ResponseBody;
                if (juserObj != null)
                {
                    // The success body must be a JSON object with a "message" key; a missing key
                    // throws KeyNotFoundException, and a null body leaves message unchanged.
                    var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(juserObj.ToString());
                    message = dict["message"].ToString();
                }
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Reads every client's square-off setting into typed objects. Each array element must
        /// carry client_id and a boolean mtm_square_off. The result is empty on failure and null
        /// when _httpPortalInstance is null.
        /// </summary>
        public List<ClientSettingsMTMBlock> FetchBlockSquareOffClientSetting()
        {
            string url = apiString + "/v1/clientSetting";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            List<ClientSettingsMTMBlock> lstClientSquareOffSetting = new List<ClientSettingsMTMBlock>();

            if (_httpPortalInstance == null)
                return null;

            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);

            if (response != null && response.Successful)
            {
                message = response.Message;
                object mtmObj = response.ResponseBody;
                // Unlike the list fetches above, ResponseBody is not checked first, so a
                // successful response with a null body throws NullReferenceException here.
                JArray JsonObj = JArray.Parse(mtmObj.ToString());
                foreach (var obj in JsonObj)
                {
                    if (!string.IsNullOrEmpty(obj.ToString()))
                    {
                        ClientSettingsMTMBlock clientSquareOffSetting = new ClientSettingsMTMBlock();
                        clientSquareOffSetting.client_id = obj["client_id"].ToString();
                        // The explicit bool conversion throws when the key is missing or holds a
                        // JSON null, which ends the loop and reaches the caller.
                        clientSquareOffSetting.mtm_square_off = (bool)obj["mtm_square_off"];
                        lstClientSquareOffSetting.Add(clientSquareOffSetting);
                    }
                }
            }
            else if(response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return lstClientSquareOffSetting;
        }

        /// <summary>
        /// Fetches margin alert history. Only the first page of at most 1000 entries is requested,
        /// so any entries past that are never read. message is cleared first, so a null response
        /// leaves it as "".
        /// </summary>
        public List<MTMAlerts> FetchAllMtmAlerts()
        {
            message = "";
            string url = apiString + "/v1/margin_alert_history/list?page_no=1&page_size=1000";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            List<MTMAlerts> lstClientMTMAlerts = new List<MTMAlerts>();

            if (_httpPortalInstance == null)
                return null;
            // Any exception from the request or from parsing is swallowed below. The caller then
            // gets the alerts added before the failure, possibly none, and no event is raised.
            try
            {
                //query it and get the message
                var response = _httpPortalInstance.PerformRequest(userRequest);

                if (response != null && response.Successful)
                {
                    message = response.Message;
                    object mtmObj = response.ResponseBody;
                    // The body is an object wrapping the entries in "result". It is parsed twice:
                    // first into a dictionary, then that value's JSON text is parsed again as an
                    // array.
                    var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(mtmObj.ToString());

                    JArray JsonObj = JArray.Parse(dict["result"].ToString());
                    
                    foreach (var obj in JsonObj)
                    {
                        MTMAlerts clientMTMAlerts = new MTMAlerts();
                       
                        clientMTMAlerts.alert_type = obj["alert_type"].ToString();
                        clientMTMAlerts.client_id = obj["client_id"].ToString();
                        clientMTMAlerts.client_status = (bool)obj["client_status"];
                        // created_at is converted to int; a value above 2147483647 throws
                        // OverflowException, which the catch below absorbs, cutting the list short
                        // at that entry.
                        clientMTMAlerts.created_at = (int)obj["created_at"];
                        clientMTMAlerts.message = obj["message"].ToString();
                        // The double conversions also accept JSON integers, so a value such as 150
                        // becomes 150.0.
                        clientMTMAlerts.mtm_value = (double)obj["mtm_value"];
                        clientMTMAlerts.net_balance = (double)obj["net_balance"];
                        clientMTMAlerts.percent_value = (double)obj["percent_value"];

                        lstClientMTMAlerts.Add(clientMTMAlerts);
                    }
                    
                }
                else if (response != null)
                    message = response.Message;

                OnUnAuthorizedAccessEvent(message);
            }

            catch (Exception)
            {
            }
            // Reached after both normal completion and a swallowed exception, so the returned list
            // may hold only part of the history.
            return lstClientMTMAlerts;
        }

        /// <summary>
        /// Removes the square-off settings of the given clients with a DELETE that carries a JSON
        /// body listing their ids. Returns the "message" value from the response on success.
        /// </summary>
        public string DeleteMTMSquareOffClientSetting(List<string> clientId)
        {
            string url = apiString + "/v1/clientSetting";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "DELETE";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            // Here the portal check comes before the request stream is opened, so a null portal
            // returns without writing any body.
            if (_httpPortalInstance == null)
                return null;

            message = "";
            
            ClientMTMSquareOffSettingDelete clientMtmDel = new ClientMTMSquareOffSettingDelete();
            clientMtmDel.clients = new List<ClientMTMSquareOffSettingDeleteParam>();
            // An empty list still sends a body, serialized as {"clients":[]}, while a null list
            // throws at the foreach.
            foreach (string client in clientId)
            {
                ClientMTMSquareOffSettingDeleteParam clientsPrm = new ClientMTMSquareOffSettingDeleteParam();
                clientsPrm.client_id = client;
                clientMtmDel.clients.Add(clientsPrm);
            }
            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                string jsonReq = JsonConvert.SerializeObject(clientMtmDel);
                streamWriter.Write(jsonReq);
                streamWriter.Flush();
                streamWriter.Close();
            }
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                
                object mtmObj = response.ResponseBody;
                // Expects a JSON object with a "message" key on success; a null body or a missing
                // key throws.
                var dict = JsonConvert.DeserializeObject<Dictionary<string, object>>(mtmObj.ToString());
                message = dict["message"].ToString();
            }
            else if(response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Reads CTCL settings as a list of JSON-text elements from a top-level array, using the
        /// same filtering as the MTM alert fetch.
        /// </summary>
        public List<string> GETCTCLSettings()
        {
            string url = apiString + "/v1/ctclSetting";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            List<string> strAlerts = new List<string>();

            if (_httpPortalInstance == null)
                return null;

            var response = _httpPortalInstance.PerformRequest(userRequest);
            // The else-if fires only when the body is null, so an unsuccessful response that still
            // has a body leaves message unchanged from earlier calls.
            if (response.ResponseBody != null && response.Successful)
            {
                message = response.Message;
                object mtmObj = response.ResponseBody;
                if (mtmObj != null)
                {
                    JArray JsonObj = JArray.Parse(mtmObj.ToString());
                    foreach (var obj in JsonObj)
                    {
                        if (!string.IsNullOrEmpty(obj.ToString()))
                        {
                            strAlerts.Add(obj.ToString());
                        }
                    }
                }
            }
            else if (response.ResponseBody == null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return strAlerts;
        }

        /// <summary>
        /// Serializes whatever object it is given as the request body, so the JSON shape is
        /// entirely the caller's. Returns response.Message.
        /// </summary>
        public string PostCTCLSettings(object ctclSettings)
        {
            string url = apiString + "/v1/ctclSetting";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                string postdata = JsonConvert.SerializeObject(ctclSettings);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;

            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                // Message is already a string, so calling ToString here gives the same result as
                // the failure branch, except that a null Message throws here.
                message = response.Message.ToString();
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Lists wallet transactions. client is appended with no separator, so "/C1" yields
        /// .../v1/funds/transactions/C1, while "C1" would yield .../v1/funds/transactionsC1.
        /// Elements are returned as JSON text.
        /// </summary>
        public List<string> GETWallet(string client)
        {
            string url = apiString + "/v1/funds/transactions" + client;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            List<string> info = new List<string>();
            if (_httpPortalInstance == null)
                return null;

            var response = _httpPortalInstance.PerformRequest(userRequest);
            // Same rule as the CTCL fetch: message changes on failure only when the body is null.
            if (response.ResponseBody != null && response.Successful)
            {
                message = response.Message;
                object mtmObj = response.ResponseBody;
                if (mtmObj != null)
                {
                    JArray JsonObj = JArray.Parse(mtmObj.ToString());
                    foreach (var obj in JsonObj)
                    {
                        if (!string.IsNullOrEmpty(obj.ToString()))
                        {
                            info.Add(obj.ToString());
                        }
                    }
                }
            }
            else if (response.ResponseBody == null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return info;
        }

        /// <summary>
        /// Updates the status of one wallet transaction for a user, wrapping the single transaction
        /// id into a one-element transactions array. Proxy is not cleared here, so the request uses
        /// the default proxy settings.
        /// </summary>
        public string PUTWallet(string user_id, string status, string transaction)
        {
            string url = apiString + "/v1/funds/transactions";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "PUT";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;

            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                Wallet wallet = new Wallet
                {
                    user_id = user_id,
                    status = status,
                    transactions = new string[] { transaction }
                };
                string postdata = JsonConvert.SerializeObject(wallet);
                streamWriter.Write(postdata);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Cleared after the body is written, so a null PerformRequest result returns null
            // instead of a message left over from another call.
            message = null;
            if (_httpPortalInstance == null)
                return null;
            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return message;
        }

        /// <summary>
        /// Converts a position from one product type to another. Returns true only when the request
        /// succeeds and the server's message is exactly "Conversion completed".
        /// </summary>
        public bool ConvertPositionRequest(ConvertPosition ConvertPositionPacket)
        {
            string url = apiString + "/v1/position/convert";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "PUT";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;


            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                // Maps the packet's properties to the snake_case field names of StConvertPosition:
                // FromProductType becomes product and ToProductType becomes new_product.
                StConvertPosition stConvertPosition = new StConvertPosition
                {
                    exchange = ConvertPositionPacket.Exchange,
                    instrument_token = ConvertPositionPacket.Token,
                    client_id = ConvertPositionPacket.ClientId,
                    product = ConvertPositionPacket.FromProductType,
                    new_product = ConvertPositionPacket.ToProductType,
                    quantity = ConvertPositionPacket.Quantity,
                    validity = ConvertPositionPacket.Validity,
                    order_side = ConvertPositionPacket.OrderSide
                };
                string jsonOtrReq = JsonConvert.SerializeObject(stConvertPosition);  
                streamWriter.Write(jsonOtrReq);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Returns false rather than null, since the method returns a bool.
            if(_httpPortalInstance == null)
                return false;
            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                object jobj= response.ResponseBody;
                // Case-sensitive exact match: a successful response whose message reads
                // "conversion completed" or anything else returns false, and the event is not
                // raised on this success path.
                if (message == "Conversion completed")
                    return true;
                else
                    return false;
            }
            else
            {
                if (response != null)
                    message = response.Message;
                // The event is raised only on failure, including when response is null, in which
                // case message still holds its earlier value.
                OnUnAuthorizedAccessEvent(message);

                return false;
            }
        }

        /// <summary>
        /// Fetches a client's bank accounts. ClientID goes unescaped into the query string, so
        /// characters such as &amp; or spaces change the query. The body must be an object with a
        /// "bank_accounts" array.
        /// </summary>
        public List<string> GetBankDetails(string ClientID)
        {
            string url = apiString + "/v1/user/bank/accounts?client_id=" + ClientID;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;
            List<string> info = new List<string>();
            if (_httpPortalInstance == null)
                return null;

            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                object bankObj = response.ResponseBody;
                // Parses the object into a dictionary, then parses the "bank_accounts" entry again
                // as an array; a missing key throws KeyNotFoundException.
                var bankdetails = JsonConvert.DeserializeObject<Dictionary<string, object>>(response.ResponseBody.ToString());
                JArray JsonObj = JArray.Parse(bankdetails["bank_accounts"].ToString());
                foreach (var obj in JsonObj)
                {
                    if (!string.IsNullOrEmpty(obj.ToString()))
                    {
                        info.Add(obj.ToString());
                    }
                }
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return info;
        }


        /// <summary>
        /// Creates a user group from the packet's name, role id, description and client ids.
        /// Returns the new group_id from the response, "" when the call fails, and null when
        /// _httpPortalInstance is null.
        /// </summary>
        public string CreateGroupRequest(CreateGroup createGrpReqPacket)
        {
            string url = apiString + "/v1/management/user/group";
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "POST";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            string strGroupID = "";
            message = "";
            using (var streamWriter = new StreamWriter(userRequest.GetRequestStream()))
            {
                CreateGroupParams createGroup = new CreateGroupParams();
                createGroup.client_ids = new List<string>();
                createGroup.group_name = createGrpReqPacket.groupName;
                createGroup.role_id = createGrpReqPacket.roleId;
                createGroup.group_desc = createGrpReqPacket.groupDesc;
                // Client ids are copied one by one into a new list; a null clientIds throws here,
                // after the request stream has been opened.
                foreach (var clId in createGrpReqPacket.clientIds)
                {
                    createGroup.client_ids.Add(clId);
                }

                string json = JsonConvert.SerializeObject(createGroup);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;

            //query it and get the message
            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;
                object dataObj = response.ResponseBody;
                var rsp = JsonConvert.DeserializeObject<Dictionary<string, object>>(dataObj.ToString());
                // The success body must be an object with "group_id"; the value is converted to
                // text, so a numeric id such as 42 becomes "42".
                strGroupID = rsp["group_id"].ToString();
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return strGroupID;
        }

        /// <summary>
        /// Lists the members of one group, where groupId goes unescaped into the query string.
        /// message is cleared first. The body must be a top-level JSON array.
        /// </summary>
        public List<string> GetGrpClientList(string groupId)
        {
            message = "";
            string url = apiString + "/v1/management/user/group?group_id=" + groupId;
            HttpWebRequest userRequest = (HttpWebRequest)WebRequest.Create(url);

            userRequest.ContentType = "application/json; charset=utf-8";
            userRequest.Method = "GET";
            userRequest.Accept = "application/json";
            userRequest.Headers["X-Authorization-Token"] = authToken;
            userRequest.Proxy = null;

            List<string> lstGetClientsList = new List<string>();

            if (_httpPortalInstance == null)
                return null;
            //query it and get the message

            var response = _httpPortalInstance.PerformRequest(userRequest);
            if (response != null && response.Successful)
            {
                message = response.Message;

                object clientListObj = response.ResponseBody;
                // Every element is kept, including empty strings, since this loop has no emptiness
                // check.
                JArray jarray = JArray.Parse(clientListObj.ToString());
                foreach (var item in jarray)
                {
                    GetGrpClientList getGroupClientList = new GetGrpClientList();
                    getGroupClientList.groupClientIds = new List<string>();
                    getGroupClientList.groupClientIds.Add(item.ToString());
                    // Each element's text goes into the returned list; a string element such as
                    // "C1" is added without quotes.
                    lstGetClientsList.Add(item.ToString());
                }
            }
            else if (response != null)
                message = response.Message;

            OnUnAuthorizedAccessEvent(message);

            return lstGetClientsList;
        }
    }
}
