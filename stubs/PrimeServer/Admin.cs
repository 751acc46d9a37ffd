// Stand-in for the broker's backend (see Program.cs): funds, holdings, wallet, user management and RBAC endpoints.
using System.Text.Json.Nodes;

using PrimeServer;

partial class Api
{
    void MapAdmin()
    {
        // ---- funds ----
        A("GET", "/v1/funds", c => { var u = Target(c); return u == null ? Err("User does not exist") : Ok(s.Fund(u.Id)); });
        A("POST", "/v1/funds/fetch", c => Ok(Arr((c.Body["client_ids"]?.AsArray() ?? new JsonArray()).Select(x => (object)s.Fund(x.ToString())))));
        A("PUT", "/v1/funds", c =>
        {
            var id = H.S(c.Body, "client_id"); if (id == null || !s.Users.ContainsKey(id)) return Err("User does not exist");
            var f = s.StaticOf(id);
            var map = new Dictionary<string, string> { ["adhoc"] = "adhoc_deposit", ["cash"] = "cash_deposit", ["dp_collateral"] = "dp_collateral_benefit", ["dp_credit_for_sale"] = "dp_credit_for_sale",
                ["dp_pledge_collateral"] = "dp_pledge_collateral", ["misc"] = "pay_in", ["notion"] = "notion_deposit", ["over_draft"] = "overdraft", ["pay_out"] = "pay_out", ["pool_collateral"] = "pool_collateral_benefit",
                ["pool_pledge_collateral"] = "pool_pledge_collateral", ["sar_collateral"] = "sar_collateral_benefit", ["sar_credit_for_sale"] = "sar_credit_for_sale" };
            foreach (var m in map) if (c.Body[m.Key] != null) f[m.Value] = H.D(c.Body, m.Key);
            s.Push("fund", id.ToUpper(), s.Fund(id));
            return Ok(null, "Funds updated");
        });
        A("GET", "/v1/funds/{seg}", c =>
        {
            var seg = c.P("seg"); if (!seg.StartsWith("transactions")) return Err("No such endpoint");
            var id = seg.Substring("transactions".Length).Trim('?', '=', '/');
            if (id.StartsWith("client_id=")) id = id.Substring(10);
            if (id == "") id = c.Q("client_id") ?? c.Q("user_id") ?? "";
            var sc = id == "" ? s.Scope(c.User.Id) : new HashSet<string>(StringComparer.OrdinalIgnoreCase) { id };
            return Ok(Arr(s.Wallet.Where(w => sc.Contains(H.S(w, "client_id")))));
        });
        A("PUT", "/v1/funds/transactions", c =>
        {
            var ids = (c.Body["transactions"]?.AsArray() ?? new JsonArray()).Select(x => x.ToString()).ToHashSet();
            var status = (H.S(c.Body, "status") ?? "").ToUpper(); int n = 0;
            foreach (var w in s.Wallet.Where(w => ids.Contains(H.S(w, "id")) && H.S(w, "status") == "PENDING"))
            {
                w["status"] = status; w["updated_by"] = H.S(c.Body, "user_id") ?? c.User.Id; n++;
                if (status is "APPROVED" or "SUCCESS" or "ACCEPTED")
                {
                    var f = s.StaticOf(H.S(w, "client_id"));
                    if (H.S(w, "type") == "PAYIN") f["pay_in"] += H.D(w, "amount"); else f["pay_out"] += H.D(w, "amount");
                    s.Push("fund", H.S(w, "client_id"), s.Fund(H.S(w, "client_id")));
                }
            }
            return n == 0 ? Err("No pending transactions matched") : Ok(null, n + " transactions " + status.ToLower());
        });
        A("GET", "/v1/user/bank/accounts", c =>
        {
            var u = Target(c); if (u == null) return Err("User does not exist");
            return Ok(new JsonObject { ["bank_accounts"] = new JsonArray(new JsonObject { ["bank_name"] = H.S(u.Profile, "bank_name"), ["account_number"] = H.S(u.Profile, "bank_account_number"),
                ["ifsc_code"] = H.S(u.Profile, "ifsc_code"), ["branch_name"] = H.S(u.Profile, "bank_branch_name"), ["account_type"] = H.S(u.Profile, "account_type") }) });
        });

        // ---- holdings / pledge ----
        A("GET", "/v1/holdings", c => { var sc = s.Scope(c.Q("client_id") ?? c.User.Id); return Ok(new JsonObject { ["holdings"] = Arr(s.Holdings.Where(h => sc.Contains(H.S(h, "client_id")))) }); });
        A("DELETE", "/v1/holdings", c => { var sc = s.Scope(c.Q("client_id") ?? c.User.Id); var n = s.Holdings.RemoveAll(h => sc.Contains(H.S(h, "client_id"))); return Ok(true, n + " holdings cleared"); });
        A("PUT", "/v1/holdings", c =>
        {
            int n = 0;
            foreach (var h in c.Body["holdings"]?.AsArray() ?? new JsonArray())
            {
                s.Holdings.RemoveAll(x => H.S(x, "client_id") == H.S(h, "client_id") && H.S(x, "isin") == H.S(h, "isin"));
                var row = s.HoldingRow(h); row["quantity"] = 0; row["t0_quantity"] = 0; row["free_quantity"] = H.I(h, "t1_quantity") + H.I(h, "t2_quantity"); s.Holdings.Add(row); n++;
            }
            return Ok(null, n + " holdings inserted");
        });
        A("POST", "/v1/pledge", c =>
        {
            var b = c.Body; var h = s.Holdings.FirstOrDefault(x => H.S(x, "client_id") == H.S(b, "client_id") && H.S(x, "isin") == H.S(b, "isin"));
            if (h == null) return Err("No holding for " + H.S(b, "isin"));
            var qty = H.I(b, "quantity"); var pledge = (H.S(b, "transaction_type") ?? "").ToUpper() != "UNPLEDGE";
            if (pledge && qty > H.I(h, "free_quantity")) return Err("Quantity exceeds free quantity " + H.I(h, "free_quantity"));
            if (!pledge && qty > H.I(h, "pledge_quantity")) return Err("Quantity exceeds pledged quantity " + H.I(h, "pledge_quantity"));
            var sign = pledge ? 1 : -1;
            h["pledge_quantity"] = H.I(h, "pledge_quantity") + sign * qty; h["today_pledge_quantity"] = H.I(h, "today_pledge_quantity") + sign * qty; h["free_quantity"] = H.I(h, "free_quantity") - sign * qty;
            var k = s.Contract("NSE", H.I(h, "token"));
            s.StaticOf(H.S(h, "client_id"))["dp_pledge_collateral"] += sign * qty * (k?.Ltp ?? H.D(h, "buy_avg")) * 0.8;
            s.Push("fund", H.S(h, "client_id"), s.Fund(H.S(h, "client_id")));
            return Ok(null, (pledge ? "Pledged " : "Unpledged ") + qty + " of " + H.S(h, "symbol"));
        });

        // ---- users ----
        A("POST", "/v1/management/user", c =>
        {
            var b = c.Body; var id = (H.S(b, "client_id") ?? "").ToUpper();
            if (id == "" || s.Users.ContainsKey(id)) return Err(id == "" ? "client_id is required" : "User " + id + " already exists");
            var type = (H.S(b, "user_type") ?? "CLIENT").ToUpper();
            if (!s.UserTypes.Any(t => H.S(t, "type") == type)) return Err("Unknown user type " + type);
            var role = s.Roles.FirstOrDefault(r => H.S(r, "name") == H.S(b, "role_name")) ?? s.Roles.First(r => H.S(r, "kind") == (type == "CLIENT" ? "client" : "dealer"));
            var u = new User { Id = id, Type = type, Password = id.ToLower() + "@123", Expired = true, Parent = H.S(b, "dealer_id") is string d && d != "" ? d.ToUpper() : c.User.Id, RoleId = H.I(role, "id"), Name = H.S(b, "name"), Pan = H.S(b, "pan_number") };
            u.Profile = new JsonObject { ["name"] = u.Name, ["phone_number"] = H.S(b, "phone"), ["email_id"] = H.S(b, "email"), ["dob"] = H.S(b, "date_of_birth"), ["permanent_addr"] = H.S(b, "permanent_address"),
                ["office_addr"] = H.S(b, "office_address"), ["branch"] = H.S(b, "broker_branch_name"), ["bank_account_number"] = H.S(b, "bank_account_number"), ["bank_name"] = H.S(b, "bank_name"),
                ["bank_branch_name"] = H.S(b, "bank_branch_name"), ["pan_number"] = u.Pan, ["city"] = H.S(b, "city"), ["state"] = H.S(b, "state"), ["ifsc_code"] = H.S(b, "ifsc"), ["account_type"] = H.S(b, "account_type"), ["sex"] = H.S(b, "gender") ?? "M" };
            if (b["exchanges"] is JsonArray ex) u.Exchanges = ex.ToDictionary(e => H.S(e, "exchange").ToUpper(), e => (long)H.D(e, "nnf_id"));
            if (b["products"] is JsonArray pr) u.Products = pr.Select(p => p.ToString().ToUpper()).ToList();
            s.Users[id] = u;
            hub.UserEvent("new_user_assigned", u, u.Parent);
            return Ok(null, "User " + id + " created successfully; initial password " + u.Password);
        });
        A("GET", "/v1/management/user/types", c => Ok(Arr(s.UserTypes.Select(t => (object)new JsonObject { ["type"] = H.S(t, "type") }))));
        A("GET", "/v1/management/user/types/upwards", c => { var l = s.Level((c.Q("user_type") ?? "").ToUpper()); return Ok(Arr(s.UserTypes.Where(t => H.I(t, "level") < l).Select(t => (object)new JsonObject { ["type"] = H.S(t, "type") }))); });
        A("POST", "/v1/management/user/type", c =>
        {
            var t = (H.S(c.Body, "type") ?? "").ToUpper(); if (t == "" || s.UserTypes.Any(x => H.S(x, "type") == t)) return Err("User type " + t + " already exists");
            s.UserTypes.Add(new JsonObject { ["type"] = t, ["level"] = H.I(c.Body, "level") }); return Ok(null, "User type " + t + " created");
        });
        A("GET", "/v1/management/user/roles", c => Ok(Arr(s.Roles.Where(r => H.S(r, "kind") == ((c.Q("user_type") ?? "").ToUpper() == "CLIENT" ? "client" : "dealer") || H.S(r, "user_type") == (c.Q("user_type") ?? "").ToUpper()).Select(r => (object)new JsonObject { ["id"] = H.I(r, "id"), ["name"] = H.S(r, "name") }))));
        A("POST", "/v1/management/user/role", c =>
        {
            var name = H.S(c.Body, "role_name"); var type = (H.S(c.Body, "user_type") ?? "").ToUpper();
            if (string.IsNullOrEmpty(name) || s.Roles.Any(r => H.S(r, "name") == name)) return Err("Name has already been taken");
            var r = s.NewRole(type == "CLIENT" ? "client" : "dealer", name, null); r["user_type"] = type; return Ok(new JsonObject { ["id"] = H.I(r, "id"), ["name"] = name }, "Role " + name + " created");
        });
        A("GET", "/v1/management/user/list", c => Ok(Arr(s.Scope(c.User.Id).Select(s.Users.GetValueOrDefault).Where(u => u != null && u.Type == (c.Q("user_type") ?? "").ToUpper()).Select(u => (object)u.Id))));
        A("GET", "/v1/user/list", c => Ok(Arr(s.Scope(c.User.Id).Select(s.Users.GetValueOrDefault).Where(u => u != null && u.Type == (c.Q("user_type") ?? "").ToUpper()).Select(u => (object)u.Id))));
        A("GET", "/v1/rbac/users_under_dealers", c => Ok(Arr(s.Descendants((c.Q("dealer_id") ?? c.User.Id).ToUpper()).Where(u => u.Type == "CLIENT").Select(u => (object)u.Id))));
        A("GET", "/v1/rbac/dealers_under_dealers", c => Ok(Arr(s.Descendants((c.Q("dealer_id") ?? c.User.Id).ToUpper()).Where(u => u.Type == "DEALER").Select(u => (object)u.Id))));
        A("GET", "/v1/rbac/dealers", c => Ok(Arr(s.Descendants(c.User.Id).Where(u => u.Type == "DEALER").Select(u => (object)u.Id))));
        A("GET", "/v1/rbac/clients", c => Ok(Arr(s.Descendants(c.User.Id).Where(u => u.Type == "CLIENT").Select(u => (object)u.Id))));
        A("GET", "/v1/management/user/{login}/descendants", c => { var ts = Types(c.Q("types")); return Ok(Arr(s.Descendants(c.P("login")).Where(u => ts.Length == 0 || ts.Contains(u.Type)).Select(u => (object)new JsonObject { ["user_id"] = u.Id, ["user_type"] = u.Type }))); });
        A("GET", "/v1/management/user/{login}/ancestors", c => { var ts = Types(c.Q("types")); return Ok(Arr(s.Ancestors(c.P("login")).Where(u => ts.Length == 0 || ts.Contains(u.Type)).Select(u => (object)new JsonObject { ["user_id"] = u.Id, ["user_type"] = u.Type }))); });
        Reply AssignOp(Ctx c, bool assign)
        {
            var u = s.Users.GetValueOrDefault(H.S(c.Body, "user_id") ?? ""); var p = s.Users.GetValueOrDefault(H.S(c.Body, "parent_id") ?? "");
            if (u == null || p == null) return Err("User or parent does not exist");
            if (s.Level(p.Type) >= s.Level(u.Type)) return Err(p.Id + " (" + p.Type + ") cannot be a parent of " + u.Id + " (" + u.Type + ")");
            if (assign) { var old = u.Parent; u.Parent = p.Id; if (old != null && old != p.Id) hub.UserEvent("new_user_unassigned", u, old); hub.UserEvent("new_user_assigned", u, p.Id); return Ok(null, u.Id + " assigned to " + p.Id); }
            if (!string.Equals(u.Parent, p.Id, StringComparison.OrdinalIgnoreCase)) return Err(u.Id + " is not assigned to " + p.Id);
            u.Parent = p.Parent; hub.UserEvent("new_user_unassigned", u, p.Id); return Ok(null, u.Id + " unassigned from " + p.Id);
        }
        A("PUT", "/v1/management/user/assign", c => AssignOp(c, true));
        A("PUT", "/v1/management/user/unassign", c => AssignOp(c, false));
        A("PUT", "/v1/management/user/status", c =>
        {
            var u = s.Users.GetValueOrDefault(c.Q("client_id") ?? ""); if (u == null) return Err("User does not exist");
            var st = (c.Q("status") ?? "").ToLower(); u.Status = st is "blocked" or "block" ? "blocked" : "active";
            if (u.Status == "blocked") foreach (var t in s.Tokens.Where(t => t.Value == u.Id).ToList()) s.Tokens.Remove(t.Key);
            return Ok(null, "User " + u.Id + " is now " + u.Status);
        });
        A("POST", "/v1/dealerCertificate", c => { var o = c.Body.DeepClone().AsObject(); s.Certificates.RemoveAll(x => H.S(x, "dealer_id") == H.S(o, "dealer_id") && H.S(x, "exchange") == H.S(o, "exchange")); s.Certificates.Add(o); return Ok(null, "Dealer certificate saved for " + H.S(o, "dealer_id")); });
        A("GET", "/v1/dealerCertificate/{id}", c => Ok(Arr(s.Certificates.Where(x => string.Equals(H.S(x, "dealer_id"), c.P("id"), StringComparison.OrdinalIgnoreCase)))));
        A("GET", "/v1/management/user/allGroups", c => Ok(Arr(s.Groups.Select(g => (object)new JsonObject { ["id"] = H.S(g, "group_id"), ["name"] = H.S(g, "group_name") }))));
        A("POST", "/v1/management/user/group", c =>
        {
            var g = c.Body.DeepClone().AsObject(); if (s.Groups.Any(x => H.S(x, "group_name") == H.S(g, "group_name"))) return Err("Group name has already been taken");
            g["group_id"] = s.Seq().ToString(); s.Groups.Add(g); return Ok(new JsonObject { ["group_id"] = H.S(g, "group_id") }, "Group created");
        });
        A("GET", "/v1/management/user/group", c => { var g = s.Groups.FirstOrDefault(x => H.S(x, "group_id") == c.Q("group_id")); return g == null ? Err("Group does not exist") : Ok(g["client_ids"].DeepClone()); });

        // ---- RBAC roles ----
        A("GET", "/v1/rbac/roles", c => Ok(Arr(s.Roles.Where(r => H.S(r, "kind") == (c.Q("type") ?? "client").ToLower()).Select(r => { var o = r.DeepClone().AsObject(); o.Remove("kind"); o.Remove("user_type"); return (object)o; }))));
        foreach (var kind in new[] { "client", "dealer" })
        {
            A("POST", "/v1/rbac/" + kind + "_roles", c =>
            {
                var name = H.S(c.Body, "name"); if (string.IsNullOrEmpty(name) || s.Roles.Any(r => H.S(r, "name") == name)) return Err("Name has already been taken");
                var r = s.NewRole(kind, name, c.Body); return Ok(new JsonObject { ["name"] = name, ["id"] = H.I(r, "id") }, "Role " + name + " created");
            });
            A("PUT", "/v1/rbac/" + kind + "_roles", c =>
            {
                var r = s.Roles.FirstOrDefault(x => H.I(x, "id") == H.I(c.Body, "id") && H.S(x, "kind") == kind); if (r == null) return Err("Role does not exist");
                if (s.Roles.Any(x => x != r && H.S(x, "name") == H.S(c.Body, "name"))) return Err("Name has already been taken");
                s.UpdateRole(r, c.Body); return Ok(new JsonObject { ["id"] = H.I(r, "id") }, "Role " + H.S(r, "name") + " updated");
            });
        }
        A("PUT", "/v1/rbac/clients", c => AssignRole(H.S(c.Body, "client_id"), H.I(c.Body, "role_id"), "client"));
        A("PUT", "/v1/rbac/dealers", c => AssignRole(H.S(c.Body, "dealer_id"), H.I(c.Body, "role_id"), "dealer"));
    }

    Reply AssignRole(string user, int roleId, string kind)
    {
        var u = s.Users.GetValueOrDefault(user ?? ""); var r = s.Roles.FirstOrDefault(x => H.I(x, "id") == roleId && H.S(x, "kind") == kind);
        if (u == null || r == null) return Err("User or role does not exist");
        u.RoleId = roleId; return Ok(null, "Role " + H.S(r, "name") + " assigned to " + u.Id);
    }
}
