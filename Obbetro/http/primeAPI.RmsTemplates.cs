/*
 * Fetches risk-management templates from the HTTP API, turns each element of the JSON array into a
 * CreateUpdateRmsTemplate, and files it in a dictionary keyed by a name or user plus exchange,
 * series and product type. All three methods follow the same path: build a GET URL from apiString,
 * put authToken in the X-Authorization-Token header, pass the request to
 * _httpPortalInstance.PerformRequest, parse the body as a JArray and copy fields one by one.
 * Results go into class-level dictionaries, which are also returned: AllCustomTemplates is
 * replaced by the first and third methods, and Alltemplates is only added to or updated by the
 * second. After any request has been sent, OnUnAuthorizedAccessEvent is raised with the shared
 * message field, which is set only when a response came back unsuccessful.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Obbetro.PrimeApi;
using System.Linq;


namespace Obbetro.http
{
    public partial class primeAPI
    {
        /// <summary>
        /// Returns every template of the given type, keyed by upper-cased
        /// name#exchange#series#product type. Elements with an empty template_id are skipped, and
        /// on a duplicate key the first element kept wins. Returns null when there is no portal
        /// instance, and an empty dictionary when the request gets no response or an unsuccessful
        /// one.
        /// </summary>
        public Dictionary<string, CreateUpdateRmsTemplate> FetchAllRmsCustomTemplates(string type)
        {
            
            // type is appended without encoding, so it must already be URL-safe; a value holding &
            // or spaces would change the query that is sent.
            string queryString = apiString + "/v1/rms/templates?template_type=" + type;


            // apiString must begin with an http or https scheme, because only then does
            // WebRequest.Create return an HttpWebRequest and the cast succeed.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(queryString);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            // The header carries whatever authToken holds at call time, so a valid token must
            // already be stored in the field.
            request.Headers["X-Authorization-Token"] = authToken;

            // A null Proxy sends the request straight to the host, bypassing the system default
            // proxy.
            request.Proxy = null;

            // The field is replaced before the instance check, so even the null-return path leaves
            // AllCustomTemplates as a fresh empty dictionary. A caller still holding the
            // dictionary from an earlier call keeps that old object.
            AllCustomTemplates = new Dictionary<string, CreateUpdateRmsTemplate>();


            if (_httpPortalInstance == null)//checking obbetro http api instance
            {
                // Null is distinct from an empty dictionary: it means no request was sent and no
                // event was raised.
                return null;

            }
            // PerformRequest may return null. Both branches below test for that, and a null
            // response falls through to the event with message unchanged.
            ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);


            if (response != null && response.Successful == true)
            {

                object content = response.ResponseBody;

                // The body must be a JSON array at the top level; JArray.Parse throws on an object
                // or invalid text. An empty array yields an empty dictionary.
                JArray templates = JArray.Parse(content.ToString());
                foreach (JToken jt in templates)
                {
                    // A new object is made for each element, so each dictionary value is
                    // independent of the others.
                    CreateUpdateRmsTemplate tempData = new CreateUpdateRmsTemplate();
                    
                    // Only the emptiness of template_id is tested, so the key itself must be
                    // present. A JSON null value prints as an empty string, so such an element is
                    // skipped.
                    if (!string.IsNullOrEmpty(jt["template_id"].ToString()))
                    {
                        tempData.TemplateId = jt["template_id"].ToString();
                        // ToUpper uses the current culture. The upper-cased name feeds the
                        // dictionary key, so names that differ only in case land on the same key.
                        tempData.TemplateName = jt["template_name"].ToString().ToUpper();
                        tempData.TemplateType = jt["template_type"].ToString();
                        // Each unguarded explicit cast from JToken needs its key present with a
                        // convertible value. A missing key or a JSON null on a bool, long or
                        // double cast throws, which ends the whole call and leaves
                        // AllCustomTemplates holding only the elements parsed so far.
                        tempData.DailyGrossBuyValueEnabled = (bool)jt["daily_gross_buy_value_enabled"];
                        tempData.IncludePremiumBenefit = (bool)jt["include_premium_benefit"];
                        tempData.IncludeUnrealizedMtmProfit = (bool)jt["include_unrealized_mtm_profit"];
                        tempData.MinSingleOrderQty = (long)jt["min_single_order_qty"];
                        tempData.DailyNetLot = (long)jt["daily_net_lot"];
                        tempData.MaxSingleOrderValue = (double)jt["max_single_order_value"];
                        tempData.IncludeUnrealizedMtmLoss = (bool)jt["include_unrealized_mtm_loss"];
                        tempData.MinSingleOrderValueEnabled = (bool)jt["min_single_order_value_enabled"];
                        tempData.DailyNetQtyEnabled = (bool)jt["daily_net_qty_enabled"];
                        tempData.MinSingleOrderValue = (double)jt["min_single_order_value"];
                        tempData.DailyGrossBuyQty = (long)jt["daily_gross_buy_qty"];
                        tempData.DailyGrossBuyQtyEnabled = (bool)jt["daily_gross_buy_qty_enabled"];
                        tempData.MarginCalculationMethod = jt["margin_calculation_method"].ToString();
                        tempData.IncludePremiumMargin = (bool)jt["include_premium_margin"];
                        tempData.MaxSingleOrderQty = (long)jt["max_single_order_qty"];
                        tempData.DailyNetBuyValueEnabled = (bool)jt["daily_net_buy_value_enabled"];
                        tempData.DailyNetSellValueEnabled = (bool)jt["daily_net_sell_value_enabled"];
                        tempData.PendingOrderValueEnabled = (bool)jt["pending_order_value_enabled"];
                        tempData.MinSingleOrderQtyEnabled = (bool)jt["min_single_order_qty_enabled"];
                        tempData.DailyNetQty = (long)jt["daily_net_qty"];
                        tempData.PendingOrderValue = (double)jt["pending_order_value"];
                        tempData.Exchange = jt["exchange"].ToString();
                        tempData.DailyGrossSellQtyEnabled = (bool)jt["daily_gross_sell_qty_enabled"];
                        tempData.DailyNetBuyValue = (double)jt["daily_net_buy_value"];
                        // limit_inclusion is re-serialized and read into a string-to-object
                        // dictionary. Json.NET stores JSON true/false as boxed bool, so the (bool)
                        // unboxing casts below work only when each value is a JSON boolean. A
                        // missing name throws KeyNotFoundException.
                        var dictLi = JsonConvert.DeserializeObject<Dictionary<string, object>>(jt["limit_inclusion"].ToString());
                        tempData.LimitInclusion = new LimitInclusion();
                        tempData.LimitInclusion.CashDeposit = (bool)dictLi["cash_deposit"];
                        tempData.LimitInclusion.AdhocDeposit = (bool)dictLi["adhoc_deposit"];
                        tempData.LimitInclusion.NotionDeposit = (bool)dictLi["notion_deposit"];
                        tempData.LimitInclusion.MiscDeposit = (bool)dictLi["misc_deposit"];
                        tempData.LimitInclusion.ManualCollateral = (bool)dictLi["manual_collateral"];
                        tempData.LimitInclusion.Overdraft = (bool)dictLi["overdraft"];
                        tempData.LimitInclusion.DpCollateralBenefit = (bool)dictLi["dp_collateral_benefit"];
                        tempData.LimitInclusion.PoolCollateralBenefit = (bool)dictLi["pool_collateral_benefit"];
                        tempData.LimitInclusion.SarCollateralBenefit = (bool)dictLi["sar_collateral_benefit"];
                        tempData.LimitInclusion.DpCreditForSale = (bool)dictLi["dp_credit_for_sale"];
                        tempData.LimitInclusion.SarCreditForSale = (bool)dictLi["sar_credit_for_sale"];
                        tempData.LimitInclusion.DpPledgeCollateral = (bool)dictLi["dp_pledge_collateral"];
                        tempData.LimitInclusion.PoolPledgeCollateral = (bool)dictLi["pool_pledge_collateral"];
                        tempData.LimitInclusion.optionCreditForSell = (bool)dictLi["option_credit_for_sell"];
                        tempData.IncludeBookedProfit = (bool)jt["include_booked_profit"];
                        tempData.DailyNetLotEnabled = (bool)jt["daily_net_lot_enabled"];
                        tempData.PendingSellOrderValueEnabled = (bool)jt["pending_sell_order_value_enabled"];
                        tempData.Series = jt["series"].ToString();
                        tempData.MaxSingleOrderQtyEnabled = (bool)jt["max_single_order_qty_enabled"];
                        tempData.ProductType = jt["product_type"].ToString();
                        tempData.PendingSellOrderValue = (double)jt["pending_sell_order_value"];
                        tempData.IncludeBookedLoss = (bool)jt["include_booked_loss"];
                        tempData.DailyNetSellValue = (double)jt["daily_net_sell_value"];
                        tempData.DailyGrossSellValue = (double)jt["daily_gross_sell_value"];
                        tempData.DailyTurnOverEnabled = (bool)jt["daily_turn_over_enabled"];
                        tempData.DailyTurnOver = (double)jt["daily_turn_over"];
                        tempData.IncludeExposureMargin = (bool)jt["include_exposure_margin"];
                        tempData.DailyGrossSellQty = (long)jt["daily_gross_sell_qty"];
                        tempData.PendingBuyOrderValueEnabled = (bool)jt["pending_buy_order_value_enabled"];
                        tempData.MaxSingleOrderValueEnabled = (bool)jt["max_single_order_value_enabled"];
                        tempData.DailyGrossBuyValue = (double)jt["daily_gross_buy_value"];
                        tempData.DailyGrossSellValueEnabled = (bool)jt["daily_gross_sell_value_enabled"];
                        tempData.MtmLossLimitEnabled = (bool)jt["mtm_loss_enabled"];
                        tempData.MtmLossLimitValue = (double)jt["mtm_loss_limit"];
                        // Fields read under a guard are optional. The null test covers a missing
                        // key, and the empty-string test covers JSON null (which prints as empty)
                        // as well as an empty string; in any of these cases the property is left
                        // untouched.
                        if (jt["buy_side_margin_percentage"] != null && !string.IsNullOrEmpty(jt["buy_side_margin_percentage"].ToString()))
                            tempData.BuySideClientMarginPercentage = (decimal)jt["buy_side_margin_percentage"];
                        if (jt["sell_side_margin_percentage"] != null && !string.IsNullOrEmpty(jt["sell_side_margin_percentage"].ToString()))
                            tempData.SellSideClientMarginPercentage = (decimal)jt["sell_side_margin_percentage"];
                        if (jt["mis_buy_leverage"] != null && !string.IsNullOrEmpty(jt["mis_buy_leverage"].ToString()))
                            tempData.MisBuyLeverage = (double)jt["mis_buy_leverage"];
                        if (jt["mis_sell_leverage"] != null && !string.IsNullOrEmpty(jt["mis_sell_leverage"].ToString()))
                            tempData.MisSellLeverage = (double)jt["mis_sell_leverage"];
                        // For the square-off and multiplier fields the guard tests the token type
                        // instead. An explicit JSON null is skipped, but an empty string is not
                        // filtered and still reaches the cast.
                        if (jt["mis_square_off_enabled"] != null && jt["mis_square_off_enabled"].Type != JTokenType.Null)
                            tempData.SquareOffTimeEnabled = (bool)jt["mis_square_off_enabled"];
                        if (jt["mis_square_off_time_cat_a"] != null && jt["mis_square_off_time_cat_a"].Type != JTokenType.Null)
                            tempData.SquareOffTimeA = (string)jt["mis_square_off_time_cat_a"];
                        if (jt["mis_square_off_time_cat_b"] != null && jt["mis_square_off_time_cat_b"].Type != JTokenType.Null)
                            tempData.SquareOffTimeB = (string)jt["mis_square_off_time_cat_b"];
                        if (jt["mis_square_off_time_cat_c"] != null && jt["mis_square_off_time_cat_c"].Type != JTokenType.Null)
                            tempData.SquareOffTimeC = (string)jt["mis_square_off_time_cat_c"];
                        if (jt["mis_square_off_time_cat_d"] != null && jt["mis_square_off_time_cat_d"].Type != JTokenType.Null)
                            tempData.SquareOffTimeD = (string)jt["mis_square_off_time_cat_d"];
                        if (jt["multiplier_balance"] != null && jt["multiplier_balance"].Type != JTokenType.Null)
                            tempData.Multiplier = (decimal)jt["multiplier_balance"];

                        // Example: name "basic", exchange "EX1", series "EQ", product "P1" gives
                        // "BASIC#EX1#EQ#P1". Two elements that differ only in template_id share
                        // one key.
                        string key = tempData.TemplateName + '#' + tempData.Exchange + '#' + tempData.Series + '#' + tempData.ProductType;

                        // On a duplicate key the element already stored stays, and later ones are
                        // dropped without notice.
                        if (!AllCustomTemplates.ContainsKey(key))
                            AllCustomTemplates.Add(key, tempData);


                    }


                }


            }

            else if (response != null)
            {

                // message is a class field and is assigned only here. On success or on a null
                // response, the event below receives whatever an earlier call left in it.
                message = response.Message;
            }

            // Raised on every path past the instance check, success included, always with the
            // current message value.
            OnUnAuthorizedAccessEvent(message);
            return AllCustomTemplates;
        }

        /// <summary>
        /// Fetches the templates stored under templateName for the given type and merges them into
        /// Alltemplates. That field is neither created nor cleared here, so it must already be
        /// non-null, and the returned dictionary also holds templates from earlier calls. On a
        /// repeated key the newer element replaces the stored one, the reverse of
        /// FetchAllRmsCustomTemplates.
        /// </summary>
        public Dictionary<string, CreateUpdateRmsTemplate> FetchSpecificRmsTemplates(string templateName, string type)
        {
            
            // templateName is placed in the path without encoding; a name containing /, ? or
            // spaces changes the URL that is resolved.
            string queryString = apiString + "/v1/rms/templates/" + templateName + "?template_type=" + type;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(queryString);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;

            request.Proxy = null;


            // Returns null before any request is sent; Alltemplates is left as it was.
            if (_httpPortalInstance == null)//checking obbetro http api instance
            {
                return null;

            }

            ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);

            if (response != null && response.Successful == true)
            {
                object content = response.ResponseBody;

                // Same parsing rule as above. An empty array leaves Alltemplates unchanged and
                // still returns it.
                JArray templates = JArray.Parse(content.ToString());

                foreach (JToken jt in templates)
                {
                    
                    CreateUpdateRmsTemplate tempData = new CreateUpdateRmsTemplate();
                    // There is no template_id filter here, so every element is stored. Name,
                    // exchange, series and product type must all be present because the key is
                    // built from them.
                    tempData.TemplateId = jt["template_id"].ToString();
                    tempData.TemplateName = jt["template_name"].ToString().ToUpper();
                    tempData.DailyGrossBuyValueEnabled = (bool)jt["daily_gross_buy_value_enabled"];
                    var dictLi = JsonConvert.DeserializeObject<Dictionary<string, object>>(jt["limit_inclusion"].ToString());
                    tempData.LimitInclusion = new LimitInclusion();
                    tempData.LimitInclusion.CashDeposit = (bool)dictLi["cash_deposit"];
                    tempData.LimitInclusion.AdhocDeposit = (bool)dictLi["adhoc_deposit"];
                    tempData.LimitInclusion.NotionDeposit = (bool)dictLi["notion_deposit"];
                    tempData.LimitInclusion.MiscDeposit = (bool)dictLi["misc_deposit"];
                    tempData.LimitInclusion.ManualCollateral = (bool)dictLi["manual_collateral"];
                    tempData.LimitInclusion.Overdraft = (bool)dictLi["overdraft"];
                    tempData.LimitInclusion.DpCollateralBenefit = (bool)dictLi["dp_collateral_benefit"];
                    tempData.LimitInclusion.PoolCollateralBenefit = (bool)dictLi["pool_collateral_benefit"];
                    tempData.LimitInclusion.SarCollateralBenefit = (bool)dictLi["sar_collateral_benefit"];
                    tempData.LimitInclusion.DpCreditForSale = (bool)dictLi["dp_credit_for_sale"];
                    tempData.LimitInclusion.SarCreditForSale = (bool)dictLi["sar_credit_for_sale"];
                    tempData.LimitInclusion.DpPledgeCollateral = (bool)dictLi["dp_pledge_collateral"];
                    tempData.LimitInclusion.PoolPledgeCollateral = (bool)dictLi["pool_pledge_collateral"];
                    tempData.LimitInclusion.optionCreditForSell = (bool)dictLi["option_credit_for_sell"];
                    tempData.IncludePremiumBenefit = (bool)jt["include_premium_benefit"];
                    tempData.IncludeUnrealizedMtmProfit = (bool)jt["include_unrealized_mtm_profit"];
                    tempData.MinSingleOrderQty = (long)jt["min_single_order_qty"];
                    tempData.DailyNetLot = (long)jt["daily_net_lot"];
                    tempData.MaxSingleOrderValue = (double)jt["max_single_order_value"];
                    tempData.IncludeUnrealizedMtmLoss = (bool)jt["include_unrealized_mtm_loss"];
                    tempData.MinSingleOrderValueEnabled = (bool)jt["min_single_order_value_enabled"];
                    tempData.DailyNetQtyEnabled = (bool)jt["daily_net_qty_enabled"];
                    tempData.MinSingleOrderValue = (double)jt["min_single_order_value"];
                    // Unlike FetchAllRmsCustomTemplates, this method also fills
                    // PendingBuyOrderValue, read through a long cast.
                    tempData.PendingBuyOrderValue = (long)jt["pending_buy_order_value"];
                    tempData.DailyGrossBuyQty = (long)jt["daily_gross_buy_qty"];
                    tempData.DailyGrossBuyQtyEnabled = (bool)jt["daily_gross_buy_qty_enabled"];
                    tempData.MarginCalculationMethod = jt["margin_calculation_method"].ToString();
                    tempData.IncludePremiumMargin = (bool)jt["include_premium_margin"];
                    tempData.MaxSingleOrderQty = (long)jt["max_single_order_qty"];
                    tempData.DailyNetSellValueEnabled = (bool)jt["daily_net_sell_value_enabled"];
                    tempData.PendingOrderValueEnabled = (bool)jt["pending_order_value_enabled"];
                    tempData.MinSingleOrderQtyEnabled = (bool)jt["min_single_order_qty_enabled"];
                    tempData.DailyNetQty = (long)jt["daily_net_qty"];
                    tempData.PendingOrderValue = (double)jt["pending_order_value"];
                    tempData.Exchange = jt["exchange"].ToString();
                    tempData.DailyGrossSellQtyEnabled = (bool)jt["daily_gross_sell_qty_enabled"];
                    tempData.DailyNetBuyValue = (double)jt["daily_net_buy_value"];
                    tempData.IncludeBookedProfit = (bool)jt["include_booked_profit"];
                    tempData.DailyNetLotEnabled = (bool)jt["daily_net_lot_enabled"];
                    tempData.PendingSellOrderValueEnabled = (bool)jt["pending_sell_order_value_enabled"];
                    tempData.Series = jt["series"].ToString();
                    tempData.MaxSingleOrderQtyEnabled = (bool)jt["max_single_order_qty_enabled"];
                    tempData.ProductType = jt["product_type"].ToString();
                    tempData.PendingSellOrderValue = (double)jt["pending_sell_order_value"];
                    tempData.IncludeBookedLoss = (bool)jt["include_booked_loss"];
                    tempData.DailyNetSellValue = (double)jt["daily_net_sell_value"];
                    tempData.DailyGrossSellValue = (double)jt["daily_gross_sell_value"];
                    tempData.DailyTurnOverEnabled = (bool)jt["daily_turn_over_enabled"];
                    tempData.DailyTurnOver = (double)jt["daily_turn_over"];
                    tempData.IncludeExposureMargin = (bool)jt["include_exposure_margin"];
                    tempData.DailyGrossSellQty = (long)jt["daily_gross_sell_qty"];
                    tempData.PendingBuyOrderValueEnabled = (bool)jt["pending_buy_order_value_enabled"];
                    tempData.MaxSingleOrderValueEnabled = (bool)jt["max_single_order_value_enabled"];
                    tempData.DailyNetBuyValueEnabled = (bool)jt["daily_net_buy_value_enabled"];
                    tempData.DailyGrossBuyValue = (double)jt["daily_gross_buy_value"];
                    tempData.DailyGrossSellValueEnabled = (bool)jt["daily_gross_sell_value_enabled"];
                    tempData.MtmLossLimitEnabled = (bool)jt["mtm_loss_enabled"];
                    tempData.MtmLossLimitValue = (double)jt["mtm_loss_limit"];
                    // These reads index the token and call ToString directly, so the key must
                    // exist. A JSON null prints as empty and is skipped, leaving the property
                    // untouched.
                    if (!string.IsNullOrEmpty(jt["buy_side_margin_percentage"].ToString()))
                        tempData.BuySideClientMarginPercentage = (decimal)jt["buy_side_margin_percentage"];
                    if (!string.IsNullOrEmpty(jt["sell_side_margin_percentage"].ToString()))
                        tempData.SellSideClientMarginPercentage = (decimal)jt["sell_side_margin_percentage"];
                    if (!string.IsNullOrEmpty(jt["mis_buy_leverage"].ToString()))
                        tempData.MisBuyLeverage = (double)jt["mis_buy_leverage"];
                    if (!string.IsNullOrEmpty(jt["mis_sell_leverage"].ToString()))
                        tempData.MisSellLeverage = (double)jt["mis_sell_leverage"];
                    // The square-off and multiplier fields have no guard in this method. The bool
                    // and decimal casts need real values, while the string casts turn a JSON null
                    // or a missing key into a null string.
                    tempData.SquareOffTimeEnabled = (bool)jt["mis_square_off_enabled"];
                    tempData.SquareOffTimeA = (string)jt["mis_square_off_time_cat_a"];
                    tempData.SquareOffTimeB = (string)jt["mis_square_off_time_cat_b"];
                    tempData.SquareOffTimeC = (string)jt["mis_square_off_time_cat_c"];
                    tempData.SquareOffTimeD = (string)jt["mis_square_off_time_cat_d"];
                    tempData.Multiplier = (decimal)jt["multiplier_balance"];
                    // Only absence is tested, so a present key holding JSON null still reaches the
                    // decimal cast. Only this method reads this field.
                    if (jt["dealer_adhoc_multiplier"] != null)
                    {
                        tempData.adhoc_multiplier = (decimal)jt["dealer_adhoc_multiplier"];
                    }

                    // The key string is rebuilt for each lookup: it is inserted when new and
                    // overwritten otherwise. For any given key, the last element in the array is
                    // the one kept.
                    if (!Alltemplates.ContainsKey(tempData.TemplateName + '#' + tempData.Exchange + '#' + tempData.Series + '#' + tempData.ProductType))
                        Alltemplates.Add(tempData.TemplateName + '#' + tempData.Exchange + '#' + tempData.Series + '#' + tempData.ProductType, tempData);
                    else if (Alltemplates.ContainsKey(tempData.TemplateName + '#' + tempData.Exchange + '#' + tempData.Series + '#' + tempData.ProductType))
                    {
                        Alltemplates[tempData.TemplateName + '#' + tempData.Exchange + '#' + tempData.Series + '#' + tempData.ProductType] = tempData;

                    }



                }


            }

            else if (response != null)//checking the response uccessful property
            {

                // Only an unsuccessful response updates message; success and a null response leave
                // it as it was.
                message = response.Message;
            }


            // Raised whether or not the fetch succeeded, just before Alltemplates is returned.
            OnUnAuthorizedAccessEvent(message);
            return Alltemplates;
        }

        /// <summary>
        /// Fetches the templates mapped to userId for one exchange, product type and instrument
        /// key, and replaces AllCustomTemplates, the same field that FetchAllRmsCustomTemplates
        /// fills. Calling either method therefore discards the other's dictionary from the field.
        /// Keys start with userId rather than the template name, so several templates on the same
        /// exchange, series and product type collapse into one entry, the last one in the array.
        /// </summary>
        public Dictionary<string, CreateUpdateRmsTemplate> FetchTemplateNameMappedToAnyUser(string userId, string exchange, string productType, string instruType)
        {
           
            // All four arguments go into the URL without encoding; instruType is sent as
            // instrument_key.
            string queryString = apiString + "/v1/rms/templates/users/" + userId + "?exchange=" + exchange + "&product_type=" + productType + "&instrument_key=" + instruType;



            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(queryString);
            request.ContentType = "application/json; charset=utf-8";
            request.Method = "GET";
            request.Accept = "application/json";
            request.Headers["X-Authorization-Token"] = authToken;

            request.Proxy = null;

            // Reset before the instance check, as in FetchAllRmsCustomTemplates, so a null return
            // still leaves the field empty.
            AllCustomTemplates = new Dictionary<string, CreateUpdateRmsTemplate>();


            if (_httpPortalInstance == null)//checking obbetro http api instance
            {
                return null;

            }
            ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);

            if (response != null && response.Successful == true)
            {
                // A successful response with no body shows a modal message box, which blocks the
                // caller until it is dismissed, and then returns the empty dictionary.
                if (response.ResponseBody != null)
                {
                    object content = response.ResponseBody;

                    // An empty array also returns an empty dictionary, but without the message
                    // box.
                    JArray templates = JArray.Parse(content.ToString());
                    foreach (JToken jt in templates)
                    {
                        CreateUpdateRmsTemplate tempData = new CreateUpdateRmsTemplate();
                        // There is no template_id filter and no dealer_adhoc_multiplier read here;
                        // otherwise the field mapping follows FetchSpecificRmsTemplates in the
                        // same order.
                        tempData.TemplateId = jt["template_id"].ToString();
                        tempData.TemplateName = jt["template_name"].ToString().ToUpper();
                        tempData.DailyGrossBuyValueEnabled = (bool)jt["daily_gross_buy_value_enabled"];
                        var dictLi = JsonConvert.DeserializeObject<Dictionary<string, object>>(jt["limit_inclusion"].ToString());
                        tempData.LimitInclusion = new LimitInclusion();
                        tempData.LimitInclusion.CashDeposit = (bool)dictLi["cash_deposit"];
                        tempData.LimitInclusion.AdhocDeposit = (bool)dictLi["adhoc_deposit"];
                        tempData.LimitInclusion.NotionDeposit = (bool)dictLi["notion_deposit"];
                        tempData.LimitInclusion.MiscDeposit = (bool)dictLi["misc_deposit"];
                        tempData.LimitInclusion.ManualCollateral = (bool)dictLi["manual_collateral"];
                        tempData.LimitInclusion.Overdraft = (bool)dictLi["overdraft"];
                        tempData.LimitInclusion.DpCollateralBenefit = (bool)dictLi["dp_collateral_benefit"];
                        tempData.LimitInclusion.PoolCollateralBenefit = (bool)dictLi["pool_collateral_benefit"];
                        tempData.LimitInclusion.SarCollateralBenefit = (bool)dictLi["sar_collateral_benefit"];
                        tempData.LimitInclusion.DpCreditForSale = (bool)dictLi["dp_credit_for_sale"];
                        tempData.LimitInclusion.SarCreditForSale = (bool)dictLi["sar_credit_for_sale"];
                        tempData.LimitInclusion.DpPledgeCollateral = (bool)dictLi["dp_pledge_collateral"];
                        tempData.LimitInclusion.PoolPledgeCollateral = (bool)dictLi["pool_pledge_collateral"];
                        tempData.LimitInclusion.optionCreditForSell = (bool)dictLi["option_credit_for_sell"];
                        tempData.IncludePremiumBenefit = (bool)jt["include_premium_benefit"];
                        tempData.IncludeUnrealizedMtmProfit = (bool)jt["include_unrealized_mtm_profit"];
                        tempData.MinSingleOrderQty = (long)jt["min_single_order_qty"];
                        tempData.DailyNetLot = (long)jt["daily_net_lot"];
                        tempData.MaxSingleOrderValue = (double)jt["max_single_order_value"];
                        tempData.IncludeUnrealizedMtmLoss = (bool)jt["include_unrealized_mtm_loss"];
                        tempData.MinSingleOrderValueEnabled = (bool)jt["min_single_order_value_enabled"];
                        tempData.DailyNetQtyEnabled = (bool)jt["daily_net_qty_enabled"];
                        tempData.MinSingleOrderValue = (double)jt["min_single_order_value"];
                        tempData.PendingBuyOrderValue = (long)jt["pending_buy_order_value"];
                        tempData.DailyGrossBuyQty = (long)jt["daily_gross_buy_qty"];
                        tempData.DailyGrossBuyQtyEnabled = (bool)jt["daily_gross_buy_qty_enabled"];
                        tempData.MarginCalculationMethod = jt["margin_calculation_method"].ToString();
                        tempData.IncludePremiumMargin = (bool)jt["include_premium_margin"];
                        tempData.MaxSingleOrderQty = (long)jt["max_single_order_qty"];
                        tempData.DailyNetSellValueEnabled = (bool)jt["daily_net_sell_value_enabled"];
                        tempData.PendingOrderValueEnabled = (bool)jt["pending_order_value_enabled"];
                        tempData.MinSingleOrderQtyEnabled = (bool)jt["min_single_order_qty_enabled"];
                        tempData.DailyNetQty = (long)jt["daily_net_qty"];
                        tempData.PendingOrderValue = (double)jt["pending_order_value"];
                        tempData.Exchange = jt["exchange"].ToString();
                        tempData.DailyGrossSellQtyEnabled = (bool)jt["daily_gross_sell_qty_enabled"];
                        tempData.DailyNetBuyValue = (double)jt["daily_net_buy_value"];
                        tempData.IncludeBookedProfit = (bool)jt["include_booked_profit"];
                        tempData.DailyNetLotEnabled = (bool)jt["daily_net_lot_enabled"];
                        tempData.PendingSellOrderValueEnabled = (bool)jt["pending_sell_order_value_enabled"];
                        tempData.Series = jt["series"].ToString();
                        tempData.MaxSingleOrderQtyEnabled = (bool)jt["max_single_order_qty_enabled"];
                        tempData.ProductType = jt["product_type"].ToString();
                        tempData.PendingSellOrderValue = (double)jt["pending_sell_order_value"];
                        tempData.IncludeBookedLoss = (bool)jt["include_booked_loss"];
                        tempData.DailyNetSellValue = (double)jt["daily_net_sell_value"];
                        tempData.DailyGrossSellValue = (double)jt["daily_gross_sell_value"];
                        tempData.DailyTurnOverEnabled = (bool)jt["daily_turn_over_enabled"];
                        tempData.DailyTurnOver = (double)jt["daily_turn_over"];
                        tempData.IncludeExposureMargin = (bool)jt["include_exposure_margin"];
                        tempData.DailyGrossSellQty = (long)jt["daily_gross_sell_qty"];
                        tempData.PendingBuyOrderValueEnabled = (bool)jt["pending_buy_order_value_enabled"];
                        tempData.MaxSingleOrderValueEnabled = (bool)jt["max_single_order_value_enabled"];
                        tempData.DailyNetBuyValueEnabled = (bool)jt["daily_net_buy_value_enabled"];
                        tempData.DailyGrossBuyValue = (double)jt["daily_gross_buy_value"];
                        tempData.DailyGrossSellValueEnabled = (bool)jt["daily_gross_sell_value_enabled"];
                        tempData.MtmLossLimitEnabled = (bool)jt["mtm_loss_enabled"];
                        tempData.MtmLossLimitValue = (double)jt["mtm_loss_limit"];
                        // A missing key throws because there is no null check.
                        if (!string.IsNullOrEmpty(jt["buy_side_margin_percentage"].ToString()))
                            tempData.BuySideClientMarginPercentage = (decimal)jt["buy_side_margin_percentage"];
                        if (!string.IsNullOrEmpty(jt["sell_side_margin_percentage"].ToString()))
                            tempData.SellSideClientMarginPercentage = (decimal)jt["sell_side_margin_percentage"];
                        if (!string.IsNullOrEmpty(jt["mis_buy_leverage"].ToString()))
                            tempData.MisBuyLeverage = (double)jt["mis_buy_leverage"];
                        if (!string.IsNullOrEmpty(jt["mis_sell_leverage"].ToString()))
                            tempData.MisSellLeverage = (double)jt["mis_sell_leverage"];
                        // As in FetchSpecificRmsTemplates, a JSON null in mis_square_off_enabled
                        // or multiplier_balance makes its cast throw and ends the call, while the
                        // four time strings accept null.
                        tempData.SquareOffTimeEnabled = (bool)jt["mis_square_off_enabled"];
                        tempData.SquareOffTimeA = (string)jt["mis_square_off_time_cat_a"];
                        tempData.SquareOffTimeB = (string)jt["mis_square_off_time_cat_b"];
                        tempData.SquareOffTimeC = (string)jt["mis_square_off_time_cat_c"];
                        tempData.SquareOffTimeD = (string)jt["mis_square_off_time_cat_d"];
                        tempData.Multiplier = (decimal)jt["multiplier_balance"];
                        // Example: userId "U1" with exchange "EX1", series "EQ" and product "P1"
                        // gives "U1#EX1#EQ#P1". Two templates for U1 on that combination share
                        // this key, and the later one overwrites the earlier.
                        string key = userId + '#' + tempData.Exchange + '#' + tempData.Series + '#' + tempData.ProductType;
                        if (!AllCustomTemplates.ContainsKey(key))
                            AllCustomTemplates.Add(key, tempData);
                        else if (AllCustomTemplates.ContainsKey(key))
                        {
                            AllCustomTemplates[key] = tempData;

                        }



                    }
                }
                else
                    MessageBox.Show("Template not created");


            }

            else if (response != null)//checking the response uccessful property
            {

                // Only an unsuccessful response updates message.
                message = response.Message;
            }
            // Raised on every path past the instance check, including the empty-body path that
            // shows the message box.
            OnUnAuthorizedAccessEvent(message);
            return AllCustomTemplates;
        }
    }
}
