// Stand-in for the broker's backend (see Program.cs): order matching against the moving last price,
// trades, positions, funds/margins and MTM alerts. Every change calls Push(event, client_id, payload).
using System.Text.Json.Nodes;

namespace PrimeServer;

partial class Store
{
    public Action<string, string, JsonNode> Push = (e, c, p) => { };
    static readonly Random Rnd = new();
    static readonly HashSet<string> Open = new() { "CONFIRMED", "PENDING", "MODIFY_CONFIRMED" };

    public static bool IsOpen(Order o) => Open.Contains(o.order_status);
    public static bool InBook(Order o, string book) => book switch
    {
        "pending" or "open" => IsOpen(o),
        "completed" or "complete" or "executed" => !IsOpen(o),
        "rejected" => o.order_status == "REJECTED",
        "cancelled" => o.order_status == "CANCEL_CONFIRMED",
        _ => true
    };

    double Rate(Contract k, string product, string side, double price, int qty)
    {
        if (k.OptionType != "" && side == "BUY") return 1.0;
        return product == "CNC" ? 1.0 : product == "MIS" ? 0.2 : 0.15 + (k.Exchange == "NSE" ? 0 : 0.03);
    }

    JsonNode Snapshot(Order o) => new JsonObject
    {
        ["order_id"] = o.oms_order_id, ["validity"] = o.validity, ["symbol"] = o.trading_symbol, ["reject_reason"] = o.rejection_reason, ["product"] = o.product, ["order_type"] = o.order_type,
        ["status"] = o.order_status, ["order_side"] = o.order_side, ["login_id"] = o.login_id, ["exchange_order_id"] = o.exchange_order_id, ["exchange"] = o.exchange, ["client_id"] = o.client_id,
        ["trigger_price"] = o.trigger_price, ["avg_price"] = o.average_price, ["price"] = o.price, ["remaining_quantity"] = o.remaining_quantity, ["quantity"] = o.quantity, ["token"] = o.instrument_token,
        ["fill_quantity"] = o.filled_quantity, ["disclosed_quantity"] = o.disclosed_quantity, ["modified_at"] = (long)H.Now(), ["created_at"] = (long)o.order_entry_time
    };

    void Changed(Order o) { o.exchange_time = H.Now(); o.History.Add(Snapshot(o)); Push("order", o.client_id, H.J(o)); }

    // Places an order from a request body; returns the stored order and, if it was refused, the reason.
    public (Order, string) Place(string loginId, JsonNode q, string proCli = null)
    {
        var o = new Order
        {
            oms_order_id = DateTime.Now.ToString("yyMMdd") + Seq(), user_order_id = H.S(q, "user_order_id") ?? H.S(q, "client_order_id") ?? "", login_id = loginId,
            client_id = (H.S(q, "client_id") ?? loginId).ToUpper(), exchange = (H.S(q, "exchange") ?? "").ToUpper(), instrument_token = H.I(q, "instrument_token"), quantity = H.I(q, "quantity"),
            disclosed_quantity = H.I(q, "disclosed_quantity"), price = H.D(q, "price"), trigger_price = H.D(q, "trigger_price"), market_protection_percentage = H.I(q, "market_protection_percentage"),
            product = (H.S(q, "product") ?? "MIS").ToUpper(), order_side = (H.S(q, "order_side") ?? "BUY").ToUpper(), validity = (H.S(q, "validity") ?? "DAY").ToUpper(),
            order_type = (H.S(q, "order_type") ?? "LIMIT").ToUpper(), pro_cli = proCli ?? (H.S(q, "pro_cli") ?? "CLIENT").ToUpper(), execution_type = H.S(q, "execution_type") ?? "REGULAR",
            order_entry_time = H.Now(), device = "DESKTOP"
        };
        if (o.pro_cli == "PRO" || o.pro_cli == "1") o.pro_cli = "PROP";
        o.remaining_quantity = o.quantity;
        var k = Contract(o.exchange, o.instrument_token);
        o.trading_symbol = k?.TradingSymbol ?? "";
        if (Users.TryGetValue(o.client_id, out var cu) && cu.Exchanges.TryGetValue(o.exchange, out var nnf)) o.nnf_id = nnf.ToString();
        var err = Validate(o, k, cu);
        if (err != null) { o.order_status = "REJECTED"; o.rejection_reason = err; o.rejection_code = 16; o.remaining_quantity = 0; Orders.Add(o); Changed(o); return (o, err); }
        o.exchange_order_id = "1100000" + Seq();
        o.order_status = o.order_type is "SL" or "SLM" ? "PENDING" : "CONFIRMED";
        Orders.Add(o); Changed(o);
        TryFill(o, k);
        return (o, null);
    }

    string Validate(Order o, Contract k, User cu)
    {
        if (cu == null || cu.Type != "CLIENT") return "Unknown client " + o.client_id;
        if (cu.Status != "active") return "Client " + o.client_id + " is blocked";
        if (!cu.Exchanges.ContainsKey(o.exchange)) return "Exchange " + o.exchange + " not enabled for client";
        if (!cu.Products.Contains(o.product)) return "Product " + o.product + " not enabled for client";
        if (k == null || !k.Tradable) return "Instrument " + o.exchange + ":" + o.instrument_token + " is not tradable";
        if (k.Exchange != "NSE" && o.product == "CNC") return "CNC is not allowed for derivatives";
        if (o.quantity <= 0 || o.quantity % k.Lot != 0) return "Quantity must be a positive multiple of lot size " + k.Lot;
        if (o.order_type is "LIMIT" or "SL" && (o.price <= 0 || Math.Abs(Math.Round(o.price / k.Tick) * k.Tick - o.price) > 1e-6)) return "Price must be a multiple of tick size " + k.Tick;
        if (o.order_type is "SL" or "SLM" && o.trigger_price <= 0) return "Trigger price required";
        if (o.order_type is "LIMIT" or "SL" && Math.Abs(o.price - k.Close) > k.Close * 0.2) return "Price outside circuit limits " + H.R2(k.Close * 0.8) + "-" + H.R2(k.Close * 1.2);
        if (Banned.Contains(k.Symbol) && k.Exchange != "NSE") return "Scrip " + k.Symbol + " is in ban period";
        if (Constraints.TryGetValue(o.exchange, out var c))
        {
            if (H.D(c, "max_single_order_qty") > 0 && o.quantity > H.D(c, "max_single_order_qty")) return "Quantity exceeds max single order quantity " + H.S(c, "max_single_order_qty");
            var px = o.order_type is "MARKET" or "SLM" ? k.Ltp : o.price;
            if (H.D(c, "max_single_order_value") > 0 && px * o.quantity > H.D(c, "max_single_order_value")) return "Value exceeds max single order value " + H.S(c, "max_single_order_value");
        }
        if (PositionLimits.TryGetValue(o.exchange + "_" + k.Underlying, out var pl))
        {
            if (H.D(pl, "single_limit") > 0 && o.quantity > H.D(pl, "single_limit")) return "Quantity exceeds the single order limit " + H.S(pl, "single_limit") + " for " + k.Symbol;
            var open = Positions.Where(p => p.Client == o.client_id && p.Exchange == o.exchange && Contract(p.Exchange, p.Token)?.Underlying == k.Underlying).Sum(p => p.CfBuyQty + p.BuyQty - p.CfSellQty - p.SellQty);
            if (H.D(pl, "overall_limit") > 0 && Math.Abs(open + (o.order_side == "BUY" ? o.quantity : -o.quantity)) > H.D(pl, "overall_limit")) return "Position would exceed the overall limit " + H.S(pl, "overall_limit") + " for " + k.Symbol;
        }
        var pos = Positions.FirstOrDefault(p => p.Client == o.client_id && p.Exchange == o.exchange && p.Token == o.instrument_token && p.Product == o.product);
        var net = pos == null ? 0 : pos.CfBuyQty + pos.BuyQty - pos.CfSellQty - pos.SellQty;
        var reduces = (o.order_side == "SELL" && net >= o.quantity) || (o.order_side == "BUY" && -net >= o.quantity);
        if (!reduces)
        {
            var need = (o.order_type is "MARKET" or "SLM" ? k.Ltp : o.price) * o.quantity * Rate(k, o.product, o.order_side, o.price, o.quantity);
            var avail = H.D(Fund(o.client_id)["static_margins"][0], "available");
            if (need > avail) return "Insufficient funds: required " + H.R2(need) + ", available " + H.R2(avail);
        }
        return null;
    }

    public void TryFill(Order o, Contract k)
    {
        if (!IsOpen(o) || k == null) return;
        bool buy = o.order_side == "BUY";
        if (o.order_type is "SL" or "SLM" && !o.Triggered)
        {
            if (buy ? k.Ltp < o.trigger_price : k.Ltp > o.trigger_price) return;
            o.Triggered = true; o.order_status = "CONFIRMED"; Changed(o);
        }
        bool market = o.order_type is "MARKET" or "SLM";
        if (!market && (buy ? o.price < k.Ltp : o.price > k.Ltp)) { if (o.validity == "IOC") Cancel(o, "IOC order not filled"); return; }
        Fill(o, k, k.Ltp, o.remaining_quantity);
    }

    void Fill(Order o, Contract k, double px, int qty)
    {
        o.filled_quantity += qty; o.remaining_quantity -= qty;
        o.average_price = o.average_trade_price = H.R2(((o.average_price * (o.filled_quantity - qty)) + px * qty) / o.filled_quantity);
        o.trade_price = px;
        if (o.remaining_quantity == 0) o.order_status = "COMPLETE";
        var t = new Trade
        {
            broker_id = BrokerId, client_id = o.client_id, exchange = o.exchange, exchange_time = H.Now().ToString(), oms_order_id = o.oms_order_id, order_entry_time = o.order_entry_time.ToString(),
            order_side = o.order_side, original_vol = o.quantity.ToString(), pan = Users.GetValueOrDefault(o.client_id)?.Pan ?? "", pro_cli = o.pro_cli, product = o.product,
            trade_number = (++_trade).ToString(), vol_filled_today = o.filled_quantity.ToString(), exchange_order_id = o.exchange_order_id, login_id = o.login_id, order_type = o.order_type,
            trading_symbol = o.trading_symbol, filled_quantity = o.filled_quantity, remaining_quantity = o.remaining_quantity, trade_quantity = qty, instrument_token = o.instrument_token,
            trade_time = H.Now(), order_price = o.price, trade_price = px, trigger_price = o.trigger_price, disclosed_vol = o.disclosed_quantity.ToString(), disclosed_vol_remaining = o.disclosed_quantity.ToString()
        };
        Trades.Add(t);
        var p = Positions.FirstOrDefault(x => x.Client == o.client_id && x.Exchange == o.exchange && x.Token == o.instrument_token && x.Product == o.product);
        if (p == null) Positions.Add(p = new Position { Client = o.client_id, Exchange = o.exchange, Token = o.instrument_token, Product = o.product, ProCli = o.pro_cli });
        p.Today = true;
        if (o.order_side == "BUY") { p.BuyQty += qty; p.BuyAmt += qty * px; } else { p.SellQty += qty; p.SellAmt += qty * px; }
        k.Volume += qty; k.Ltq = qty; k.Turnover += qty * px;
        if (o.product == "CNC")
        {
            var h = Holdings.FirstOrDefault(x => H.S(x, "client_id") == o.client_id && H.S(x, "isin") == k.Isin);
            if (o.order_side == "SELL" && h != null) h["used_quantity"] = H.I(h, "used_quantity") + qty;
        }
        Changed(o);
        Push("trade", o.client_id, H.J(t));
        Push("position", o.client_id, PositionJson(p));
        Push("fund", o.client_id, Fund(o.client_id));
    }

    public void Cancel(Order o, string reason = "")
    {
        o.order_status = "CANCEL_CONFIRMED"; o.rejection_reason = reason; Changed(o);
        Push("fund", o.client_id, Fund(o.client_id));
    }

    public string Modify(JsonNode q)
    {
        var o = Orders.FirstOrDefault(x => x.oms_order_id == H.S(q, "oms_order_id"));
        if (o == null) return "Order " + H.S(q, "oms_order_id") + " does not exist";
        if (!IsOpen(o)) return "Order " + o.oms_order_id + " is " + o.order_status + " and cannot be modified";
        var k = Contract(o.exchange, o.instrument_token);
        if (q["quantity"] != null) { var qty = H.I(q, "quantity"); if (qty < o.filled_quantity || qty % k.Lot != 0) return "Invalid quantity"; o.quantity = qty; o.remaining_quantity = qty - o.filled_quantity; }
        if (q["price"] != null) o.price = H.D(q, "price");
        if (q["trigger_price"] != null) o.trigger_price = H.D(q, "trigger_price");
        if (H.S(q, "order_type") is string t && t != "") o.order_type = t.ToUpper();
        if (H.S(q, "validity") is string v && v != "") o.validity = v.ToUpper();
        if (q["disclosed_quantity"] != null) o.disclosed_quantity = H.I(q, "disclosed_quantity");
        o.order_status = o.order_type is "SL" or "SLM" && !o.Triggered ? "PENDING" : "MODIFY_CONFIRMED";
        Changed(o);
        TryFill(o, k);
        return null;
    }

    // ---- positions and funds ----
    public JsonObject PositionJson(Position p)
    {
        var k = Contract(p.Exchange, p.Token);
        double ltp = k?.Ltp ?? 0, mult = 1;
        int tb = p.BuyQty + p.CfBuyQty, ts = p.SellQty + p.CfSellQty, net = tb - ts;
        double ab = tb == 0 ? 0 : (p.BuyAmt + p.CfBuyAmt) / tb, asl = ts == 0 ? 0 : (p.SellAmt + p.CfSellAmt) / ts;
        double realized = Math.Min(tb, ts) * (asl - ab) * mult;
        double unreal = net > 0 ? net * (ltp - ab) * mult : net < 0 ? -net * (asl - ltp) * mult : 0;
        return new JsonObject
        {
            ["client_id"] = p.Client, ["exchange"] = p.Exchange, ["product"] = p.Product, ["trading_symbol"] = k?.TradingSymbol ?? "", ["symbol"] = k?.Symbol ?? "", ["segment"] = p.Exchange == "NSE" ? "CASH" : "FO",
            ["pro_cli"] = p.ProCli, ["instrument_token"] = p.Token, ["prod_type"] = p.Product == "NRML" ? 0 : p.Product == "CNC" ? 1 : 2,
            ["buy_quantity"] = p.BuyQty, ["sell_quantity"] = p.SellQty, ["buy_amount"] = H.R2(p.BuyAmt), ["sell_amount"] = H.R2(p.SellAmt),
            ["cf_buy_quantity"] = p.CfBuyQty, ["cf_sell_quantity"] = p.CfSellQty, ["cf_buy_amount"] = H.R2(p.CfBuyAmt), ["cf_sell_amount"] = H.R2(p.CfSellAmt),
            ["average_buy_price"] = H.R2(ab), ["average_sell_price"] = H.R2(asl), ["average_price"] = H.R2(net > 0 ? ab : net < 0 ? asl : 0), ["net_quantity"] = net,
            ["net_amount"] = H.R2(p.SellAmt + p.CfSellAmt - p.BuyAmt - p.CfBuyAmt), ["multiplier"] = mult, ["realized_mtm"] = H.R2(realized), ["unrealized_mtm"] = H.R2(unreal),
            ["mtm"] = H.R2(realized + unreal), ["close_price"] = k?.Close ?? 0, ["ltp"] = ltp
        };
    }

    public Dictionary<string, double> StaticOf(string client)
    {
        if (!Funds.TryGetValue(client, out var f)) Funds[client] = f = FundKeys.ToDictionary(x => x, x => 0.0);
        return f;
    }

    public (double realized, double unrealized) Mtm(string client)
    {
        double r = 0, u = 0;
        foreach (var p in Positions.Where(p => string.Equals(p.Client, client, StringComparison.OrdinalIgnoreCase))) { var j = PositionJson(p); r += H.D(j, "realized_mtm"); u += H.D(j, "unrealized_mtm"); }
        return (r, u);
    }

    public JsonObject Fund(string client)
    {
        var f = StaticOf(client);
        double span = 0, var = 0, elm = 0, premium = 0, optCredit = 0, pending = 0, exposure = 0;
        foreach (var p in Positions.Where(p => string.Equals(p.Client, client, StringComparison.OrdinalIgnoreCase)))
        {
            var k = Contract(p.Exchange, p.Token); var j = PositionJson(p); var net = H.I(j, "net_quantity");
            if (net == 0 || k == null) continue;
            var value = Math.Abs(net) * k.Ltp;
            if (k.OptionType != "") { if (net > 0) premium += net * H.D(j, "average_buy_price"); else { optCredit += -net * H.D(j, "average_sell_price"); span += value * 0.15; elm += value * 0.03; } }
            else if (p.Product == "CNC") var += value;
            else if (p.Product == "MIS") var += value * 0.2;
            else { span += value * 0.15; elm += value * 0.03; }
            exposure += value;
        }
        foreach (var o in Orders.Where(o => IsOpen(o) && string.Equals(o.client_id, client, StringComparison.OrdinalIgnoreCase)))
        {
            var k = Contract(o.exchange, o.instrument_token); if (k == null) continue;
            pending += (o.order_type is "MARKET" or "SLM" ? k.Ltp : o.price) * o.remaining_quantity * Rate(k, o.product, o.order_side, o.price, o.remaining_quantity);
        }
        var (realized, unreal) = Mtm(client);
        double total = f["cash_deposit"] + f["adhoc_deposit"] + f["notion_deposit"] + f["pay_in"] - f["pay_out"] + f["manual_collateral"] + f["overdraft"] + f["dp_collateral_benefit"]
            + f["pool_collateral_benefit"] + f["sar_collateral_benefit"] + f["dp_credit_for_sale"] + f["sar_credit_for_sale"] + f["dp_pledge_collateral"] + f["pool_pledge_collateral"] + optCredit;
        double used = span + var + elm + premium + pending;
        var sm = new JsonObject();
        foreach (var kv in f) sm[kv.Key] = H.R2(kv.Value);
        sm["span_margin"] = H.R2(span); sm["var_margin"] = H.R2(var); sm["extreme_loss_margin"] = H.R2(elm); sm["premium"] = H.R2(premium); sm["option_credit_for_sell"] = H.R2(optCredit);
        sm["net_margin"] = H.R2(used); sm["available"] = H.R2(total - used + realized + Math.Min(0, unreal)); sm["category"] = Users.GetValueOrDefault(client)?.Type ?? "CLIENT";
        return new JsonObject
        {
            ["client_id"] = client.ToUpper(), ["static_margins"] = new JsonArray(sm),
            ["configurable_margins"] = new JsonArray(new JsonObject { ["unrealized_mtm"] = H.R2(unreal), ["realized_mtm"] = H.R2(realized), ["exposure_margin"] = H.R2(exposure), ["mtm"] = H.R2(realized + unreal) })
        };
    }

    // ---- market ----
    public void Tick()
    {
        var now = H.Now();
        foreach (var k in Contracts.Values)
        {
            var step = Math.Max(1, Math.Round(k.Ltp * 0.002 / k.Tick)) * k.Tick;
            var move = Rnd.Next(-2, 3) * step / 2;
            var drift = (k.Close - k.Ltp) * 0.02; // pulls back toward the close
            var nl = Math.Round((k.Ltp + move + drift) / k.Tick) * k.Tick;
            k.Ltp = Math.Clamp(Math.Round(nl, 2), Math.Round(k.Close * 0.8, 2), Math.Round(k.Close * 1.2, 2));
            k.High = Math.Max(k.High, k.Ltp); k.Low = Math.Min(k.Low, k.Ltp);
            if (k.Tradable) { var q = k.Lot * Rnd.Next(1, 20); k.Volume += q; k.Ltq = q; k.Turnover += q * k.Ltp; if (k.Expiry != null) k.OI = Math.Max(0, k.OI + k.Lot * Rnd.Next(-5, 8)); }
            k.Ltt = now;
        }
        foreach (var o in Orders.Where(IsOpen).ToList()) TryFill(o, Contract(o.exchange, o.instrument_token));
        foreach (var c in Positions.Select(p => p.Client).Distinct().ToList())
        {
            foreach (var p in Positions.Where(p => p.Client == c)) Push("position", c, PositionJson(p));
            CheckMtm(c);
        }
    }

    void CheckMtm(string client)
    {
        var set = MtmSettings.FirstOrDefault(m => H.B(m, "is_active"));
        if (set == null) return;
        var f = StaticOf(client);
        var map = new Dictionary<string, string> { ["misc_deposit"] = "pay_in", ["saut_collateral_benefit"] = "sar_collateral_benefit" };
        double bal = 0; bool any = false;
        foreach (var key in LimitKeys.Append("saut_collateral_benefit"))
        {
            var fk = map.GetValueOrDefault(key, key);
            if (H.B(set, key) && f.ContainsKey(fk)) { bal += f[fk]; any = true; }
        }
        if (!any) bal = f["cash_deposit"] + f["adhoc_deposit"];
        var (r, u) = Mtm(client); var mtm = r + u;
        if (bal <= 0) return;
        var pct = mtm < 0 ? -mtm / bal * 100 : 0;
        var last = AlertLevel.GetValueOrDefault(client);
        if (pct < H.D(set, "release_value")) { AlertLevel[client] = 0; return; }
        int level = pct >= H.D(set, "square_off_value") && H.D(set, "square_off_value") > 0 ? 3 : pct >= H.D(set, "disable_value") && H.D(set, "disable_value") > 0 ? 2 : pct >= H.D(set, "alert_value") && H.D(set, "alert_value") > 0 ? 1 : 0;
        if (level <= last) return;
        AlertLevel[client] = level;
        var squareOff = level == 3 && H.B(set, "square_enable") && !ClientSettings.Any(c => H.S(c, "client_id") == client && !H.B(c, "mtm_square_off"));
        var a = new JsonObject
        {
            ["alert_type"] = level == 3 ? "SQUARE_OFF" : level == 2 ? "DISABLE" : "ALERT", ["client_id"] = client, ["client_status"] = level < 2, ["created_at"] = H.Now(),
            ["message"] = (H.S(set, "message") ?? "MTM loss") + ": " + client + " lost " + H.R2(pct) + "% of " + H.R2(bal) + (level == 3 ? (squareOff ? ", positions squared off" : ", square-off blocked for client") : ""),
            ["mtm_value"] = H.R2(mtm), ["net_balance"] = H.R2(bal), ["percent_value"] = H.R2(pct)
        };
        Alerts.Add(a);
        Push("mtm_alert", client, a);
        if (squareOff) SquareOffAll(client, "RMS");
    }

    public void SquareOffAll(string client, string by)
    {
        foreach (var o in Orders.Where(o => IsOpen(o) && o.client_id == client).ToList()) Cancel(o, "Cancelled by " + by + " square-off");
        foreach (var p in Positions.Where(p => p.Client == client).ToList())
        {
            var net = p.CfBuyQty + p.BuyQty - p.CfSellQty - p.SellQty;
            if (net == 0) continue;
            Place(by, new JsonObject { ["client_id"] = client, ["exchange"] = p.Exchange, ["instrument_token"] = p.Token, ["quantity"] = Math.Abs(net), ["product"] = p.Product, ["order_side"] = net > 0 ? "SELL" : "BUY", ["order_type"] = "MARKET", ["validity"] = "DAY" });
        }
    }
}
