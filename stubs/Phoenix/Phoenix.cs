// Stand-in for the "Phoenix" Phoenix-channels client library (a customised PhoenixSharp fork, not on NuGet) that
// Obbetro/PhoenixChannels.cs, PhoenixOne.cs, WebsocketSharpFactory.cs, BasicLogger.cs and PrimeApi.MarketTicker use.
// Written from those callers only. Wire format: Phoenix V1 JSON frames {"topic","event","payload","ref"} over
// websocket-sharp; Connect appends "/websocket" and the params as query string; "phx_join" / "phx_reply";
// heartbeat on topic "phoenix" every 30 s; pushes made before the join reply are buffered; an errored channel is
// rejoined after Options.channelRejoinInterval; OnError is always followed by OnClose.
//
// Channel.On(string event, Action<ChannelMessage> callback): the callback receives a ChannelMessage whose
// `payload` is the frame's payload as a Newtonsoft.Json.Linq.JObject (plus `topic`, `@event`, `@ref`).
// All events (Socket and Channel) fire on websocket-sharp threads.
// Socket also raises the fork's typed events from the server events: "u:o" -> OrderUpdateEvent(StOrderUpdate),
// "u:t" -> TradeUpdateEvent(StTradeUpdate), "new_user_assigned"/"new_user_unassigned" -> UserCreate/RemoveUpdateEvent,
// "contracts_start"/"contracts_process"/"contracts_end" -> Contract*Event, "m" -> PriceFeedReceiveEvent(Hydra.MarketData),
// "s" -> SnapQuotePriceFeedReceivedEvent(Hydra.SnapquoteData) (Hydra payloads are protobuf JSON).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Phoenix
{
    public enum LogLevel { Info, Error }

    public interface ILogger
    {
        void Log(LogLevel level, string source, string message);
    }

    public interface IWebsocket
    {
        void Connect();
        void Send(string message);
        void Close(ushort? code = null, string message = null);
    }

    public interface IWebsocketFactory
    {
        IWebsocket Build(WebsocketConfiguration config);
    }

    public sealed class WebsocketConfiguration
    {
        public Uri uri;
        public Action<IWebsocket> onOpenCallback;
        public Action<IWebsocket, ushort, string> onCloseCallback;
        public Action<IWebsocket, string> onErrorCallback;
        public Action<IWebsocket, string> onMessageCallback;
    }

    public sealed class WebsocketSharpAdapter : IWebsocket
    {
        private readonly WebSocketSharp.WebSocket ws;

        public WebsocketSharpAdapter(WebSocketSharp.WebSocket ws, WebsocketConfiguration config)
        {
            this.ws = ws;
            ws.OnOpen += (s, e) => config.onOpenCallback?.Invoke(this);
            ws.OnClose += (s, e) => config.onCloseCallback?.Invoke(this, e.Code, e.Reason);
            ws.OnError += (s, e) => config.onErrorCallback?.Invoke(this, e.Message);
            ws.OnMessage += (s, e) => config.onMessageCallback?.Invoke(this, e.Data);
        }

        public void Connect() { ws.Connect(); }

        public void Send(string message) { ws.Send(message); }

        public void Close(ushort? code = null, string message = null)
        {
            if (code.HasValue) ws.CloseAsync(code.Value, message); else ws.CloseAsync();
        }
    }

    /// <summary>One frame delivered to a Channel.On callback; payload is the JSON payload object.</summary>
    public sealed class ChannelMessage
    {
        public string topic;
        public string @event;
        public JObject payload;
        public string @ref;
    }

    public sealed class Socket
    {
        public enum State { CLOSED, CONNECTING, OPEN, CLOSING }

        public sealed class Options
        {
            public TimeSpan? channelRejoinInterval;
            public ILogger logger;
        }

        public State state { get; private set; }

        public event Action OnOpen;
        public event Action<ushort, string> OnClose;
        public event Action<string> OnError;

        public event Action<StTradeUpdate> TradeUpdateEvent;
        public event Action<StOrderUpdate> OrderUpdateEvent;
        public event Action<string, string> UserCreateUpdateEvent;
        public event Action<string, string> UserRemoveUpdateEvent;
        public event Action<string> ContractStartEvent;
        public event Action<StContractDetails> ContractProcessEvent;
        public event Action<string> ContractEndEvent;
        public event Action<Hydra.MarketData> PriceFeedReceiveEvent;
        public event Action<Hydra.SnapquoteData> SnapQuotePriceFeedReceivedEvent;

        internal readonly Options options;
        private readonly IWebsocketFactory factory;
        private readonly List<Channel> channels = new List<Channel>();
        private readonly List<string> sendBuffer = new List<string>();
        private readonly object sync = new object();
        private IWebsocket conn;
        private bool closeReported;
        private System.Threading.Timer heartbeatTimer;
        private int lastRef;
        private static readonly TimeSpan heartbeatInterval = TimeSpan.FromSeconds(30);

        private static readonly JsonSerializer payloadSerializer = JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        private static readonly Google.Protobuf.JsonParser hydraParser = new Google.Protobuf.JsonParser(Google.Protobuf.JsonParser.Settings.Default.WithIgnoreUnknownFields(true));

        public Socket(IWebsocketFactory factory, Options options)
        {
            this.factory = factory;
            this.options = options ?? new Options();
        }

        internal string MakeRef() { return System.Threading.Interlocked.Increment(ref lastRef).ToString(); }

        public void Connect(string url, Dictionary<string, string> @params = null)
        {
            if (conn != null) Disconnect();
            var query = @params == null || @params.Count == 0 ? "" : "?" + string.Join("&", @params.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var config = new WebsocketConfiguration
            {
                uri = new Uri(url + "/websocket" + query),
                onOpenCallback = WebsocketOpened,
                onCloseCallback = WebsocketClosed,
                onErrorCallback = WebsocketError,
                onMessageCallback = WebsocketMessage
            };
            state = State.CONNECTING;
            closeReported = false;
            conn = factory.Build(config);
            conn.Connect();
        }

        /// <summary>Closes the connection and raises OnClose once; safe to call again or from inside OnError.</summary>
        public void Disconnect(ushort? code = null, string reason = null)
        {
            var old = conn;
            if (old == null) return;
            state = State.CLOSING;
            old.Close(code, reason);
            Closed(old, code ?? 1000, reason ?? "");
        }

        public Channel MakeChannel(string topic)
        {
            var channel = new Channel(topic, this);
            lock (sync) channels.Add(channel);
            return channel;
        }

        internal void Push(string topic, string @event, JToken payload, string @ref, string joinRef = null)
        {
            var frame = new JObject { ["topic"] = topic, ["event"] = @event, ["payload"] = payload ?? new JObject(), ["ref"] = @ref };
            if (joinRef != null) frame["join_ref"] = joinRef;
            var text = frame.ToString(Formatting.None);
            IWebsocket current;
            lock (sync)
            {
                if (state != State.OPEN || conn == null) { sendBuffer.Add(text); return; }
                current = conn;
            }
            current.Send(text);
        }

        private void Log(LogLevel level, string message)
        {
            options.logger?.Log(level, "socket", message);
        }

        private void WebsocketOpened(IWebsocket ws)
        {
            if (ws != conn) return;
            List<string> buffered;
            lock (sync)
            {
                state = State.OPEN;
                buffered = new List<string>(sendBuffer);
                sendBuffer.Clear();
            }
            Log(LogLevel.Info, "connected");
            heartbeatTimer = new System.Threading.Timer(_ => Push("phoenix", "heartbeat", new JObject(), MakeRef()), null, heartbeatInterval, heartbeatInterval);
            foreach (var text in buffered) ws.Send(text);
            foreach (var channel in Channels()) channel.SocketOpened();
            OnOpen?.Invoke();
        }

        private void WebsocketError(IWebsocket ws, string message)
        {
            if (ws != conn) return;
            Log(LogLevel.Error, message);
            OnError?.Invoke(message);
            ws.Close();
            Closed(ws, 1006, message);
        }

        private void WebsocketClosed(IWebsocket ws, ushort code, string reason)
        {
            if (ws != conn) return;
            Closed(ws, code, reason);
        }

        private void Closed(IWebsocket ws, ushort code, string reason)
        {
            lock (sync)
            {
                if (ws != conn || closeReported) return;
                closeReported = true;
                conn = null;
                state = State.CLOSED;
            }
            heartbeatTimer?.Dispose();
            Log(LogLevel.Info, "closed " + code + " " + reason);
            foreach (var channel in Channels()) channel.SocketClosed();
            OnClose?.Invoke(code, reason);
        }

        private List<Channel> Channels() { lock (sync) return new List<Channel>(channels); }

        private void WebsocketMessage(IWebsocket ws, string data)
        {
            if (ws != conn || data == null) return;
            try
            {
                Dispatch(JObject.Parse(data));
            }
            catch (Exception exception)
            {
                // A bad frame or a failing handler is logged; it does not drop the connection.
                Log(LogLevel.Error, "receive " + data + ": " + exception);
            }
        }

        private void Dispatch(JObject frame)
        {
            var message = new ChannelMessage
            {
                topic = (string)frame["topic"],
                @event = (string)frame["event"],
                payload = frame["payload"] as JObject ?? new JObject(),
                @ref = (string)frame["ref"]
            };
            RaiseTypedEvent(message.@event, message.payload);
            foreach (var channel in Channels())
                if (channel.topic == message.topic) channel.Trigger(message);
        }

        private void RaiseTypedEvent(string @event, JObject payload)
        {
            switch (@event)
            {
                case "u:o": OrderUpdateEvent?.Invoke(payload.ToObject<StOrderUpdate>(payloadSerializer)); break;
                case "u:t": TradeUpdateEvent?.Invoke(payload.ToObject<StTradeUpdate>(payloadSerializer)); break;
                case "new_user_assigned": UserCreateUpdateEvent?.Invoke((string)payload["user_type"], (string)payload["user_id"]); break;
                case "new_user_unassigned": UserRemoveUpdateEvent?.Invoke((string)payload["user_type"], (string)payload["user_id"]); break;
                case "contracts_start": ContractStartEvent?.Invoke((string)payload["exchange"]); break;
                case "contracts_process": ContractProcessEvent?.Invoke(payload.ToObject<StContractDetails>(payloadSerializer)); break;
                case "contracts_end": ContractEndEvent?.Invoke((string)payload["exchange"]); break;
                case "m": PriceFeedReceiveEvent?.Invoke(hydraParser.Parse<Hydra.MarketData>(payload.ToString(Formatting.None))); break;
                case "s": SnapQuotePriceFeedReceivedEvent?.Invoke(hydraParser.Parse<Hydra.SnapquoteData>(payload.ToString(Formatting.None))); break;
            }
        }
    }

    public sealed class Channel
    {
        private enum ChannelState { Closed, Joining, Joined, Errored }

        internal readonly string topic;
        private readonly Socket socket;
        private readonly List<KeyValuePair<string, Action<ChannelMessage>>> bindings = new List<KeyValuePair<string, Action<ChannelMessage>>>();
        private readonly List<KeyValuePair<string, JToken>> pushBuffer = new List<KeyValuePair<string, JToken>>();
        private readonly object sync = new object();
        private ChannelState state = ChannelState.Closed;
        private bool joinedOnce;
        private string joinRef;
        private System.Threading.Timer rejoinTimer;

        internal Channel(string topic, Socket socket)
        {
            this.topic = topic;
            this.socket = socket;
        }

        public void Join()
        {
            joinedOnce = true;
            SendJoin();
        }

        private void SendJoin()
        {
            lock (sync)
            {
                state = ChannelState.Joining;
                joinRef = socket.MakeRef();
            }
            socket.Push(topic, "phx_join", new JObject(), joinRef, joinRef);
        }

        public void On(string @event, Action<ChannelMessage> callback)
        {
            lock (sync) bindings.Add(new KeyValuePair<string, Action<ChannelMessage>>(@event, callback));
        }

        public void Push(string @event, Dictionary<string, object> payload)
        {
            PushJson(@event, payload == null ? new JObject() : JObject.FromObject(payload));
        }

        public void PushJson(string @event, JObject payload)
        {
            lock (sync)
            {
                if (state != ChannelState.Joined) { pushBuffer.Add(new KeyValuePair<string, JToken>(@event, payload)); return; }
            }
            socket.Push(topic, @event, payload, socket.MakeRef(), joinRef);
        }

        internal void SocketOpened()
        {
            if (joinedOnce && state != ChannelState.Joining && state != ChannelState.Joined) SendJoin();
        }

        internal void SocketClosed()
        {
            lock (sync) if (state != ChannelState.Closed) state = ChannelState.Errored;
        }

        private void ScheduleRejoin()
        {
            var interval = socket.options.channelRejoinInterval ?? TimeSpan.FromSeconds(5);
            rejoinTimer?.Dispose();
            rejoinTimer = new System.Threading.Timer(_ =>
            {
                if (state != ChannelState.Errored) return;
                if (socket.state == Socket.State.OPEN) SendJoin(); else ScheduleRejoin();
            }, null, interval, System.Threading.Timeout.InfiniteTimeSpan);
        }

        internal void Trigger(ChannelMessage message)
        {
            if (message.@event == "phx_reply" && message.@ref == joinRef && state == ChannelState.Joining)
            {
                if ((string)message.payload["status"] == "ok") Joined(); else { state = ChannelState.Errored; ScheduleRejoin(); }
            }
            else if (message.@event == "phx_error") { state = ChannelState.Errored; ScheduleRejoin(); }
            else if (message.@event == "phx_close") state = ChannelState.Closed;
            List<Action<ChannelMessage>> callbacks;
            lock (sync) callbacks = bindings.Where(b => b.Key == message.@event).Select(b => b.Value).ToList();
            foreach (var callback in callbacks) callback(message);
        }

        private void Joined()
        {
            List<KeyValuePair<string, JToken>> buffered;
            lock (sync)
            {
                state = ChannelState.Joined;
                buffered = new List<KeyValuePair<string, JToken>>(pushBuffer);
                pushBuffer.Clear();
            }
            foreach (var push in buffered) socket.Push(topic, push.Key, push.Value, socket.MakeRef(), joinRef);
        }
    }

    /// <summary>Payload of "u:t": one trade object in the JSON shape of an element of GET /v1/trades data.</summary>
    public struct StTradeUpdate
    {
        [JsonProperty("trigger_price")] public double TriggerPrice;
        [JsonProperty("trading_symbol")] public string TradingSymbol;
        [JsonProperty("trade_time")] public int TradeTime;
        [JsonProperty("trade_quantity")] public int TradeQuantity;
        [JsonProperty("trade_price")] public double TradePrice;
        [JsonProperty("trade_number")] public string TradeNumber;
        [JsonProperty("remaining_quantity")] public int RemQty;
        [JsonProperty("product")] public string Product;
        [JsonProperty("order_type")] public string OrderType;
        [JsonProperty("order_side")] public string OrderSide;
        [JsonProperty("oms_order_id")] public string OmsOrderId;
        [JsonProperty("login_id")] public string LoginId;
        [JsonProperty("filled_quantity")] public int FilledQty;
        [JsonProperty("instrument_token")] public int InstrumentToken;
        [JsonProperty("exchange_order_id")] public string ExchangeOrderId;
        [JsonProperty("exchange")] public string Exchange;
        [JsonProperty("client_id")] public string ClientId;
        [JsonProperty("pro_cli")] public string PropOrClient;
    }

    /// <summary>Payload of "u:o": one order object in the JSON shape of an element of GET /v1/orders data.</summary>
    public struct StOrderUpdate
    {
        [JsonProperty("client_id")] public string ClientId;
        [JsonProperty("order_side")] public string OrderSide;
        [JsonProperty("oms_order_id")] public string OmsOrderId;
        [JsonProperty("instrument_token")] public int InstrumentToken;
    }

    /// <summary>Payload of "contracts_process": one contract row (names as in Feeds.ContractDetails).</summary>
    public struct StContractDetails
    {
    }
}
