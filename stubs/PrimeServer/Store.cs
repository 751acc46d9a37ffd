// Stand-in for the broker's backend (see Program.cs): the in-memory state, seeded from seed.json, and the
// trading rules (orders -> trades -> positions -> funds, MTM alerts). Prices in REST objects are rupees;
// ticker/hydra/MQTT prices are paise (price*100).
using System.Text.Json;
using System.Text.Json.Nodes;

namespace PrimeServer;

/// <summary>
/// Reads seed JSON leniently through the H helpers, where a missing key gives null, 0 or false and
/// numbers or booleans may arrive as strings, and builds the in-memory users, contracts keyed by
/// exchange and token, funds, holdings, roles, templates and wallet entries from it. Roles carry
/// one boolean per permission in the client or dealer list, and templates are normalised to fixed
/// boolean, integer and double fields. Saving a template replaces one with the same name, type,
/// exchange, series, product type and user while keeping its id. Template ids that are not kept and
/// wallet ids come from the shared Seq counter.
/// </summary>
static class H
{
    public static int Now() => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    static JsonNode N(JsonNode n, string k) => n is JsonObject o && o.TryGetPropertyValue(k, out var v) ? v : null;
    public static string S(JsonNode n, string k) { var v = N(n, k); return v == null ? null : v.GetValueKind() == JsonValueKind.String ? v.GetValue<string>() : v.ToJsonString(); }
    public static double D(JsonNode n, string k)
    {
        var v = N(n, k); if (v == null) return 0;
        if (v.GetValueKind() == JsonValueKind.Number) return double.Parse(v.ToJsonString(), System.Globalization.CultureInfo.InvariantCulture);
        return double.TryParse(S(n, k), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;
    }
    public static int I(JsonNode n, string k) => (int)Math.Round(D(n, k));
    public static bool B(JsonNode n, string k)
    {
        var v = N(n, k); if (v == null) return false;
        return v.GetValueKind() == JsonValueKind.True || (v.GetValueKind() == JsonValueKind.String && v.GetValue<string>().ToLower() == "true");
    }
    public static JsonNode J(object o) => JsonSerializer.SerializeToNode(o, Opts);
    public static readonly JsonSerializerOptions Opts = new() { IncludeFields = true };
    public static double R2(double v) => Math.Round(v, 2) + 0.0;
}

class User
{
    public string Id, Password, Type, Parent, Status = "active", Name, Pan;
    public bool Expired, ResetTwofa;
    public Dictionary<int, string> Answers; // null: no security questions set
    public int RoleId;
    public JsonObject Profile = new();
    public Dictionary<string, long> Exchanges = new() { ["NSE"] = 0, ["NFO"] = 0 };
    public List<string> Products = new() { "CNC", "MIS", "NRML" };
    public string TwofaToken;
}

class Contract
{
    public string Exchange, Symbol, TradingSymbol, Series, InstName, OptionType = "", Isin = "", Company = "", Category = "";
    public int Token, Lot = 1, Underlying; public long Strike; public double Tick = 0.05, Close;
    public DateTime? Expiry; public bool IsIndex, Tradable = true;
    public double Ltp, Open, High, Low, Turnover; public long Volume, OI; public int Ltq, Ltt;
    public int Px(double v) => (int)Math.Round(v * 100);
}

class Order
{
    public string oms_order_id, user_order_id = "", order_type, order_side, order_status, device = "DESKTOP", trading_symbol, login_id, client_id,
        exchange_order_id = "", validity = "DAY", rejection_reason = "", exchange, product, pro_cli = "CLIENT", execution_type = "REGULAR", nnf_id = "0";
    public int rejection_code, remaining_quantity, exchange_time, order_entry_time, filled_quantity, instrument_token, quantity, disclosed_quantity, market_protection_percentage;
    public double trigger_price, deposit, price, trade_price, average_trade_price, average_price;
    [System.Text.Json.Serialization.JsonIgnore] public bool Triggered;
    [System.Text.Json.Serialization.JsonIgnore] public List<JsonNode> History = new();
}

class Trade
{
    public string book_type = "RL", broker_id, client_id, disclosed_vol = "0", disclosed_vol_remaining = "0", exchange, exchange_time, good_till_date = "",
        oms_order_id, order_entry_time, order_side, original_vol, pan = "", pro_cli, product, trade_number, vol_filled_today, exchange_order_id, login_id, order_type, trading_symbol;
    public int filled_quantity, remaining_quantity, trade_quantity, instrument_token, trade_time;
    public double order_price, trade_price, trigger_price;
}

class Position
{
    public string Client, Exchange, Product, ProCli = "CLIENT"; public int Token;
    public int BuyQty, SellQty, CfBuyQty, CfSellQty; public double BuyAmt, SellAmt, CfBuyAmt, CfSellAmt;
    public bool Today;
}

partial class Store
{
    public readonly object L = new();
    public string BrokerId; public JsonNode Update;
    public Dictionary<string, User> Users = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, string> Tokens = new();
    public List<JsonObject> UserTypes = new(), Questions = new();
    public Dictionary<(string, int), Contract> Contracts = new();
    public List<Order> Orders = new(); public List<Trade> Trades = new(); public List<Position> Positions = new();
    public Dictionary<string, Dictionary<string, double>> Funds = new(StringComparer.OrdinalIgnoreCase);
    public List<JsonObject> Holdings = new();
    public List<JsonObject> Roles = new(); // each has kind "client"/"dealer"
    public List<JsonObject> Templates = new(); public List<JsonObject> Assignments = new();
    public Dictionary<string, JsonObject> Constraints = new(), Surveillance = new(), RmLimits = new(), PositionLimits = new(); // PositionLimits: by "<exchange>_<underlying token>"
    public List<JsonObject> MtmSettings = new(), ClientSettings = new(), Alerts = new(), InstrumentSettings = new(), CtclSettings = new(),
        Wallet = new(), Groups = new(), Certificates = new();
    public List<string> Banned = new();
    public Dictionary<string, byte[]> Uploads = new();
    public Dictionary<string, int> AlertLevel = new();
    int _seq = 1000, _trade = 5000;
    public int Seq() => ++_seq;

    public static readonly string[] ClientPerms = { "positions_view_netwise", "positions_view_daywise", "orders_view_trades", "orders_view_pending_orders", "orders_view_completed_orders", "orders_place_order", "orders_modify_order", "orders_cancel_order", "holdings_view", "cash_position_view", "account_reset_twofa", "account_reset_transaction_password", "account_reset_login_password" };
    public static readonly string[] DealerPerms = { "backoffice_upload_trades", "backoffice_upload_positions", "orders_place_order", "orders_modify_order", "orders_cancel_order", "orders_view_pending_orders", "orders_view_completed_orders", "orders_view_trades", "orders_allow_pro_order", "admin_add_client", "admin_add_dealer", "admin_view_client", "admin_view_dealer", "admin_edit_client", "admin_edit_dealer", "admin_remove_client", "admin_remove_dealer", "admin_assign_client", "rms_create_template", "rms_assign_template", "rms_view_client_limit", "rms_set_client_limit", "rms_edit_client_limit", "rms_remove_client_limit", "rms_add_adhoc_margin", "rms_reduce_margin", "rms_create_surveillance", "rms_fetch_surveillance", "rms_reset_surveillance", "role_add_role", "role_edit_role", "role_remove_role", "role_view_role", "account_reset_twofa", "account_reset_login_password", "account_reset_transaction_password", "cash_position_view", "positions_view_daywise", "holdings_view", "positions_view_netwise" };
    public static readonly string[] FundKeys = { "cash_deposit", "adhoc_deposit", "notion_deposit", "pay_in", "pay_out", "manual_collateral", "overdraft", "dp_collateral_benefit", "pool_collateral_benefit", "sar_collateral_benefit", "dp_credit_for_sale", "sar_credit_for_sale", "dp_pledge_collateral", "pool_pledge_collateral", "delivery" };

    public Store(string seedPath)
    {
        var seed = JsonNode.Parse(File.ReadAllText(seedPath));
        BrokerId = H.S(seed, "broker_id"); Update = seed["update"];
        foreach (var t in seed["user_types"].AsArray()) UserTypes.Add(t.AsObject().DeepClone().AsObject());
        foreach (var q in seed["questions"].AsArray()) Questions.Add(q.DeepClone().AsObject());
        foreach (var u in seed["users"].AsArray())
        {
            var user = new User { Id = H.S(u, "login_id"), Password = H.S(u, "password"), Type = H.S(u, "user_type"), Parent = H.S(u, "parent"), RoleId = H.I(u, "role_id"), Name = H.S(u, "name"), Pan = H.S(u, "pan"), Expired = H.B(u, "password_expired") };
            if (H.B(u, "blocked")) user.Status = "blocked";
            if (u["exchanges"] is JsonArray ex) user.Exchanges = ex.ToDictionary(e => e.ToString(), e => 0L);
            if (u["twofa"] is JsonObject tf) user.Answers = tf.ToDictionary(kv => int.Parse(kv.Key), kv => kv.Value.GetValue<string>());
            user.Profile = new JsonObject { ["name"] = user.Name, ["pan_number"] = user.Pan, ["email_id"] = user.Id.ToLower() + "@example.in", ["phone_number"] = "98200" + (10000 + Users.Count),
                ["dob"] = "01-01-1985", ["sex"] = "M", ["branch"] = "MUMBAI", ["city"] = "Mumbai", ["state"] = "Maharashtra", ["account_type"] = "SAVINGS", ["bank_name"] = "State Bank of India",
                ["bank_branch_name"] = "Fort", ["bank_account_number"] = "3000" + (100000 + Users.Count), ["ifsc_code"] = "SBIN0000300", ["office_addr"] = "Nariman Point, Mumbai", ["permanent_addr"] = "Andheri, Mumbai" };
            Users[user.Id] = user;
        }
        foreach (var c in seed["contracts"].AsArray())
        {
            var k = new Contract { Exchange = H.S(c, "exchange"), Token = H.I(c, "token"), Symbol = H.S(c, "symbol"), Series = H.S(c, "series"), InstName = H.S(c, "instrument_name"),
                Isin = H.S(c, "isin") ?? "", Company = H.S(c, "company") ?? H.S(c, "symbol"), Lot = Math.Max(1, H.I(c, "lot_size")), Tick = H.D(c, "tick_size"), Close = H.D(c, "close"),
                OptionType = H.S(c, "option_type") ?? "", Strike = (long)Math.Round(H.D(c, "strike") * 100), Underlying = H.I(c, "underlying"), IsIndex = H.B(c, "is_index"), Tradable = c["tradable"] == null || H.B(c, "tradable") };
            if (H.S(c, "expiry") is string e) k.Expiry = DateTime.Parse(e + "T15:30:00");
            k.TradingSymbol = k.Expiry == null ? (k.Exchange == "NSE" && !k.IsIndex ? k.Symbol + "-" + k.Series : k.Symbol)
                : k.Symbol + k.Expiry.Value.ToString("yyMMM").ToUpper() + (k.OptionType == "" ? "FUT" : (k.Strike / 100) + k.OptionType);
            k.Ltp = k.Open = k.High = k.Low = k.Close;
            Contracts[(k.Exchange, k.Token)] = k;
        }
        foreach (var f in seed["funds"].AsObject()) Funds[f.Key] = FundKeys.ToDictionary(x => x, x => H.D(f.Value, x));
        foreach (var h in seed["holdings"].AsArray()) Holdings.Add(HoldingRow(h));
        foreach (var r in seed["client_roles"].AsArray()) Roles.Add(MakeRole("client", H.I(r, "id"), H.S(r, "name"), r));
        foreach (var r in seed["dealer_roles"].AsArray()) Roles.Add(MakeRole("dealer", H.I(r, "id"), H.S(r, "name"), r));
        foreach (var t in seed["templates"].AsArray()) SaveTemplate(t.AsObject(), H.S(t, "template_type"), null);
        foreach (var a in seed["template_assignments"].AsArray()) Assignments.Add(a.DeepClone().AsObject());
        foreach (var c in seed["order_constraints"].AsObject()) Constraints[c.Key] = c.Value.DeepClone().AsObject();
        foreach (var m in seed["mtm_settings"].AsArray()) MtmSettings.Add(m.DeepClone().AsObject());
        foreach (var w in seed["wallet"].AsArray()) AddWallet(H.S(w, "client_id"), H.S(w, "type"), H.D(w, "amount"), H.S(w, "status"));
        foreach (var g in seed["groups"].AsArray()) Groups.Add(g.DeepClone().AsObject());
    }

    JsonObject MakeRole(string kind, int id, string name, JsonNode src)
    {
        var now = DateTime.UtcNow.ToString("s");
        var o = new JsonObject { ["id"] = id, ["name"] = name, ["kind"] = kind, ["inserted_at"] = now, ["updated_at"] = now };
        var set = src?["set"] is JsonArray a ? a.Select(x => x.GetValue<string>()).ToHashSet() : new HashSet<string>();
        foreach (var p in kind == "client" ? ClientPerms : DealerPerms) o[p] = H.B(src, "all") || set.Contains(p) || H.B(src?["permissions"], p);
        return o;
    }
    public JsonObject NewRole(string kind, string name, JsonNode req) { var r = MakeRole(kind, Roles.Select(x => H.I(x, "id")).DefaultIfEmpty(0).Max() + 1, name, req); Roles.Add(r); return r; }
    public void UpdateRole(JsonObject role, JsonNode req)
    {
        if (H.S(req, "name") is string n && n != "") role["name"] = n;
        foreach (var p in H.S(role, "kind") == "client" ? ClientPerms : DealerPerms) if (req?["permissions"]?[p] != null) role[p] = H.B(req["permissions"], p);
        role["updated_at"] = DateTime.UtcNow.ToString("s");
    }

    public JsonObject HoldingRow(JsonNode h)
    {
        var k = Contracts.Values.FirstOrDefault(c => c.Isin != "" && c.Isin == H.S(h, "isin")) ?? Contract(H.S(h, "exchange") ?? "NSE", H.I(h, "token"));
        var qty = h["quantity"] != null ? H.I(h, "quantity") : H.I(h, "t0_quantity");
        var price = H.D(h, "buy_avg") != 0 ? H.D(h, "buy_avg") : H.D(h, "t1_price") != 0 ? H.D(h, "t1_price") : k?.Close ?? 0;
        return new JsonObject { ["client_id"] = H.S(h, "client_id"), ["exchange"] = H.S(h, "exchange") ?? "NSE", ["isin"] = H.S(h, "isin") ?? k?.Isin ?? "", ["symbol"] = H.S(h, "symbol") ?? k?.Symbol ?? "",
            ["token"] = k?.Token ?? H.I(h, "token"), ["branch_code"] = H.S(h, "branch_code") ?? "", ["transaction_type"] = "BUY", ["quantity"] = qty, ["t0_quantity"] = qty, ["t0_price"] = price,
            ["t1_quantity"] = H.I(h, "t1_quantity"), ["t1_price"] = H.D(h, "t1_price") != 0 ? H.D(h, "t1_price") : price, ["t2_quantity"] = H.I(h, "t2_quantity"), ["t2_price"] = H.D(h, "t2_price") != 0 ? H.D(h, "t2_price") : price,
            ["used_quantity"] = 0, ["buy_avg"] = price, ["pledge_quantity"] = 0, ["today_pledge_quantity"] = 0, ["pending_quantity"] = 0, ["free_quantity"] = qty + H.I(h, "t1_quantity") };
    }

    public Contract Contract(string exch, int token) => exch != null && Contracts.TryGetValue((exch.ToUpper(), token), out var c) ? c : null;

    // ---- hierarchy ----
    public IEnumerable<User> Descendants(string id) { foreach (var u in Users.Values.Where(u => string.Equals(u.Parent, id, StringComparison.OrdinalIgnoreCase)).ToList()) { yield return u; foreach (var d in Descendants(u.Id)) yield return d; } }
    public IEnumerable<User> Ancestors(string id) { var u = Users.GetValueOrDefault(id ?? ""); while (u?.Parent != null && Users.TryGetValue(u.Parent, out var p)) { yield return p; u = p; } }
    public HashSet<string> Scope(string id) { var s = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { id ?? "" }; foreach (var d in Descendants(id)) s.Add(d.Id); return s; }
    public int Level(string type) => UserTypes.Where(t => H.S(t, "type") == type).Select(t => H.I(t, "level")).DefaultIfEmpty(99).First();
    public JsonObject RoleOf(User u) => Roles.FirstOrDefault(r => H.I(r, "id") == u.RoleId);

    public JsonObject ProfileOf(User u)
    {
        var p = u.Profile.DeepClone().AsObject();
        foreach (var k in new[] { "account_type", "bank_account_number", "bank_branch_name", "bank_name", "branch", "city", "dob", "email_id", "ifsc_code", "name", "office_addr", "pan_number", "permanent_addr", "phone_number", "state" }) if (!p.ContainsKey(k)) p[k] = null;
        if (p["sex"] == null) p["sex"] = "M";
        p["client_id"] = u.Id; p["broker_id"] = BrokerId; p["user_type"] = u.Type; p["status"] = u.Status;
        p["exchange_nnf"] = new JsonObject(u.Exchanges.Select(e => KeyValuePair.Create(e.Key, (JsonNode)e.Value)));
        p["exchanges_subscribed"] = new JsonArray(u.Exchanges.Keys.Select(e => (JsonNode)e).ToArray());
        p["products_enabled"] = new JsonArray(u.Products.Select(e => (JsonNode)e).ToArray());
        var role = RoleOf(u)?.DeepClone().AsObject() ?? new JsonObject { ["id"] = 0, ["name"] = "" }; role.Remove("kind"); role.Remove("user_type"); p["role"] = role; // id, name and the role's flags
        p["twofa_enabled"] = u.Answers != null ? "true" : "false";
        p["parent_id"] = u.Parent;
        return p;
    }

    // ---- templates ----
    static readonly string[] TplBools = { "daily_gross_buy_qty_enabled", "daily_gross_sell_qty_enabled", "daily_gross_buy_value_enabled", "daily_gross_sell_value_enabled", "daily_net_qty_enabled", "daily_net_lot_enabled", "daily_net_buy_value_enabled", "daily_net_sell_value_enabled", "daily_turn_over_enabled", "max_single_order_qty_enabled", "min_single_order_qty_enabled", "max_single_order_value_enabled", "min_single_order_value_enabled", "pending_order_value_enabled", "pending_buy_order_value_enabled", "pending_sell_order_value_enabled", "mtm_loss_enabled", "include_unrealized_mtm_loss", "include_booked_loss", "include_unrealized_mtm_profit", "include_booked_profit", "include_exposure_margin", "include_premium_margin", "include_premium_benefit", "mis_square_off_enabled" };
    static readonly string[] TplInts = { "daily_gross_buy_qty", "daily_gross_sell_qty", "daily_net_qty", "daily_net_lot", "max_single_order_qty", "min_single_order_qty", "pending_buy_order_value", "buy_side_margin_percentage", "sell_side_margin_percentage" };
    static readonly string[] TplDoubles = { "daily_gross_buy_value", "daily_gross_sell_value", "daily_net_buy_value", "daily_net_sell_value", "daily_turn_over", "max_single_order_value", "min_single_order_value", "pending_order_value", "pending_sell_order_value", "mtm_loss_limit", "mis_buy_leverage", "mis_sell_leverage", "multiplier_balance", "dealer_adhoc_multiplier" };
    static readonly string[] LimitKeys = { "cash_deposit", "adhoc_deposit", "notion_deposit", "misc_deposit", "manual_collateral", "overdraft", "dp_collateral_benefit", "pool_collateral_benefit", "sar_collateral_benefit", "dp_credit_for_sale", "sar_credit_for_sale", "dp_pledge_collateral", "pool_pledge_collateral", "option_credit_for_sell" };

    public JsonObject SaveTemplate(JsonObject src, string type, string customUser)
    {
        var name = (H.S(src, "template_name") ?? "").ToUpper();
        var t = new JsonObject();
        foreach (var kv in src) t[kv.Key] = kv.Value?.DeepClone();
        foreach (var k in TplBools) t[k] = H.B(src, k);
        foreach (var k in TplInts) t[k] = (long)H.D(src, k);
        foreach (var k in TplDoubles) t[k] = H.D(src, k);
        var li = new JsonObject(); foreach (var k in LimitKeys) li[k] = H.B(src["limit_inclusion"], k); t["limit_inclusion"] = li;
        foreach (var k in new[] { "exchange", "series", "product_type", "margin_calculation_method" }) t[k] = H.S(src, k) ?? "";
        foreach (var k in new[] { "a", "b", "c", "d" }) t["mis_square_off_time_cat_" + k] = H.S(src, "mis_square_off_time_cat_" + k) ?? "15:15";
        t["template_name"] = name; t["template_type"] = (type ?? H.S(src, "template_type") ?? "CLIENT").ToUpper();
        if (customUser != null) t["user_id"] = customUser;
        var old = Templates.FirstOrDefault(x => H.S(x, "template_name") == name && H.S(x, "template_type") == H.S(t, "template_type") && H.S(x, "exchange") == H.S(t, "exchange") && H.S(x, "series") == H.S(t, "series") && H.S(x, "product_type") == H.S(t, "product_type") && H.S(x, "user_id") == customUser);
        t["template_id"] = old != null ? H.S(old, "template_id") : Seq().ToString();
        if (old != null) Templates[Templates.IndexOf(old)] = t; else Templates.Add(t);
        return t;
    }

    public void Assign(string user, string name, string type)
    {
        Assignments.RemoveAll(a => H.S(a, "user_id") == user && H.S(a, "template_type") == type);
        Assignments.Add(new JsonObject { ["user_id"] = user, ["template_name"] = name.ToUpper(), ["template_type"] = type });
    }

    public JsonObject AddWallet(string client, string type, double amount, string status)
    {
        var w = new JsonObject { ["id"] = Seq().ToString(), ["client_id"] = client, ["type"] = type, ["amount"] = amount, ["status"] = status ?? "PENDING", ["created_at"] = H.Now() };
        Wallet.Add(w); return w;
    }
}
