/*
 * Wraps one Phoenix socket and its single channel. Connect builds the socket and channel, then
 * registers one handler per event name; each handler turns the JSON payload into a model object
 * and raises the matching event. Every Subscribe call records its push under a key before sending
 * it, and UnSubscribe removes that record. When the socket opens, SocketOpened resends every
 * recorded push. When it closes, SocketClosed reports the drop once and schedules a single
 * reconnect attempt, up to the configured number of tries. Connect must run before any subscribe
 * or unsubscribe call, because those push on the channel that Connect creates.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Phoenix;

namespace Obbetro.PrimeApi
{
    /// <summary>
    /// The live feed: a Phoenix socket to feed_ip (for example ws://127.0.0.1:5080/ticker) with one
    /// channel "ticker". Subscriptions are pushed on that channel and remembered, so they are sent
    /// again after the socket reconnects. Every event is raised on the socket's thread; handlers
    /// marshal to the UI themselves.
    /// </summary>
    public class MarketTicker
    {
        /// <summary>
        /// The settings are fixed at construction, and nothing connects until Connect is called.
        /// </summary>
        private readonly string _url;
        private readonly bool _reconnect;
        private readonly int _reconnectInterval;
        private readonly int _reconnectTries;
        private readonly bool _debug;

        private Socket _socket;
        private Channel _channel;
        /// <summary>
        /// This is a one-shot timer, replaced on each drop, so at most one reconnect attempt is
        /// pending.
        /// </summary>
        private System.Threading.Timer _reconnectTimer;
        /// <summary>
        /// Counts the reconnect attempts made since the socket last opened.
        /// </summary>
        private int _reconnectCount;
        /// <summary>
        /// Remembers whether an open was last reported, so that a further close arriving before any
        /// new open raises no second disconnect event.
        /// </summary>
        private bool _connected;

        // Keyed by what is subscribed (event plus instrument or login), valued by the push that made it.
        private readonly Dictionary<string, KeyValuePair<string, Dictionary<string, object>>> _subscriptions = new Dictionary<string, KeyValuePair<string, Dictionary<string, object>>>();

        public event ConnectionUpdateDelegate ConnectionUpdateEvent;
        public event PriceUpdateDelegate PriceUpdateEvent;
        public event SnapQouteDataDelegate SnapQuoteUpdateEvent;
        public event OrderUpdateDelegate OrderUpdateEvent;
        public event TradeUpdateDelegate TradeUpdateEvent;
        public event FundUpdateDelegate FundUpdateEvent;
        public event PositionUpdateDelegate PositionUpdateEvent;
        public event MtmAlertDelegate MtmAlertEvent;

        /// <summary>
        /// reconnectInterval is in seconds; reconnectTries bounds the attempts after a drop (the
        /// count starts again once a connection opens). debug logs the frames to the console.
        /// </summary>
        public MarketTicker(string url, bool reconnect, int reconnectInterval, int reconnectTries, bool debug)
        {
            _url = url;
            _reconnect = reconnect;
            _reconnectInterval = reconnectInterval;
            _reconnectTries = reconnectTries;
            _debug = debug;
        }

        /// <summary>
        /// Opens the socket (synchronously) and joins the "ticker" channel.
        /// </summary>
        public void Connect()
        {
            // The channel's rejoin interval reuses the reconnect interval, and a console logger is
            // attached only in debug mode.
            _socket = new Socket(new WebsocketSharpFactory(), new Socket.Options
            {
                channelRejoinInterval = TimeSpan.FromSeconds(_reconnectInterval),
                logger = _debug ? new BasicLogger() : null
            });
            // The handlers are attached before connecting, so the first open and any early close
            // are seen.
            _socket.OnOpen += SocketOpened;
            _socket.OnClose += SocketClosed;

            // The channel must exist before the On calls below, because On registers its handlers
            // on _channel.
            _channel = _socket.MakeChannel("ticker");
            // With no subscriber, the null-conditional call skips the whole invocation, so the
            // payload is not even converted.
            On("price", p => PriceUpdateEvent?.Invoke(p.ToObject<FullMarketTick>()));
            On("snapquote", p => SnapQuoteUpdateEvent?.Invoke(p.ToObject<SnapQuote>()));
            On("order", p => OrderUpdateEvent?.Invoke(ToOrderUpdate(p)));
            On("trade", p => TradeUpdateEvent?.Invoke(ToTradeUpdate(p)));
            On("fund", p => FundUpdateEvent?.Invoke(ToFundUpdate(p)));
            On("position", p => PositionUpdateEvent?.Invoke(ToPositionUpdate(p)));
            On("mtm_alert", p => MtmAlertEvent?.Invoke(ToMtmAlert(p)));

            // The socket connects with an empty parameter set, and the join follows the connect.
            _socket.Connect(_url, new Dictionary<string, string>());
            _channel.Join();
        }

        /// <summary>
        /// A payload that does not parse, or a handler that throws, costs only that message: the
        /// error is logged and the socket stays up.
        /// </summary>
        private void On(string @event, Action<JObject> handler)
        {
            // The Phoenix message's payload reaches the handler as a JObject. Conversion happens
            // inside the handler, so the catch also covers a missing key or a failed cast.
            _channel.On(@event, m =>
            {
                try { handler(m.payload); }
                catch (Exception ex) { Console.WriteLine("MarketTicker " + @event + ": " + ex); }
            });
        }

        private void SocketOpened()
        {
            _connected = true;
            _reconnectCount = 0;
            // The channel rejoins by itself when the socket reopens; these pushes wait for that join.
            List<KeyValuePair<string, Dictionary<string, object>>> pushes;
            // The pushes are copied under the lock and sent outside it, so a Subscribe call on
            // another thread is not blocked while they go out and the dictionary is not enumerated
            // while it changes.
            lock (_subscriptions) pushes = new List<KeyValuePair<string, Dictionary<string, object>>>(_subscriptions.Values);
            if (_channel != null)
                foreach (var push in pushes) _channel.Push(push.Key, push.Value);
            ConnectionUpdateEvent?.Invoke(true, "Connected to " + _url);
        }

        private void SocketClosed(ushort code, string reason)
        {
            if (_connected)
                ConnectionUpdateEvent?.Invoke(false, "Disconnected from " + _url + ": " + reason);
            _connected = false;
            // With 3 tries, the first three closes after an open each schedule an attempt, the
            // count reaches 3, and a fourth close stops. Any successful open resets the count to
            // 0.
            if (!_reconnect || _reconnectCount >= _reconnectTries) return;
            _reconnectCount++;
            // Drops any attempt that is still pending before scheduling a new one.
            _reconnectTimer?.Dispose();
            // Fires once after the interval, on a thread-pool thread, and reconnects the same
            // socket to the same URL. The period is infinite, so it does not repeat.
            _reconnectTimer = new System.Threading.Timer(_ => _socket.Connect(_url, new Dictionary<string, string>()), null, TimeSpan.FromSeconds(_reconnectInterval), System.Threading.Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// The record is written before the push is sent, so the subscription is pushed again at
        /// the next open even if the socket is down now.
        /// </summary>
        private void Subscribe(string key, string subEvent, Dictionary<string, object> payload)
        {
            lock (_subscriptions) _subscriptions[key] = new KeyValuePair<string, Dictionary<string, object>>(subEvent, payload);
            _channel.Push(subEvent, payload);
        }

        /// <summary>
        /// Removing the record stops the subscription from being replayed after a reconnect. The
        /// unsub event is still sent at once.
        /// </summary>
        private void UnSubscribe(string key, string unsubEvent, Dictionary<string, object> payload)
        {
            lock (_subscriptions) _subscriptions.Remove(key);
            _channel.Push(unsubEvent, payload);
        }

        /// <summary>
        /// Item1 is sent as "exchange" and Item2 as "token".
        /// </summary>
        private static Dictionary<string, object> Instrument(Tuple<int, int> instrument)
        {
            return new Dictionary<string, object> { { "exchange", instrument.Item1 }, { "token", instrument.Item2 } };
        }

        private static Dictionary<string, object> Account(string loginId, string device)
        {
            return new Dictionary<string, object> { { "login_id", loginId }, { "device", device } };
        }

        /// <summary>
        /// Instruments are (exchange as Obbetro.Exchange, instrument token) pairs; one push each.
        /// The flag is accepted for the callers' signature and does not change the subscription.
        /// </summary>
        public void SubscribeMktPriceFeed(List<Tuple<int, int>> instruments, bool isCompact)
        {
            // The key holds both numbers, so (1, 22) becomes "price:1_22". The matching
            // UnSubMktPriceFeed builds the same key.
            foreach (var instrument in instruments)
                Subscribe("price:" + instrument.Item1 + "_" + instrument.Item2, "sub:price", Instrument(instrument));
        }

        public void UnSubMktPriceFeed(List<Tuple<int, int>> instruments)
        {
            foreach (var instrument in instruments)
                UnSubscribe("price:" + instrument.Item1 + "_" + instrument.Item2, "unsub:price", Instrument(instrument));
        }

        public void SubscribeSnapQuoteFeed(List<Tuple<int, int>> instruments)
        {
            foreach (var instrument in instruments)
                Subscribe("snapquote:" + instrument.Item1 + "_" + instrument.Item2, "sub:snapquote", Instrument(instrument));
        }

        public void UnSubSnapQuoteFeed(List<Tuple<int, int>> instruments)
        {
            foreach (var instrument in instruments)
                UnSubscribe("snapquote:" + instrument.Item1 + "_" + instrument.Item2, "unsub:snapquote", Instrument(instrument));
        }

        public void SubscribeExchangeMessages(List<int> exchanges)
        {
            // The key is the whole list joined with commas, so [1, 2] becomes
            // "exchange_messages:1,2", and a differently ordered or different list is stored as a
            // separate entry.
            Subscribe("exchange_messages:" + string.Join(",", exchanges), "sub:exchange_messages", new Dictionary<string, object> { { "exchanges", exchanges } });
        }

        /// <summary>Orders and trades of loginId (and of its clients for a dealer or admin).</summary>
        public void SubscribeOrderTradeUpdates(string loginId, string device)
        {
            Subscribe("orders:" + loginId, "sub:orders", Account(loginId, device));
        }

        public void UnSubscribeOrderTradeUpdates(string loginId, string device)
        {
            UnSubscribe("orders:" + loginId, "unsub:orders", Account(loginId, device));
        }

        public void SubscribeFundUpdates(string loginId, string device)
        {
            Subscribe("funds:" + loginId, "sub:funds", Account(loginId, device));
        }

        public void UnSubscribeFundUpdates(string loginId, string device)
        {
            UnSubscribe("funds:" + loginId, "unsub:funds", Account(loginId, device));
        }

        public void SubscribeMTMUpdates(string loginId, string device)
        {
            Subscribe("mtm:" + loginId, "sub:mtm", Account(loginId, device));
        }

        public void UnSubscribeMTMUpdates(string loginId, string device)
        {
            UnSubscribe("mtm:" + loginId, "unsub:mtm", Account(loginId, device));
        }

        public void SubscribePositionUpdates(string loginId, string device)
        {
            Subscribe("positions:" + loginId, "sub:positions", Account(loginId, device));
        }

        public void UnSubscribePositionUpdates(string loginId, string device)
        {
            UnSubscribe("positions:" + loginId, "unsub:positions", Account(loginId, device));
        }

        // The payloads have the shapes of the REST replies, read with the same keys and casts as
        // primeAPI's FetchOrderDetail, FetchTradeDetailRequest, GetCashPositionRequest,
        // GetLiveAdminPositionRequest and FetchAllMtmAlerts.

        private static OrderUpdate ToOrderUpdate(JObject o)
        {
            // Convert turns a missing numeric key, which indexes to null, into 0. A missing text
            // key throws at ToString, which On catches, and the update is dropped. Only
            // execution_type and nnf_id may be absent and become null.
            return new OrderUpdate
            {
                userOrderId = o["user_order_id"].ToString(),
                RejectionCode = Convert.ToInt32(o["rejection_code"]),
                TriggerPrice = Convert.ToDouble(o["trigger_price"]),
                RemainingQuantity = Convert.ToInt32(o["remaining_quantity"]),
                OrderType = o["order_type"].ToString(),
                OrderSide = o["order_side"].ToString(),
                OrderStatus = o["order_status"].ToString(),
                ExchangeTime = Convert.ToInt32(o["exchange_time"]),
                Device = o["device"].ToString(),
                OrderEntryTime = Convert.ToInt32(o["order_entry_time"]),
                TradingSymbol = o["trading_symbol"].ToString(),
                FilledQuantity = Convert.ToInt32(o["filled_quantity"]),
                Deposit = Convert.ToDouble(o["deposit"]),
                Price = Convert.ToDouble(o["price"]),
                InstrumentToken = Convert.ToInt32(o["instrument_token"]),
                LoginId = o["login_id"].ToString(),
                ClientId = o["client_id"].ToString(),
                ExchangeOrderId = o["exchange_order_id"].ToString(),
                Quantity = Convert.ToInt32(o["quantity"]),
                Validity = o["validity"].ToString(),
                TradePrice = Convert.ToDouble(o["trade_price"]),
                RejectionReason = o["rejection_reason"].ToString(),
                Exchange = o["exchange"].ToString(),
                DisclosedQuantity = Convert.ToInt32(o["disclosed_quantity"]),
                AverageTradePrice = Convert.ToDouble(o["average_trade_price"]),
                OmsOrderId = o["oms_order_id"].ToString(),
                Product = o["product"].ToString(),
                ExecutionType = o["execution_type"] == null ? null : o["execution_type"].ToString(),
                Procli = o["pro_cli"].ToString(),
                nnfid = o["nnf_id"] == null ? null : o["nnf_id"].ToString()
            };
        }

        private static TradeUpdate ToTradeUpdate(JObject t)
        {
            // The explicit casts and ToString calls throw when a key is absent, so these keys must
            // always be present.
            var trade = new TradeUpdate
            {
                BookType = t["book_type"].ToString(),
                BrokerId = t["broker_id"].ToString(),
                ClientId = t["client_id"].ToString(),
                DisclosedVaol = t["disclosed_vol"].ToString(),
                DisclosedVolRemaining = t["disclosed_vol_remaining"].ToString(),
                Exchange = t["exchange"].ToString(),
                ExchangeTime = t["exchange_time"].ToString(),
                FilledQty = (int)t["filled_quantity"],
                GoodTillDate = t["good_till_date"].ToString(),
                OmsOrderId = t["oms_order_id"].ToString(),
                OrderEntryTime = t["order_entry_time"].ToString(),
                OrderPrice = (double)t["order_price"],
                OrderSide = t["order_side"].ToString(),
                OriginalVol = t["original_vol"].ToString(),
                PAN = t["pan"].ToString(),
                ProCli = t["pro_cli"].ToString(),
                Product = t["product"].ToString(),
                RemQty = (int)t["remaining_quantity"],
                TradeNumber = t["trade_number"].ToString(),
                TradePrice = (double)t["trade_price"],
                TradeQuantity = (int)t["trade_quantity"],
                VolFilledToday = t["vol_filled_today"].ToString()
            };
            // These keys must still be present, because ToString runs on each of them. An empty
            // value leaves the member at its default instead of failing the int cast, so
            // "trade_time": "" leaves TradeTime unset.
            if (!string.IsNullOrEmpty(t["exchange_order_id"].ToString()))
                trade.ExchangeOrderId = t["exchange_order_id"].ToString();
            if (!string.IsNullOrEmpty(t["instrument_token"].ToString()))
                trade.InstrumentToken = (int)t["instrument_token"];
            if (!string.IsNullOrEmpty(t["login_id"].ToString()))
                trade.LoginId = t["login_id"].ToString();
            if (!string.IsNullOrEmpty(t["order_type"].ToString()))
                trade.OrderType = t["order_type"].ToString();
            if (!string.IsNullOrEmpty(t["trade_time"].ToString()))
                trade.TradeTime = (int)t["trade_time"];
            if (!string.IsNullOrEmpty(t["trading_symbol"].ToString()))
                trade.TradingSymbol = t["trading_symbol"].ToString();
            if (!string.IsNullOrEmpty(t["trigger_price"].ToString()))
                trade.TriggerPrice = (int)t["trigger_price"];
            return trade;
        }

        /// <summary>The last static_margins row wins, as in POSTCashPositionRequest.</summary>
        private static FundUpdate ToFundUpdate(JObject f)
        {
            // An empty static_margins array leaves only ClientId set. A missing array makes the
            // cast yield null, and the foreach then throws, which On catches.
            var fund = new FundUpdate { ClientId = f["client_id"].ToString() };
            foreach (var jobj in (JArray)f["static_margins"])
            {
                fund.AdHocValue = (double)jobj["adhoc_deposit"];
                fund.VarMargin = (double)jobj["var_margin"];
                fund.SpanMargin = (double)jobj["span_margin"];
                fund.SarCreditForSale = (double)jobj["sar_credit_for_sale"];
                fund.SarCollateralBenefit = (double)jobj["sar_collateral_benefit"];
                fund.Premium = (double)jobj["premium"];
                fund.PoolPledgeCollateral = (double)jobj["pool_pledge_collateral"];
                fund.PoolCollateralBenefit = (double)jobj["pool_collateral_benefit"];
                fund.PayOut = (double)jobj["pay_out"];
                fund.Overdraft = (double)jobj["overdraft"];
                fund.NotionDeposit = (double)jobj["notion_deposit"];
                fund.PayIn = (double)jobj["pay_in"];
                fund.ManualCollateral = (double)jobj["manual_collateral"];
                fund.DpPledgeCollateral = (double)jobj["dp_pledge_collateral"];
                fund.DpCreditForSale = (double)jobj["dp_credit_for_sale"];
                fund.DpCollateralBenefit = (double)jobj["dp_collateral_benefit"];
                fund.Category = jobj["category"].ToString();
                fund.CashDeposit = (double)jobj["cash_deposit"];
                fund.Available = (double)jobj["available"];
                fund.ExtremeLossMargin = (double)jobj["extreme_loss_margin"];
                fund.NetMargin = (double)jobj["net_margin"];
                fund.OptionCreditForSell = (double)jobj["option_credit_for_sell"];
                fund.Delivery = (double)jobj["delivery"];
            }
            return fund;
        }

        /// <summary>
        /// Buy and sell totals become the net_* members; the product text goes to prod_type. ltp
        /// is read only when the payload carries it.
        /// </summary>
        private static PositionUpdate ToPositionUpdate(JObject p)
        {
            // Only pro_cli and ltp may be absent; every other key is cast directly, and a missing
            // one throws.
            return new PositionUpdate
            {
                client_id = p["client_id"].ToString(),
                exchange = p["exchange"].ToString(),
                token = (int)p["instrument_token"],
                symbol = p["trading_symbol"].ToString(),
                prod_type = p["product"].ToString(),
                pro_cli = p["pro_cli"] == null ? null : p["pro_cli"].ToString(),
                net_buy_quantity = (int)p["buy_quantity"],
                net_buy_value = (double)p["buy_amount"],
                net_sell_quantity = (int)p["sell_quantity"],
                net_sell_value = (double)p["sell_amount"],
                cf_buy_quantity = (int)p["cf_buy_quantity"],
                cf_buy_value = (double)p["cf_buy_amount"],
                cf_sell_quantity = (int)p["cf_sell_quantity"],
                cf_sell_value = (double)p["cf_sell_amount"],
                buy_average_price = (double)p["average_buy_price"],
                sell_average_price = (double)p["average_sell_price"],
                net_quantity = (int)p["net_quantity"],
                net_value = (double)p["net_amount"],
                ltp = p["ltp"] == null ? 0 : (decimal)p["ltp"]
            };
        }

        private static MTMAlerts ToMtmAlert(JObject a)
        {
            // Every key is required, and created_at must fit an int.
            return new MTMAlerts
            {
                alert_type = a["alert_type"].ToString(),
                client_id = a["client_id"].ToString(),
                client_status = (bool)a["client_status"],
                created_at = (int)a["created_at"],
                message = a["message"].ToString(),
                mtm_value = (double)a["mtm_value"],
                net_balance = (double)a["net_balance"],
                percent_value = (double)a["percent_value"]
            };
        }
    }
}
