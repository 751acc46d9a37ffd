/*
 * Wraps the server's funds, user management, dealer certificate, risk limit and role endpoints as
 * blocking calls on primeAPI. Every method builds an HttpWebRequest from apiString plus a path,
 * sets JSON content and accept headers, the authToken header and no proxy, writes a serialized
 * request object as the body where one is needed, and hands the request to
 * _httpPortalInstance.PerformRequest. The reply's Message is stored in the shared message field
 * and then passed to OnUnAuthorizedAccessEvent; methods that return collections parse the reply
 * body as a JSON array. When _httpPortalInstance is null the methods return null or false without
 * sending, while a failed reply yields an empty collection, false, or the failure text. Because
 * message is one field shared by all these calls, its value reflects only the most recent call on
 * the instance.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.IO;
using Obbetro.PrimeApi;
using Google.Protobuf.Collections;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        #region InsertCashPositions
        /// <summary>
        /// InsertCashPositions is function to insert cash position.
        /// </summary>
        /// <returns>
        /// returns response body mesaage,</returns>
        public string InsertCashPositions(StaticMargins cashPos)
        {
            // apiString is prefixed to every path in this class by plain concatenation, so it must
            // hold the scheme, host and any base path; a trailing slash in apiString would give a
            // double slash before v1.
            string url = apiString + "/v1/funds";
            // The same request setup repeats in every method here: JSON in and out, the session
            // token in X-Authorization-Token, and Proxy set to null so the request goes out
            // directly instead of through the system default proxy.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Accept = "application/json";
            // The header carries whatever authToken holds at the moment the request is built;
            // nothing here checks that it is set.
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;

            // The body must be fully written and the request stream closed before PerformRequest
            // asks for the response, which is why the using block ends before the send.
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // Only the cash deposit, ad hoc value and client id are taken from StaticMargins;
                // the object is serialized with default Json.NET settings, so the JSON keys follow
                // the member names of StStaticMargin.
                StStaticMargin st = new StStaticMargin()
                {
                    cash = cashPos.CashDeposit,
                    adhoc = cashPos.AdHocValue,
                    client_id = cashPos.ClientId
                };
                string json = JsonConvert.SerializeObject(st);
                // StreamWriter writes UTF-8 by default, matching the charset declared in
                // ContentType.
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // With no portal the method returns null without sending; message keeps its previous
            // value and OnUnAuthorizedAccessEvent is not raised on this path.
            if (_httpPortalInstance == null)
                return null;

            // PerformRequest does the send and receive; a null result falls into the failure
            // branch below, where there is no reply message to copy.
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
            }
            else
            {
                // When PerformRequest returns null, this.message is cleared. The value returned and
                // passed to the event is then empty.
                this.message = httpResponse != null ? httpResponse.Message : "";
            }                

            // The event is raised after both outcomes with the stored text, so listeners receive
            // success messages as well as errors.
            OnUnAuthorizedAccessEvent(this.message);
            // Both branches return the server's message, so the return value alone does not tell
            // success from failure; only the null from the portal check is distinct.
            return this.message;
        }
        #endregion

        #region CreateUser
        /// <summary>
        /// CreateUser is function to Create User.
        /// </summary>
        /// <returns>
        /// returns true when the server created the user; its reply is left in message.</returns>
        public bool CreateUser(CreateEntity entity)
        {
            // POST to the management user endpoint; unlike InsertCashPositions this reports the
            // outcome as a flag and leaves the reply text in message.
            string url = apiString + "/v1/management/user";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // broker_id is read from _settingsDictionary under the key BrokerId and
                // broker_name from Global.BrokerName, not from entity; every other field is copied
                // from entity unchanged, with no validation here.
                CreateUser createUser = new CreateUser()
                {
                    client_id = entity.ClientId,
                    broker_id = _settingsDictionary["BrokerId"],
                    name = entity.Name,
                    phone = entity.PhoneNumber,
                    email = entity.EmailId,
                    date_of_birth = entity.DOB,
                    permanent_address = entity.PermanentAddress,
                    office_address = entity.OfficeAddress,
                    broker_branch_name = entity.BrokerBranchName,
                    bank_account_number = entity.BankAccountNumber,
                    bank_name = entity.BankName,
                    bank_branch_name = entity.BankBranchName,
                    pan_number = entity.PAN,
                    city = entity.City,
                    state = entity.State,
                    ifsc = entity.IFSC,
                    account_type= entity.AccountType,
                    gender= entity.Gender,
                    dealer_id= entity.DealerId,
                    role_name= entity.RoleName,
                    broker_name= Global.BrokerName,
                    user_type= entity.UserType
                };
                // Both lists are assigned before the loops, so the serialized body always carries
                // arrays, which are empty when entity has none.
                createUser.exchanges = new List<ExchangeSubscribedCreateUser>();
                createUser.products = new List<string>();

                // entity.Exchanges and entity.Products are enumerated directly, so either being
                // null throws before anything is sent; each exchange becomes one exchange and
                // nnf_id pair, kept in the same order.
                foreach (var exchange in entity.Exchanges)
                {
                    ExchangeSubscribedCreateUser exchangeSubscribed = new ExchangeSubscribedCreateUser()
                    {
                        exchange = exchange.Exchange,
                        nnf_id = exchange.nnfId
                    };
                    createUser.exchanges.Add(exchangeSubscribed);
                }

                // Products are copied one by one into the request's own list; for example products
                // A and B produce a products array of the two strings A and B in that order.
                foreach (var product in entity.Products)
                {
                    createUser.products.Add(product);
                }

                string json = JsonConvert.SerializeObject(createUser);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Returns false without sending when there is no portal, even though the body has
            // already been written at this point.
            if (_httpPortalInstance == null)
                return false;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
            }
            else
            {
                // When httpResponse is null, message is not changed here, so the event and the
                // caller see whatever text an earlier call stored.
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            // True only for a non-null, successful reply, the same condition that selects the
            // first branch above.
            return httpResponse != null && httpResponse.Successful;
        }
        #endregion

        #region FetchUserType
        /// <summary>
        /// FetchUserType is function to Fetch the Type of User.
        /// </summary>
        /// <returns>
        /// returns Type of user lying anong various hierarchies,</returns>
        public List<string> FetchUserType()
        {
            // GET with no body; the user types come back as an array of objects, each read for its
            // type field.
            string url = apiString + "/v1/management/user/types";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            // The list starts empty, so a failed request returns an empty list while a missing
            // portal returns null; callers need to handle both.
            List<string> fetchUserType = new List<string>();

            if (_httpPortalInstance == null)
                return null;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                // The body is expected to be a JSON array; JArray.Parse throws if it is an object
                // or not JSON, and that exception leaves the method before message is passed to
                // the event.
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    // Each element is turned back into text and read as a dictionary only to look
                    // up type; a missing type key makes the indexer throw, and a JSON null makes
                    // ToString throw. Example: [{"type":"Admin","level":1},{"type":""}] yields
                    // just Admin, since empty strings are skipped.
                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(token.ToString());
                    var userType = json["type"].ToString();
                    if (!string.IsNullOrEmpty(userType))
                        fetchUserType.Add(userType);
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return fetchUserType;
        }
        #endregion

        #region FetchRolesOnUserType
        /// <summary>
        /// FetchRolesOnUserType is function to Fetch the various roles based on user-type.
        /// </summary>
        /// <returns>
        /// returns Available Roles on user type,</returns>
        public Dictionary<int, string> FetchRolesOnUserType(string userType)
        {
            // userType is concatenated into the query string exactly as passed.
            string url = apiString + "/v1/management/user/roles?user_type=" + userType;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            // Keyed by role id, so the result maps each id to its role name.
            Dictionary<int, string> fetchRoleName = new Dictionary<int, string>();

            if (_httpPortalInstance == null)
                return null;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    // Convert.ToInt32 goes through the token's IConvertible implementation, so a
                    // numeric string such as "7" also converts, and a missing id key gives a null
                    // token that converts to 0; a missing name key makes ToString throw.
                    var roleId = Convert.ToInt32(token["id"]);
                    var roleName = token["name"].ToString();
                    // Duplicate ids keep the first name:
                    // [{"id":3,"name":"Trader"},{"id":3,"name":"Viewer"}] gives 3 mapped to
                    // Trader, where a bare Add would throw on the second entry.
                    if (!fetchRoleName.ContainsKey(roleId))
                        fetchRoleName.Add(roleId,roleName);
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return fetchRoleName;
        }
        #endregion

        #region FetchAllHierarchyType
        /// <summary>
        /// FetchAllHierarchyType is function to Fetch all parent type based on user-type.
        /// </summary>
        /// <returns>
        /// returns All Hierarchy on user type,</returns>
        public List<string> FetchAllHierarchyType(string userTypeToBeCreated)
        {
            // Same request shape and parsing as FetchUserType, but against the upwards endpoint
            // with the type to be created in the query; the server decides which types are
            // returned, and the list keeps the array's order.
            string url = apiString + "/v1/management/user/types/upwards?user_type=" + userTypeToBeCreated;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            List<string> fullUserTypeHierarchy = new List<string>();

            if (_httpPortalInstance == null)
                return null;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(token.ToString());
                    var userType = json["type"].ToString();
                    if (!string.IsNullOrEmpty(userType))
                        fullUserTypeHierarchy.Add(userType);
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return fullUserTypeHierarchy;
        }
        #endregion

        #region FetchAllUsersMappedWithUserType
        /// <summary>
        /// FetchAllUsersMappedWithUserType is function to Fetch all users mapped with that user-type.
        /// </summary>
        /// <returns>
        /// returns All userList having the same user-type,</returns>
        public List<string> FetchAllUsersMappedWithTheUserType(string parentUserType)
        {
            // parentUserType goes into the query string as given; the reply is read as a plain
            // array rather than an array of objects.
            string url = apiString + "/v1/management/user/list?user_type=" + parentUserType;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            List<string> allUserWithParentUserList = new List<string>();

            if (_httpPortalInstance == null)
                return null;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    // Elements are taken whole: a JSON string such as "C001" is added as C001
                    // without quotes, while an object element would be added as its indented JSON
                    // text. The empty check drops "" entries.
                    if (!string.IsNullOrEmpty(token.ToString()))
                        allUserWithParentUserList.Add(token.ToString());
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return allUserWithParentUserList;
        }
        #endregion

        #region CreateUserType
        /// <summary>
        /// CreateUserType is function used to Create User Type.
        /// </summary>
        /// <returns>
        /// returns Create Request Message</returns>
        public string CreateUserType(UserTypeCreate newUserType)
        {
            // POST with type and level in the body; the method returns message, which holds the
            // server's text on success and failure alike.
            string url = apiString + "/v1/management/user/type";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // type and level are copied from newUserType without checks; the server decides
                // whether the level fits the existing hierarchy.
                CreateUserType createUserType = new CreateUserType()
                {
                    type = newUserType.Type,
                    level = newUserType.Level
                };

                string json = JsonConvert.SerializeObject(createUserType);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);
            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;

            }
            else
            {
                // As in CreateUser, a null reply leaves message holding the text of an earlier
                // call, and that text is returned.
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return this.message;
        }
        #endregion

        #region CreateUserRole
        /// <summary>
        /// CreateUserRole is function used to Create New User Role for any user-type.
        /// </summary>
        /// <returns>
        /// returns Create Request Message</returns>
        public string CreateUserRole(Obbetro.CreateUserRole newUserRole)
        {
            // POST to the role endpoint; the role is created for the given user type and the
            // server's reply text is returned.
            string url = apiString + "/v1/management/user/role";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // role_name and user_type are copied from the parameter into the request object
                // that is serialized as the body.
                CreateUserRole CreateUserRole = new CreateUserRole()
                {
                    role_name = newUserRole.RoleName,
                    user_type = newUserRole.UserType
                };

                string json = JsonConvert.SerializeObject(CreateUserRole);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);
            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;

            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return this.message;
        }
        #endregion

        #region FetchDealerCertificate
        /// <summary>
        /// FetchDealerCertificate is function to Generate Dealer Certificate
        /// </summary>
        /// <returns>
        /// returns response,</returns>
        public string FetchDealerCertificate(string DealerID,string Exng,string Pan,string CtclID,string ex_login_id, string Expiry)
        {
            // The six arguments are sent as strings in a POST body; none is checked or reformatted
            // here, so expiry arrives in whatever format the caller used.
            string url = apiString + "/v1/dealerCertificate";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "POST";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                PostDealerCertificate DealerCertificate = new PostDealerCertificate()
                {
                    dealer_id = DealerID,
                    exchange = Exng,
                    dealer_pan = Pan,
                    ctcl_id = CtclID,
                    ex_login_id = ex_login_id,
                    expiry = Expiry
                };

                // Serialized with default Json.NET settings, so the body keys follow the member
                // names of PostDealerCertificate, such as dealer_pan and ctcl_id.
                string json = JsonConvert.SerializeObject(DealerCertificate);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);
            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;

            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            // Returns the server's message rather than the certificate data; GetDealerCertificate
            // reads certificates back as text.
            return this.message;
        }
        #endregion

        #region GetDealerCertificate
        /// <summary>
        /// GetDealerCertificate is function to Get Dealer Certificate
        /// </summary>
        /// <returns>
        /// returns response,</returns>
        public List<string> GetDealerCertificate(string DealerID)
        {
            // DealerID forms the last path segment exactly as given.
            string url = apiString + "/v1/dealerCertificate/"+ DealerID;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            // Starts empty, so a failed request or an empty reply both return an empty list, while
            // a missing portal returns null.
            List<string> GenerateDealerCertificate = new List<string>();

            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if ((httpResponse != null )&& (httpResponse.Successful))            
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                
                // Only this method checks ResponseBody for null before parsing; with a null body a
                // successful call returns an empty list instead of throwing.
                if (result != null)
                {
                    JArray o = JArray.Parse(result.ToString());
                    foreach (JToken token in o)
                    {
                        // Each array element is added as its text form, so string entries appear
                        // without quotes and empty strings are skipped.
                        if (!string.IsNullOrEmpty(token.ToString()))
                            GenerateDealerCertificate.Add(token.ToString());
                    }
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return GenerateDealerCertificate;
        }
        #endregion

        #region BlockUnBlockRequest
        /// <summary>
        /// BlockUnBlockRequest is function to make a User Active or block.
        /// </summary>
        /// <returns>
        /// returns response for the Block Request.</returns>
        public bool BlockUnBlockRequest(string userId, string statusToBe)
        {
            // Both values go into the query string and no body is written for this PUT; statusToBe
            // is passed as given, so the accepted status words are whatever the server allows.
            string url = apiString + "/v1/management/user/status?client_id=" + userId + "&status=" + statusToBe;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;

            // Stays false unless the reply is successful; the portal check returns false directly.
            var blockAndUnblock = false;

            if (_httpPortalInstance == null)
                return false;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                // MessageBox.Show is modal, so on success the method does not return until the
                // user closes the box; failure text is not shown here, only stored in message.
                MessageBox.Show(message);
                var result = httpResponse.ResponseBody;
                blockAndUnblock = true;
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
                blockAndUnblock = false;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return blockAndUnblock;
        }
        #endregion

        #region Client Account Creation
        #region FetchClientList
        /// <summary>
        /// Fetch client List.
        /// </summary>
        /// <returns>
        /// returns Dealerclient List.</returns>
        public List<string> FetchClientList(string userType)
        {
            // Uses /v1/user/list, a different path from the /v1/management/user/list used by
            // FetchAllUsersMappedWithTheUserType, though the parsing is the same.
            string url = apiString + "/v1/user/list?user_type=" + userType;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            List<string> clientList = new List<string>();

            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    if (!string.IsNullOrEmpty(token.ToString()))
                        clientList.Add(token.ToString());
                }

            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }
            
            OnUnAuthorizedAccessEvent(this.message);
            return clientList;
        }
        #endregion

        /// <summary>
        /// Fetch user List mapped with Dealer.
        /// </summary>
        /// <returns>
        /// returns Dealerclient List.</returns>
        public List<string> FetchUsersList(string dealerId)
        {
            // Asks the rbac endpoint for the users under dealerId; the reply is a plain array
            // added element by element as text.
            string url = apiString + "/v1/rbac/users_under_dealers?dealer_id=" + dealerId;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            List<string> clientList = new List<string>();

            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    if (!string.IsNullOrEmpty(token.ToString()))
                        clientList.Add(token.ToString());
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }            

            OnUnAuthorizedAccessEvent(this.message);
            return clientList;
        }

        /// <summary>
        /// Fetch dealer List mapped with Dealer.
        /// </summary>
        /// <returns>
        /// returns Dealer List.</returns>
        public List<string> FetchDealersList(string dealerId)
        {
            // Same request and parsing as FetchUsersList; only the rbac path differs, returning
            // dealers under dealerId.
            string url = apiString + "/v1/rbac/dealers_under_dealers?dealer_id=" + dealerId;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            List<string> clientList = new List<string>();

            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);

            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    if (!string.IsNullOrEmpty(token.ToString()))
                        clientList.Add(token.ToString());
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }

            OnUnAuthorizedAccessEvent(this.message);
            return clientList;
        }
        #endregion

        #region Fetch RMS limits

        /// <summary>
        /// Fetch the risk params for a client.
        /// </summary>
        /// <returns>
        /// returns the bulk risk params per exchange.</returns>
        public List<RiskParamsPerExchange> FetchRiskParamForAClient(string clientId)
        {
            // The request is skipped only when all of these hold: loginId is set,
            // UserPermissionsDictionary has an entry for it, and that entry has
            // rms_view_client_limit set to false. A missing entry or key lets the request through.
            // The early empty list looks the same as a successful empty reply, and message and the
            // event are left untouched.
            if (loginId != null && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("rms_view_client_limit") && !UserPermissionsDictionary[loginId]["rms_view_client_limit"])
            {
                return new List<RiskParamsPerExchange>();
            }

            // clientId is concatenated into the query string as given; the reply holds one element
            // per exchange for that client.
            string url = apiString + "/v1/rmlimits?client_id=" + clientId;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            List<RiskParamsPerExchange> riskParamsArr = new List<RiskParamsPerExchange>();

            // Null comes only from this check, after permissions were tested; a denied permission
            // yields an empty list instead.
            if (_httpPortalInstance == null)
                return null;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);



            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    RiskParamsPerExchange riskParams = new RiskParamsPerExchange();

                    // Each field is read by explicit conversion from JToken; a missing or null
                    // numeric field throws, as does a missing exchange or client_id through
                    // ToString, so one incomplete element aborts the whole list.
                    riskParams.SingleQtylLimit = (int)token["single_qty_limit"];
                    riskParams.SingleOrderValue = (double)token["single_order_value"];
                    riskParams.PriceRangeInPercentage = (double)token["price_range_in_percentage"];
                    riskParams.OverallQtyLimit = (int)token["overall_qty_limit"];
                    riskParams.LossLimit = (double)token["loss_limit"];
                    riskParams.GrossExposure = (double)token["gross_exposure"];
                    // Exchange and ClientId identify the element; UpdateClientRMLimitRequest sends
                    // these two back so the server knows which client and exchange an update
                    // applies to.
                    riskParams.Exchange = token["exchange"].ToString();
                    riskParams.ClientUsedSellExposure = (double)token["client_used_sell_exposure"];
                    riskParams.ClientUsedOverAllSellQty = (int)token["client_used_overall_sell_qty"];
                    riskParams.ClientUsedOverAllBuyQty = (int)token["client_used_overall_buy_qty"];
                    riskParams.ClientUsedBuyExposure = (double)token["client_used_buy_exposure"];
                    riskParams.ClientTotalTurnOver = (double)token["client_total_turn_over"];
                    riskParams.ClientSellPendingOrderValue = (double)token["client_sell_pending_order_value"];
                    riskParams.ClientId = token["client_id"].ToString();
                    riskParams.ClientGrossExposure = (double)token["client_gross_exposure"];
                    riskParams.ClientBuyPendingOrderValue = (double)token["client_buy_pending_order_value"];
                    riskParams.AllowTotalTurnOver = (double)token["allow_total_turn_over"];
                    riskParams.AllowSellPendingOrderValue = (double)token["allow_sell_pending_order_value"];
                    riskParams.AllowSellExposure = (double)token["allow_sell_exposure"];
                    riskParams.AllowOverAllSellQty = (int)token["allow_overall_sell_qty"];
                    riskParams.AllowOverAllBuyQty = (int)token["allow_overall_buy_qty"];
                    riskParams.AllowBuyPendingOrderValue = (double)token["allow_buy_pending_order_value"];
                    riskParams.AllowBuyExposure = (double)token["allow_buy_exposure"];

                    // Elements are added in reply order, one RiskParamsPerExchange per exchange.
                    riskParamsArr.Add(riskParams);
                }
            }
            else
            {
                if (httpResponse != null) 
                    this.message = httpResponse.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            return riskParamsArr;
        }

        /// <summary>
        /// Update RMS limits for a client.
        /// </summary>
        /// <returns>
        /// returns the response message of the update.</returns>
        public string UpdateClientRMLimitRequest(RiskParamsPerExchange riskValues)
        {
            // PUT to the same rmlimits path that FetchRiskParamForAClient reads with GET, but with
            // the values in a JSON body instead of a query string.
            string url = apiString + "/v1/rmlimits";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                // Only the limits and the allow values are sent, with client_id and exchange
                // naming the target; the client used, client total and pending values that
                // FetchRiskParamForAClient reads are not part of the update.
                StRMSUpdateParams st = new StRMSUpdateParams()
                {
                    single_qty_limit = riskValues.SingleQtylLimit,
                    single_order_value = riskValues.SingleOrderValue,
                    price_range_in_percentage = riskValues.PriceRangeInPercentage,
                    overall_qty_limit = riskValues.OverallQtyLimit,
                    loss_limit = riskValues.LossLimit,
                    gross_exposure = riskValues.GrossExposure,
                    client_id = riskValues.ClientId,
                    exchange = riskValues.Exchange,
                    allow_total_turn_over = riskValues.AllowTotalTurnOver,
                    allow_sell_pending_order_value = riskValues.AllowSellPendingOrderValue,
                    allow_sell_exposure = riskValues.AllowSellExposure,
                    allow_overall_sell_qty = riskValues.AllowOverAllSellQty,
                    allow_overall_buy_qty = riskValues.AllowOverAllBuyQty,
                    allow_buy_pending_order_value = riskValues.AllowBuyPendingOrderValue,
                    allow_buy_exposure = riskValues.AllowBuyExposure
                };
                var json = JsonConvert.SerializeObject(st);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Unlike FetchRiskParamForAClient, no rms permission is checked before sending; a
            // missing portal returns null after the body is written.
            if (_httpPortalInstance == null)
                return null;
            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);
            
            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                
            }
            else
            {
                if (httpResponse != null) 
                    this.message = httpResponse.Message;
            }
            OnUnAuthorizedAccessEvent(this.message);
            // Returns the server's message for both outcomes, so callers read the text to learn
            // whether the limits changed.
            return this.message;
        }
        #endregion

        #region Roles

        /// <summary>
        /// Fetches the client-type roles and returns them keyed by role name, each with its
        /// permission flags; a failed request gives an empty dictionary and a missing portal gives
        /// null.
        /// </summary>
        public Dictionary<string, RoleWiseClientPermission> GetClientRolesWithPermissions()
        {
            string url = apiString + "/v1/rbac/roles?type=client";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = authToken;
            httpWebRequest.Proxy = null;
            Dictionary<string, RoleWiseClientPermission> loInfo = new Dictionary<string, RoleWiseClientPermission>();

            if (_httpPortalInstance == null)
                return null;

            var httpResponse = _httpPortalInstance.PerformRequest(httpWebRequest);



            if (httpResponse != null && httpResponse.Successful)
            {
                this.message = httpResponse.Message;
                var result = httpResponse.ResponseBody;
                JArray o = JArray.Parse(result.ToString());
                foreach (JToken token in o)
                {
                    // Every listed field is required: a missing or null boolean, id or text field
                    // throws and aborts the whole result.
                    RoleWiseClientPermission roleWiseClientPermission = new RoleWiseClientPermission();
                    // Timestamps are kept as the server's text and not parsed into dates.
                    roleWiseClientPermission.UpdatedAt = token["updated_at"].ToString();
                    roleWiseClientPermission.PositionsViewNetwise = (bool)token["positions_view_netwise"];
                    roleWiseClientPermission.PositionsViewDaywise = (bool)token["positions_view_daywise"];
                    roleWiseClientPermission.OrdersViewTrades = (bool)token["orders_view_trades"];
                    roleWiseClientPermission.OrdersViewPendingOrders = (bool)token["orders_view_pending_orders"];
                    roleWiseClientPermission.OrdersViewCompletedOrders = (bool)token["orders_view_completed_orders"];
                    roleWiseClientPermission.OrdersPlaceOrder = (bool)token["orders_place_order"];
                    roleWiseClientPermission.OrdersModifyOrder = (bool)token["orders_modify_order"];
                    roleWiseClientPermission.OrdersCancelOrder = (bool)token["orders_cancel_order"];
                    roleWiseClientPermission.RoleName = token["name"].ToString();
                    roleWiseClientPermission.InsertedAt = token["inserted_at"].ToString();
                    roleWiseClientPermission.RoleId = (int)token["id"];
                    roleWiseClientPermission.HoldingsView = (bool)token["holdings_view"];
                    roleWiseClientPermission.CashPositionView = (bool)token["cash_position_view"];
                    roleWiseClientPermission.AccountResetTwofa = (bool)token["account_reset_twofa"];
                    roleWiseClientPermission.AccountResetTransactionPassword = (bool)token["account_reset_transaction_password"];
                    roleWiseClientPermission.AccountResetLoginPassword = (bool)token["account_reset_login_password"];
                    // Dictionary.Add throws ArgumentException if two roles share a name, so role
                    // names must be unique in the reply; keys use the default string comparer,
                    // which is case-sensitive.
                    loInfo.Add(roleWiseClientPermission.RoleName, roleWiseClientPermission);
                }
            }
            else
            {
                if (httpResponse != null) this.message = httpResponse.Message;
            }
            // message here is the same field the other methods assign as this.message, so the
            // event receives this call's reply text or, on a null reply, an earlier one.
            OnUnAuthorizedAccessEvent(message);
            return loInfo;
        }

        #endregion
    }
}
