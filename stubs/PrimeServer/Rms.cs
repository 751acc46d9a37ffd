// Stand-in for the broker's backend (see Program.cs): RMS templates, limits, constraints, surveillance, MTM settings,
// alert history, instrument/CTCL settings, S3-style uploads, contract master zip, update check and payment pages.
using System.IO.Compression;
using System.Text;
using System.Text.Json.Nodes;

using PrimeServer;

partial class Api
{
    static readonly string[] ConstraintKeys = { "max_single_order_value", "max_single_order_qty", "bad_price_percent", "pending_order_value", "pending_buy_order_value", "pending_sell_order_value", "daily_turn_over", "daily_net_buy_value", "daily_net_sell_value", "daily_gross_buy_value", "daily_gross_sell_value", "daily_gross_buy_qty", "daily_gross_sell_qty" };

    List<string[]> Rows(Ctx c)
    {
        string text = c.Body is JsonValue v && v.GetValueKind() == System.Text.Json.JsonValueKind.String ? v.GetValue<string>()
            : s.Uploads.TryGetValue(H.S(c.Body, "s3_key") ?? "", out var b) ? Encoding.UTF8.GetString(b) : "";
        var rows = text.Split('\n').Select(l => l.Trim('\r', ' ')).Where(l => l != "").Select(l => l.Split(',').Select(x => x.Trim().Trim('"')).ToArray()).ToList();
        if (rows.Count > 0 && new[] { "client", "user", "isin", "symbol", "token", "exchange" }.Any(w => rows[0][0].ToLower().Contains(w)) && !rows[0][0].Any(char.IsDigit)) rows.RemoveAt(0);
        return rows;
    }
    static string At(string[] r, int i) => i < r.Length ? r[i] : "";
    static double Num(string[] r, int i) => double.TryParse(At(r, i), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;

    void MapRms()
    {
        // ---- templates ----
        Reply SaveTpl(Ctx c, bool create)
        {
            var type = (H.S(c.Body, "template_type") ?? "CLIENT").ToUpper(); var user = type == "CUSTOM" && !string.IsNullOrEmpty(c.Q("client_id")) ? c.Q("client_id").ToUpper() : null;
            var name = (H.S(c.Body, "template_name") ?? "").ToUpper(); if (name == "") return Err("template_name is required");
            var exists = s.Templates.Any(t => H.S(t, "template_name") == name && H.S(t, "template_type") == type && H.S(t, "exchange") == H.S(c.Body, "exchange") && H.S(t, "series") == H.S(c.Body, "series") && H.S(t, "product_type") == H.S(c.Body, "product_type") && H.S(t, "user_id") == user);
            if (create && exists) return Err("Template " + name + " already exists for this segment");
            if (!create && !s.Templates.Any(t => H.S(t, "template_name") == name && H.S(t, "template_type") == type)) return Err("Template " + name + " does not exist");
            var t = s.SaveTemplate(c.Body.AsObject(), type, user);
            if (user != null) s.Assign(user, name, type);
            return Ok(new JsonObject { ["template_id"] = H.S(t, "template_id") }, "Template " + name + (create ? " created" : " updated") + " successfully");
        }
        A("POST", "/v1/rms/templates", c => SaveTpl(c, true));
        A("PUT", "/v1/rms/templates", c => SaveTpl(c, false));
        A("GET", "/v1/rms/templates", c => Ok(Arr(s.Templates.Where(t => c.Q("template_type") == null || H.S(t, "template_type") == c.Q("template_type").ToUpper()))));
        A("GET", "/v1/rms/templates/{name}", c => Ok(Arr(s.Templates.Where(t => H.S(t, "template_name") == c.P("name").ToUpper() && (c.Q("template_type") == null || H.S(t, "template_type") == c.Q("template_type").ToUpper())))));
        A("GET", "/v1/rms/templates/users/{user}", c =>
        {
            var names = s.Assignments.Where(a => string.Equals(H.S(a, "user_id"), c.P("user"), StringComparison.OrdinalIgnoreCase)).Select(a => H.S(a, "template_name")).ToHashSet();
            var list = s.Templates.Where(t => names.Contains(H.S(t, "template_name")) && (c.Q("exchange") is not string e || e == "" || H.S(t, "exchange") == e.ToUpper())
                && (c.Q("product_type") is not string p || p == "" || H.S(t, "product_type") == p.ToUpper()) && (c.Q("instrument_key") is not string k || k == "" || H.S(t, "series") == k.ToUpper())).ToList();
            return list.Count == 0 ? new Reply("success", "No template mapped to " + c.P("user"), null) : Ok(Arr(list));
        });
        A("PUT", "/v1/rms/templates/assign", c =>
        {
            var name = (H.S(c.Body, "template_name") ?? "").ToUpper(); var type = (H.S(c.Body, "template_type") ?? "CLIENT").ToUpper(); var user = (H.S(c.Body, "user_id") ?? "").ToUpper();
            if (!s.Templates.Any(t => H.S(t, "template_name") == name)) return Err("Template " + name + " does not exist");
            if (!s.Users.ContainsKey(user)) return Err("User " + user + " does not exist");
            s.Assign(user, name, type); return Ok(null, "Template " + name + " assigned to " + user);
        });
        A("PUT", "/v2/rms/templates/assign", c =>
        {
            var name = (H.S(c.Body, "template_name") ?? "").ToUpper(); var type = (H.S(c.Body, "template_type") ?? "CLIENT").ToUpper();
            if (!s.Templates.Any(t => H.S(t, "template_name") == name)) return Err("Template " + name + " does not exist");
            var users = H.B(c.Body, "assign_all")
                ? s.Descendants(H.S(c.Body, "login_id") ?? c.User.Id).Where(u => c.Body["types"] is not JsonArray ts || ts.Count == 0 || ts.Any(x => x.ToString().ToUpper() == u.Type)).Select(u => u.Id).ToList()
                : (c.Body["user_ids"]?.AsArray() ?? new JsonArray()).Select(x => x.ToString().ToUpper()).Where(s.Users.ContainsKey).ToList();
            foreach (var u in users) s.Assign(u, name, type);
            return Ok(null, "Template " + name + " assigned to " + users.Count + " users");
        });
        A("DELETE", "/v1/rms/templates/{id}", c =>
        {
            var t = s.Templates.FirstOrDefault(x => H.S(x, "template_id") == c.P("id") || H.S(x, "template_name") == c.P("id").ToUpper()); if (t == null) return Err("Template does not exist");
            s.Templates.Remove(t); var name = H.S(t, "template_name");
            if (!s.Templates.Any(x => H.S(x, "template_name") == name)) s.Assignments.RemoveAll(a => H.S(a, "template_name") == name);
            return Ok(null, "Template " + name + " deleted");
        });
        A("GET", "/v1/rms/templates/assignees/user/data", c =>
        {
            var id = (c.Q("user_id") ?? "").ToUpper(); var a = s.Assignments.LastOrDefault(x => H.S(x, "user_id") == id);
            return Ok(new JsonObject { ["new_user"] = a == null, ["template_name"] = a == null ? "" : H.S(a, "template_name"), ["template_type"] = a == null ? "" : H.S(a, "template_type"), ["user_id"] = id });
        });
        A("GET", "/v1/rms/templates/assignees/{name}", c => Ok(Arr(s.Assignments.Where(a => H.S(a, "template_name") == c.P("name").ToUpper() && (c.Q("template_type") == null || H.S(a, "template_type") == c.Q("template_type").ToUpper())).Select(a => (object)H.S(a, "user_id")))));
        A("POST", "/v1/rms/templates/assign/upload", c =>
        {
            int n = 0; foreach (var r in Rows(c)) if (s.Users.ContainsKey(At(r, 0)) && s.Templates.Any(t => H.S(t, "template_name") == At(r, 1).ToUpper())) { s.Assign(At(r, 0).ToUpper(), At(r, 1), At(r, 2) == "" ? "CLIENT" : At(r, 2).ToUpper()); n++; }
            return Ok(null, n + " template assignments uploaded");
        });

        // ---- limits ----
        A("GET", "/v1/rmlimits", c =>
        {
            var id = (c.Q("client_id") ?? "").ToUpper(); var u = s.Users.GetValueOrDefault(id); if (u == null) return Err("User does not exist");
            return Ok(Arr(u.Exchanges.Keys.Select(ex =>
            {
                var lim = s.RmLimits.GetValueOrDefault(id + "_" + ex) ?? new JsonObject();
                var tr = s.Trades.Where(t => t.client_id == id && t.exchange == ex).ToList(); var pend = s.Orders.Where(o => o.client_id == id && o.exchange == ex && Store.IsOpen(o)).ToList();
                double bv = tr.Where(t => t.order_side == "BUY").Sum(t => t.trade_price * t.trade_quantity), sv = tr.Where(t => t.order_side == "SELL").Sum(t => t.trade_price * t.trade_quantity);
                double pb = pend.Where(o => o.order_side == "BUY").Sum(o => o.price * o.remaining_quantity), ps = pend.Where(o => o.order_side == "SELL").Sum(o => o.price * o.remaining_quantity);
                return (object)new JsonObject
                {
                    ["client_id"] = id, ["exchange"] = ex, ["single_qty_limit"] = H.I(lim, "single_qty_limit"), ["overall_qty_limit"] = H.I(lim, "overall_qty_limit"), ["allow_overall_sell_qty"] = H.I(lim, "allow_overall_sell_qty"), ["allow_overall_buy_qty"] = H.I(lim, "allow_overall_buy_qty"),
                    ["client_used_overall_buy_qty"] = tr.Where(t => t.order_side == "BUY").Sum(t => t.trade_quantity), ["client_used_overall_sell_qty"] = tr.Where(t => t.order_side == "SELL").Sum(t => t.trade_quantity),
                    ["single_order_value"] = H.D(lim, "single_order_value"), ["price_range_in_percentage"] = H.D(lim, "price_range_in_percentage"), ["loss_limit"] = H.D(lim, "loss_limit"), ["gross_exposure"] = H.D(lim, "gross_exposure"),
                    ["client_used_buy_exposure"] = H.R2(bv), ["client_used_sell_exposure"] = H.R2(sv), ["client_total_turn_over"] = H.R2(bv + sv), ["client_buy_pending_order_value"] = H.R2(pb), ["client_sell_pending_order_value"] = H.R2(ps), ["client_gross_exposure"] = H.R2(bv + sv + pb + ps),
                    ["allow_total_turn_over"] = H.D(lim, "allow_total_turn_over"), ["allow_sell_pending_order_value"] = H.D(lim, "allow_sell_pending_order_value"), ["allow_sell_exposure"] = H.D(lim, "allow_sell_exposure"),
                    ["allow_buy_pending_order_value"] = H.D(lim, "allow_buy_pending_order_value"), ["allow_buy_exposure"] = H.D(lim, "allow_buy_exposure")
                };
            })));
        });
        A("PUT", "/v1/rmlimits", c => { var id = (H.S(c.Body, "client_id") ?? "").ToUpper(); if (!s.Users.ContainsKey(id)) return Err("User does not exist"); s.RmLimits[id + "_" + (H.S(c.Body, "exchange") ?? "").ToUpper()] = c.Body.DeepClone().AsObject(); return Ok(null, "Limits updated for " + id); });
        A("PUT", "/v1/order/constraints", c =>
        {
            var ex = (H.S(c.Body, "exchange") ?? "").ToUpper(); if (ex == "") return Err("exchange is required");
            var o = s.Constraints.GetValueOrDefault(ex) ?? new JsonObject(); foreach (var kv in c.Body["constraints"]?.AsObject() ?? new JsonObject()) o[kv.Key] = kv.Value?.DeepClone();
            s.Constraints[ex] = o; return Ok(null, "Order constraints updated for " + ex);
        });
        A("GET", "/v1/order/constraints", c =>
        {
            var o = s.Constraints.GetValueOrDefault((c.Q("exchange") ?? "").ToUpper()) ?? new JsonObject(); var r = new JsonObject { ["exchange"] = (c.Q("exchange") ?? "").ToUpper() };
            foreach (var k in ConstraintKeys) r[k] = k.EndsWith("_qty") ? (JsonNode)H.I(o, k) : H.D(o, k);
            return Ok(r);
        });
        A("PUT", "/v1/securities/ban", c =>
        {
            s.Banned = (c.Body["NFO"]?.AsArray() ?? new JsonArray()).Select(x => x.ToString().ToUpper()).Where(x => x != "").Distinct().ToList();
            return Ok(null, s.Banned.Count + " securities in ban period: " + string.Join(", ", s.Banned));
        });
        A("POST", "/v1/rms/surveillance", c =>
        {
            var b = c.Body.AsObject(); var key = string.Join("_", new[] { "client_id", "exchange", "series", "product_type" }.Select(k => (H.S(b, k) ?? "").ToUpper()));
            s.Surveillance[key] = b.DeepClone().AsObject(); return Ok(null, "Surveillance saved for " + key);
        });
        A("GET", "/v1/rms/surveillance", c =>
        {
            var key = (c.Q("client_id") ?? "").ToUpper(); var rows = s.Surveillance.Where(kv => kv.Key == key || kv.Key.StartsWith(key + "_")).Select(kv => (object)kv.Value).ToList();
            var msg = new JsonObject { ["is_overriden"] = rows.Count > 0, ["surveillance_params"] = Arr(rows) };
            return Ok(Arr(rows), msg.ToJsonString());
        });

        // ---- MTM ----
        A("POST", "/v1/mtmWorkStation", c =>
        {
            var name = H.S(c.Body, "mtm_name"); if (string.IsNullOrEmpty(name)) return Err("mtm_name is required");
            var o = c.Body.DeepClone().AsObject(); var old = s.MtmSettings.FindIndex(m => H.S(m, "mtm_name") == name);
            if (H.B(o, "is_active")) foreach (var m in s.MtmSettings) m["is_active"] = false;
            if (old >= 0) s.MtmSettings[old] = o; else s.MtmSettings.Add(o);
            return Ok("MTM setting " + name + (old >= 0 ? " updated" : " created"), "MTM setting saved");
        });
        A("GET", "/v1/mtmWorkStation", c => Ok(Arr(s.MtmSettings)));
        A("DELETE", "/v1/mtmWorkStation/{name}", c => s.MtmSettings.RemoveAll(m => H.S(m, "mtm_name") == c.P("name")) > 0 ? Ok("MTM setting " + c.P("name") + " deleted", "Deleted") : Err("MTM setting does not exist", "MTM setting " + c.P("name") + " does not exist"));
        A("POST", "/v1/clientSetting", c =>
        {
            var list = c.Body["clients"]?.AsArray() ?? new JsonArray();
            foreach (var x in list) { s.ClientSettings.RemoveAll(y => H.S(y, "client_id") == H.S(x, "client_id")); s.ClientSettings.Add(new JsonObject { ["client_id"] = H.S(x, "client_id"), ["mtm_square_off"] = H.B(x, "mtm_square_off") }); }
            return Ok(new JsonObject { ["message"] = list.Count + " client settings saved" }, "Client settings saved");
        });
        A("GET", "/v1/clientSetting", c => Ok(Arr(s.ClientSettings)));
        A("DELETE", "/v1/clientSetting", c =>
        {
            var ids = (c.Body?["clients"]?.AsArray() ?? new JsonArray()).Select(x => H.S(x, "client_id")).ToHashSet(); var n = s.ClientSettings.RemoveAll(y => ids.Contains(H.S(y, "client_id")));
            return Ok(new JsonObject { ["message"] = n + " client settings deleted" }, "Client settings deleted");
        });
        A("GET", "/v1/margin_alert_history/list", c =>
        {
            int page = Math.Max(1, int.TryParse(c.Q("page_no"), out var p) ? p : 1), size = int.TryParse(c.Q("page_size"), out var z) && z > 0 ? z : 100;
            var sc = s.Scope(c.User.Id);
            var all = s.Alerts.Where(a => sc.Contains(H.S(a, "client_id"))).OrderByDescending(a => H.I(a, "created_at")).ToList();
            return Ok(new JsonObject { ["result"] = Arr(all.Skip((page - 1) * size).Take(size)), ["total"] = all.Count, ["page_no"] = page, ["page_size"] = size });
        });

        // ---- settings lists ----
        foreach (var (path, list, keys) in new[] { ("instrumentSetting", s.InstrumentSettings, new[] { "exchange", "instrument_token" }), ("ctclSetting", s.CtclSettings, new[] { "user_id", "exchange" }) })
        {
            A("GET", "/v1/" + path, c => Ok(Arr(list)));
            A("POST", "/v1/" + path, c =>
            {
                var items = c.Body is JsonArray a ? a.Select(x => x.DeepClone()).ToList() : new List<JsonNode> { c.Body.DeepClone() };
                foreach (var i in items) { list.RemoveAll(x => keys.All(k => H.S(x, k) == H.S(i, k))); list.Add(i.AsObject()); }
                return Ok(null, items.Count + " " + path + " saved");
            });
            A("DELETE", "/v1/" + path, c =>
            {
                var b = c.Body as JsonObject; if (b == null) return Err("Body required");
                var n = list.RemoveAll(x => b.All(kv => kv.Value == null || H.S(x, kv.Key) == H.S(b, kv.Key)));
                return n > 0 ? Ok(null, n + " " + path + " deleted") : Err("No matching " + path);
            });
        }

        // ---- uploads ----
        A("POST", "/v1/upload/s3Url", c =>
        {
            var key = s.Seq() + "/" + (H.S(c.Body, "file_name") ?? "upload.csv");
            return Ok(new JsonObject { ["bucket_name"] = "prime-uploads", ["s3_key"] = key, ["url"] = $"http://127.0.0.1:{port}/s3/prime-uploads/{key}" }, "Upload url created");
        });
        // Each row is the exchange's position file row as chosen plus the contract token and the underlying token that
        // frmAllUploads appends. NFO/CDS (NSE clearing layout): [1] segment F/X, [7] client, [28..31] post exercise/assignment
        // long qty, long value, short qty, short value, the position carried into the next day. MCX: [4] client,
        // [5..9] the contract, [10..13] long qty, long value, short qty, short value.
        Reply Positions(Ctx c, string exch, string msg)
        {
            foreach (var r in Rows(c))
            {
                bool mcx = exch == "MCX"; int q = mcx ? 10 : 28; var client = At(r, mcx ? 4 : 7).ToUpper();
                var k = s.Contract(mcx ? "MCX" : At(r, 1) == "F" ? "NFO" : At(r, 1) == "X" ? "CDS" : null, (int)Num(r, r.Length - 2)); if (k == null || !s.Users.ContainsKey(client)) continue;
                var p = s.Positions.FirstOrDefault(x => x.Client == client && x.Exchange == k.Exchange && x.Token == k.Token && x.Product == "NRML");
                if (p == null) s.Positions.Add(p = new Position { Client = client, Exchange = k.Exchange, Token = k.Token, Product = "NRML" });
                p.CfBuyQty = (int)Num(r, q); p.CfBuyAmt = Num(r, q + 1); p.CfSellQty = (int)Num(r, q + 2); p.CfSellAmt = Num(r, q + 3);
                s.Push("position", client, s.PositionJson(p));
            }
            return Ok(null, msg);
        }
        A("POST", "/v1/positions/trade/uploads3/{exch}", c => Positions(c, c.P("exch").ToUpper(), "position file accepted, processing started"));
        A("POST", "/v1/positions/trade/upload/{exch}", c => Positions(c, c.P("exch").ToUpper(), "position file accepted, processing started"));
        // Rows as frmAllUploads writes them: client, ISIN, T0/T1/T2 quantity and value, quantity, price, branch, exchange, symbol, token, segment.
        Reply Holdings(Ctx c)
        {
            foreach (var r in Rows(c)) if (s.Users.ContainsKey(At(r, 0)))
                { s.Holdings.RemoveAll(x => H.S(x, "client_id") == At(r, 0).ToUpper() && H.S(x, "isin") == At(r, 1)); s.Holdings.Add(s.HoldingRow(new JsonObject { ["client_id"] = At(r, 0).ToUpper(), ["isin"] = At(r, 1), ["quantity"] = Num(r, 8), ["buy_avg"] = Num(r, 9), ["branch_code"] = At(r, 10), ["exchange"] = At(r, 11), ["symbol"] = At(r, 12), ["token"] = Num(r, 13) })); }
            return Ok(null, "holding file accepted, processing started");
        }
        A("POST", "/v1/holdings/uploads3/{exch}", Holdings);
        A("POST", "/v1/holdings/upload/{exch}", Holdings);
        Reply Funds(Ctx c)
        {
            foreach (var r in Rows(c)) if (s.Users.ContainsKey(At(r, 0))) { var f = s.StaticOf(At(r, 0).ToUpper()); f["cash_deposit"] = Num(r, 1); if (r.Length > 2) f["adhoc_deposit"] = Num(r, 2); s.Push("fund", At(r, 0).ToUpper(), s.Fund(At(r, 0))); }
            return Ok(null, "fund file accepted, processing started");
        }
        A("POST", "/v1/funds/uploads3", Funds);
        A("POST", "/v1/funds/upload", Funds);
        A("POST", "/v1/margins/client/upload", c => { int n = 0; foreach (var r in Rows(c)) if (s.Users.ContainsKey(At(r, 0))) { s.StaticOf(At(r, 0).ToUpper())["adhoc_deposit"] = Num(r, 1); n++; } return Ok(null, n + " client margins uploaded"); });
        A("POST", "/v1/management/user/update/bankDetails", c =>
        {
            int n = 0; foreach (var r in Rows(c)) if (s.Users.TryGetValue(At(r, 0), out var u)) { u.Profile["bank_name"] = At(r, 1); u.Profile["bank_account_number"] = At(r, 2); u.Profile["ifsc_code"] = At(r, 3); n++; }
            return Ok(new JsonObject { ["updated"] = n }, "Bank File Uploaded succesfully.");
        });
        // Rows: symbol, overall limit, single order limit, then the exchange (NFO) and the symbol's NSE token that frmAllUploads appends.
        A("POST", "/v1/positions/limit/upload/{exch}", c => { int n = 0; foreach (var r in Rows(c)) if (s.Contract("NSE", (int)Num(r, 4)) != null) { s.PositionLimits[At(r, 3).ToUpper() + "_" + (int)Num(r, 4)] = new JsonObject { ["symbol"] = At(r, 0), ["overall_limit"] = Num(r, 1), ["single_limit"] = Num(r, 2) }; n++; } return Ok(new JsonObject { ["updated"] = n }, ""); });
        A("POST", "/v1/management/user/create_user_profile", c =>
        {
            int n = 0;
            foreach (var r in Rows(c))
            {
                var id = At(r, 0).ToUpper(); if (id == "" || s.Users.ContainsKey(id)) continue; var type = At(r, 2) == "" ? "CLIENT" : At(r, 2).ToUpper();
                var parent = s.Users.ContainsKey(At(r, 3)) ? At(r, 3).ToUpper() : c.User.Id;
                s.Users[id] = new User { Id = id, Name = At(r, 1), Type = type, Parent = parent, Password = id.ToLower() + "@123", Expired = true, RoleId = H.I(s.Roles.First(x => H.S(x, "kind") == (type == "CLIENT" ? "client" : "dealer")), "id"), Pan = At(r, 4) };
                s.Users[id].Profile["name"] = At(r, 1); s.Users[id].Profile["pan_number"] = At(r, 4); hub.UserEvent("new_user_assigned", s.Users[id], parent); n++;
            }
            return Ok(new JsonObject { ["created"] = n }, "User Creation File Uploaded succesfully.");
        });
        A("POST", "/v1/instrument/haircut/uploads3", c => { foreach (var r in Rows(c)) { s.InstrumentSettings.RemoveAll(x => H.S(x, "isin") == At(r, 0)); s.InstrumentSettings.Add(new JsonObject { ["isin"] = At(r, 0), ["haircut"] = Num(r, 2) }); } return Ok(null, "script margin file accepted, processing started"); });
        A("POST", "/v1/contract_upload/categories/{exch}", c =>
        {
            // Rows: category, exchange, token (the layout Main.GenerateMCXFiles writes); the category goes into the contract master.
            int n = 0; foreach (var r in Rows(c)) { var k = s.Contract(c.P("exch"), (int)Num(r, 2)); if (k != null) { k.Category = At(r, 0); n++; } }
            return Ok(new JsonObject { ["updated"] = n }, "contract categories file accepted, processing started");
        });
        foreach (var op in new[] { "assign", "unassign" })
            A("PUT", "/v1/management/user/bulk_" + op, c =>
            {
                int n = 0;
                foreach (var r in Rows(c))
                    if (s.Users.TryGetValue(At(r, 0), out var u) && s.Users.TryGetValue(At(r, 1), out var p))
                    {
                        if (op == "assign") { u.Parent = p.Id; hub.UserEvent("new_user_assigned", u, p.Id); }
                        else if (u.Parent == p.Id) { u.Parent = p.Parent; hub.UserEvent("new_user_unassigned", u, p.Id); }
                        n++;
                    }
                return Ok(new JsonObject { ["updated"] = n }, "user mapping file uploaded successfully");
            });

        // ---- outside /api ----
        app.MapPut("/s3/{bucket}/{**key}", async (HttpContext http, string key) =>
        {
            using var ms = new MemoryStream(); await http.Request.Body.CopyToAsync(ms);
            lock (s.L) s.Uploads[key] = ms.ToArray();
            return Results.Ok();
        });
        app.MapGet("/contracts/{exch}", (string exch) =>
        {
            byte[] zip; exch = exch.ToUpper();
            lock (s.L) zip = ContractZip(exch);
            return Results.File(zip, "application/zip", exch + ".zip");
        });
        app.MapGet("/zion/{broker}/updatedealer.txt", (string broker) => Results.Text(H.S(s.Update, "version") + " " + H.S(s.Update, "link") + " " + H.I(s.Update, "type") + "\n"));
        foreach (var kind in new[] { "payin", "payout" })
            app.MapGet("/payment/" + kind + "/", IResult (HttpContext http) =>
            {
                var q = http.Request.Query; var client = q["clientId"].ToString(); var tok = q["token"].ToString(); string note = "";
                lock (s.L)
                {
                    var ok = s.Tokens.ContainsKey(tok) && s.Users.ContainsKey(client);
                    if (ok && double.TryParse(q["amount"], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var amt) && amt > 0)
                        note = "<p>Request " + H.S(s.AddWallet(client.ToUpper(), kind.ToUpper(), amt, "PENDING"), "id") + " for " + amt + " recorded; awaiting approval.</p>";
                    else if (!ok) note = "<p>Session is not valid.</p>";
                }
                Func<string, string> enc = System.Net.WebUtility.HtmlEncode;
                return Results.Content($"<html><body><h3>{kind.ToUpper()} for {enc(client)}</h3>{note}<form method='get'><input type='hidden' name='clientId' value='{enc(client)}'/><input type='hidden' name='platform' value='web'/><input type='hidden' name='token' value='{enc(tok)}'/>Amount: <input name='amount'/> <input type='submit' value='Submit'/></form></body></html>", "text/html");
            });
    }

    byte[] ContractZip(string exch)
    {
        var sb = new StringBuilder();
        var nseBase = new DateTime(1979, 12, 31, 18, 30, 0, DateTimeKind.Utc); // 1980-01-01 00:00 IST, as the client's Global.NseBaseTime
        foreach (var k in s.Contracts.Values.Where(k => k.Exchange == exch))
        {
            long rawExpiry = k.Expiry == null ? 0 : (long)(new DateTimeOffset(k.Expiry.Value, TimeSpan.FromHours(5.5)).UtcDateTime - nseBase).TotalSeconds;
            if (exch == "MCX" && k.Expiry != null) rawExpiry = new DateTimeOffset(k.Expiry.Value, TimeSpan.FromHours(5.5)).ToUnixTimeSeconds();
            var c = new string[64];
            for (int i = 0; i < 64; i++) c[i] = "";
            c[0] = k.Lot.ToString(); c[1] = "0"; c[2] = k.Exchange; c[3] = k.Expiry?.ToString("ddMMMyyyy").ToUpper() ?? ""; c[4] = H.R2(k.Close * 1.2).ToString("0.00"); c[5] = k.InstName; c[6] = k.Token.ToString();
            c[7] = k.Isin; c[8] = H.R2(k.Close * 0.8).ToString("0.00"); c[9] = "1"; c[10] = k.OI.ToString(); c[11] = k.OptionType == "" ? "XX" : k.OptionType; c[12] = "2"; c[13] = k.Series; c[14] = k.Strike.ToString();
            c[15] = k.Symbol; c[16] = k.Tick.ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture); c[17] = k.TradingSymbol; c[18] = k.Underlying.ToString(); c[19] = rawExpiry.ToString(); c[20] = (k.Lot * 1800).ToString();
            c[22] = "0"; c[25] = (k.Lot * 10000).ToString(); c[26] = "1"; c[27] = "1"; c[30] = k.Company.Replace(",", " "); c[31] = k.TradingSymbol; c[32] = ((int)Math.Round(k.Tick * 100)).ToString();
            c[33] = k.IsIndex ? "true" : "false"; c[34] = k.Tradable ? "true" : "false"; c[35] = (k.Lot * 1800).ToString(); c[37] = DateTime.Now.ToString("s"); c[38] = "N"; c[44] = "0"; c[49] = "1"; c[50] = "1";
            c[59] = "false"; c[63] = k.Category;
            sb.Append(string.Join(",", c)).Append("\r\n");
        }
        using var ms = new MemoryStream();
        using (var z = new ZipArchive(ms, ZipArchiveMode.Create, true))
        using (var w = new StreamWriter(z.CreateEntry(exch + "scrip.csv").Open())) w.Write(sb.ToString());
        return ms.ToArray();
    }
}
