// Stand-in for the broker's backend (see Program.cs): the Phoenix V1 JSON websockets (/socket, /hydrasocket,
// /ticker) and the MQTT market-data broker. Prices on these feeds are paise (price*100), times epoch seconds.
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Google.Protobuf;
using MQTTnet;
using MQTTnet.Server;

namespace PrimeServer;

class Conn
{
    public WebSocket Ws; public string Kind, Login; public bool Authed;
    public readonly HashSet<string> Joined = new();
    public readonly HashSet<(int, int)> Price = new(), Snap = new();
    public readonly HashSet<string> Orders = new(StringComparer.OrdinalIgnoreCase), Funds = new(StringComparer.OrdinalIgnoreCase), Mtm = new(StringComparer.OrdinalIgnoreCase), Pos = new(StringComparer.OrdinalIgnoreCase);
    public readonly HashSet<int> ExMsg = new();
    readonly System.Threading.Channels.Channel<byte[]> queue = System.Threading.Channels.Channel.CreateUnbounded<byte[]>();

    // Frames leave in the order they were queued, by one writer loop per connection.
    public async Task Writer()
    {
        await foreach (var bytes in queue.Reader.ReadAllAsync())
            try { if (Ws.State == WebSocketState.Open) await Ws.SendAsync(bytes, WebSocketMessageType.Text, true, CancellationToken.None); } catch { }
    }
    public void Close() => queue.Writer.TryComplete();

    public void Send(string topic, string ev, JsonNode payload, string reference = null) =>
        queue.Writer.TryWrite(Encoding.UTF8.GetBytes(new JsonObject { ["topic"] = topic, ["event"] = ev, ["payload"] = payload?.DeepClone() ?? new JsonObject(), ["ref"] = reference }.ToJsonString()));
}

class Hub(Store s)
{
    readonly List<Conn> conns = new();
    public static readonly Dictionary<string, int> ExCode = new() { ["NSE"] = 1, ["NFO"] = 2, ["CDS"] = 3, ["MCX"] = 4, ["MCXSX"] = 5, ["BSE"] = 6, ["BFO"] = 7 };
    static string ExName(int code) => ExCode.FirstOrDefault(kv => kv.Value == code).Key;
    static readonly JsonFormatter Pb = new(JsonFormatter.Settings.Default.WithFormatDefaultValues(true));

    public void Map(WebApplication app)
    {
        foreach (var kind in new[] { "socket", "hydrasocket", "ticker" })
            app.Map("/" + kind + "/websocket", async (HttpContext http) =>
            {
                if (!http.WebSockets.IsWebSocketRequest) { http.Response.StatusCode = 400; await http.Response.WriteAsync("websocket expected"); return; }
                var c = new Conn { Ws = await http.WebSockets.AcceptWebSocketAsync(), Kind = kind };
                lock (s.L)
                {
                    var tok = http.Request.Query["auth_token"].ToString();
                    c.Login = kind == "socket" ? http.Request.Query["login_id"].ToString() : s.Tokens.GetValueOrDefault(tok);
                    c.Authed = kind == "ticker" || (s.Tokens.TryGetValue(tok, out var who) && (kind != "socket" || string.Equals(who, c.Login, StringComparison.OrdinalIgnoreCase)));
                    conns.Add(c);
                }
                var writer = c.Writer();
                var buf = new byte[64 * 1024]; var ms = new MemoryStream();
                try
                {
                    while (c.Ws.State == WebSocketState.Open)
                    {
                        var r = await c.Ws.ReceiveAsync(buf, CancellationToken.None);
                        if (r.MessageType == WebSocketMessageType.Close) break;
                        ms.Write(buf, 0, r.Count);
                        if (!r.EndOfMessage) continue;
                        var text = Encoding.UTF8.GetString(ms.ToArray()); ms.SetLength(0);
                        JsonNode m; try { m = JsonNode.Parse(text); } catch { continue; }
                        lock (s.L) Handle(c, H.S(m, "topic"), H.S(m, "event"), m["payload"], H.S(m, "ref"));
                    }
                }
                catch { }
                lock (s.L) conns.Remove(c);
                c.Close(); await writer;
                try { await c.Ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); } catch { }
            });
    }

    static JsonObject OkReply(JsonNode response = null) => new() { ["status"] = "ok", ["response"] = response ?? new JsonObject() };

    void Handle(Conn c, string topic, string ev, JsonNode p, string reference)
    {
        if (topic == "phoenix" && ev == "heartbeat") { c.Send("phoenix", "phx_reply", OkReply(), reference); return; }
        if (ev == "phx_join")
        {
            Console.WriteLine($"/{c.Kind} join \"{topic}\" by {c.Login}: {(c.Authed ? "ok" : "unauthorized")}");
            if (!c.Authed) { c.Send(topic, "phx_reply", new JsonObject { ["status"] = "error", ["response"] = new JsonObject { ["reason"] = "unauthorized" } }, reference); return; }
            c.Joined.Add(topic); c.Send(topic, "phx_reply", OkReply(), reference);
            if (topic == "contracts") c.Send(topic, "after_join", new JsonObject());
            return;
        }
        if (ev == "phx_leave") { c.Joined.Remove(topic); c.Send(topic, "phx_reply", OkReply(), reference); c.Send(topic, "phx_close", new JsonObject()); return; }
        if (!c.Joined.Contains(topic)) { c.Send(topic, "phx_reply", new JsonObject { ["status"] = "error", ["response"] = new JsonObject { ["reason"] = "unmatched topic" } }, reference); return; }
        var inst = (H.I(p, "exchange"), H.I(p, "token"));
        var acct = H.S(p, "login_id") ?? c.Login ?? "";
        switch (c.Kind + ":" + ev)
        {
            case "socket:contracts_request":
                var ex = (H.S(p, "exchange") ?? "").ToUpper();
                c.Send(topic, "phx_reply", OkReply(), reference);
                c.Send(topic, "contracts_start", new JsonObject { ["exchange"] = ex });
                foreach (var k in s.Contracts.Values.Where(k => k.Exchange == ex)) c.Send(topic, "contracts_process", ContractJson(k));
                c.Send(topic, "contracts_end", new JsonObject { ["exchange"] = ex });
                return;
            case "socket:h:p":
                var row = s.HoldingRow(p); s.Holdings.RemoveAll(x => H.S(x, "client_id") == H.S(row, "client_id") && H.S(x, "isin") == H.S(row, "isin")); s.Holdings.Add(row);
                break;
            case "hydrasocket:s:m": c.Price.Add(inst); SendHydra(c, inst, false); break;
            case "hydrasocket:u:m": c.Price.Remove(inst); break;
            case "hydrasocket:s:s": c.Snap.Add(inst); SendHydra(c, inst, true); break;
            case "hydrasocket:u:s": c.Snap.Remove(inst); break;
            case "ticker:sub:price": c.Price.Add(inst); SendTicker(c, inst, false); break;
            case "ticker:unsub:price": c.Price.Remove(inst); break;
            case "ticker:sub:snapquote": c.Snap.Add(inst); SendTicker(c, inst, true); break;
            case "ticker:unsub:snapquote": c.Snap.Remove(inst); break;
            case "ticker:sub:orders": c.Orders.Add(acct); break;
            case "ticker:unsub:orders": c.Orders.Remove(acct); break;
            case "ticker:sub:funds": c.Funds.Add(acct); if (s.Users.ContainsKey(acct)) foreach (var id in s.Scope(acct).Where(x => s.Users.GetValueOrDefault(x)?.Type == "CLIENT")) c.Send("ticker", "fund", s.Fund(id)); break;
            case "ticker:unsub:funds": c.Funds.Remove(acct); break;
            case "ticker:sub:mtm": c.Mtm.Add(acct); break;
            case "ticker:unsub:mtm": c.Mtm.Remove(acct); break;
            case "ticker:sub:positions": c.Pos.Add(acct); break;
            case "ticker:unsub:positions": c.Pos.Remove(acct); break;
            case "ticker:sub:exchange_messages":
                foreach (var e in p?["exchanges"]?.AsArray() ?? new JsonArray())
                {
                    var code = H.I(new JsonObject { ["e"] = e?.DeepClone() }, "e"); c.ExMsg.Add(code);
                    // Only weekends count as closed here, so exchange holidays still report the
                    // normal market as open between 9:15 and 15:30 IST.
                    var ist = DateTime.UtcNow.AddHours(5.5); var open = ist.DayOfWeek is not (DayOfWeek.Saturday or DayOfWeek.Sunday) && ist.TimeOfDay >= new TimeSpan(9, 15, 0) && ist.TimeOfDay < new TimeSpan(15, 30, 0);
                    c.Send("ticker", "exchange_message", new JsonObject { ["exchange"] = code, ["message"] = (ExName(code) ?? "Exchange " + code) + (open ? ": normal market is open" : ": normal market is closed"), ["time"] = H.Now() });
                }
                break;
            default:
                c.Send(topic, "phx_reply", new JsonObject { ["status"] = "error", ["response"] = new JsonObject { ["reason"] = "unknown event " + ev } }, reference); return;
        }
        c.Send(topic, "phx_reply", OkReply(), reference);
    }

    static JsonObject ContractJson(Contract k) => new()
    {
        ["exchange"] = k.Exchange, ["token"] = k.Token, ["instrument_token"] = k.Token, ["symbol"] = k.Symbol, ["trading_symbol"] = k.TradingSymbol, ["series"] = k.Series, ["instrument_name"] = k.InstName,
        ["isin"] = k.Isin, ["company_name"] = k.Company, ["lot_size"] = k.Lot, ["tick_size"] = k.Tick, ["strike"] = k.Strike, ["option_type"] = k.OptionType, ["close_price"] = k.Px(k.Close),
        ["expiry"] = k.Expiry == null ? 0 : new DateTimeOffset(k.Expiry.Value, TimeSpan.FromHours(5.5)).ToUnixTimeSeconds(), ["is_index"] = k.IsIndex, ["tradable"] = k.Tradable
    };

    // ---- account pushes (called by Store under its lock) ----
    public void Push(string ev, string client, JsonNode payload)
    {
        var watchers = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { client };
        foreach (var a in s.Ancestors(client)) watchers.Add(a.Id);
        foreach (var c in conns)
        {
            if (c.Kind == "ticker" && c.Joined.Contains("ticker"))
            {
                var set = ev is "order" or "trade" ? c.Orders : ev == "fund" ? c.Funds : ev == "position" ? c.Pos : ev == "mtm_alert" ? c.Mtm : null;
                if (set != null && set.Overlaps(watchers)) c.Send("ticker", ev, payload);
            }
            if (c.Kind == "socket" && c.Joined.Contains("h") && ev is "order" or "trade" && watchers.Contains(c.Login ?? "")) c.Send("h", ev == "order" ? "u:o" : "u:t", payload);
        }
    }

    public void UserEvent(string ev, User u, string parent)
    {
        var watchers = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { parent ?? "" };
        foreach (var a in s.Ancestors(parent)) watchers.Add(a.Id);
        foreach (var c in conns.Where(c => c.Kind == "socket" && c.Joined.Contains("h") && watchers.Contains(c.Login ?? "")))
            c.Send("h", ev, new JsonObject { ["user_type"] = u.Type, ["user_id"] = u.Id });
    }

    // ---- market data ----
    public static JsonObject FullTick(Contract k)
    {
        // Bid and ask quantities come from Volume and Lot, not from any order book. For example,
        // Lot 50 and Volume 100 give a bid quantity of 50*(7+100%13) = 800 and an ask quantity of
        // 50*(5+100%11) = 300.
        var bq = k.Lot * (int)(7 + k.Volume % 13); var aq = k.Lot * (int)(5 + k.Volume % 11);
        return new JsonObject
        {
            ["Exchange"] = ExCode[k.Exchange], ["InstrumentToken"] = k.Token, ["LastTradedPrice"] = k.Px(k.Ltp), ["LastTradeTime"] = k.Ltt, ["LastTradeQty"] = k.Ltq, ["Volume"] = (int)k.Volume,
            ["BestBidPrice"] = k.Px(k.Ltp - k.Tick), ["BestBidQty"] = bq, ["BestAskPrice"] = k.Px(k.Ltp + k.Tick), ["BestAskQty"] = aq, ["TotalBuyQty"] = bq * 40, ["TotalSellQty"] = aq * 40,
            ["AverageTradePrice"] = k.Volume == 0 ? k.Px(k.Ltp) : k.Px(k.Turnover / Math.Max(1, k.Volume)), ["ExchangeTimeStamp"] = H.Now(), ["OpenPrice"] = k.Px(k.Open), ["HighPrice"] = k.Px(k.High),
            ["LowPrice"] = k.Px(k.Low), ["ClosePrice"] = k.Px(k.Close), ["YearlyHigh"] = k.Px(Math.Max(k.High, k.Close * 1.35)), ["YearlyLow"] = k.Px(Math.Min(k.Low, k.Close * 0.7)),
            ["HighCircuitLimit"] = k.Px(k.Close * 1.2), ["LowCircuitLimit"] = k.Px(k.Close * 0.8), ["CurrentOpenInterest"] = (int)k.OI, ["InitialOpenInterest"] = (int)(k.Expiry == null ? 0 : k.Lot * 1000)
        };
    }

    static (int[] bp, int[] bq, int[] ap, int[] aq, int[] nb, int[] ns) Depth(Contract k)
    {
        int[] bp = new int[5], bq = new int[5], ap = new int[5], aq = new int[5], nb = new int[5], ns = new int[5];
        for (int i = 0; i < 5; i++)
        {
            bp[i] = k.Px(k.Ltp - (i + 1) * k.Tick); ap[i] = k.Px(k.Ltp + (i + 1) * k.Tick);
            bq[i] = k.Lot * (int)(3 + (k.Volume + i * 7) % 17); aq[i] = k.Lot * (int)(2 + (k.Volume + i * 5) % 19); nb[i] = 1 + (bq[i] / k.Lot) % 6; ns[i] = 1 + (aq[i] / k.Lot) % 5;
        }
        return (bp, bq, ap, aq, nb, ns);
    }

    void SendTicker(Conn c, (int, int) inst, bool snap)
    {
        var k = s.Contract(ExName(inst.Item1), inst.Item2); if (k == null) return;
        if (!snap) { c.Send("ticker", "price", FullTick(k)); return; }
        var d = Depth(k);
        JsonArray A(IEnumerable<int> xs) => new(xs.Select(x => (JsonNode)x).ToArray());
        c.Send("ticker", "snapquote", new JsonObject
        {
            ["Exchange"] = inst.Item1, ["InstrumentToken"] = k.Token, ["ExchangeTimestamp"] = H.Now(), ["Buyers"] = A(d.nb), ["BidPrice"] = A(d.bp), ["BidQty"] = A(d.bq),
            ["Sellers"] = A(d.ns), ["AskPrice"] = A(d.ap), ["AskQty"] = A(d.aq)
        });
    }

    void SendHydra(Conn c, (int, int) inst, bool snap)
    {
        var k = s.Contract(ExName(inst.Item1), inst.Item2); if (k == null) return;
        IMessage msg;
        if (!snap)
        {
            var t = FullTick(k);
            msg = new Hydra.MarketData
            {
                Exchange = inst.Item1, InstrumentToken = k.Token, Ltp = k.Px(k.Ltp), Ltt = k.Ltt, Volume = (int)k.Volume, BidPrice = H.I(t, "BestBidPrice"), AskPrice = H.I(t, "BestAskPrice"),
                Tbq = H.I(t, "TotalBuyQty"), Tsq = H.I(t, "TotalSellQty"), ClosePrice = k.Px(k.Close), Ltq = k.Ltq, AverageTradePrice = H.I(t, "AverageTradePrice"), ExchangeTimestamp = H.Now(),
                Open = k.Px(k.Open), High = k.Px(k.High), Low = k.Px(k.Low), BidQty = H.I(t, "BestBidQty"), AskQty = H.I(t, "BestAskQty"), YearlyHigh = H.I(t, "YearlyHigh"), YearlyLow = H.I(t, "YearlyLow")
            };
        }
        else
        {
            var d = Depth(k); var sq = new Hydra.SnapquoteData { Exchange = inst.Item1, InstrumentToken = k.Token, ExchangeTimestamp = H.Now() };
            sq.BidPrices.AddRange(d.bp); sq.BidQtys.AddRange(d.bq); sq.AskPrices.AddRange(d.ap); sq.AskQtys.AddRange(d.aq); sq.Buyers.AddRange(d.nb); sq.Sellers.AddRange(d.ns);
            msg = sq;
        }
        c.Send("h", snap ? "s" : "m", JsonNode.Parse(Pb.Format(msg)));
    }

    public void Tick()
    {
        foreach (var c in conns)
        {
            if (c.Kind == "ticker" && c.Joined.Contains("ticker")) { foreach (var i in c.Price) SendTicker(c, i, false); foreach (var i in c.Snap) SendTicker(c, i, true); }
            if (c.Kind == "hydrasocket" && c.Joined.Contains("h")) { foreach (var i in c.Price) SendHydra(c, i, false); foreach (var i in c.Snap) SendHydra(c, i, true); }
        }
    }
}

// MQTT broker: publishes Feeds.MarketDataDetailed (protobuf-net) on public/12012/<exch>/<token> for subscribed tokens.
class MqttFeed(Store s, int port)
{
    MqttServer server;
    readonly Dictionary<string, HashSet<string>> subs = new();

    public async Task Start()
    {
        var opts = new MqttServerOptionsBuilder().WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointPort(port).Build();
        server = new MqttServerFactory().CreateMqttServer(opts);
        server.ClientSubscribedTopicAsync += e => { lock (subs) { if (!subs.TryGetValue(e.ClientId, out var set)) subs[e.ClientId] = set = new(); set.Add(e.TopicFilter.Topic); } return Task.CompletedTask; };
        server.ClientUnsubscribedTopicAsync += e => { lock (subs) if (subs.TryGetValue(e.ClientId, out var set)) set.Remove(e.TopicFilter); return Task.CompletedTask; };
        server.ClientDisconnectedAsync += e => { lock (subs) subs.Remove(e.ClientId); return Task.CompletedTask; };
        await server.StartAsync();
    }

    static bool Match(string filter, string topic)
    {
        var f = filter.Split('/'); var t = topic.Split('/');
        for (int i = 0; i < f.Length; i++) { if (f[i] == "#") return true; if (i >= t.Length || (f[i] != "+" && f[i] != t[i])) return false; }
        return f.Length == t.Length;
    }

    public void Tick()
    {
        List<string> filters; lock (subs) filters = subs.Values.SelectMany(x => x).Distinct().ToList();
        if (filters.Count == 0) return;
        var msgs = new List<(string, byte[])>();
        lock (s.L)
            foreach (var k in s.Contracts.Values)
            {
                var topic = "public/12012/" + Hub.ExCode[k.Exchange] + "/" + k.Token;
                if (!filters.Any(f => Match(f, topic))) continue;
                var t = Hub.FullTick(k);
                var m = new Feeds.MarketDataDetailed
                {
                    Exchange = Hub.ExCode[k.Exchange], InstrumentToken = k.Token, ExchangeTimestamp = H.Now(), BidPrice = H.I(t, "BestBidPrice"), BidQty = H.I(t, "BestBidQty"), AskPrice = H.I(t, "BestAskPrice"),
                    AskQty = H.I(t, "BestAskQty"), LastTradePrice = k.Px(k.Ltp), LastTradeQty = k.Ltq, LastTradeTime = k.Ltt, OpenPrice = k.Px(k.Open), ClosePrice = k.Px(k.Close), HighPrice = k.Px(k.High),
                    LowPrice = k.Px(k.Low), TotalBuyQty = H.I(t, "TotalBuyQty"), TotalSellQty = H.I(t, "TotalSellQty"), YearlyHigh = H.I(t, "YearlyHigh"), YearlyLow = H.I(t, "YearlyLow"),
                    AverageTradePrice = H.I(t, "AverageTradePrice"), TradeVolume = (int)k.Volume
                };
                using var ms = new MemoryStream(); ProtoBuf.Serializer.Serialize(ms, m); msgs.Add((topic, ms.ToArray()));
            }
        foreach (var (topic, bytes) in msgs)
            _ = server.InjectApplicationMessage(new InjectedMqttApplicationMessage(new MqttApplicationMessageBuilder().WithTopic(topic).WithPayload(bytes).Build()) { SenderClientId = "PrimeServer" });
    }
}
