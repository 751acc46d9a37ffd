/*
 * Wraps one Phoenix socket and its channels for account data. It connects with an auth token and
 * login id, then passes the socket's order, trade, user and contract events on to this class's own
 * delegates. CreateSocketRequest builds the socket and calls ConnectChannel, which attaches
 * handlers, connects, and joins the "h" channel. The Get*, holdings and contract methods then act
 * on that channel, or on the separate "contracts" channel made by MakeContractChannel. Each
 * request method returns early with a console message when the socket is null or CLOSED. An error
 * followed by a close makes the class rebuild the socket with the stored token, while CloseSocket
 * detaches handlers first so a deliberate close does not reconnect.
 */
using System;
using System.Collections.Generic;
using Phoenix;
using WebSocketSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace Obbetro
{
    public sealed class PhoenixChannels
    {

        public delegate void ConnectionUpdateDelegate(short component, short status);
        public delegate void OnContractStartDelegate(string exchange);
        public delegate void ContractProcessDelegate(StContractDetails contract);
        public delegate void ContractEndDelegate(string exchange);
        public delegate void OrderUpdateDelegate(StOrderUpdate orderDetail);
        public delegate void TradeUpdateDelegate(StTradeUpdate tradeDetail);
        public delegate void UploadEndDelegate(string sequenceNumber);
        public delegate void UserCreateUpdateDelegate(string userType, string userId);
        public delegate void UserRemoveUpdateDelegate(string userType, string userId);

        public delegate void ContractEventHandler();

        /// <summary>
        /// Unlike ConnectionUpdateEvent, these are public delegate fields rather than events, so
        /// any holder can invoke or overwrite them; within this class each one is called only from
        /// its private On* helper below.
        /// </summary>
        public OnContractStartDelegate ContractStartEvent;

        public ContractProcessDelegate ContractProcessEvent;

        public ContractEndDelegate ContractEndEvent;

        public OrderUpdateDelegate OrderUpdateEvent;

        public TradeUpdateDelegate TradeUpdateEvent;

        public UploadEndDelegate UploadEndEvent;

        public UserCreateUpdateDelegate UserCreateUpdateEvent;

        public UserRemoveUpdateDelegate UserRemoveUpdateEvent;

        /// <summary>
        /// Main form that supplies SettingsDictionary for host and scheme, and the login id read in
        /// ConnectChannel through _main._httpCalls.loginId.
        /// </summary>
        Obbetro.Forms.Main _main;

        public event ContractEventHandler ContractUpdate;
        private void OnContractUpdate()
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot leave a null to invoke; the same pattern repeats
            // in each On* helper below.
            var handler = ContractUpdate;
            if (handler != null)
                handler();
        }

        public event ConnectionUpdateDelegate ConnectionUpdateEvent;
        private void OnConnectionUpdateEvent(short component, short status)
        {
            var handler = ConnectionUpdateEvent;
            if (handler != null)
                handler(component, status);
        }

        private void OnContractStartEvent(string exchange)
        {
            var handler = ContractStartEvent;
            if (handler != null)
                handler(exchange);
        }

        private void OnContractProcessEvent(StContractDetails contract)
        {
            var handler = ContractProcessEvent;
            if (handler != null)
                handler(contract);
        }

        private void OnContractEndEvent(string exchange)
        {
            var handler = ContractEndEvent;
            if (handler != null)
                handler(exchange);
        }

        private void OnOrderUpdateEvent(StOrderUpdate orderDetail)
        {
            var handler = OrderUpdateEvent;
            if (handler != null)
                handler(orderDetail);
        }

        private void OnTradeUpdateEvent(StTradeUpdate tradeDetail)
        {
            var handler = TradeUpdateEvent;
            if (handler != null)
                handler(tradeDetail);
        }

        private void OnUploadEndEvent(string sequenceNumber)
        {
            var handler = UploadEndEvent;
            if (handler != null)
                handler(sequenceNumber);
        }

        private void OnUserCreateUpdate(string userType, string userId)
        {
            var handler = UserCreateUpdateEvent;
            if (handler != null)
                handler(userType, userId);
        }

        private void OnUserRemoveUpdate(string userType, string userId)
        {
            var handler = UserRemoveUpdateEvent;
            if (handler != null)
                handler(userType, userId);
        }
        /// <summary>
        /// Set by CreateSocketRequest and nulled by CloseSocket or by the error-and-close reconnect
        /// path; the public request methods check it for null and CLOSED before use.
        /// </summary>
        public Socket PhoenixSocket = null;
        private Channel _phoenixChannel = null;
        private Channel _contractChannel = null;
        /// <summary>
        /// Tracks whether an open state has been reported, so the open and disconnect notifications
        /// are raised once per transition rather than on every callback.
        /// </summary>
        private bool SocketConnected = false;
        /// <summary>
        /// Set by SocketErrorConnection and consumed by SocketCloseConnection, so only a close that
        /// follows an error triggers the automatic rebuild.
        /// </summary>
        private bool _errorDisconnected = false;

        /// <summary>
        /// Kept so the reconnect path in SocketCloseConnection can call CreateSocketRequest again
        /// with the same token.
        /// </summary>
        private string _authToken = null;
      

        public PhoenixChannels(Obbetro.Forms.Main main)
        {
            _main = main;
        }

        /// <summary>
        /// Builds a new socket through WebsocketSharpFactory with a 1000 ms channel rejoin interval
        /// and console logging, stores the token, then connects at once through ConnectChannel; the
        /// token must be stored before that call because ConnectChannel reads _authToken.
        /// </summary>
        public void CreateSocketRequest(string authToken)
        {
            var factory = new WebsocketSharpFactory();
            PhoenixSocket = new Socket(factory, new Socket.Options
            {
                channelRejoinInterval = TimeSpan.FromMilliseconds(1000), logger = new BasicLogger()
            });
            _authToken = authToken;
            ConnectChannel();
        }

        /// <summary>
        /// Reports a disconnect (component 2, status 4) only if the socket was marked open, then
        /// removes each handler that ConnectChannel added before disconnecting. With OnClose
        /// detached, SocketCloseConnection never sees this close, so no reconnect follows. The 500
        /// ms sleep runs even when there was no socket, and the field is nulled afterwards.
        /// </summary>
        public void CloseSocket()
        {
            if (SocketConnected)
                OnConnectionUpdateEvent(2, 4);
            SocketConnected = false;
            if (PhoenixSocket != null)
            {
                PhoenixSocket.OnOpen -= SocketOpenConnection;
                PhoenixSocket.OnClose -= SocketCloseConnection;
                PhoenixSocket.OnError -= SocketErrorConnection;
                PhoenixSocket.TradeUpdateEvent -= TradeUpdateHandler;
                PhoenixSocket.OrderUpdateEvent -= OrderUpdatehandler;
                PhoenixSocket.UserCreateUpdateEvent -= UserCreateUpdateHandler;
                PhoenixSocket.UserRemoveUpdateEvent -= UserRemoveUpdateHandler;
                PhoenixSocket.ContractStartEvent -= ContractStartEventHandler;
                PhoenixSocket.ContractProcessEvent -= ContractProcessEventHandler;
                PhoenixSocket.ContractEndEvent -= ContractEndHandler;
                PhoenixSocket.Disconnect();
            }
            Thread.Sleep(500);
            PhoenixSocket = null;
        }

        /// <summary>
        /// Precondition: PhoenixSocket must already exist, as set by CreateSocketRequest, or the
        /// first handler subscription throws. Handlers are attached before Connect so the open
        /// callback is not missed.
        /// </summary>
        public void ConnectChannel()
        {
            PhoenixSocket.OnOpen += SocketOpenConnection;
            PhoenixSocket.OnClose += SocketCloseConnection;
            PhoenixSocket.OnError += SocketErrorConnection;

            PhoenixSocket.TradeUpdateEvent += TradeUpdateHandler;
            PhoenixSocket.OrderUpdateEvent += OrderUpdatehandler;
            PhoenixSocket.UserCreateUpdateEvent += UserCreateUpdateHandler;
            PhoenixSocket.UserRemoveUpdateEvent += UserRemoveUpdateHandler;
            PhoenixSocket.ContractStartEvent+=ContractStartEventHandler;
            PhoenixSocket.ContractProcessEvent+=ContractProcessEventHandler;
            PhoenixSocket.ContractEndEvent+=ContractEndHandler;
            // Credentials sent with the connection: the stored auth token and the login id taken
            // from the main form.
            Dictionary<string, string> _socketAuthCredential = new Dictionary<string, string>();
            _socketAuthCredential.Add("auth_token", _authToken);
            _socketAuthCredential.Add("login_id", _main._httpCalls.loginId);

            string host = null;
            string scheme = null;
            if (_main.SettingsDictionary.ContainsKey("WebSocketScheme"))
                scheme = _main.SettingsDictionary["WebSocketScheme"];
            if (_main.SettingsDictionary.ContainsKey("Host"))
                host = _main.SettingsDictionary["Host"];
            if (host != null)
            {
                PhoenixSocket.Connect(scheme + "://" + host + "/socket", _socketAuthCredential);
            }

            _phoenixChannel = PhoenixSocket.MakeChannel("h");
            _phoenixChannel.Join();            
          
        }

        /// <summary>
        /// Raises the open notification (component 2, status 2) only on the first open after being
        /// disconnected.
        /// </summary>
        private void SocketOpenConnection()
        {
            if (!SocketConnected)
                OnConnectionUpdateEvent(2, 2);
            SocketConnected = true;
        }

        /// <summary>
        /// Ignores a close unless SocketErrorConnection set the error flag first. In that case it
        /// clears the flag, reports the disconnect once, drops both channels and the socket, and
        /// calls CreateSocketRequest, which builds a fresh socket and reconnects through
        /// ConnectChannel with the stored token.
        /// </summary>
        private void SocketCloseConnection(UInt16 code, string message)
        {
            if(_errorDisconnected)
            {
                _errorDisconnected = false;
                if (SocketConnected)
                    OnConnectionUpdateEvent(2, 4);
                SocketConnected = false;
                _phoenixChannel = null;
                _contractChannel = null;
                PhoenixSocket = null;
                CreateSocketRequest(_authToken);
            }
        }

        /// <summary>
        /// Only records the error; the rebuild itself waits for the close callback that follows.
        /// </summary>
        private void SocketErrorConnection(string message)
        {
            _errorDisconnected = true;
        }

        /// <summary>
        /// Each of these socket handlers forwards its event unchanged to the matching public
        /// delegate through its On* helper.
        /// </summary>
        private void ContractStartEventHandler(string Exchange)
        {            
            OnContractStartEvent(Exchange);
        }
        
        private void ContractProcessEventHandler(StContractDetails contract)
        {           
            OnContractProcessEvent(contract);
        }
        
        private void ContractEndHandler(string exchange)
        {           
             OnContractEndEvent(exchange);
        }

        private void OrderUpdatehandler(StOrderUpdate orderDetail)
        {          
            OnOrderUpdateEvent(orderDetail);
         }
        private void UserCreateUpdateHandler(string userType, string userId)
        {            
            OnUserCreateUpdate(userType, userId);
        }

        private void UserRemoveUpdateHandler(string userType, string userId)
        {           
            OnUserRemoveUpdate(userType, userId);
        }      

        /// <summary>
        /// Returns early with a console message when there is no socket or it is CLOSED; otherwise
        /// registers handlers for the user assignment messages on the "h" channel created in
        /// ConnectChannel.
        /// </summary>
        public void GetUserUpdate()
        {
            if ( PhoenixSocket == null|| PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }

            _phoenixChannel.On("new_user_assigned", (m) =>
            {
            });
            _phoenixChannel.On("new_user_unassigned", (m) =>
            {
            });
        }

        /// <summary>
        /// Same guard as GetUserUpdate, then registers a handler for "u:o" messages on the "h"
        /// channel.
        /// </summary>
        public void GetOrderUpdate()
        {
            if (PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            _phoenixChannel.On("u:o", (m) =>
            {
            });
           
        }

        private void TradeUpdateHandler(StTradeUpdate tradeDetail)
        {
            OnTradeUpdateEvent(tradeDetail);
        }


        /// <summary>
        /// Same guard as GetUserUpdate, then registers a handler for "u:t" messages on the "h"
        /// channel.
        /// </summary>
        public void GetTradeUpdate()
        {

            if (PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }

            _phoenixChannel.On("u:t", (m) =>
            {
            });
           
        }



        /// <summary>
        /// Creates and joins the "contracts" channel once; later calls return early while
        /// _contractChannel is set. Handlers for the join reply and for the contract start, process
        /// and end messages are registered before Join, so they are in place when the server
        /// responds.
        /// </summary>
        public void MakeContractChannel()
        {
            if(PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            if (_contractChannel != null)
                return;

            _contractChannel = PhoenixSocket.MakeChannel("contracts");
             _contractChannel.On("after_join", (m) =>
             {
             });
            _contractChannel.On("contracts_start", (m) =>
            {
               
            });

            _contractChannel.On("contracts_process", (m) =>
            {                 
            });
            _contractChannel.On("contracts_end", (m) =>
             {
                
             });
          
            _contractChannel.Join();
          }

        /// <summary>
        /// Pushes "contracts_request" with the caller's dictionary as the payload; because the push
        /// is null-conditional, nothing is sent until MakeContractChannel has created the contracts
        /// channel.
        /// </summary>
        public void ContractDownloadPerExchangerequest(Dictionary<string, object> dic)
        {
            if (PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            _contractChannel?.Push("contracts_request", dic);           
        }

        /// <summary>
        /// Sends one "h:p" push per holding on the "h" channel. The socket check repeats inside the
        /// loop, so the upload stops as soon as the socket is gone or CLOSED, for example after the
        /// reconnect path nulls it partway through.
        /// </summary>
        public void HoldingsUploadProcessRequest(List<StockHolding> stockHolding)
        {
            if (PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            // One dictionary is reused for every holding. Clear runs first in each pass, so the
            // Add calls never hit a duplicate key, even after a holding that was skipped by
            // continue.
            Dictionary<string, object> dic = new Dictionary<string, object>();
           
            foreach (var holding in stockHolding)
            {
                if (PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
                {
                    Console.WriteLine("state of the socket closed");
                    return;
                }
                // An exception from one holding is caught and ignored, so the loop moves on to the
                // next holding.
                try
                {
                    dic.Clear();
                    // Holdings with a null or empty ClientId are skipped and never sent.
                    if (string.IsNullOrEmpty(holding.ClientId))
                    {
                        continue;
                    }
                  
                    dic.Add("exchange", holding.Exchange);
                    dic.Add("client_id",holding.ClientId);
                    dic.Add("isin",holding.IsinCode);
                    dic.Add("branch_code",holding.BranchCode);
                    dic.Add("t1_quantity",holding.T1_Quantity);
                    dic.Add("t2_quantity",holding.T2_Quantity);
                    // The price keys take their values from the T1_Value and T2_Value properties.
                    dic.Add("t1_price",holding.T1_Value);
                    dic.Add("t2_price",holding.T2_Value);
                    dic.Add("sequence_number",holding.SequenceNumber);
                    // JObject.FromObject builds a separate JSON object from the dictionary's
                    // current entries, so clearing dic on the next pass does not change what was
                    // pushed.
                    JObject jsonItem= JObject.FromObject(dic);
                    string newjson = JsonConvert.SerializeObject(jsonItem);
                    _phoenixChannel.PushJson("h:p", jsonItem);
                    Console.WriteLine(holding.SequenceNumber);
                }
                catch (Exception)
                {

                }

              
            }

            
        }

        /// <summary>
        /// Field names match the keys pushed for each holding in HoldingsUploadProcessRequest.
        /// </summary>
        public struct stHoldings
        {
            public string exchange;
            public string client_id;
            public string isin;
            public string branch_code;
            public int t1_quantity;
            public int t2_quantity;
            public double t1_price;
            public double t2_price;
            public string sequence_number;
        }

        /// <summary>
        /// Same socket guard as the other requests, then registers a handler for "h:stop" on the
        /// "h" channel.
        /// </summary>
        public void HoldingsUploadEndRequest()
        {
            if (PhoenixSocket == null || PhoenixSocket.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            _phoenixChannel.On("h:stop", (m) =>
            {
               
            });
        }
    }
}
