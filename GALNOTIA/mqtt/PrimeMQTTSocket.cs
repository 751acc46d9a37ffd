/*
 * Wraps one MQTTnet client that connects to a feed broker, keeps a record of subscribed topics by
 * stream number, and raises typed events for incoming messages. A topic's second '/' segment is a
 * stream number, and that number chooses how the payload is decoded: protobuf for market, snap
 * quote, DPR, index, OI and exchange messages, JSON for order, trade and fund updates, and raw
 * UTF-8 text for MTM alerts. streamTopicDictionary is shared state: Subscribe and UnSubscribe edit
 * it, and the Connected handler replays it after each connection. The broker handlers are attached
 * inside Connect, and Subscribe only records and sends a topic while the client is connected, so
 * Connect comes first.
 */
using System;
using MQTTnet;
using MQTTnet.Client;
using MQTTnet.Exceptions;
using MQTTnet.Protocol;
using DateTime = System.DateTime;
using System.IO;
using System.Collections.Generic;
using Feeds;

namespace GALNOTIA.mqtt
{
    public class PrimeMQTTSocket : Obbetro.PrimeApi.mqtt.IMQTTSocket
    {
        /// <summary>
        /// The single client is created in the constructor and reused for the first connect and
        /// every reconnect.
        /// </summary>
        private readonly IMqttClient mqttClient;
        private string cliendId;
        private string feed_ip;
        private int feed_port;
        public event ExchangeMessageDelegate ExngMessageEvent;

        private void OnExngMessageEvent(ExchangeMessage message)
        {
            ExngMessageEvent?.Invoke(message);
        }

        public event MktFeedDelegate MarketFeedEvent;
        private void OnMarketDataReceiveEvent(MarketDataDetailed feed)
        {
            MarketFeedEvent?.Invoke(feed);
        }

        public event SnapQuoteFeedDelegate SnapQuoteEvent;
        private void OnSnapQuoteFeedReceiveEvent(SnapquoteDataMessage snapFeed)
        {
            SnapQuoteEvent?.Invoke(snapFeed);
        }

        public event DprUpdateDelegate DprUpdateReceiveEvent;
        private void OnDprUpdateReceiveEvent(Dpr dprUpdate)
        {
            DprUpdateReceiveEvent?.Invoke(dprUpdate);
        }

        public event IndexUpdateDelegate IndexUpdateReceiveEvent;
        private void OnIndexUpdateReceiveEvent(IndexDataMessage indexUpdate)
        {
            IndexUpdateReceiveEvent?.Invoke(indexUpdate);
        }

        public event OIUpdateDelegate OIUpdateReceiveEvent;
        private void OnOIUpdateReceiveEvent(OpenInterests oiUpdate)
        {
            OIUpdateReceiveEvent?.Invoke(oiUpdate);
        }

        public event OrderUpdateDelegate OrderUpdateEvent;

        private void OnOrderUpdateReceive(Obbetro.OrderDetailLatest orderUpdate)
        {
            OrderUpdateEvent?.Invoke(orderUpdate);
        }

        public event TradeUpdateDelegate TradeUpdateEvent;
        private void OnTradeUpdateReceive(Obbetro.TradeDetail tradeUpdate)
        {
            TradeUpdateEvent?.Invoke(tradeUpdate);
        }

        public event FundUpdateDelegate FundUpdateEvent;
        private void OnFundUpdateReceive(Obbetro.StaticMargins fundUpdate)
        {
            FundUpdateEvent?.Invoke(fundUpdate);
        }

        public event MtmAlertDelegate MtmAlertEvent;
        private void OnMtmAlertUpdateReceive(string mtmAlertMessage)
        {
            MtmAlertEvent?.Invoke(mtmAlertMessage);
        }


        private Queue<string> topicQueue = new Queue<string>();
        /// <summary>
        /// Key is the stream number taken from a topic's second segment; for example "a/4/123" is
        /// stored under key 4. The Connected handler resubscribes every topic listed here.
        /// </summary>
        private Dictionary<int, List<string>> streamTopicDictionary = new Dictionary<int, List<string>>();
        /// <summary>
        /// Set on each Connect and reused by the reconnect handler, so a reconnect presents the
        /// same client id as the session it replaces.
        /// </summary>
        private string clientKeyForUniqueMqttSession = null;

        /// <summary>
        /// Only stores the id and endpoint and creates the client; no network activity happens
        /// until Connect.
        /// </summary>
        public PrimeMQTTSocket(string clientId, string ip, int port)
        {
            cliendId = clientId;
            var factory = new MqttFactory();
            mqttClient = factory.CreateMqttClient();
            feed_ip = ip;
            feed_port = port;
        }

        /// <summary>
        /// Disposes the client instead of recreating it, so any later Connect or Subscribe on this
        /// instance uses a disposed client.
        /// </summary>
        public void Disconnect()
        {
            mqttClient.Dispose();
        }

        /// <summary>
        /// Reads key=value lines from settings.txt and overrides feed_ip and feed_port. A missing
        /// or unopenable file leaves the constructor values, blank lines and unknown keys are
        /// skipped, and a non-numeric feed_port makes Convert.ToInt32 throw.
        /// </summary>
        private void PopulateDetails()
        {
            string text;

            StreamReader file = null;
            try
            {
                file = new StreamReader("settings.txt");
            }
            catch (Exception)
            {
            }

            if (file != null)
                while ((text = file.ReadLine()) != null)
                {
                    if (text != "")
                    {

                        // Splits on every '=' but uses only the first two pieces, so "feed_ip=a=b"
                        // sets feed_ip to "a".
                        string[] key_value = text.Split('=');
                        if (key_value.Length < 2)
                        {
                            continue;
                        }
                        if (key_value[0].Trim() == null || key_value[0].Trim() == "")
                        {
                            continue;
                        }
                        switch (key_value[0].Trim())
                        {

                            case "feed_ip":
                                feed_ip = key_value[1].Trim();
                                break;
                            case "feed_port":
                                feed_port = Convert.ToInt32(key_value[1].Trim());
                                break;
                        }
                    }
                }
        }


        public async void Connect()
        {
			// Appending a new GUID gives each Connect a distinct MQTT client id, so two instances
			// built with the same clientId do not take over each other's session. A clean session
			// keeps no subscriptions on the broker, which is why the Connected handler replays
			// them.
			clientKeyForUniqueMqttSession = cliendId + Guid.NewGuid().ToString();
			var mqttClientOptionsBuilder = new MqttClientOptionsBuilder().WithClientId(clientKeyForUniqueMqttSession).WithTcpServer(feed_ip, feed_port).WithCleanSession(true).Build();

			// A failed connect is only written to the console; the method carries on and still
			// attaches the handlers below.
			try
            {
                await mqttClient.ConnectAsync(mqttClientOptionsBuilder);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            // After a 5-second pause, reconnects with the same client id and endpoint; a failed
            // attempt is logged and not retried inside this handler.
            mqttClient.Disconnected += async (s, e) =>
            {
                System.Console.WriteLine("### DISCONNECTED FROM SERVER ###");
                await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(5));

                try
                {
                    var mqttClientOptionsBuilderOnDisconnect = new MqttClientOptionsBuilder().WithClientId(clientKeyForUniqueMqttSession).WithTcpServer(feed_ip, feed_port).Build();
                    await mqttClient.ConnectAsync(mqttClientOptionsBuilderOnDisconnect);
                }
                catch
                {
                    System.Console.WriteLine("### RECONNECTING FAILED ###");
                }
            };

            // Each stored topic is unsubscribed and then subscribed again, restoring subscriptions
            // the broker dropped. These calls are not awaited.
            mqttClient.Connected += (s, e) =>
            {
                System.Console.WriteLine("### MQTT Server Connection Established ###");
                foreach (var keyValue in streamTopicDictionary)
                {
                    var topicList = keyValue.Value;
                    foreach (var sTopic in topicList)
                    {
                        mqttClient.UnsubscribeAsync(sTopic);
                        mqttClient.SubscribeAsync(sTopic);
                    }
                }
            };

            mqttClient.ApplicationMessageReceived += (s, e) =>
            {
                System.Console.WriteLine("### MQTT Message Received ###"); 
                // Segment [1] is the stream id: a topic with no '/' throws
                // IndexOutOfRangeException, and a non-numeric segment throws FormatException.
                string[] splittedTopicMessage=e.ApplicationMessage.Topic.Split('/');
                int streamId = Convert.ToInt32(splittedTopicMessage[1]);
                // The payload is prepared both as a stream for protobuf and as UTF-8 text for JSON
                // and alerts; each case uses only one of them.
                var payload = new MemoryStream(e.ApplicationMessage.Payload);
                string text = System.Text.Encoding.UTF8.GetString(e.ApplicationMessage.Payload);
                // A stream id with no case here is ignored silently, and no event is raised.
                switch ((Obbetro.DataStreams)streamId)
                {
                    case Obbetro.DataStreams.MarketDataDetailed: OnMarketDataReceiveEvent(ProtoBuf.Serializer.Deserialize<MarketDataDetailed>(payload)); break;
                    case Obbetro.DataStreams.SnapQuote: OnSnapQuoteFeedReceiveEvent(ProtoBuf.Serializer.Deserialize<SnapquoteDataMessage>(payload)); break;
                    case Obbetro.DataStreams.DprUpdate: OnDprUpdateReceiveEvent(ProtoBuf.Serializer.Deserialize<Dpr>(payload)); break;
                    case Obbetro.DataStreams.indicesData: OnIndexUpdateReceiveEvent(ProtoBuf.Serializer.Deserialize<IndexDataMessage>(payload)); break;
                    case Obbetro.DataStreams.OIUpdate: OnOIUpdateReceiveEvent(ProtoBuf.Serializer.Deserialize<OpenInterests>(payload)); break;
                    case Obbetro.DataStreams.ExchangeMessagesUpdate: OnExngMessageEvent(ProtoBuf.Serializer.Deserialize<ExchangeMessage>(payload)); break;
                    case Obbetro.DataStreams.OrderUpdateForClient:
                    // The client and pro/dealer streams share one handler and one JSON type, so
                    // subscribers cannot tell which stream a message came from.
                    case Obbetro.DataStreams.OrderUpdateForProOrDealer: OnOrderUpdateReceive(Newtonsoft.Json.JsonConvert.DeserializeObject<Obbetro.OrderDetailLatest>(text)); break;
                    case Obbetro.DataStreams.TradeUpdateForClient:
                    case Obbetro.DataStreams.TradeUpdateForProOrDealer: OnTradeUpdateReceive(Newtonsoft.Json.JsonConvert.DeserializeObject<Obbetro.TradeDetail>(text)); break;
                    case Obbetro.DataStreams.FundUpdateForClient:
                    case Obbetro.DataStreams.FundUpdateForProOrDealer: OnFundUpdateReceive(Newtonsoft.Json.JsonConvert.DeserializeObject<Obbetro.StaticMargins>(text)); break;
                    case Obbetro.DataStreams.MtmAlertForClient:
                    case Obbetro.DataStreams.MtmAlertForDealer: OnMtmAlertUpdateReceive(text); break;
                }
            };
        }

		/// <summary>
		/// If the topic is already recorded, it is first removed and then added and subscribed
		/// again, so repeating Subscribe while connected resends it. When disconnected, nothing is
		/// added or sent, so a repeated topic drops out of the list and will not be restored on
		/// reconnect.
		/// </summary>
		public async void Subscribe(string Topic)
		{
			string[] splittedTopic = Topic.Split('/');
			int streamNum = Convert.ToInt32(splittedTopic[1]);
			if (!streamTopicDictionary.ContainsKey(streamNum))
			{
				streamTopicDictionary.Add(streamNum, new List<string>());
			}
			else
			{
				if (streamTopicDictionary[streamNum].Contains(Topic))
					streamTopicDictionary[streamNum].Remove(Topic);
			}

			if (!streamTopicDictionary[streamNum].Contains(Topic))
			{
				if (mqttClient.IsConnected)
				{
					streamTopicDictionary[streamNum].Add(Topic);
					await mqttClient.SubscribeAsync(Topic);
				}
			}
		}

		/// <summary>
		/// Does nothing while disconnected. Otherwise it sends an unsubscribe only for a topic that
		/// is recorded, and removes it from the list first.
		/// </summary>
		public async void UnSubscribe(string Topic)
        {
            if (mqttClient.IsConnected == false) return;
            string[] splittedTopic = Topic.Split('/');
            int streamNum = Convert.ToInt32(splittedTopic[1]);
			if (streamTopicDictionary.ContainsKey(streamNum))
            {
                if (streamTopicDictionary[streamNum].Contains(Topic))
                {
                    streamTopicDictionary[streamNum].Remove(Topic);
                    await mqttClient.UnsubscribeAsync(Topic);
				}
            }
        }

        /// <summary>
        /// Sends an unsubscribe for every recorded topic only while connected, without awaiting,
        /// then clears the list either way, so later reconnects restore nothing.
        /// </summary>
        private void unSubscribeAll()
        {
            foreach (var keyValue in streamTopicDictionary)
            {
                var topicList = keyValue.Value;
                foreach (var sTopic in topicList)
                {
                    if(mqttClient.IsConnected) mqttClient.UnsubscribeAsync(sTopic);
                }
            }

            streamTopicDictionary.Clear();

        }


        /// <summary>
        /// Publishes to Topic with no payload argument given here; the returned task is not
        /// awaited, so failures are not observed.
        /// </summary>
        public void Publish(string Topic)
        {
            mqttClient.PublishAsync(Topic);
        }
    }
}
