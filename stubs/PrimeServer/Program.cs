// PrimeServer: a stand-in for the broker's backend that the Obbetro terminal talks to (replaces the broker's
// REST API, its Phoenix websockets /socket, /hydrasocket and /ticker, its MQTT market-data broker, the contract
// master download, the update check and the payment pages). Plain in-memory state seeded from seed.json; every
// reply is computed from what was sent and stored. Binds 127.0.0.1 only.
// Usage: dotnet run --project stubs/PrimeServer -- <httpPort> [<mqttPort>]      (mqttPort defaults to httpPort+1)
//   REST: http://127.0.0.1:<httpPort>/api/v1/...  envelope {status, message, data}; auth header X-Authorization-Token.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using PrimeServer;

System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
int httpPort = args.Length > 0 ? int.Parse(args[0]) : 5080, mqttPort = args.Length > 1 ? int.Parse(args[1]) : httpPort + 1;
var store = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"));
var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, httpPort));
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
app.Use(async (ctx, next) => { while (ctx.Request.Path.Value.Contains("//")) ctx.Request.Path = ctx.Request.Path.Value.Replace("//", "/"); await next(); }); // the client calls /v1//securities/ban
app.UseRouting();
app.UseWebSockets();
var hub = new Hub(store);
store.Push = hub.Push;
var api = new Api(app, store, hub, httpPort);
api.Map();
hub.Map(app);
var mqtt = new MqttFeed(store, mqttPort);
await mqtt.Start();
_ = Task.Run(async () => { while (true) { await Task.Delay(1000); lock (store.L) { store.Tick(); hub.Tick(); } mqtt.Tick(); } });
Console.WriteLine($"PrimeServer listening on http://127.0.0.1:{httpPort} (REST /api, ws /socket /hydrasocket /ticker), MQTT 127.0.0.1:{mqttPort}");
app.Run();

class Ctx
{
    public HttpContext Http; public User User; public JsonNode Body; public Store S;
    public string Q(string k) => Http.Request.Query.TryGetValue(k, out var v) ? v.ToString() : null;
    public string P(string k) => Http.Request.RouteValues[k]?.ToString();
}

record Reply(string status, string message, object data);

partial class Api(WebApplication app, Store s, Hub hub, int port)
{
    static Reply Ok(object data, string msg = "") => new("success", msg, data ?? new JsonObject());
    static Reply Err(string msg, object data = null) => new("error", msg, data ?? new JsonObject());
    static JsonArray Arr(IEnumerable<object> xs) => new(xs.Select(x => x is JsonNode n ? n.DeepClone() : H.J(x)).ToArray());

    void A(string method, string pattern, Func<Ctx, Reply> f, bool auth = true) =>
        app.MapMethods("/api" + pattern, new[] { method }, async (HttpContext http) =>
        {
            var body = "";
            bool multipart = (http.Request.ContentType ?? "").StartsWith("multipart");
            if (multipart) { var form = await http.Request.ReadFormAsync(); if (form.Files.Count > 0) body = await new StreamReader(form.Files[0].OpenReadStream()).ReadToEndAsync(); }
            else if (http.Request.ContentLength != 0) body = await new StreamReader(http.Request.Body).ReadToEndAsync();
            Reply r;
            lock (s.L)
            {
                var c = new Ctx { Http = http, S = s };
                try { c.Body = body.Trim() == "" ? null : multipart ? JsonValue.Create(body) : JsonNode.Parse(body); } catch { c.Body = JsonValue.Create(body); }
                var tok = http.Request.Headers["X-Authorization-Token"].ToString();
                c.User = s.Tokens.TryGetValue(tok, out var id) ? s.Users.GetValueOrDefault(id) : null;
                if (auth && c.User == null) r = Err("Request Unauthorised");
                else try { r = f(c); } catch (Exception ex) { r = Err("Request failed: " + ex.Message); }
            }
            http.Response.ContentType = "application/json; charset=utf-8";
            if (r.status != "success") http.Response.StatusCode = r.message == "Request Unauthorised" ? 401 : 422;
            await http.Response.WriteAsync(JsonSerializer.Serialize(r, H.Opts));
        });

    string NewToken(User u) { var t = Convert.ToHexString(Guid.NewGuid().ToByteArray()).ToLower(); s.Tokens[t] = u.Id; return t; }
    User Target(Ctx c, string key = "client_id") { var id = c.Q(key) ?? H.S(c.Body, key); return id == null ? c.User : s.Users.GetValueOrDefault(id); }
    IEnumerable<Order> OrdersFor(string id) { var sc = s.Scope(id); return s.Orders.Where(o => sc.Contains(o.client_id)); }
    IEnumerable<Position> PositionsFor(string id, bool live) { var sc = s.Scope(id); return s.Positions.Where(p => sc.Contains(p.Client) && (!live || p.Today)); }
    static string[] Types(string t) => (t ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim().ToUpper()).ToArray();

    public void Map()
    {
        MapAuth(); MapTrading(); MapAdmin(); MapRms();
        app.MapFallback("/api/{**rest}", async (HttpContext http) => { http.Response.StatusCode = 404; await http.Response.WriteAsJsonAsync(new Reply("error", "No such endpoint: " + http.Request.Method + " " + http.Request.Path, new JsonObject())); });
    }

    void MapAuth()
    {
        A("POST", "/v1/user/login", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "login_id") ?? "");
            if (u == null || u.Password != H.S(c.Body, "password")) return Err("Invalid login id or password");
            if (u.Status != "active") return Err("User " + u.Id + " is blocked; contact your administrator");
            var d = new JsonObject { ["auth_token"] = "", ["alert"] = "", ["reset_two_fa"] = u.ResetTwofa, ["reset_password"] = u.Expired, ["twofa_enabled"] = u.Answers != null, ["twofa"] = new JsonObject() };
            if (u.Expired) { d["alert"] = "Password expired; set a new password"; return Ok(d, "Password expired"); }
            if (u.Answers != null && !u.ResetTwofa)
            {
                u.TwofaToken = Guid.NewGuid().ToString("N");
                d["twofa"] = new JsonObject { ["type"] = "QUESTIONS", ["twofa_token"] = u.TwofaToken,
                    ["questions"] = Arr(s.Questions.Where(q => u.Answers.ContainsKey(H.I(q, "question_id")))) };
                return Ok(d, "Answer the security questions");
            }
            d["auth_token"] = NewToken(u);
            d["alert"] = u.ResetTwofa ? "Set your security questions" : "Welcome " + u.Name;
            return Ok(d, "Login successful");
        }, false);
        A("POST", "/v1/user/twofa", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "login_id") ?? "");
            if (u == null || u.Answers == null || u.TwofaToken == null || u.TwofaToken != H.S(c.Body, "twofa_token")) return Err("Invalid two-factor session");
            var given = (c.Body["twofa"] as JsonArray ?? new JsonArray()).ToDictionary(x => H.I(x, "question_id"), x => (H.S(x, "answer") ?? "").Trim().ToLower());
            if (u.Answers.Any(a => given.GetValueOrDefault(a.Key) != a.Value.ToLower())) return Err("Incorrect answers");
            u.TwofaToken = null;
            return Ok(new JsonObject { ["auth_token"] = NewToken(u) }, "Two-factor authentication successful");
        }, false);
        A("PUT", "/v1/user/twofa", c =>
        {
            var ans = (c.Body["twofa"] as JsonArray ?? new JsonArray()).Where(x => !string.IsNullOrWhiteSpace(H.S(x, "answer"))).ToDictionary(x => H.I(x, "question_id"), x => H.S(x, "answer").Trim());
            if (ans.Count < 2) return Err("Answer at least two questions");
            c.User.Answers = ans; c.User.ResetTwofa = false;
            return Ok(null, "Security questions set successfully");
        });
        A("POST", "/v1/get_questions", c => Ok(Arr(s.Questions)));
        A("POST", "/v1/choose_twofa", c => { c.User.Profile["twofa_option"] = c.Body?.DeepClone(); return Ok(null, "Two-factor option saved"); });
        A("POST", "/v1/user/password/forgot", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "login_id") ?? "");
            if (u == null || !string.Equals(u.Pan, H.S(c.Body, "pan"), StringComparison.OrdinalIgnoreCase)) return Err("Login id and PAN do not match");
            // No mail is sent. The temporary password only appears on the console, even though the
            // reply says it was sent to the email address.
            u.Password = "Tmp@" + new Random().Next(100000, 999999); u.Expired = true;
            Console.WriteLine($"[mail] To: {H.S(u.Profile, "email_id")} ({u.Id})  Subject: temporary password  Body: your temporary password is {u.Password}; log in with it and set a new password.");
            return Ok(null, "A temporary password has been sent to " + H.S(u.Profile, "email_id"));
        }, false);
        A("POST", "/v1/user/password/reset", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "login_id") ?? "");
            if (u == null || u.Password != H.S(c.Body, "password")) return Err("Invalid login id or password");
            var np = H.S(c.Body, "new_password") ?? "";
            if (np.Length < 6 || np == u.Password) return Err("New password must be at least 6 characters and differ from the old one");
            u.Password = np; u.Expired = false;
            return Ok(null, "Password changed successfully");
        }, false);
        A("PUT", "/v1/user/password", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "client_id") ?? c.User.Id);
            if (u == null || u.Password != H.S(c.Body, "old_password")) return Err("Old password is incorrect");
            var np = H.S(c.Body, "new_password") ?? "";
            if (np.Length < 6) return Err("New password must be at least 6 characters");
            u.Password = np; u.Expired = false;
            return Ok(null, "Password changed successfully");
        });
        A("PUT", "/v1/management/user/password/set", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "client_id") ?? "");
            if (u == null) return Err("User does not exist");
            u.Password = H.S(c.Body, "new_password"); u.Expired = true;
            return Ok(null, "Password reset for " + u.Id);
        });
        A("PUT", "/v1/user/force_reset_twofa", c =>
        {
            var u = s.Users.GetValueOrDefault(c.Q("client_id") ?? "");
            if (u == null) return Err("User does not exist");
            u.ResetTwofa = true; u.Answers = null;
            return Ok(null, "Two-factor authentication reset for " + u.Id);
        });
        A("GET", "/v1/user/profile", c => { var u = Target(c); return u == null ? Err("User does not exist") : Ok(s.ProfileOf(u)); });
        A("PUT", "/v1/management/user", c =>
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "client_id") ?? "");
            if (u == null) return Err("User does not exist");
            var map = new Dictionary<string, string> { ["name"] = "name", ["phone_number"] = "phone_number", ["email_id"] = "email_id", ["dob"] = "dob", ["permanent_address"] = "permanent_addr", ["office_address"] = "office_addr",
                ["broker_branch_name"] = "branch", ["bank_account_number"] = "bank_account_number", ["bank_name"] = "bank_name", ["bank_branch_name"] = "bank_branch_name", ["pan"] = "pan_number", ["city"] = "city",
                ["state"] = "state", ["ifsc"] = "ifsc_code", ["account_type"] = "account_type", ["gender"] = "sex" };
            foreach (var m in map) if (H.S(c.Body, m.Key) != null) u.Profile[m.Value] = H.S(c.Body, m.Key);
            u.Name = H.S(u.Profile, "name"); u.Pan = H.S(u.Profile, "pan_number");
            if (c.Body["exchanges"] is JsonArray ex) u.Exchanges = ex.ToDictionary(e => H.S(e, "exchange").ToUpper(), e => (long)H.D(e, "nnf_id"));
            if (c.Body["products_enabled"] is JsonArray pr) u.Products = pr.Select(p => p.ToString().ToUpper()).ToList();
            return Ok(null, "User " + u.Id + " updated successfully");
        });
        A("GET", "/v1/rbac/hierarchy", c =>
        {
            JsonObject Node(User u) => new() { ["user_id"] = u.Id, ["user_type"] = u.Type, ["name"] = u.Name, ["children"] = Arr(s.Users.Values.Where(x => x.Parent == u.Id).Select(Node)) };
            return Ok(Node(c.User));
        });
    }

    void MapTrading()
    {
        Reply PlaceReply(Order o, string err) => err == null ? Ok(new JsonObject { ["oms_order_id"] = o.oms_order_id }, "Order placed successfully") : Err(err, new JsonObject { ["oms_order_id"] = o.oms_order_id });
        A("POST", "/v1/orders", c => { var (o, e) = s.Place(c.User.Id, c.Body); return PlaceReply(o, e); });
        A("POST", "/v1/orders/squareoff", c => { var (o, e) = s.Place(c.User.Id, c.Body); return PlaceReply(o, e); });
        A("POST", "/v1/orders/pro", c => { var (o, e) = s.Place(c.User.Id, c.Body, "PROP"); return PlaceReply(o, e); });
        A("PUT", "/v1/orders", c => { var e = s.Modify(c.Body); return e == null ? Ok(new JsonObject { ["oms_order_id"] = H.S(c.Body, "oms_order_id") }, "Order modified successfully") : Err(e); });
        A("PUT", "/v1/orders/pro", c => { var e = s.Modify(c.Body); return e == null ? Ok(new JsonObject { ["oms_order_id"] = H.S(c.Body, "oms_order_id") }, "Order modified successfully") : Err(e); });
        Reply CancelReply(Ctx c)
        {
            var o = s.Orders.FirstOrDefault(x => x.oms_order_id == (c.P("oms") ?? H.S(c.Body, "oms_order_id")));
            if (o == null) return Err("Order does not exist");
            if (!Store.IsOpen(o)) return Err("Order " + o.oms_order_id + " is " + o.order_status + " and cannot be cancelled");
            s.Cancel(o, "Cancelled by " + c.User.Id);
            return Ok(new JsonObject { ["oms_order_id"] = o.oms_order_id }, "Order cancelled successfully");
        }
        A("DELETE", "/v1/orders/{oms}", CancelReply);
        A("DELETE", "/v1/orders/pro/{oms}", CancelReply);
        A("DELETE", "/v1/orders", CancelReply);
        A("GET", "/v1/orders", c =>
        {
            var id = c.Q("client_id") ?? c.User.Id; var book = (c.Q("type") ?? "").ToLower();
            return Ok(new JsonObject { ["orders"] = Arr(OrdersFor(id).Where(o => Store.InBook(o, book)).OrderByDescending(o => o.order_entry_time)) });
        });
        A("POST", "/v1/fetch/descendant/orders", c =>
        {
            var id = H.S(c.Body, "client_id") ?? c.User.Id; var book = (H.S(c.Body, "order_type") ?? "").ToLower();
            return Ok(new JsonObject { ["orders"] = Arr(OrdersFor(id).Where(o => Store.InBook(o, book)).OrderByDescending(o => o.order_entry_time)) });
        });
        A("GET", "/v1/order/{oms}/history", c =>
        {
            var o = s.Orders.FirstOrDefault(x => x.oms_order_id == c.P("oms"));
            return o == null ? Err("Order does not exist") : Ok(Arr(o.History));
        });
        A("GET", "/v1/trades", c => { var sc = s.Scope(c.Q("client_id") ?? c.User.Id); return Ok(new JsonObject { ["trades"] = Arr(s.Trades.Where(t => sc.Contains(t.client_id))) }); });
        A("POST", "/v1/trades", c => { var sc = s.Scope(H.S(c.Body, "client_id") ?? c.User.Id); return Ok(new JsonObject { ["trades"] = Arr(s.Trades.Where(t => sc.Contains(t.client_id))) }); });
        A("POST", "/v1/group/orders", c =>
        {
            var g = s.Groups.FirstOrDefault(x => H.S(x, "group_id") == H.S(c.Body, "group_id"));
            if (g == null) return Err("Group does not exist");
            var res = g["client_ids"].AsArray().Select(id => { var q = c.Body.DeepClone(); q["client_id"] = id.ToString(); return s.Place(c.User.Id, q); }).ToList();
            return Ok(new JsonObject { ["oms_order_ids"] = Arr(res.Select(r => (object)r.Item1.oms_order_id)) },
                res.Count(r => r.Item2 == null) + " of " + res.Count + " group orders placed" + string.Concat(res.Where(r => r.Item2 != null).Select(r => "; " + r.Item1.client_id + ": " + r.Item2)));
        });
        A("PUT", "/v1/position/convert", c =>
        {
            var b = c.Body; var client = H.S(b, "client_id"); var qty = H.I(b, "quantity"); var side = (H.S(b, "order_side") ?? "BUY").ToUpper();
            var from = s.Positions.FirstOrDefault(p => p.Client == client && p.Exchange == H.S(b, "exchange") && p.Token == H.I(b, "instrument_token") && p.Product == H.S(b, "product"));
            if (from == null) return Err("No position to convert");
            var net = from.CfBuyQty + from.BuyQty - from.CfSellQty - from.SellQty;
            if (qty <= 0 || (side == "BUY" ? net < qty : -net < qty)) return Err("Quantity exceeds open position");
            var np = (H.S(b, "new_product") ?? "").ToUpper();
            var to = s.Positions.FirstOrDefault(p => p.Client == client && p.Exchange == from.Exchange && p.Token == from.Token && p.Product == np);
            if (to == null) s.Positions.Add(to = new Position { Client = client, Exchange = from.Exchange, Token = from.Token, Product = np, ProCli = from.ProCli, Today = true });
            if (side == "BUY") { var avg = from.BuyAmt / Math.Max(1, from.BuyQty); from.BuyQty -= qty; from.BuyAmt -= avg * qty; to.BuyQty += qty; to.BuyAmt += avg * qty; }
            else { var avg = from.SellAmt / Math.Max(1, from.SellQty); from.SellQty -= qty; from.SellAmt -= avg * qty; to.SellQty += qty; to.SellAmt += avg * qty; }
            s.Push("position", client, s.PositionJson(from)); s.Push("position", client, s.PositionJson(to)); s.Push("fund", client, s.Fund(client));
            return Ok(null, "Conversion completed");
        });
        A("GET", "/v1/positions", c => Ok(Arr(PositionsFor(c.Q("client_id") ?? c.User.Id, c.Q("type") == "live").Select(s.PositionJson))));
        A("POST", "/v1/fetch/descendant/positions", c =>
        {
            var ts = c.Body?["types"] is JsonArray a ? a.Select(x => x.ToString().ToUpper()).ToHashSet() : null;
            return Ok(Arr(PositionsFor(H.S(c.Body, "client_id") ?? c.User.Id, H.S(c.Body, "position_type") == "live")
                .Where(p => ts == null || ts.Contains(s.Users.GetValueOrDefault(p.Client)?.Type ?? "")).Select(s.PositionJson)));
        });
        A("PUT", "/v1/positions", c =>
        {
            int n = 0;
            foreach (var r in c.Body["positions"]?.AsArray() ?? new JsonArray())
            {
                var client = H.S(r, "client_id").ToUpper(); var ex = H.S(r, "exchange").ToUpper(); var tok = H.I(r, "instrument_token"); var pr = H.S(r, "product").ToUpper();
                var p = s.Positions.FirstOrDefault(x => x.Client == client && x.Exchange == ex && x.Token == tok && x.Product == pr);
                if (p == null) s.Positions.Add(p = new Position { Client = client, Exchange = ex, Token = tok, Product = pr });
                p.CfBuyQty = H.I(r, "buy_quantity"); p.CfBuyAmt = H.D(r, "buy_amount"); p.CfSellQty = H.I(r, "sell_quantity"); p.CfSellAmt = H.D(r, "sell_amount"); n++;
                s.Push("position", client, s.PositionJson(p));
            }
            return Ok(null, n + " positions inserted");
        });
    }
}
