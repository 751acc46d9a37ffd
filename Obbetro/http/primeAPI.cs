/*
 * Wraps a JSON HTTP API behind one shared instance, covering login with optional second-factor
 * questions, password and security-answer changes, profile reads and updates, and order placement.
 * Each call builds an HttpWebRequest from the configured base address plus a versioned path,
 * serializes a parameter object into the body and hands the request to the portal's
 * PerformRequest. Login stores the token that later calls send as X-Authorization-Token, and
 * FetchUserDetails loads the per-user permission flags that the order methods check before
 * sending. Outcomes land in shared fields, chiefly message, which callers read after each call,
 * and several calls also raise UnAuthorizedAccessEvent with that text. The portal is fetched only
 * by LoginRequest, ForgetPasswordRequest and ResetPasswordExpiry, so other calls that check it
 * return a default result until one of those has run.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Shared instance created by the first GetInstance call; later calls reuse it and ignore
        /// their settings argument.
        /// </summary>
        static private primeAPI _instance;
        /// <summary>
        /// Copied from twofa_enabled in a successful login reply.
        /// </summary>
        internal Boolean twofaEnabled;
        /// <summary>
        /// Copied from reset_two_fa in a successful login reply; nothing else in this class writes
        /// it.
        /// </summary>
        internal Boolean resetTwoFa;
        /// <summary>
        /// Second-factor type from the login reply's twofa object, sent back as type by
        /// ValidateTwofaRequest.
        /// </summary>
        internal String twofaType;
        /// <summary>
        /// Copied from reset_password in a successful login reply; nothing else in this class
        /// writes it.
        /// </summary>
        internal Boolean resetPassword;
        /// <summary>
        /// Text from the latest call, usually the response's Message or a local permission notice,
        /// so callers must read it right after the call they care about.
        /// </summary>
        internal String message;
        /// <summary>
        /// Set to the user id of the last successful login; later calls send it as login_id or
        /// client_id, and the order methods use it as the key into UserPermissionsDictionary.
        /// </summary>
        public string loginId;
        public string authToken; //This is used across the JSON API calls for authorization.
        public string alert;
        /// <summary>
        /// Filled from the login reply's twofa object and cleared at the start of every Login
        /// attempt; ValidateTwofaRequest returns it to the server with the answers.
        /// </summary>
        public string twoFaToken;
        public Dictionary<string, CreateUpdateRmsTemplate> Alltemplates;
        public Dictionary<string, CreateUpdateRmsTemplate> AllCustomTemplates;

        /// <summary>
        /// Raised through OnUnAuthorizedAccessEvent with the current message after several
        /// authenticated calls, so subscribers get the server text and decide from it.
        /// </summary>
        public event OnUnAuthorizedAccessDelegate UnAuthorizedAccessEvent;

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a null invocation.
        /// </summary>
        private void OnUnAuthorizedAccessEvent(string responseMessage)
        {
            var handler = UnAuthorizedAccessEvent;
            if (handler == null) return;
            handler(responseMessage);
        }

        /// <summary>
        /// Lazy accessor: the settings dictionary is only read by the call that creates the
        /// instance, so later callers cannot change the base address through it.
        /// </summary>
        public static primeAPI GetInstance(Dictionary<String, String> settingsDic)
        {
            return _instance ?? (_instance = new primeAPI(settingsDic));
        }

        #region Private properties
        /// <summary>
        /// Base address prefixed to every endpoint path; it stays null when the settings have no
        /// ApiString key.
        /// </summary>
        private string apiString = null;
        /// <summary>
        /// Second-factor questions from the latest login reply, keyed by question_id; a reply with
        /// twofa data replaces the set and a failed login reply empties it.
        /// </summary>
        internal Dictionary<int, string> IdAndQuestionDic = new Dictionary<int, string>();
        internal Dictionary<string, string> _settingsDictionary = new Dictionary<string, string>();
        private string _device = null;
        /// <summary>
        /// Performs every request; null until LoginRequest, ForgetPasswordRequest or
        /// ResetPasswordExpiry fetches it.
        /// </summary>
        private Obbetro.PrimeApi.HTTPPortal _httpPortalInstance = null;
        /// <summary>
        /// Role flags per user: the outer key is a user id, the inner key a flag name such as
        /// orders_place_order. FetchUserDetails fills it and the order methods read the entry for
        /// loginId.
        /// </summary>
        public Dictionary<string, Dictionary<string, bool>> UserPermissionsDictionary = new Dictionary<string, Dictionary<string, bool>>();
        public string orderLastPlacedForClientId = null;
        public string orderLastPlacedForProduct = null;
        public string orderLastPlacedForOrderType = null;
        /// <summary>
        /// Cleared before each order send and set from ProCli after a reply; PlaceProOrderRequest
        /// replaces it with PROP on success, and SquareOffRequest leaves it null.
        /// </summary>
        public string orderLastPlacedForClientOrPro = null;
        private Dictionary<string, CreateUpdateRmsTemplate> _fetchedTemplateVlauesDictionary = new Dictionary<string, CreateUpdateRmsTemplate>();
        #endregion

        /// <summary>
        /// Private so GetInstance is the only way to get an instance; the device value set here
        /// goes into every login body.
        /// </summary>
        private primeAPI(Dictionary<string, string> settings)
        {
            _device = "DESKTOP";
            _settingsDictionary = settings;
            if (_settingsDictionary.ContainsKey("ApiString")) apiString = _settingsDictionary["ApiString"];
        }

        #region Authentication Related Functions

        /// <summary>
        /// Fetches the portal if needed and runs Login, returning its result. Only WebException is
        /// caught, including one raised while Login opens the request stream; a ConnectFailure
        /// status shows a message box and the method returns false, and other statuses also return
        /// false, without a box.
        /// </summary>
        public bool LoginRequest(String userId, String password)
        {
            var pwd = password;
            var username = userId;
            bool success = false;
            try
            {
               
                if (_httpPortalInstance == null) _httpPortalInstance = Obbetro.PrimeApi.HTTPPortal.GetInstance();
                success = Login(username, pwd);
            }
            catch (WebException exception)
            {
                // The status enum is matched by its name, so WebExceptionStatus.ConnectFailure
                // becomes the text ConnectFailure and hits the case below.
                switch (exception.Status.ToString())
                {
                    case "ConnectFailure":
                        MessageBox.Show("Unable to connect to remote server. Please try again.", "Prime",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        success = false;
                        break;

                }
            }

            return success;
        }
        /// <summary>
        /// Posts login_id, password and device, then reads the reply. On success it records
        /// loginId, the auth token, the alert and reset flags, and any second-factor type, token
        /// and questions; on failure it clears the questions and keeps the server message. It
        /// returns false when there is no portal or no reply.
        /// </summary>
        private bool Login(String userId, String password)
        {
            Boolean success = false;
            string url = apiString +"/v1/user/login";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Proxy = null;

            // Disposing the writer closes the request stream, which has to happen before
            // PerformRequest reads the response.
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var paramDict = new Dictionary<string, string> {
                    {"login_id", userId},
                    {"password", password},
                    {"device", _device}};

                string json = JsonConvert.SerializeObject(paramDict);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // Cleared before sending, so a token from an earlier attempt is not kept when this
            // reply fails or carries no twofa data.
            twoFaToken = null;
           
            if (_httpPortalInstance == null) return false;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null)
            {
                if (response.Successful)
                {
                    success = true;
                    loginId = userId;
                    message = message = response.Message;
                    object responseBody = response.ResponseBody;

                    Dictionary<string, object> responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody.ToString());
                    // A null or empty auth_token leaves any earlier token in place;
                    // ValidateTwofaRequest is the other method that writes authToken.
                    if (responseDictionary["auth_token"] != null && (string)responseDictionary["auth_token"] != "") this.authToken = responseDictionary["auth_token"].ToString();
                    this.alert = responseDictionary["alert"].ToString();
                    // Json.NET stores JSON booleans in an object dictionary as boxed bool, so
                    // these direct casts work when the server sends true or false for each key.
                    this.resetTwoFa = (bool)responseDictionary["reset_two_fa"];
                    this.resetPassword = (bool)responseDictionary["reset_password"];

                    this.twofaEnabled = (bool)responseDictionary["twofa_enabled"];
                    // The twofa value is turned back into JSON text and parsed again as its own
                    // dictionary; an empty object {} gives Count 0 and skips the question
                    // handling, leaving type, token and questions from before.
                    Dictionary<string, object> twoFAResponse =
                        JsonConvert.DeserializeObject<Dictionary<string, object>>(
                            responseDictionary["twofa"].ToString());
                    if (twoFAResponse.Count != 0)
                    {
                        this.twofaType = twoFAResponse["type"].ToString();
                        this.twoFaToken = twoFAResponse["twofa_token"].ToString();
                        // questions is an array of objects with question_id and question; an
                        // element with question_id 3 stores its question text under key 3.
                        var jObject = JArray.Parse(twoFAResponse["questions"].ToString());
                        this.IdAndQuestionDic.Clear();

                        foreach (var jToken in jObject)
                        {
                            var id = (int)jToken["question_id"];
                            var que = jToken["question"].ToString();

                            // When an id repeats, the first question text is kept and later ones
                            // are dropped.
                            if (!this.IdAndQuestionDic.ContainsKey(id))
                                this.IdAndQuestionDic.Add(id, que);


                        }
                    }



                }
                else
                {
                    // A failed login removes the questions of any earlier attempt, so a screen
                    // built from them shows none.
                    IdAndQuestionDic.Clear();
                    message = response.Message;
                }

                return success;
            }
            return false;
        }

        /// <summary>
        /// Sends the answers together with the login id, twofa token and type saved by Login, so it
        /// has to follow a login whose reply held twofa data. On success the reply's auth_token
        /// becomes authToken for later calls; message is cleared first and then takes whatever
        /// reply text arrives.
        /// </summary>
        public bool ValidateTwofaRequest(Dictionary<int, string> idAndAnswersDic)
        {
            bool success = false;

            string url = apiString + "/v1/user/twofa";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Proxy = null;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var twoFaAuthParams = new TwoFaAuthParams();
                twoFaAuthParams.login_id = this.loginId;
                twoFaAuthParams.twofa_token = this.twoFaToken;
                twoFaAuthParams.twofa = new List<TwoFaIdAndAnswers>();
                twoFaAuthParams.type = this.twofaType;
                // Each dictionary entry becomes one question_id and answer pair; an empty
                // dictionary sends an empty twofa list.
                foreach (var idAndAns in idAndAnswersDic)
                {
                    TwoFaIdAndAnswers val = new TwoFaIdAndAnswers();
                    val.question_id = idAndAns.Key;
                    val.answer = idAndAns.Value;
                    twoFaAuthParams.twofa.Add(val);
                }

                string json = JsonConvert.SerializeObject(twoFaAuthParams);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null) return false;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            message = null;
            if (response != null && response.Successful)
            {
                success = true;
                message = response.Message;
                object responseBody = response.ResponseBody;

                // auth_token is required in a successful reply here; unlike Login, there is no
                // null or empty check before it is stored.
                Dictionary<string, object> responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody.ToString());
                this.authToken = responseDictionary["auth_token"].ToString();
            }
            else
            {
                if (response != null) message = response.Message;
            }

            return success;
        }

        /// <summary>
        /// PUT to the same twofa path that validation posts to, with the token header, storing a
        /// new set of answers for loginId. It returns the reply's message or null when there is no
        /// portal or reply, and every path that reaches the request raises UnAuthorizedAccessEvent
        /// with that value, success included.
        /// </summary>
        public String RequestToSetSecurityQuestionsAndAnswers(Dictionary<int, String> idAndAnswersDic)
        {
            string url = apiString + "/v1/user/twofa";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var setTwoFa = new StSetSecurityQuestionAnswers();
                setTwoFa.login_id = loginId;
                setTwoFa.twofa = new List<TwoFaIdAndAnswers>();

                foreach (var idAndAns in idAndAnswersDic)
                {
                    TwoFaIdAndAnswers val = new TwoFaIdAndAnswers();

                    val.question_id = idAndAns.Key;
                    val.answer = idAndAns.Value;
                    setTwoFa.twofa.Add(val);
                }
                string json = JsonConvert.SerializeObject(setTwoFa);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            message = null;
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
            }
            else
            {

                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Posts the login id and PAN to the forgot-password path without a token header, so it can
        /// run before any login, and it fetches the portal itself. It returns the reply's message,
        /// or an empty string when no reply comes back.
        /// </summary>
        public String ForgetPasswordRequest(String userName, String pan)
        {
            var url = apiString + "/v1/user/password/forgot";
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var loginVm = new ForgetPassword
                {
                    login_id = userName,
                    pan = pan
                };
                var json = JsonConvert.SerializeObject(loginVm);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            message = "";
            if (_httpPortalInstance == null) _httpPortalInstance = Obbetro.PrimeApi.HTTPPortal.GetInstance();
            var  response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                var responseBody = response.ResponseBody;
            }
            else
            {

                if (response != null) message = response.Message;
            }
            return message;
        }

        /// <summary>
        /// Posts loginId with the old and new password to the reset path, without a token header.
        /// It returns the server message, or an empty string when there is no reply.
        /// </summary>
        public String ResetPasswordExpiry(String oldPassword, String newPassword)
        {
            string url = apiString + "/v1/user/password/reset";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var forgetPasswordVm = new ResetPassword
                {
                    login_id = this.loginId,
                    password = oldPassword,
                    new_password = newPassword
                };
                string json = JsonConvert.SerializeObject(forgetPasswordVm);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            message = "";
            if (_httpPortalInstance == null) _httpPortalInstance = Obbetro.PrimeApi.HTTPPortal.GetInstance();
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                object responseBody = response.ResponseBody;
            }
            else
            {

                if (response != null) message = response.Message;
            }

            return message;
        }


        /// <summary>
        /// Authenticated PUT whose body names the user as client_id, filled from loginId. It
        /// returns the reply's message whether or not the change succeeded, or null without a
        /// portal or reply, and hands that value to UnAuthorizedAccessEvent.
        /// </summary>
        public String ChangePassword(String oldPassword, String newPassword)
        {
            string url = apiString + "/v1/user/password";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var stChangePassword = new StChangePassword();
                stChangePassword.client_id = loginId;
                stChangePassword.old_password = oldPassword;
                stChangePassword.new_password = newPassword;
                string json = JsonConvert.SerializeObject(stChangePassword);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }

            message = null;
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null) message = response.Message;
            OnUnAuthorizedAccessEvent(message);
            return message;
        }

        /// <summary>
        /// Management call that sets a new password for the given client. The outcome reaches the
        /// user through message boxes and the bool result, not through message. Any exception
        /// inside the try, such as a failure opening the request stream, is shown and gives false.
        /// </summary>
        public bool ResetPasswordGivenClientId(String clientid, String newPassword)
        {
            string url = apiString + "/v1/management/user/password/set";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

// Using Try & catch to resolve connect faiure & time out.
            try
            {
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    var paswordResetVm = new PasswordReset();
                    paswordResetVm.client_id = clientid;
                    paswordResetVm.new_password = newPassword;
                    string json = JsonConvert.SerializeObject(paswordResetVm);
                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Close();
                }
                if (_httpPortalInstance == null) return false;
                Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
                if (response != null && response.Successful)
                {
                    MessageBox.Show(response.Message);
                    OnUnAuthorizedAccessEvent(message);
                    return true;
                }

                if (response != null) MessageBox.Show(response.Message);
                OnUnAuthorizedAccessEvent(message);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

        }

        /// <summary>
        /// PUT with no body: the client id goes in the query string. The portal check comes before
        /// the try, so only exceptions from PerformRequest are caught and shown.
        /// </summary>
        public Boolean Reset2faPassword(String clientId)
        {
            string url = apiString + "/v1/user/force_reset_twofa?client_id=" + clientId;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

            if (_httpPortalInstance == null) return false;
// Using Try & catch to resolve connect faiure & time out.
            try
            {
                Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
                if (response != null && response.Successful)
                {
                    MessageBox.Show(response.Message);
                    OnUnAuthorizedAccessEvent(message);
                    return true;
                }

                if (response != null) MessageBox.Show(response.Message);
                OnUnAuthorizedAccessEvent(message);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads a user's profile and maps it into UserDetails, and also replaces that user's
        /// permission flags. On failure it still returns a UserDetails whose only preset member is
        /// an empty Role, so callers cannot spot a failure by a null result.
        /// </summary>
        public UserDetails FetchUserDetails(String userId)
        {
            string url = apiString + "/v1/user/profile?client_id=" + userId;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            UserDetails userData = new UserDetails();
            // Preset so the failure paths also return a non-null Role.
            userData.Role = new RoleWisePermission();
            if (_httpPortalInstance == null) return userData;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                object responseBody = response.ResponseBody;
                // The body is parsed into an object dictionary; indexing a missing key throws, so
                // every key read below is expected in a successful reply, even where a null value
                // is tolerated.
                Dictionary<string, object> responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody.ToString());
                // Optional text fields are copied only when their value is non-null, leaving the
                // UserDetails member at its default otherwise.
                if (responseDictionary["account_type"] != null) userData.BankAccountType = responseDictionary["account_type"].ToString();
                if (responseDictionary["bank_account_number"] != null) userData.BankAccountNumber = responseDictionary["bank_account_number"].ToString();
                if (responseDictionary["bank_branch_name"] != null) userData.BankBranchName = responseDictionary["bank_branch_name"].ToString();
                if (responseDictionary["bank_name"] != null) userData.BankName = responseDictionary["bank_name"].ToString();
                if (responseDictionary["branch"] != null) userData.BrokerBranchName = responseDictionary["branch"].ToString();
                if (responseDictionary["broker_id"] != null) userData.BrokerId = responseDictionary["broker_id"].ToString();
                if (responseDictionary["city"] != null) userData.City = responseDictionary["city"].ToString();
                if (responseDictionary["client_id"] != null) userData.ClientId = responseDictionary["client_id"].ToString();
                if (responseDictionary["dob"] != null) userData.Dob = responseDictionary["dob"].ToString();
                if (responseDictionary["email_id"] != null) userData.EmailId = responseDictionary["email_id"].ToString();
                // exchange_nnf is an object mapping exchange name to a numeric id; a pair such as
                // NSE: 123 adds one entry with Exchange NSE and nnfId 123. Convert.ToInt64 accepts
                // the boxed long Json.NET gives for a JSON integer.
                Dictionary<string, object> exchangeNnfArr = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseDictionary["exchange_nnf"].ToString());
                userData.ExchangeSubscribed = new List<ExchangeSubscribed>();
                foreach (KeyValuePair<string, object> obj in exchangeNnfArr)
                {
                    ExchangeSubscribed exchangeSubscribed = new ExchangeSubscribed();
                    if (obj.Key != null) exchangeSubscribed.Exchange = obj.Key;
                    if (obj.Value != null) exchangeSubscribed.nnfId = Convert.ToInt64(obj.Value);
                    userData.ExchangeSubscribed.Add(exchangeSubscribed);
                }
                var exchangeSubscribedArr = JArray.Parse(responseDictionary["exchanges_subscribed"].ToString());
                if (responseDictionary["ifsc_code"] != null)
                {
                    userData.IfscCode = responseDictionary["ifsc_code"].ToString();
                }
                if (responseDictionary["name"] != null) userData.Name = responseDictionary["name"].ToString();
                if (responseDictionary["office_addr"] != null) userData.OfficeAddress = responseDictionary["office_addr"].ToString();
                if (responseDictionary["pan_number"] != null) userData.PanNumber = responseDictionary["pan_number"].ToString();
                if (responseDictionary["permanent_addr"] != null) userData.PermanentAddress = responseDictionary["permanent_addr"].ToString();
                if (responseDictionary["phone_number"] != null) userData.PhoneNumber = responseDictionary["phone_number"].ToString();
                // Each element's text becomes one entry, so an array of two product codes gives a
                // list of two strings.
                var productsArr = JArray.Parse(responseDictionary["products_enabled"].ToString());
                userData.ProductEnabled = new List<string>();
                foreach (var o in productsArr)
                {
                    userData.ProductEnabled.Add(o.ToString());
                }
                // role is read as flat name and value pairs; id and name are required and the rest
                // are the flags handled below.
                var roleDetails = JsonConvert.DeserializeObject<Dictionary<string, JValue>>(responseDictionary["role"].ToString());
                userData.role = new UserRole();
                userData.role.Id = (int)roleDetails["id"];
                userData.role.Name = roleDetails["name"].ToString();
                // The role's flags (role_view_role, orders_place_order, ...) come with it: kept per user
                // for the permission checks and in Role for the menus.
                UserPermissionsDictionary[userId] = roleDetails.Where(flag => flag.Value.Type == JTokenType.Boolean).ToDictionary(flag => flag.Key, flag => (bool)flag.Value);
                // Maps the same pairs onto RoleWisePermission with snake_case names, so a property
                // named RoleViewRole would read role_view_role.
                userData.Role = JObject.FromObject(roleDetails).ToObject<RoleWisePermission>(JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver { NamingStrategy = new Newtonsoft.Json.Serialization.SnakeCaseNamingStrategy() } }));
                userData.Sex = responseDictionary["sex"].ToString();
                if (responseDictionary["state"] != null) userData.State = responseDictionary["state"].ToString();
                userData.Status = responseDictionary["status"].ToString();
                // Compared as text ignoring case: a JSON true gives the text True after ToString,
                // and a string true also counts, while anything else reads as false.
                userData.TwoFaEnabled = string.Equals(responseDictionary["twofa_enabled"].ToString(), "true", StringComparison.OrdinalIgnoreCase);
                userData.UserType = responseDictionary["user_type"].ToString();
            }
            else
            {
                if (response != null) message = response.Message;
            }
            OnUnAuthorizedAccessEvent(message);
            return userData;
        }

        #region Update user details 

        /// <summary>
        /// Copies UpdateUser into the snake_case request body, including exchange and id pairs and
        /// product names, and PUTs it to the management path. Exchanges and Products are
        /// enumerated, so both must be non-null. It returns the reply's message, or null without a
        /// portal, and passes that value to UnAuthorizedAccessEvent.
        /// </summary>
        public string UpdateUserDetail(UpdateUser detailsToBeUpdated)
        {
            message = "";
            string url = apiString + "/v1/management/user";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "PUT";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {

                var requestToUpdateUser = new StUpdateUser();
                requestToUpdateUser.client_id = detailsToBeUpdated.UserId;
                requestToUpdateUser.name = detailsToBeUpdated.Name;
                requestToUpdateUser.phone_number = detailsToBeUpdated.PhoneNumber;
                requestToUpdateUser.email_id = detailsToBeUpdated.EmailId;
                requestToUpdateUser.dob = detailsToBeUpdated.DOB;
                requestToUpdateUser.permanent_address = detailsToBeUpdated.PermanentAddress;
                requestToUpdateUser.office_address = detailsToBeUpdated.OfficeAddress;
                requestToUpdateUser.broker_branch_name = detailsToBeUpdated.BrokerBranchName;
                requestToUpdateUser.bank_name = detailsToBeUpdated.BankName;
                requestToUpdateUser.bank_branch_name = detailsToBeUpdated.BankBranchName;
                requestToUpdateUser.bank_account_number = detailsToBeUpdated.BankAccountNumber;
                requestToUpdateUser.pan = detailsToBeUpdated.PAN;
                requestToUpdateUser.city = detailsToBeUpdated.City;
                requestToUpdateUser.state = detailsToBeUpdated.State;
                requestToUpdateUser.ifsc = detailsToBeUpdated.IFSC;
                requestToUpdateUser.account_type = detailsToBeUpdated.AccountType;
                requestToUpdateUser.gender = detailsToBeUpdated.Gender;

                requestToUpdateUser.exchanges = new List<ExchangeSubscribedCreateUser>();
                requestToUpdateUser.products_enabled = new List<string>();
                
                foreach (var exchange in detailsToBeUpdated.Exchanges)
                {
                    ExchangeSubscribedCreateUser temp = new ExchangeSubscribedCreateUser();
                    temp.exchange = exchange.Exchange;
                    temp.nnf_id = exchange.nnfId;
                    requestToUpdateUser.exchanges.Add(temp);
                }
                foreach (string product in detailsToBeUpdated.Products)
                {
                    requestToUpdateUser.products_enabled.Add(product);
                }
               
                
                string json = JsonConvert.SerializeObject(requestToUpdateUser);

                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null) message = response.Message;
            OnUnAuthorizedAccessEvent(message);
            return message;

        }

        /// <summary>
        /// Fetches the hierarchy and returns the body parsed as a JToken, either an object or an
        /// array depending on what the server sends, or null on failure. UnAuthorizedAccessEvent is
        /// raised only on the failure path.
        /// </summary>
        public JToken GetClientHierarchy()
        {
            string url = apiString + "/v1/rbac/hierarchy";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            JToken result = null;
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                result = JToken.Parse(response.ResponseBody.ToString());
            }
            else
            {
                if (response != null) message = response.Message;
                OnUnAuthorizedAccessEvent(message);
            }
            return result;

        }

        


        #endregion

        #endregion

        #region Trading Related Functions

        /// <summary>
        /// Checks the orders_place_order flag for loginId, posts the order and returns the reply's
        /// oms_order_id on success or null otherwise. When the flag blocks the order it returns the
        /// notice text instead of an id, so a caller must tell an id from that text, for instance
        /// by comparing it with message.
        /// </summary>
        public string PlaceOrderRequest(PlaceOrderParams orderParam)
        {
            message = "";

            #region RBAC Order Placement related check
            // Blocks only when flags for loginId are loaded, the key is present and its value is
            // false; if FetchUserDetails never ran for loginId, the order goes to the server,
            // which then decides.
            if (loginId != null && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_place_order") && !UserPermissionsDictionary[loginId]["orders_place_order"])
            {
                message = "Permissons for order placement disabled; Contact Administrator";
                return message;
            }
            #endregion
            
            string url = apiString + "/v1/orders";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var orderParams = new StPlaceOrderParams();
                orderParams.exchange = orderParam.Exchange;
                orderParams.client_id = orderParam.ClientId;
                orderParams.instrument_token = orderParam.InstrumentToken;
                orderParams.quantity = orderParam.Quantity;
                orderParams.disclosed_quantity = orderParam.DisclosedQuantity;
                orderParams.price = orderParam.Price;
                
                orderParams.trigger_price = orderParam.TriggerPrice;

                orderParams.market_protection_percentage = orderParam.MarketProtectionPercentage;
                orderParams.product = orderParam.Product;
                orderParams.order_side = orderParam.OrderSide;
                orderParams.validity = orderParam.Validity;
                orderParams.order_type = orderParam.OrderType;
                orderParams.user_order_id = orderParam.UserOrderId;
                orderParams.pro_cli = orderParam.ProCli;
                orderParams.execution_type = orderParam.ExecType;


                string json = JsonConvert.SerializeObject(orderParams);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            String orderId = null;
            // Cleared before sending; both reply branches set it again from ProCli together with
            // product and order type, so after any reply these fields describe this order.
            orderLastPlacedForClientOrPro = null;
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                orderLastPlacedForProduct = orderParam.Product;
                orderLastPlacedForOrderType = orderParam.OrderType;
                orderLastPlacedForClientOrPro = orderParam.ProCli;
                message = response.Message;
                object responseBody = response.ResponseBody;
                Dictionary<string, object> responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody.ToString());
                // oms_order_id is required in a successful reply; its text is the returned order
                // id.
                orderId = responseDictionary["oms_order_id"].ToString();
            }
            else
            {

                if (response != null) message = response.Message;
                OnUnAuthorizedAccessEvent(message);
                orderLastPlacedForProduct = orderParam.Product;
                orderLastPlacedForOrderType = orderParam.OrderType;
                orderLastPlacedForClientOrPro = orderParam.ProCli;
            }
            return orderId;
        }

        /// <summary>
        /// Same permission check as PlaceOrderRequest, but when blocked it returns null and leaves
        /// the notice in message. The body omits user_order_id, pro_cli and execution type, and
        /// only the last-order ProCli field is touched: it is cleared and not set again.
        /// </summary>
        public string SquareOffRequest(PlaceOrderParams orderParam)
        {
            if (loginId != null && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_place_order") && !UserPermissionsDictionary[loginId]["orders_place_order"])
            {
                message = "Permissons for order placement disabled; Contact Administrator";
                return null;
            }
            string url = apiString + "/v1/orders/squareoff";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;
            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var orderParams = new StPlaceOrderParams();
                orderParams.exchange = orderParam.Exchange;
                orderParams.client_id = orderParam.ClientId;
                orderParams.instrument_token = orderParam.InstrumentToken;
                orderParams.quantity = orderParam.Quantity;
                orderParams.disclosed_quantity = orderParam.DisclosedQuantity;
                orderParams.price = orderParam.Price;
                orderParams.trigger_price = orderParam.TriggerPrice;
                orderParams.market_protection_percentage = orderParam.MarketProtectionPercentage;
                orderParams.product = orderParam.Product;
                orderParams.order_side = orderParam.OrderSide;
                orderParams.validity = orderParam.Validity;
                orderParams.order_type = orderParam.OrderType;


                string json = JsonConvert.SerializeObject(orderParams);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            String orderId = null;
            message = null;
            orderLastPlacedForClientOrPro = null;
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                message = response.Message;
                object responseBody = response.ResponseBody;
                Dictionary<string, object> responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody.ToString());
                orderId = responseDictionary["oms_order_id"].ToString();
            }
            else
            {

                if (response != null) message = response.Message;
                OnUnAuthorizedAccessEvent(message);
            }
            return orderId;
        }

        /// <summary>
        /// Checks orders_allow_pro_order, then posts to the pro path with an OrderParams body that
        /// also carries client_order_id and oms_order_id. Like PlaceOrderRequest, a blocked order
        /// returns the notice text, a successful reply returns oms_order_id and a failure returns
        /// null.
        /// </summary>
        public string PlaceProOrderRequest(PlaceOrderParams orderParam)
        {
            message = "";
            #region RBAC Order Placement related check
            if (loginId != null && UserPermissionsDictionary.ContainsKey(loginId) && UserPermissionsDictionary[loginId].ContainsKey("orders_allow_pro_order") && !UserPermissionsDictionary[loginId]["orders_allow_pro_order"])
            {
                message = "Permissons for pro order placement missing; contact Administrator";
                return message;
            }
            #endregion
            
            string url = apiString + "/v1/orders/pro";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "POST";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;
            request.Proxy = null;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                var orderParams = new OrderParams();
                orderParams.exchange = orderParam.Exchange;
                orderParams.client_id = orderParam.ClientId;
                orderParams.client_order_id = orderParam.UserOrderId;
                orderParams.instrument_token = orderParam.InstrumentToken;
                orderParams.quantity = orderParam.Quantity;
                orderParams.disclosed_quantity = orderParam.DisclosedQuantity;
                orderParams.price = orderParam.Price;
                orderParams.trigger_price = orderParam.TriggerPrice;
                orderParams.market_protection_percentage = orderParam.MarketProtectionPercentage;
                orderParams.product = orderParam.Product;
                orderParams.order_side = orderParam.OrderSide;
                orderParams.validity = orderParam.Validity;

                orderParams.oms_order_id = orderParam.OmsOrderId;

                orderParams.order_type = orderParam.OrderType;
                string json = JsonConvert.SerializeObject(orderParams);
                streamWriter.Write(json);
                streamWriter.Flush();
                streamWriter.Close();
            }
            String orderId = null;
            orderLastPlacedForClientOrPro = null;
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
            if (response != null && response.Successful)
            {
                orderLastPlacedForProduct = orderParam.Product;
                orderLastPlacedForOrderType = orderParam.OrderType;
                orderLastPlacedForClientOrPro = orderParam.ProCli;
                message = response.Message;
                object responseBody = response.ResponseBody;
                Dictionary<string, object> responseDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody.ToString());
                orderId = responseDictionary["oms_order_id"].ToString();
                // Overrides the ProCli value stored a few lines up, so after success the field
                // reads PROP whatever the request held.
                orderLastPlacedForClientOrPro = "PROP";
            }
            else
            {

                if (response != null) message = response.Message;
                OnUnAuthorizedAccessEvent(message);
                // The failure path records the request's product, order type and ProCli, so the
                // last-order fields match the attempted order.
                orderLastPlacedForProduct = orderParam.Product;
                orderLastPlacedForOrderType = orderParam.OrderType;
                orderLastPlacedForClientOrPro = orderParam.ProCli;
            }
            return orderId;
        }

        #endregion
    }
}
