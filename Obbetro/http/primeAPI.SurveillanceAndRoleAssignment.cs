/*
 * Turns RMS surveillance settings into Surveillance objects and sends role assignments to clients
 * and dealers. HandlingTemplateValues builds a Surveillance from a template. FetchSurveillance
 * sends a GET for one client, then either falls back to a template or parses each
 * surveillance_params element into a Surveillance. Results are keyed as
 * clientId_exchange_series_productType. The public methods share the partial class's apiString,
 * authToken, _httpPortalInstance and message fields. Each public method that reaches a response
 * raises OnUnAuthorizedAccessEvent with message before returning.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Obbetro.PrimeApi;
using Newtonsoft.Json.Linq;

namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Builds one Surveillance from a template. Every limit that is a list gets exactly two
        /// entries: a daily entry taken from the template, then an expiry entry that sets only
        /// multiplier and daily_or_expiry, so its value and is_enabled keep their type defaults.
        /// Every multiplier is fixed at 1 here. FetchSurveillance relies on this method whenever it
        /// takes values from a template instead of the per-client response.
        /// </summary>
        private Surveillance HandlingTemplateValues(CreateUpdateRmsTemplate templateValues)
        {
            // These two tags are written into daily_or_expiry so that a consumer can tell the two
            // entries of each list apart. The parsed path reads the same field back from the
            // server as a string.
            string daily = "DAILY";
            string expiry = "EXPIRY";

            Surveillance surv = new Surveillance();
            surv.Series = templateValues.Series;
            surv.ProductType = templateValues.ProductType;
            surv.Exchange = templateValues.Exchange;

            // Entries are added in a fixed order for every list: index 0 is the daily entry and
            // index 1 is the expiry entry.
            surv.Turnover = new List<Turnover>();
            Turnover turnover;
            turnover = new Turnover();
            turnover.value = templateValues.DailyTurnOver;
            turnover.multiplier = 1;
            turnover.is_enabled = templateValues.DailyTurnOverEnabled;
            turnover.daily_or_expiry = daily;
            surv.Turnover.Add(turnover);

            // The template fields used here have no expiry counterparts, so this entry carries
            // only the tag and multiplier 1.
            Turnover defaultTurnover;
            defaultTurnover = new Turnover();
            defaultTurnover.multiplier = 1;
            defaultTurnover.daily_or_expiry = expiry;
            surv.Turnover.Add(defaultTurnover);


            // These limits are single objects rather than lists, so they have no daily/expiry
            // split and each gets one instance.
            surv.MtmLossLimit = new MtmLossLimit();
            surv.PendingSellOrderValue = new PendingSellOrderValue();
            surv.PendingOrderValue = new PendingOrderValue();
            surv.PendingBuyOrderValue = new PendingBuyOrderValue();


            surv.MtmLossLimit.value = templateValues.MtmLossLimitValue;
            surv.MtmLossLimit.multiplier = 1;
            surv.MtmLossLimit.is_enabled = templateValues.MtmLossLimitEnabled;


            surv.PendingSellOrderValue.value = templateValues.PendingSellOrderValue;
            surv.PendingSellOrderValue.multiplier = 1;
            surv.PendingSellOrderValue.is_enabled = templateValues.PendingSellOrderValueEnabled;

            surv.PendingOrderValue.value = templateValues.PendingOrderValue;
            surv.PendingOrderValue.multiplier = 1;
            surv.PendingOrderValue.is_enabled = templateValues.PendingOrderValueEnabled;

            surv.PendingBuyOrderValue.value = templateValues.PendingBuyOrderValue;
            surv.PendingBuyOrderValue.multiplier = 1;
            surv.PendingBuyOrderValue.is_enabled = templateValues.PendingBuyOrderValueEnabled;

            // The four net lists follow the same two-entry pattern as Turnover: daily first, with
            // values from the template, then a bare expiry entry.
            surv.NetSellValue = new List<NetSellValue>();
            surv.NetQty = new List<NetQty>();
            surv.NetLot = new List<NetLot>();
            surv.NetBuyValue = new List<NetBuyValue>();

            NetSellValue netSellValue;
            netSellValue = new NetSellValue();
            netSellValue.value = templateValues.DailyNetSellValue;
            netSellValue.multiplier = 1;
            netSellValue.is_enabled = templateValues.DailyNetSellValueEnabled;
            netSellValue.daily_or_expiry = daily;
            surv.NetSellValue.Add(netSellValue);

            NetSellValue defaultNetSellValue;
            defaultNetSellValue = new NetSellValue();
            defaultNetSellValue.multiplier = 1;
            defaultNetSellValue.daily_or_expiry = expiry;
            surv.NetSellValue.Add(defaultNetSellValue);

            NetQty netQty;
            netQty = new NetQty();
            // The explicit int cast narrows the template value. If the source holds a fraction,
            // the cast truncates it toward zero, for example 12.9 becomes 12.
            netQty.value = (int)templateValues.DailyNetQty;
            netQty.multiplier = 1;
            netQty.is_enabled = templateValues.DailyNetQtyEnabled;
            netQty.daily_or_expiry = daily;
            surv.NetQty.Add(netQty);

            NetQty defaultNetQty;
            defaultNetQty = new NetQty();
            defaultNetQty.multiplier = 1;
            defaultNetQty.daily_or_expiry = expiry;
            surv.NetQty.Add(defaultNetQty);


            NetLot netLot;
            netLot = new NetLot();
            // Same narrowing to int as the net quantity above.
            netLot.value = (int)templateValues.DailyNetLot;
            netLot.multiplier = 1;
            netLot.is_enabled = templateValues.DailyNetLotEnabled;
            netLot.daily_or_expiry = daily;
            surv.NetLot.Add(netLot);

            NetLot defaultNetLot;
            defaultNetLot = new NetLot();
            defaultNetLot.multiplier = 1;
            defaultNetLot.daily_or_expiry = expiry;
            surv.NetLot.Add(defaultNetLot);


            NetBuyValue netBuyValue;
            netBuyValue = new NetBuyValue();
            netBuyValue.value = templateValues.DailyNetBuyValue;
            netBuyValue.multiplier = 1;
            netBuyValue.is_enabled = templateValues.DailyNetBuyValueEnabled;
            netBuyValue.daily_or_expiry = daily;
            surv.NetBuyValue.Add(netBuyValue);

            NetBuyValue defaultNetBuyValue;
            defaultNetBuyValue = new NetBuyValue();
            defaultNetBuyValue.multiplier = 1;
            defaultNetBuyValue.daily_or_expiry = expiry;
            surv.NetBuyValue.Add(defaultNetBuyValue);

            // The min and max single-order limits are single objects like the pending-order
            // limits, each with multiplier 1 and the template's enabled flag.
            surv.MinSingleOrderValue = new MinSingleOrderValue();
            surv.MinSingleOrderQuantity = new MinSingleOrderQty();
            surv.MaxSingleOrderValue = new MaxSingleOrderValue();
            surv.MaxSingleOrderQuantity = new MaxSingleOrderQty();


            surv.MinSingleOrderValue.value = templateValues.MinSingleOrderValue;
            surv.MinSingleOrderValue.multiplier = 1;
            surv.MinSingleOrderValue.is_enabled = templateValues.MinSingleOrderValueEnabled;


            // The quantity limits are ints while the value limits are not, which is why only these
            // two lines cast.
            surv.MinSingleOrderQuantity.value = (int)templateValues.MinSingleOrderQty;
            surv.MinSingleOrderQuantity.multiplier = 1; 
            surv.MinSingleOrderQuantity.is_enabled = templateValues.MinSingleOrderQtyEnabled;

            surv.MaxSingleOrderValue.value = templateValues.MaxSingleOrderValue;
            surv.MaxSingleOrderValue.multiplier = 1; 
            surv.MaxSingleOrderValue.is_enabled = templateValues.MaxSingleOrderValueEnabled;

            surv.MaxSingleOrderQuantity.value = (int)templateValues.MaxSingleOrderQty;
            surv.MaxSingleOrderQuantity.multiplier = 1; 
            surv.MaxSingleOrderQuantity.is_enabled = templateValues.MaxSingleOrderQtyEnabled;

            // Copies each inclusion flag one by one from the template's nested LimitInclusion. If
            // that nested object is null, this initializer throws a NullReferenceException before
            // any flag is copied.
            surv.LimitInclusion = new LimitInclusion()
            {
                SarCreditForSale = templateValues.LimitInclusion.SarCreditForSale,
                SarCollateralBenefit = templateValues.LimitInclusion.SarCollateralBenefit,
                PoolPledgeCollateral = templateValues.LimitInclusion.PoolPledgeCollateral,
                PoolCollateralBenefit = templateValues.LimitInclusion.PoolCollateralBenefit,
                Overdraft = templateValues.LimitInclusion.Overdraft,
                NotionDeposit = templateValues.LimitInclusion.NotionDeposit,
                MiscDeposit = templateValues.LimitInclusion.MiscDeposit,
                ManualCollateral = templateValues.LimitInclusion.ManualCollateral,
                DpPledgeCollateral = templateValues.LimitInclusion.DpPledgeCollateral,
                DpCreditForSale = templateValues.LimitInclusion.DpCreditForSale,
                DpCollateralBenefit = templateValues.LimitInclusion.DpCollateralBenefit,
                CashDeposit = templateValues.LimitInclusion.CashDeposit,
                AdhocDeposit = templateValues.LimitInclusion.AdhocDeposit
            };

            
            // The include flags are copied as they are, with no defaulting. The parsed path reads
            // the same seven flags from the response item.
            surv.IncludeUnrealizedMtmProfit = templateValues.IncludeUnrealizedMtmProfit;
            surv.IncludeUnrealizedMtmLoss = templateValues.IncludeUnrealizedMtmLoss;
            surv.IncludePremiumMargin = templateValues.IncludePremiumMargin;
            surv.IncludePremiumBenefit = templateValues.IncludePremiumBenefit;
            surv.IncludeExposureMargin = templateValues.IncludeExposureMargin;
            surv.IncludeBookedProfit = templateValues.IncludeBookedProfit;
            surv.IncludeBookedLoss = templateValues.IncludeBookedLoss;

            // The gross lists repeat the daily-then-expiry pattern, with int casts on the two
            // quantity lists.
            surv.GrossSellValue = new List<GrossSellValue>();
            surv.GrossSellQuantity = new List<GrossSellQty>();
            surv.GrossBuyValue = new List<GrossBuyValue>();
            surv.GrossBuyQuantity = new List<GrossBuyQty>();

            GrossSellValue grossSellValue;
            grossSellValue = new GrossSellValue();
            grossSellValue.value = templateValues.DailyGrossSellValue;
            grossSellValue.multiplier = 1; 
            grossSellValue.is_enabled = templateValues.DailyGrossSellValueEnabled;
            grossSellValue.daily_or_expiry = daily;
            surv.GrossSellValue.Add(grossSellValue);

            GrossSellValue defaultGrossSellValue;
            defaultGrossSellValue = new GrossSellValue();
            defaultGrossSellValue.multiplier = 1; 
            defaultGrossSellValue.daily_or_expiry = expiry;
            surv.GrossSellValue.Add(defaultGrossSellValue);

            GrossSellQty grosssellQty;
            grosssellQty = new GrossSellQty();
            // The int cast narrows the daily gross sell quantity, in the same way as the net
            // quantity.
            grosssellQty.value = (int)templateValues.DailyGrossSellQty; 
            grosssellQty.multiplier = 1;
            grosssellQty.is_enabled = templateValues.DailyGrossSellQtyEnabled;
            grosssellQty.daily_or_expiry = daily;
            surv.GrossSellQuantity.Add(grosssellQty);

            GrossSellQty defaultGrossSellQty;
            defaultGrossSellQty = new GrossSellQty();
            defaultGrossSellQty.multiplier = 1; 
            defaultGrossSellQty.daily_or_expiry = expiry;
            surv.GrossSellQuantity.Add(defaultGrossSellQty);

            GrossBuyValue grossBuyValue;
            grossBuyValue = new GrossBuyValue();
            grossBuyValue.value = templateValues.DailyGrossBuyValue;
            grossBuyValue.multiplier = 1; 
            grossBuyValue.is_enabled = templateValues.DailyGrossBuyValueEnabled;
            grossBuyValue.daily_or_expiry = daily;
            surv.GrossBuyValue.Add(grossBuyValue);

            GrossBuyValue defaultGrossBuyValue;
            defaultGrossBuyValue = new GrossBuyValue();
            defaultGrossBuyValue.multiplier = 1; 
            defaultGrossBuyValue.daily_or_expiry = expiry;
            surv.GrossBuyValue.Add(defaultGrossBuyValue);

            GrossBuyQty grossbuyQty;
            grossbuyQty = new GrossBuyQty();
            grossbuyQty.value = (int)templateValues.DailyGrossBuyQty;
            grossbuyQty.multiplier = 1; 
            grossbuyQty.is_enabled = templateValues.DailyGrossBuyQtyEnabled;
            grossbuyQty.daily_or_expiry = daily;
            surv.GrossBuyQuantity.Add(grossbuyQty);

            GrossBuyQty defaultGrossBuyQty;
            defaultGrossBuyQty = new GrossBuyQty();
            defaultGrossBuyQty.multiplier = 1; 
            defaultGrossBuyQty.daily_or_expiry = expiry;
            surv.GrossBuyQuantity.Add(defaultGrossBuyQty);

            // Notifies listeners through OnUnAuthorizedAccessEvent with the current message, as
            // the public methods do, before returning the built object.
            this.OnUnAuthorizedAccessEvent(message);
            return surv;
        }

        /// <summary>
        /// Splits strKey into exactly four underscore-separated parts and sends a GET for that
        /// client's surveillance. It returns a dictionary keyed by
        /// clientId_exchange_series_productType. Example: "C1_NSE_EQ_CNC" gives clientId C1,
        /// exchange NSE, series EQ and productType CNC. Any part that itself contains an underscore
        /// makes more than four pieces, and the method returns null. It also returns null when
        /// there is no portal instance or when a template lookup misses. When the response is not
        /// successful, it returns an empty dictionary.
        /// </summary>
        public Dictionary<string, Surveillance> FetchSurveillance(string strKey, string type)
        {
            string clientId = null;
            string exchange = null;
            string seriesName = null;
            string productType = null;

            // A null or empty key returns null before any request is built.
            if (string.IsNullOrEmpty(strKey)) return null;
            string[] key = strKey.Split('_');
            // A key must split into exactly four pieces. For example, "C1_NSE_EQ" has 3 and
            // "C1_NSE_EQ_CNC_X" has 5, so both return null.
            if (key.Length != 4) return null;

            clientId = key[0];
            exchange = key[1];
            seriesName = key[2];
            productType = key[3];


            // Only client_id goes into the query, so the server returns every combination for that
            // client. The exchange, series and product type are matched locally against each
            // element below. The client id is concatenated without URL escaping.
            string url = this.apiString + "/v1/rms/surveillance?client_id=" + clientId;
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "GET";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
            // Setting Proxy to null makes HttpWebRequest connect directly instead of using the
            // default system proxy.
            httpWebRequest.Proxy = null;
            // Controls both template branches below: they run only when this is non-empty.
            string userType = null;

            // Rebuilt from the four split parts, so it equals strKey whenever the split check
            // passed. This is the key the caller asked for.
            string key1 = clientId + "_" + exchange + "_" + seriesName + "_" + productType;

            // The result dictionary. When the request is unsuccessful nothing is added, so the
            // caller gets an empty dictionary rather than null.
            Dictionary<string, Surveillance> temp = new Dictionary<string, Surveillance>();
            // The request object has already been created, but nothing is sent when the portal is
            // missing.
            if (_httpPortalInstance == null) return null;
            Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(httpWebRequest);
            if (response != null && response.Successful)
            {
                string resultString = response.Message;
                // Reads the top-level response object. The indexer on the next line throws
                // KeyNotFoundException if is_overriden is absent.
                Dictionary<string, object> dResp = JsonConvert.DeserializeObject<Dictionary<string, object>>(resultString);
                string IsOverriden = dResp["is_overriden"].ToString();
                // A case-insensitive "false" means the client has no overridden parameters, so a
                // template is used. Any other value leads to the per-client surveillance_params
                // being parsed.
                if ((IsOverriden.ToString().ToLower() == "false"))
                {
                    // Without a user type, this branch adds nothing, and control falls through to
                    // return the empty dictionary.
                    if (!string.IsNullOrEmpty(userType))
                    {

                        // The template key puts the user type in place of the client id. For
                        // example, user type U with the same other parts gives "U_NSE_EQ_CNC".
                        string rmsTemplateKey = userType + "_" + exchange + "_" + seriesName + "_" + productType;
                        // In this branch the shared template field is always refetched and
                        // overwritten, unlike the mismatch branch below, which fetches only when
                        // the field is empty.
                        _fetchedTemplateVlauesDictionary = FetchSpecificRmsTemplates(userType, type);
                        if (this._fetchedTemplateVlauesDictionary.ContainsKey(rmsTemplateKey))
                        {
                            Surveillance surv = HandlingTemplateValues(this._fetchedTemplateVlauesDictionary[rmsTemplateKey]);
                            temp.Add(key1, surv);
                            return temp;

                        }
                        // A user type whose templates lack this exchange/series/product
                        // combination yields null, not an empty dictionary.
                        return null;
                    }
                }
                else
                {
                    if (resultString != null)
                    {
                        // surveillance_params must be a JSON array. Each element describes one
                        // client/exchange/series/product combination, and JArray.Parse throws if
                        // the value is not an array.
                        var jarray = Newtonsoft.Json.Linq.JArray.Parse(dResp["surveillance_params"].ToString());


                        foreach (Newtonsoft.Json.Linq.JToken item in jarray)
                        {
                            Surveillance surv = new Surveillance();

                            // These four properties must exist on every element, because ToString
                            // on a missing property's null token throws NullReferenceException.
                            surv.Series = item["series"].ToString();
                            surv.ProductType = item["product_type"].ToString();
                            surv.Exchange = item["exchange"].ToString();
                            surv.ClientId = item["client_id"].ToString();
                            // Built in the same order as key1, so that the element can be compared
                            // with the requested combination.
                            string key2 = surv.ClientId + "_" + surv.Exchange + "_" + surv.Series + "_" + surv.ProductType;
                            // The comparison trims only leading and trailing spaces. When a user
                            // type is set, the first element that does not match ends the loop
                            // through the template path. When no user type is set, non-matching
                            // elements are still parsed and added under their own key2.
                            if (key1.Trim() != key2.Trim())
                            {
                                if (!string.IsNullOrEmpty(userType))
                                {

                                    string rmsTemplateKey = userType + "_" + exchange + "_" + seriesName + "_" + productType;

                                    // Fetches templates only when the shared field is empty, so
                                    // templates already loaded by an earlier call are reused.
                                    if (this._fetchedTemplateVlauesDictionary.Count == 0)
                                        this._fetchedTemplateVlauesDictionary = FetchSpecificRmsTemplates(userType, type);
                                    if (this._fetchedTemplateVlauesDictionary.ContainsKey(rmsTemplateKey))
                                    {
                                        Surveillance defaultSurv = HandlingTemplateValues(this._fetchedTemplateVlauesDictionary[rmsTemplateKey]);
                                        // The guard keeps Add from throwing when an earlier
                                        // matching element already put key1 into the result. In
                                        // that case the parsed entry is kept and the template is
                                        // ignored.
                                        if (!temp.ContainsKey(key1))
                                            temp.Add(key1, defaultSurv);
                                        // Returns immediately, so elements after the mismatching
                                        // one are never parsed.
                                        return temp;
                                    }
                                    return null;
                                }

                            }

                            // Turnover comes as a JSON array of objects. The explicit JToken casts
                            // below throw when a property is missing or has an incompatible type,
                            // which aborts the whole call.
                            surv.Turnover = new List<Turnover>();


                            var jarraytoTurnover = Newtonsoft.Json.Linq.JArray.Parse(item["turnover"].ToString());


                            foreach (Newtonsoft.Json.Linq.JToken turnover in jarraytoTurnover)
                            {
                                Turnover key3;
                                key3 = new Turnover();
                                // Unlike the template path, the multiplier and each entry's tag
                                // come from the server, so the list length and order follow the
                                // response rather than the fixed daily/expiry pair.
                                key3.value = (double)turnover["value"];
                                key3.multiplier = (int)turnover["multiplier"];
                                key3.is_enabled = (bool)turnover["is_enabled"];
                                key3.daily_or_expiry = turnover["daily_or_expiry"].ToString();
                                surv.Turnover.Add(key3);
                            }



                            // The single-valued limits are JSON objects, not arrays, and each is
                            // rebuilt as a new instance before being filled.
                            surv.MtmLossLimit = new MtmLossLimit();
                            surv.PendingSellOrderValue = new PendingSellOrderValue();
                            surv.PendingOrderValue = new PendingOrderValue();
                            surv.PendingBuyOrderValue = new PendingBuyOrderValue();

                            // Each limit object is re-serialized and deserialized into a
                            // Dictionary of JValue so that its fields can be looked up by name. A
                            // missing name throws KeyNotFoundException at lookup.
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> pendingSellOrderValueResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["pending_sell_order_value"].ToString());
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> pendingBuyOrderValueResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["pending_buy_order_value"].ToString());
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> pendingOrderValueResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["pending_order_value"].ToString());
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> mtmLossLimitResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["mtm_loss_limit"].ToString());

                            // Casting JValue to JToken first selects JToken's explicit conversion
                            // operators to double and bool.
                            surv.MtmLossLimit.value = (double)(JToken)mtmLossLimitResult["value"];
                            surv.MtmLossLimit.multiplier = 1;
                            surv.MtmLossLimit.is_enabled = (bool)(JToken)mtmLossLimitResult["is_enabled"];


                            // The pending-order limits take value, multiplier and is_enabled from
                            // the response, so the multiplier can differ from 1 here.
                            surv.PendingSellOrderValue.value = (double)(JToken)pendingSellOrderValueResult["value"];
                            surv.PendingSellOrderValue.multiplier = (int)(JToken)pendingSellOrderValueResult["multiplier"];
                            surv.PendingSellOrderValue.is_enabled = (bool)(JToken)pendingSellOrderValueResult["is_enabled"];


                            surv.PendingOrderValue.value = (double)(JToken)pendingOrderValueResult["value"];
                            surv.PendingOrderValue.multiplier = (int)(JToken)pendingOrderValueResult["multiplier"];
                            surv.PendingOrderValue.is_enabled = (bool)(JToken)pendingOrderValueResult["is_enabled"];

                            surv.PendingBuyOrderValue.value = (double)(JToken)pendingBuyOrderValueResult["value"];
                            surv.PendingBuyOrderValue.multiplier = (int)(JToken)pendingBuyOrderValueResult["multiplier"];
                            surv.PendingBuyOrderValue.is_enabled = (bool)(JToken)pendingBuyOrderValueResult["is_enabled"];


                            // Assigns the loss limit again, this time with the multiplier read
                            // from the response. The 1 set above is therefore replaced by the
                            // server's value, and this line requires a multiplier key in
                            // mtm_loss_limit.
                            surv.MtmLossLimit.is_enabled = (bool)(JToken)mtmLossLimitResult["is_enabled"];
                            surv.MtmLossLimit.value = (double)(JToken)mtmLossLimitResult["value"];
                            surv.MtmLossLimit.multiplier = (int)(JToken)mtmLossLimitResult["multiplier"];


                            surv.NetSellValue = new List<NetSellValue>();
                            surv.NetQty = new List<NetQty>();
                            surv.NetLot = new List<NetLot>();
                            surv.NetBuyValue = new List<NetBuyValue>();

                            // All four arrays are parsed before any loop runs, so a missing or
                            // non-array property fails before any net entry is added.
                            var jarraytoNetSellValue = Newtonsoft.Json.Linq.JArray.Parse(item["net_sell_value"].ToString());
                            var jarraytoNetQty = Newtonsoft.Json.Linq.JArray.Parse(item["net_qty"].ToString());
                            var jarraytoNetLot = Newtonsoft.Json.Linq.JArray.Parse(item["net_lot"].ToString());
                            var jarraytoNetBuyValue = Newtonsoft.Json.Linq.JArray.Parse(item["net_buy_value"].ToString());

                            foreach (Newtonsoft.Json.Linq.JToken netsellvalue in jarraytoNetSellValue)
                            {
                                NetSellValue key4;
                                key4 = new NetSellValue();
                                key4.value = (double)netsellvalue["value"];
                                key4.multiplier = (int)netsellvalue["multiplier"];
                                key4.is_enabled = (bool)netsellvalue["is_enabled"];
                                key4.daily_or_expiry = netsellvalue["daily_or_expiry"].ToString();
                                surv.NetSellValue.Add(key4);
                            }

                            foreach (Newtonsoft.Json.Linq.JToken netQty in jarraytoNetQty)
                            {
                                NetQty key5;
                                key5 = new NetQty();
                                // Net quantity and lot values are read as int, while sell and buy
                                // values are read as double.
                                key5.value = (int)netQty["value"];
                                key5.multiplier = (int)netQty["multiplier"];
                                key5.is_enabled = (bool)netQty["is_enabled"];
                                key5.daily_or_expiry = netQty["daily_or_expiry"].ToString();
                                surv.NetQty.Add(key5);
                            }

                            foreach (Newtonsoft.Json.Linq.JToken netLot in jarraytoNetLot)
                            {
                                NetLot key6;
                                key6 = new NetLot();
                                key6.value = (int)netLot["value"];
                                key6.multiplier = (int)netLot["multiplier"];
                                key6.is_enabled = (bool)netLot["is_enabled"];
                                key6.daily_or_expiry = netLot["daily_or_expiry"].ToString();
                                surv.NetLot.Add(key6);
                            }
                            foreach (Newtonsoft.Json.Linq.JToken netBuyValue in jarraytoNetBuyValue)
                            {
                                NetBuyValue key7;
                                key7 = new NetBuyValue();
                                key7.value = (double)netBuyValue["value"];
                                key7.multiplier = (int)netBuyValue["multiplier"];
                                key7.is_enabled = (bool)netBuyValue["is_enabled"];
                                key7.daily_or_expiry = netBuyValue["daily_or_expiry"].ToString();
                                surv.NetBuyValue.Add(key7);
                            }

                            // The single-order limits use the same dictionary lookup as the
                            // pending-order limits, and each of the three keys is required.
                            surv.MinSingleOrderValue = new MinSingleOrderValue();
                            surv.MinSingleOrderQuantity = new MinSingleOrderQty();
                            surv.MaxSingleOrderValue = new MaxSingleOrderValue();
                            surv.MaxSingleOrderQuantity = new MaxSingleOrderQty();


                            Dictionary<string, Newtonsoft.Json.Linq.JValue> minSingleOrderValueResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["min_single_order_value"].ToString());
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> minSingleOrderQuantityResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["min_single_order_quantity"].ToString());
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> maxSingleOrderValueResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["max_single_order_value"].ToString());
                            Dictionary<string, Newtonsoft.Json.Linq.JValue> maxSingleOrderQuantityResult = JsonConvert.DeserializeObject<Dictionary<string, Newtonsoft.Json.Linq.JValue>>(item["max_single_order_quantity"].ToString());

                            surv.MinSingleOrderValue.value = (double)(JToken)minSingleOrderValueResult["value"];
                            surv.MinSingleOrderValue.multiplier = (int)(JToken)minSingleOrderValueResult["multiplier"];
                            surv.MinSingleOrderValue.is_enabled = (bool)(JToken)minSingleOrderValueResult["is_enabled"];


                            surv.MinSingleOrderQuantity.value = (int)(JToken)minSingleOrderQuantityResult["value"];
                            surv.MinSingleOrderQuantity.multiplier = (int)(JToken)minSingleOrderQuantityResult["multiplier"];
                            surv.MinSingleOrderQuantity.is_enabled = (bool)(JToken)minSingleOrderQuantityResult["is_enabled"];

                            surv.MaxSingleOrderValue.value = (double)(JToken)maxSingleOrderValueResult["value"];
                            surv.MaxSingleOrderValue.multiplier = (int)(JToken)maxSingleOrderValueResult["multiplier"];
                            surv.MaxSingleOrderValue.is_enabled = (bool)(JToken)maxSingleOrderValueResult["is_enabled"];

                            surv.MaxSingleOrderQuantity.value = (int)(JToken)maxSingleOrderQuantityResult["value"];
                            surv.MaxSingleOrderQuantity.multiplier = (int)(JToken)maxSingleOrderQuantityResult["multiplier"];
                            surv.MaxSingleOrderQuantity.is_enabled = (bool)(JToken)maxSingleOrderQuantityResult["is_enabled"];

                            // Deserializing into Dictionary<string, object> gives boxed bools for
                            // JSON true and false, so the unboxing casts below work. A missing key
                            // throws KeyNotFoundException, and a non-bool value throws
                            // InvalidCastException.
                            var limitInclusionResult = JsonConvert.DeserializeObject<Dictionary<string, object>>(item["limit_inclusion"].ToString());
                            surv.LimitInclusion = new LimitInclusion()
                            {
                                SarCreditForSale = (bool)limitInclusionResult["sar_credit_for_sale"],
                                SarCollateralBenefit = (bool)limitInclusionResult["sar_collateral_benefit"],
                                PoolPledgeCollateral = (bool)limitInclusionResult["pool_pledge_collateral"],
                                PoolCollateralBenefit = (bool)limitInclusionResult["pool_collateral_benefit"],
                                Overdraft = (bool)limitInclusionResult["overdraft"],
                                NotionDeposit = (bool)limitInclusionResult["notion_deposit"],
                                MiscDeposit = (bool)limitInclusionResult["misc_deposit"],
                                ManualCollateral = (bool)limitInclusionResult["manual_collateral"],
                                DpPledgeCollateral = (bool)limitInclusionResult["dp_pledge_collateral"],
                                DpCreditForSale = (bool)limitInclusionResult["dp_credit_for_sale"],
                                DpCollateralBenefit = (bool)limitInclusionResult["dp_collateral_benefit"],
                                CashDeposit = (bool)limitInclusionResult["cash_deposit"],
                                AdhocDeposit = (bool)limitInclusionResult["adhoc_deposit"]
                            };








                            // The include flags are read straight from the element. A missing flag
                            // gives a null token, and the bool cast then throws.
                            surv.IncludeUnrealizedMtmProfit = (bool)item["include_unrealized_mtm_profit"];
                            surv.IncludeUnrealizedMtmLoss = (bool)item["include_unrealized_mtm_loss"];
                            surv.IncludePremiumMargin = (bool)item["include_premium_margin"];
                            surv.IncludePremiumBenefit = (bool)item["include_premium_benefit"];
                            surv.IncludeExposureMargin = (bool)item["include_exposure_margin"];
                            surv.IncludeBookedProfit = (bool)item["include_booked_profit"];
                            surv.IncludeBookedLoss = (bool)item["include_booked_loss"];

                            surv.GrossSellValue = new List<GrossSellValue>();
                            surv.GrossSellQuantity = new List<GrossSellQty>();
                            surv.GrossBuyValue = new List<GrossBuyValue>();
                            surv.GrossBuyQuantity = new List<GrossBuyQty>();


                            // The gross arrays are parsed up front like the net arrays. The
                            // quantity entries below cast to int and the value entries to double.
                            var jarraytoGrossSellValue = Newtonsoft.Json.Linq.JArray.Parse(item["gross_sell_value"].ToString());
                            var jarraytoGrossSellQty = Newtonsoft.Json.Linq.JArray.Parse(item["gross_sell_quantity"].ToString());
                            var jarraytoGrossBuyValue = Newtonsoft.Json.Linq.JArray.Parse(item["gross_buy_value"].ToString());
                            var jarraytoGrossBuyQty = Newtonsoft.Json.Linq.JArray.Parse(item["gross_buy_quantity"].ToString());

                            foreach (Newtonsoft.Json.Linq.JToken grossSellValue in jarraytoGrossSellValue)
                            {
                                GrossSellValue key8;
                                key8 = new GrossSellValue();
                                key8.value = (double)grossSellValue["value"];
                                key8.multiplier = (int)grossSellValue["multiplier"];
                                key8.is_enabled = (bool)grossSellValue["is_enabled"];
                                key8.daily_or_expiry = grossSellValue["daily_or_expiry"].ToString();
                                surv.GrossSellValue.Add(key8);
                            }

                            foreach (Newtonsoft.Json.Linq.JToken grossSellQty in jarraytoGrossSellQty)
                            {
                                GrossSellQty key9;
                                key9 = new GrossSellQty();
                                key9.value = (int)grossSellQty["value"];
                                key9.multiplier = (int)grossSellQty["multiplier"];
                                key9.is_enabled = (bool)grossSellQty["is_enabled"];
                                key9.daily_or_expiry = grossSellQty["daily_or_expiry"].ToString();
                                surv.GrossSellQuantity.Add(key9);
                            }


                            foreach (Newtonsoft.Json.Linq.JToken grossBuyValue in jarraytoGrossBuyValue)
                            {
                                GrossBuyValue key10;
                                key10 = new GrossBuyValue();
                                key10.value = (double)grossBuyValue["value"];
                                key10.multiplier = (int)grossBuyValue["multiplier"];
                                key10.is_enabled = (bool)grossBuyValue["is_enabled"];
                                key10.daily_or_expiry = grossBuyValue["daily_or_expiry"].ToString();
                                surv.GrossBuyValue.Add(key10);
                            }

                            foreach (Newtonsoft.Json.Linq.JToken grossBuyQty in jarraytoGrossBuyQty)
                            {
                                GrossBuyQty key11;
                                key11 = new GrossBuyQty();
                                key11.value = (int)grossBuyQty["value"];
                                key11.multiplier = (int)grossBuyQty["multiplier"];
                                key11.is_enabled = (bool)grossBuyQty["is_enabled"];
                                key11.daily_or_expiry = grossBuyQty["daily_or_expiry"].ToString();
                                surv.GrossBuyQuantity.Add(key11);
                            }
                            // The first element for a given key wins, and later duplicates with
                            // the same key2 are skipped instead of making Add throw.
                            if (!temp.ContainsKey(key2))
                                temp.Add(key2, surv);
                        }
                    }
                }
            }
            else
            {
                // On failure the response text replaces message. A null response leaves message as
                // it was.
                if (response != null)
                    this.message = response.Message;
            }
            // FetchSurveillance never resets message, so on success the event carries whatever
            // message was left by an earlier call. The return paths inside the template branches
            // skip this call.
            this.OnUnAuthorizedAccessEvent(this.message);
            return temp;
        }

        /// <summary>
        /// Sends a PUT with the JSON body {client_id, role_id} to assign a role to one client. It
        /// returns the response message on success or failure, "" when there is no response, and
        /// null when no portal instance exists.
        /// </summary>
        public string AssignRoleToClient(string clientId, long roleId)
        {
            // Reset first so that a null response returns "" rather than a message left from an
            // earlier call.
            this.message = "";
            string url = this.apiString + "/v1/rbac/clients";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
            // As in FetchSurveillance, the request bypasses the default system proxy.
            httpWebRequest.Proxy = null;
            // The body is written to the request stream before PerformRequest sends the request.
            using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                AssignRoleClient jsonClass = new AssignRoleClient()
                {
                    client_id = clientId,
                    role_id = roleId
                };
                // The JSON property names come from AssignRoleClient's member names, client_id and
                // role_id, so those names form the wire format.
                string str = JsonConvert.SerializeObject((object)jsonClass);
                streamWriter.Write(str);
                streamWriter.Flush();
                // Close runs inside the using block. Dispose then runs again on an already closed
                // writer, which StreamWriter accepts.
                streamWriter.Close();
            }
            // This check runs after the body is written, so a missing portal returns null with the
            // request stream already opened.
            if (this._httpPortalInstance == null) return null;
            ObbetroHttpResponse response = this._httpPortalInstance.PerformRequest(httpWebRequest);
            if (response != null && response.Successful)
            {
                // On success the returned string is the server's message text. The caller cannot
                // tell success from failure by the return value alone.
                this.message = response.Message;
                object obj = response.ResponseBody;
            }
            else
            {
                if (response != null)
                    this.message = response.Message;
            }
            // The event is raised on both success and failure, with the message that is also
            // returned.
            this.OnUnAuthorizedAccessEvent(this.message);
            return this.message;
        }

        /// <summary>
        /// Same flow as AssignRoleToClient but against the dealers endpoint with a dealer_id body.
        /// No Proxy assignment appears here, so the request keeps HttpWebRequest's default proxy
        /// settings.
        /// </summary>
        public string AssignRoleToDealer(string dealerId, long roleId)
        {
            this.message = "";
            string url = this.apiString + "/v1/rbac/dealers";
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json; charset=utf-8";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Accept = "application/json";
            httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
            using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                AssignRoleDealer jsonClass = new AssignRoleDealer()
                {
                    dealer_id = dealerId,
                    role_id = roleId
                };
                // Serialized with AssignRoleDealer's member names, dealer_id and role_id, as the
                // JSON keys.
                string str = JsonConvert.SerializeObject((object)jsonClass);
                streamWriter.Write(str);
                streamWriter.Flush();
                streamWriter.Close();
            }
            // As in the client variant, the portal check follows the body write, and a missing
            // portal returns null.
            if (this._httpPortalInstance == null) return null;
            ObbetroHttpResponse response = this._httpPortalInstance.PerformRequest(httpWebRequest);
            if (response != null && response.Successful)
            {
                this.message = response.Message;
                object obj = response.ResponseBody;
            }
            else
            {
                if (response != null)
                    this.message = response.Message;
            }
            // Raised with the dealer call's message, which is also the return value.
            this.OnUnAuthorizedAccessEvent(this.message);
            return this.message;
        }
    }
}
