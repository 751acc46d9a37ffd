/*
 * Manages a second Phoenix socket for price feeds and snap quotes. It forwards the socket's feed
 * events to this class's own events and keeps a merged snap quote cache for each instrument.
 * CreateSocketRequest only builds the socket and stores the token; ConnectChannel must follow to
 * attach handlers, connect to the "/hydrasocket" path, join the "h" channel and replay the saved
 * subscriptions. Subscriptions are recorded as "exchange_token" strings in a static map for each
 * feed kind, so they outlive any single socket and are resent by SubscribeFromMap after each
 * ConnectChannel. Subscribe and unsubscribe calls return early when the socket is null or CLOSED.
 */
using System;
using Phoenix;
using System.Collections.Generic;
using System.Threading;
using Hydra;
using PubSubBus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obbetro
{
    public sealed class PhoenixOne
    {
        /// <summary>
        /// Static, so it is shared by all instances. Key "s:m" is filled by SubscribeMktPriceFeed
        /// and "s:s" by SubscribeSnapQuoteFeed; each holds strings such as "1_2885" for exchange 1
        /// and token 2885.
        /// </summary>
        private static readonly Dictionary<string, List<string>> _subscriptionMap = new Dictionary<string, List<string>>();
        public delegate void ConnectionUpdateDelegate(short component, short status);
        public delegate void PriceFeedDelegate(MarketData data);
        public delegate void SnapQuoteDelegate(SnapQuote data);
        public event ConnectionUpdateDelegate ConnectionUpdateEvent;
        private void OnConnectionUpdateEvent(short component, short status)
        {
            // Copied to a local before the null check, so a concurrent unsubscribe cannot leave a
            // null to invoke; the other raisers follow the same pattern.
            var handler = ConnectionUpdateEvent;
            if (handler != null)
                handler(component, status);
        }
        public event PriceFeedDelegate PriceFeedReceiveEvent;
        private void OnPriceFeedReceiveEvent(MarketData price)
        {
            var handler = PriceFeedReceiveEvent;
            if (handler != null)
                handler(price);
        }
        public event SnapQuoteDelegate SnapQuotePriceFeedReceivedEvent;
        private void OnSnapQuoteUpdateEvent(SnapQuote snap)
        {
            var handler = SnapQuotePriceFeedReceivedEvent;
            if (handler != null)
                handler(snap);
        }
        Obbetro.Forms.Main _main;
        /// <summary>
        /// Keyed by exchange name, "_" and instrument token; SnapQuoteUpdate adds the first quote
        /// for a key and merges later ones into it.
        /// </summary>
        public readonly Dictionary<string, SnapQuote> SnapQuoteDictionary = new Dictionary<string, SnapQuote>();


        private string _authToken = null;

        Channel _priceFeedSnapQuoteChannel = null;
        public Socket PhoenixSocketMktWatchAndSnapQuote = null;
        /// <summary>
        /// Guards the status notifications, so open (2, 2) and disconnect (2, 4) are each raised
        /// once per transition.
        /// </summary>
        private bool SocketConnected = false;

        public PhoenixOne(Obbetro.Forms.Main main)
        {
            _main = main;
        }

        /// <summary>
        /// Builds the socket with a 200 ms channel rejoin interval and stores the token, but does
        /// not connect; ConnectChannel must be called afterwards, and it reads the token stored
        /// here.
        /// </summary>
        public void CreateSocketRequest(string authToken)
        {           
            var factory = new WebsocketSharpFactory();
            PhoenixSocketMktWatchAndSnapQuote = new Socket(factory, new Socket.Options
            {
                channelRejoinInterval = TimeSpan.FromMilliseconds(200), logger = new BasicLogger()
            });
            _authToken = authToken;
        }

        /// <summary>
        /// Reports the disconnect once if the socket was marked open, waits 500 ms, then
        /// disconnects any existing socket and drops the reference.
        /// </summary>
        public void CloseSocket()
        {
            if (SocketConnected)
                OnConnectionUpdateEvent(2, 4);
            SocketConnected = false;
            Thread.Sleep(500);
            PhoenixSocketMktWatchAndSnapQuote?.Disconnect();
            PhoenixSocketMktWatchAndSnapQuote = null;
        }

        /// <summary>
        /// Precondition: CreateSocketRequest has set the socket, or the first handler subscription
        /// throws. Only the auth token is sent, and the URL is scheme + "://" + host +
        /// "/hydrasocket". With no Host setting, Connect is skipped, while the channel is still
        /// made and joined.
        /// </summary>
        public void ConnectChannel()
        {
            PhoenixSocketMktWatchAndSnapQuote.OnOpen += SocketOpenConnection;
            PhoenixSocketMktWatchAndSnapQuote.OnClose += SocketCloseConnection;
            PhoenixSocketMktWatchAndSnapQuote.OnError += SocketErrorConnection;
            PhoenixSocketMktWatchAndSnapQuote.PriceFeedReceiveEvent += PriceFeedUpdate;
            PhoenixSocketMktWatchAndSnapQuote.SnapQuotePriceFeedReceivedEvent += SnapQuoteUpdate;
            Dictionary<string, string> _socketAuthCredential = new Dictionary<string, string>();
            _socketAuthCredential.Add("auth_token", _authToken);
            string host = null;
            string scheme = null;
            if (_main.SettingsDictionary.ContainsKey("Host"))
                host = _main.SettingsDictionary["Host"];
            if (_main.SettingsDictionary.ContainsKey("WebSocketScheme"))
                scheme = _main.SettingsDictionary["WebSocketScheme"];
            if (host != null)
                PhoenixSocketMktWatchAndSnapQuote.Connect(scheme + "://" + host + "/hydrasocket", _socketAuthCredential);

            _priceFeedSnapQuoteChannel= PhoenixSocketMktWatchAndSnapQuote.MakeChannel("h");
            _priceFeedSnapQuoteChannel.Join();
            
            // Replays the saved subscriptions after the join, so a rebuilt socket is asked for the
            // same feeds as before.
            SubscribeFromMap();
           
            
        }

        private void SocketOpenConnection()
        {
            if(!SocketConnected)
            OnConnectionUpdateEvent(2, 2);
            SocketConnected = true;
        }
        
        private void SocketCloseConnection(UInt16 code, string message)
        {
            
        }
        
        /// <summary>
        /// Reports the disconnect once, disconnects and drops the socket, then builds a new one
        /// with the stored token through CreateSocketRequest; the saved subscriptions stay in the
        /// static map for the next ConnectChannel to resend.
        /// </summary>
        private void SocketErrorConnection(string message)
        {
            if (SocketConnected)
                OnConnectionUpdateEvent(2, 4);
            SocketConnected = false;
          
            
            PhoenixSocketMktWatchAndSnapQuote.Disconnect();
            PhoenixSocketMktWatchAndSnapQuote = null;
            CreateSocketRequest(_authToken);



        }
        
        private void PriceFeedUpdate(MarketData price)
        {
                OnPriceFeedReceiveEvent(price);
        }

        /// <summary>
        /// Converts a raw snap quote into a 5-level SnapQuote and merges it into
        /// SnapQuoteDictionary. The exchange number is mapped to a name through
        /// Global.IntExchangeMap; an empty name, or a token of 0 or less, drops the update. Each
        /// snap array must hold at least five entries.
        /// </summary>
        private void SnapQuoteUpdate(SnapquoteData snap)
        {
            string exchange = Global.IntExchangeMap[snap.Exchange];
            if (string.IsNullOrEmpty(exchange))
                return;
            if (snap.InstrumentToken == 0)
                return;
            // For exchange name E and token 2885, the key is "E_2885".
            String cache_key = exchange + "_" + snap.InstrumentToken.ToString();
            var snapquote = new SnapQuote(5);
            snapquote.StrExchange = exchange;
            if (snap.InstrumentToken <= 0)
                return;
            snapquote.InstrumentCode = snap.InstrumentToken;
            // The exchange timestamp is treated as seconds added to Global.UnixTime and formatted
            // with ToLongTimeString, which follows the current culture.
            snapquote.StrExchTimeStamp = Global.UnixTime.AddSeconds(snap.ExchangeTimestamp).ToLongTimeString();
            for (int i = 0; i < 5; i++)
            {
                snapquote.BestBuyPrice[i] = snap.BidPrices[i];
                snapquote.BestSellPrice[i] = snap.AskPrices[i];
                snapquote.BestBuyQuan[i] = snap.BidQtys[i];
                snapquote.BestSellQuan[i] = snap.AskQtys[i];
                snapquote.BestBuySize[i] = snap.Buyers[i];
                snapquote.BestSellSize[i] = snap.Sellers[i];               
            }
            // A new key stores this same object, so later merges change the instance that was
            // passed to subscribers the first time.
            if (!SnapQuoteDictionary.ContainsKey(cache_key))
            {
                SnapQuoteDictionary.Add(cache_key, snapquote);
            }
            else
            {
                // For an existing key, only positive values overwrite the cached levels, so zero
                // fields keep the last known value: a cached BestBuyPrice[0] of 100 stays 100 when
                // the update carries 0. The timestamp is always overwritten.
                for (int i = 0; i < 5; i++)
                {
                    if (snapquote.BestBuyPrice[i] > 0.0)
                        SnapQuoteDictionary[cache_key].BestBuyPrice[i] = snapquote.BestBuyPrice[i];
                    if (snapquote.BestBuyQuan[i] > 0)
                        SnapQuoteDictionary[cache_key].BestBuyQuan[i] = snapquote.BestBuyQuan[i];
                    if (snapquote.BestBuySize[i] > 0)
                        SnapQuoteDictionary[cache_key].BestBuySize[i] = snapquote.BestBuySize[i];
                    if (snapquote.BestSellPrice[i] > 0.0)
                        SnapQuoteDictionary[cache_key].BestSellPrice[i] = snapquote.BestSellPrice[i];
                    if (snapquote.BestSellQuan[i] > 0)
                        SnapQuoteDictionary[cache_key].BestSellQuan[i] = snapquote.BestSellQuan[i];
                    if (snapquote.BestSellSize[i] > 0)
                        SnapQuoteDictionary[cache_key].BestSellSize[i] = snapquote.BestSellSize[i];
                }
                SnapQuoteDictionary[cache_key].StrExchTimeStamp = snapquote.StrExchTimeStamp;
            }

            // Subscribers receive the incoming quote, not the merged cached entry, so zero levels
            // in this update arrive as zero.
            OnSnapQuoteUpdateEvent(snapquote);
        }

        /// <summary>
        /// Copies the map and its lists before iterating, because the subscribe calls it makes
        /// write back into _subscriptionMap. Each entry such as "1_2885" is split on '_' into
        /// exchange 1 and token 2885; keys other than "s:m" and "s:s" are ignored.
        /// </summary>
        public void SubscribeFromMap()
        {
            Dictionary<string, List<string>> _subscriptionCopyMap = new Dictionary<string, List<string>>();
            foreach (var subscription in _subscriptionMap)
            {
                var newList = new List<string>();
                newList.AddRange(subscription.Value);
                _subscriptionCopyMap[subscription.Key] = newList;
            }
            foreach (string key in _subscriptionCopyMap.Keys)
            {
                switch (key)
                {
                    case "s:m":
                        foreach (string s in _subscriptionCopyMap["s:m"])
                        {
                            string[] dataArray = s.Split('_');
                            SubscribeMktPriceFeed(Convert.ToInt32(dataArray[0]), Convert.ToInt32(dataArray[1]));
                        }
                        break;
                    case "s:s":
                        foreach (string s in _subscriptionCopyMap["s:s"])
                        {
                            string[] dataArray = s.Split('_');
                            SubscribeSnapQuoteFeed(Convert.ToInt32(dataArray[0]), Convert.ToInt32(dataArray[1]));
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The pair is recorded in the map before the push, and only if absent, so repeated
        /// subscribes keep one entry. The record is kept even when the channel is null, which lets
        /// SubscribeFromMap send it later. A null or CLOSED socket returns before anything is
        /// recorded.
        /// </summary>
        public void SubscribeMktPriceFeed(int exchange, int token)
        {
            if (PhoenixSocketMktWatchAndSnapQuote == null || PhoenixSocketMktWatchAndSnapQuote.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                { "exchange", exchange },
                { "token", token }
            };

            if (!_subscriptionMap.ContainsKey("s:m"))
                _subscriptionMap["s:m"] = new List<string> { exchange + "_" + token };
            else
            {
                if (!_subscriptionMap["s:m"].Contains(exchange + "_" + token))
                    _subscriptionMap["s:m"].Add(exchange + "_" + token);
            }
            Console.WriteLine("Subscription Sent" + exchange.ToString() + "," + token.ToString());
            _priceFeedSnapQuoteChannel?.Push("s:m", dic);
        }

        /// <summary>
        /// Pushes "u:m" first, then removes the pair from the map so it is not replayed; removing a
        /// pair that is not there changes nothing.
        /// </summary>
        public void UnSubMktPriceFeed(int exchange, int token)
        {
            if (PhoenixSocketMktWatchAndSnapQuote == null || PhoenixSocketMktWatchAndSnapQuote.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                { "exchange", exchange },
                { "token", token }
            };
            Console.WriteLine("Unsubscription Sent" + exchange.ToString() + "," + token.ToString());
            _priceFeedSnapQuoteChannel?.Push("u:m", dic);
            if (_subscriptionMap.ContainsKey("s:m"))
                _subscriptionMap["s:m"].Remove(exchange + "_" + token);

        }
        /// <summary>
        /// Same recording rules as SubscribeMktPriceFeed, applied to the "s:s" list and push.
        /// </summary>
        public void SubscribeSnapQuoteFeed(int exchange, int token)
        {
            if (PhoenixSocketMktWatchAndSnapQuote == null || PhoenixSocketMktWatchAndSnapQuote.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                { "exchange", exchange },
                { "token", token }
            };

            if (!_subscriptionMap.ContainsKey("s:s"))
                _subscriptionMap["s:s"] = new List<string> { exchange + "_" + token };
            else
            {
                if (!_subscriptionMap["s:s"].Contains(exchange + "_" + token))
                    _subscriptionMap["s:s"].Add(exchange + "_" + token);
            }
            _priceFeedSnapQuoteChannel?.Push("s:s", dic);

            
        }

        /// <summary>
        /// Pushes "u:s", then removes the pair from the "s:s" list so it is not replayed.
        /// </summary>
        public void UnSubSnapQuoteFeed(int exchange, int token)
        {
            if (PhoenixSocketMktWatchAndSnapQuote == null || PhoenixSocketMktWatchAndSnapQuote.state == Socket.State.CLOSED)
            {
                Console.WriteLine("state of the socket closed");
                return;
            }
            Dictionary<string, object> dic = new Dictionary<string, object>()
            {
                { "exchange", exchange },
                { "token", token }
            };
            _priceFeedSnapQuoteChannel?.Push("u:s", dic);
            if (_subscriptionMap.ContainsKey("s:s"))
                _subscriptionMap["s:s"].Remove(exchange + "_" + token);
        }
    }
}
