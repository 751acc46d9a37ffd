/*
 * Sends the template, branch-limit and surveillance calls of the REST API at apiString, each
 * method building an HttpWebRequest with JSON headers, the authToken header and no proxy, then
 * handing it to _httpPortalInstance.PerformRequest. Write methods serialize their payload with
 * Json.NET into the request stream before the request is performed. Read methods parse the
 * response body into the caller's types, and FetchSpecificRmsCustomTemplates also fills the shared
 * AllCustomTemplates dictionary keyed by name, exchange, series and product. Once a response is
 * handled, the shared message field is passed to OnUnAuthorizedAccessEvent. When
 * _httpPortalInstance is null, no request is performed and most methods return null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obbetro.PrimeApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Obbetro.http
{
	public partial class primeAPI
	{
		/// <summary>
		/// Fetches the templates of one name and type, merges each into AllCustomTemplates and
		/// returns that dictionary, or null when there is no portal instance.
		/// </summary>
		public Dictionary<string, CreateUpdateRmsTemplate> FetchSpecificRmsCustomTemplates(string templateName, string type)
		{
			// The name goes into the path as given, not upper-cased as in
			// FetchMappedUsersWithSpecificTemplate. For example, "T1" and "CUSTOM" give apiString
			// + "/v1/rms/templates/T1?template_type=CUSTOM".
			string str = (this.apiString + "/v1/rms/templates/" + templateName) + "?template_type=" + type;
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "GET";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				if ((obbetroHttpResponse != null) && obbetroHttpResponse.Successful)
				{
					// The body must be a JSON array, with one template object per element.
					JArray jArray = JArray.Parse(obbetroHttpResponse.ResponseBody.ToString());
foreach (JToken jtoken in jArray)
					{
var createUpdateRmsTemplate = default(CreateUpdateRmsTemplate);
						// Json.NET explicit casts on a JToken throw when the property is missing
						// or cannot convert, so one bad field aborts the whole loop and the
						// method.
						createUpdateRmsTemplate.TemplateId = jtoken["template_id"].ToString();
						// The name is stored upper-cased, so the dictionary key built below uses
						// the upper-cased name.
						createUpdateRmsTemplate.TemplateName = jtoken["template_name"].ToString().ToUpper();
						createUpdateRmsTemplate.DailyGrossBuyValueEnabled = (bool)jtoken["daily_gross_buy_value_enabled"];
						// The limit_inclusion object is printed back to JSON and read into a
						// Dictionary<string, object>, where Json.NET boxes JSON booleans as bool.
						// Each (bool) unbox below throws if a key is absent or holds a non-boolean
						// value.
						Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(jtoken["limit_inclusion"].ToString());
createUpdateRmsTemplate.LimitInclusion = default(LimitInclusion);
createUpdateRmsTemplate.LimitInclusion.CashDeposit = (bool)dictionary["cash_deposit"];
						createUpdateRmsTemplate.LimitInclusion.AdhocDeposit = (bool)dictionary["adhoc_deposit"];
						createUpdateRmsTemplate.LimitInclusion.NotionDeposit = (bool)dictionary["notion_deposit"];
						createUpdateRmsTemplate.LimitInclusion.MiscDeposit = (bool)dictionary["misc_deposit"];
						createUpdateRmsTemplate.LimitInclusion.ManualCollateral = (bool)dictionary["manual_collateral"];
						createUpdateRmsTemplate.LimitInclusion.Overdraft = (bool)dictionary["overdraft"];
						createUpdateRmsTemplate.LimitInclusion.DpCollateralBenefit = (bool)dictionary["dp_collateral_benefit"];
						createUpdateRmsTemplate.LimitInclusion.PoolCollateralBenefit = (bool)dictionary["pool_collateral_benefit"];
						createUpdateRmsTemplate.LimitInclusion.SarCollateralBenefit = (bool)dictionary["sar_collateral_benefit"];
						createUpdateRmsTemplate.LimitInclusion.DpCreditForSale = (bool)dictionary["dp_credit_for_sale"];
						createUpdateRmsTemplate.LimitInclusion.SarCreditForSale = (bool)dictionary["sar_credit_for_sale"];
						createUpdateRmsTemplate.LimitInclusion.DpPledgeCollateral = (bool)dictionary["dp_pledge_collateral"];
						createUpdateRmsTemplate.LimitInclusion.PoolPledgeCollateral = (bool)dictionary["pool_pledge_collateral"];
						createUpdateRmsTemplate.LimitInclusion.optionCreditForSell = (bool)dictionary["option_credit_for_sell"];
						createUpdateRmsTemplate.IncludePremiumBenefit = (bool)jtoken["include_premium_benefit"];
						createUpdateRmsTemplate.IncludeUnrealizedMtmProfit = (bool)jtoken["include_unrealized_mtm_profit"];
						createUpdateRmsTemplate.MinSingleOrderQty = (long)jtoken["min_single_order_qty"];
						createUpdateRmsTemplate.DailyNetLot = (long)jtoken["daily_net_lot"];
						createUpdateRmsTemplate.MaxSingleOrderValue = (double)jtoken["max_single_order_value"];
						createUpdateRmsTemplate.IncludeUnrealizedMtmLoss = (bool)jtoken["include_unrealized_mtm_loss"];
						createUpdateRmsTemplate.MinSingleOrderValueEnabled = (bool)jtoken["min_single_order_value_enabled"];
						createUpdateRmsTemplate.DailyNetQtyEnabled = (bool)jtoken["daily_net_qty_enabled"];
						createUpdateRmsTemplate.MinSingleOrderValue = (double)jtoken["min_single_order_value"];
						createUpdateRmsTemplate.PendingBuyOrderValue = (long)jtoken["pending_buy_order_value"];
						createUpdateRmsTemplate.DailyGrossBuyQty = (long)jtoken["daily_gross_buy_qty"];
						createUpdateRmsTemplate.DailyGrossBuyQtyEnabled = (bool)jtoken["daily_gross_buy_qty_enabled"];
						createUpdateRmsTemplate.MarginCalculationMethod = jtoken["margin_calculation_method"].ToString();
						createUpdateRmsTemplate.IncludePremiumMargin = (bool)jtoken["include_premium_margin"];
						createUpdateRmsTemplate.MaxSingleOrderQty = (long)jtoken["max_single_order_qty"];
						createUpdateRmsTemplate.DailyNetSellValueEnabled = (bool)jtoken["daily_net_sell_value_enabled"];
						createUpdateRmsTemplate.PendingOrderValueEnabled = (bool)jtoken["pending_order_value_enabled"];
						createUpdateRmsTemplate.MinSingleOrderQtyEnabled = (bool)jtoken["min_single_order_qty_enabled"];
						createUpdateRmsTemplate.DailyNetQty = (long)jtoken["daily_net_qty"];
						createUpdateRmsTemplate.PendingOrderValue = (double)jtoken["pending_order_value"];
						createUpdateRmsTemplate.Exchange = jtoken["exchange"].ToString();
						createUpdateRmsTemplate.DailyGrossSellQtyEnabled = (bool)jtoken["daily_gross_sell_qty_enabled"];
						createUpdateRmsTemplate.DailyNetBuyValue = (double)jtoken["daily_net_buy_value"];
						createUpdateRmsTemplate.IncludeBookedProfit = (bool)jtoken["include_booked_profit"];
						createUpdateRmsTemplate.DailyNetLotEnabled = (bool)jtoken["daily_net_lot_enabled"];
						createUpdateRmsTemplate.PendingSellOrderValueEnabled = (bool)jtoken["pending_sell_order_value_enabled"];
						createUpdateRmsTemplate.Series = jtoken["series"].ToString();
						createUpdateRmsTemplate.MaxSingleOrderQtyEnabled = (bool)jtoken["max_single_order_qty_enabled"];
						createUpdateRmsTemplate.ProductType = jtoken["product_type"].ToString();
						createUpdateRmsTemplate.PendingSellOrderValue = (double)jtoken["pending_sell_order_value"];
						createUpdateRmsTemplate.IncludeBookedLoss = (bool)jtoken["include_booked_loss"];
						createUpdateRmsTemplate.DailyNetSellValue = (double)jtoken["daily_net_sell_value"];
						createUpdateRmsTemplate.DailyGrossSellValue = (double)jtoken["daily_gross_sell_value"];
						createUpdateRmsTemplate.DailyTurnOverEnabled = (bool)jtoken["daily_turn_over_enabled"];
						createUpdateRmsTemplate.DailyTurnOver = (double)jtoken["daily_turn_over"];
						createUpdateRmsTemplate.IncludeExposureMargin = (bool)jtoken["include_exposure_margin"];
						createUpdateRmsTemplate.DailyGrossSellQty = (long)jtoken["daily_gross_sell_qty"];
						createUpdateRmsTemplate.PendingBuyOrderValueEnabled = (bool)jtoken["pending_buy_order_value_enabled"];
						createUpdateRmsTemplate.MaxSingleOrderValueEnabled = (bool)jtoken["max_single_order_value_enabled"];
						createUpdateRmsTemplate.DailyNetBuyValueEnabled = (bool)jtoken["daily_net_buy_value_enabled"];
						createUpdateRmsTemplate.DailyGrossBuyValue = (double)jtoken["daily_gross_buy_value"];
						createUpdateRmsTemplate.DailyGrossSellValueEnabled = (bool)jtoken["daily_gross_sell_value_enabled"];
						createUpdateRmsTemplate.MtmLossLimitEnabled = (bool)jtoken["mtm_loss_enabled"];
						createUpdateRmsTemplate.MtmLossLimitValue = (double)jtoken["mtm_loss_limit"];
						// A JSON null value prints as an empty string, so the cast is skipped and
						// the field keeps its default value instead of throwing.
						if (!String.IsNullOrEmpty(jtoken["buy_side_margin_percentage"].ToString()))
						{
							createUpdateRmsTemplate.BuySideClientMarginPercentage = (int)jtoken["buy_side_margin_percentage"];
						}
						if (!String.IsNullOrEmpty(jtoken["sell_side_margin_percentage"].ToString()))
						{
							createUpdateRmsTemplate.SellSideClientMarginPercentage = (int)jtoken["sell_side_margin_percentage"];
						}
						if (!String.IsNullOrEmpty(jtoken["mis_buy_leverage"].ToString()))
						{
							createUpdateRmsTemplate.MisBuyLeverage = (double)jtoken["mis_buy_leverage"];
						}
						if (!String.IsNullOrEmpty(jtoken["mis_sell_leverage"].ToString()))
						{
							createUpdateRmsTemplate.MisSellLeverage = (double)jtoken["mis_sell_leverage"];
						}
						createUpdateRmsTemplate.SquareOffTimeEnabled = (bool)jtoken["mis_square_off_enabled"];
						// Unlike the bool and number casts, a string cast returns null for a JSON
						// null rather than throwing.
						createUpdateRmsTemplate.SquareOffTimeA = (string)jtoken["mis_square_off_time_cat_a"];
						createUpdateRmsTemplate.SquareOffTimeB = (string)jtoken["mis_square_off_time_cat_b"];
						createUpdateRmsTemplate.SquareOffTimeC = (string)jtoken["mis_square_off_time_cat_c"];
						createUpdateRmsTemplate.SquareOffTimeD = (string)jtoken["mis_square_off_time_cat_d"];
						createUpdateRmsTemplate.Multiplier = (decimal)jtoken["multiplier_balance"];
						// Builds the dictionary key from four parts joined by "#". For example,
						// name "ABC", exchange "NSE", series "EQ" and product "MIS" give
						// "ABC#NSE#EQ#MIS".
						string key = (((createUpdateRmsTemplate.TemplateName + "#") + createUpdateRmsTemplate.Exchange) + "#") + createUpdateRmsTemplate.Series + "#" + createUpdateRmsTemplate.ProductType;

// Adds a new key or overwrites an existing one, so a later array element with the same key
// replaces an earlier one. Entries from earlier calls that this response does not mention stay in
// the dictionary.
if (!AllCustomTemplates.ContainsKey(key))
							AllCustomTemplates.Add(key, createUpdateRmsTemplate);
						else if (AllCustomTemplates.ContainsKey(key))
							AllCustomTemplates[key] = createUpdateRmsTemplate;
					}
				}
				else
				{
					// On a failed or null response, message takes the response text only when a
					// response object exists.
					if ((obbetroHttpResponse != null))
						message = obbetroHttpResponse.Message;

					// Only the CUSTOM type empties the dictionary on failure. Other types leave
					// the earlier entries in place and return them.
					if (type == "CUSTOM")
						AllCustomTemplates.Clear();
				}

				// Runs on both the success and failure paths, before the dictionary is returned.
				OnUnAuthorizedAccessEvent(message);

				return AllCustomTemplates;
			}

			// Null means no request was performed, which callers can tell apart from an empty
			// dictionary.
			return null;
		}

		/// <summary>
		/// Sends the branch limits with PUT and returns the response message, an empty string if
		/// the response was null, or null when there is no portal instance.
		/// </summary>
		public string AddUpdateBranchLimitValues(BranchLimitUpdateRequest branchLimitValues)
		{
			// The same path serves reads with GET in FetchBranchLimitValues and writes with PUT
			// here.
			string str = this.apiString + "/v1/order/constraints";
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "PUT";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;

// The body has to be written before PerformRequest sends the request. Disposing the writer at the
// end of the using block also closes the request stream.
using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
			{
// The object is serialized as is, so its member names become the JSON keys.
string json = JsonConvert.SerializeObject(branchLimitValues);

				streamWriter.Write(json);
				streamWriter.Flush();
				streamWriter.Close();
			}
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				// Resetting message first keeps a null response from returning or raising the text
				// of an earlier call.
				message = "";
				if ((obbetroHttpResponse != null))
					message = obbetroHttpResponse.Message;

				OnUnAuthorizedAccessEvent(message);

				return message;
			}

			return null;
		}

		/// <summary>
		/// Reads the branch limits of one exchange and returns them as a BranchLimitUpdateRequest.
		/// The result holds default values when the call fails or there is no portal instance.
		/// </summary>
		public BranchLimitUpdateRequest FetchBranchLimitValues(string exchange)
		{
			string str = this.apiString + "/v1/order/constraints" + "?exchange=" + exchange;
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "GET";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;
// Starts from the default value, so a failed call returns an object with no exchange and default
// constraints rather than null.
var branchLimitUpdateRequest = default(BranchLimitUpdateRequest);
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				if ((obbetroHttpResponse != null) && obbetroHttpResponse.Successful)
				{
string responseBody = obbetroHttpResponse.ResponseBody.ToString();

					// Json.NET boxes JSON integers as long and decimals as double, and the Convert
					// calls below turn both into decimal or int. The indexer throws
					// KeyNotFoundException for an absent key; the null checks only cover keys
					// present with a JSON null, which keep the default.
					Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseBody);
					// The exchange is taken from the argument, not from the response.
					branchLimitUpdateRequest.exchange = exchange;
var constrain = default(Constraints);
					if (dictionary["daily_turn_over"] != null)
						constrain.daily_turn_over = Convert.ToDecimal(dictionary["daily_turn_over"]);
					if (dictionary["pending_sell_order_value"] != null)
						constrain.pending_sell_order_value = Convert.ToDecimal(dictionary["pending_sell_order_value"]);
					if (dictionary["pending_order_value"] != null)
						constrain.pending_order_value = Convert.ToDecimal(dictionary["pending_order_value"]);
					if (dictionary["pending_buy_order_value"] != null)
						constrain.pending_buy_order_value = Convert.ToDecimal(dictionary["pending_buy_order_value"]);
					if (dictionary["daily_net_sell_value"] != null)
						constrain.daily_net_sell_value = Convert.ToDecimal(dictionary["daily_net_sell_value"]);
					if (dictionary["daily_net_buy_value"] != null)
						constrain.daily_net_buy_value = Convert.ToDecimal(dictionary["daily_net_buy_value"]);
					if (dictionary["max_single_order_value"] != null)
						constrain.max_single_order_value = Convert.ToDecimal(dictionary["max_single_order_value"]);
					if (dictionary["max_single_order_qty"] != null)
						constrain.max_single_order_qty = Convert.ToInt32(dictionary["max_single_order_qty"]);
					if (dictionary["daily_gross_sell_value"] != null)
						constrain.daily_gross_sell_value = Convert.ToDecimal(dictionary["daily_gross_sell_value"]);
					if (dictionary["daily_gross_sell_qty"] != null)
						constrain.daily_gross_sell_qty = Convert.ToInt32(dictionary["daily_gross_sell_qty"]);
					if (dictionary["daily_gross_buy_value"] != null)
						constrain.daily_gross_buy_value = Convert.ToDecimal(dictionary["daily_gross_buy_value"]);
					if (dictionary["daily_gross_buy_qty"] != null)
						constrain.daily_gross_buy_qty = Convert.ToInt32(dictionary["daily_gross_buy_qty"]);
					if (dictionary["bad_price_percent"] != null)
						constrain.bad_price_percent = Convert.ToDecimal(dictionary["bad_price_percent"]);

					// Constraints are attached only on success, after every present field has been
					// converted.
					branchLimitUpdateRequest.constraints = constrain;
				}
				else
				{
					if ((obbetroHttpResponse != null))
						message = obbetroHttpResponse.Message;
				}

				// The event runs after a response is handled, whether or not it succeeded.
				OnUnAuthorizedAccessEvent(message);

				return branchLimitUpdateRequest;
			}

			return branchLimitUpdateRequest;
		}

		/// <summary>
		/// Assigns one template to one user through the v1 endpoint and returns the response
		/// message, or null when there is no portal instance.
		/// </summary>
		public string AssignTemplateToUser(string templateName, string userId, string type)
		{
			string str = this.apiString + "/v1/rms/templates/assign";
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "PUT";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;

using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
			{
// The template name is upper-cased before sending, matching the upper-cased names that
// FetchSpecificRmsCustomTemplates stores.
var mapTemplateUser = new MapTemplateUser
				{
					template_name = templateName.ToUpper(),
					template_type = type,
					user_id = userId
				};
string json = JsonConvert.SerializeObject(mapTemplateUser);

				streamWriter.Write(json);
				streamWriter.Flush();
				streamWriter.Close();
			}
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				if ((obbetroHttpResponse != null))
					message = obbetroHttpResponse.Message;

				OnUnAuthorizedAccessEvent(message);

				return message;
			}

			return null;
		}

		/// <summary>
		/// Assigns a template to many users in one v2 request and returns the response message, or
		/// null when there is no portal instance.
		/// </summary>
		public string AssignTemplateToUsers(string[] user_ids, string template_name, string template_type, string login_id, string[] types, bool assign_all)
		{
			string str = this.apiString + "/v2/rms/templates/assign";
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "PUT";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;

using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
			{
// All arguments are copied into the body unchanged. Unlike AssignTemplateToUser, the template name
// is not upper-cased here. The member names of AssignUsers become the JSON keys.
var assignUsers = new AssignUsers
				{
					user_ids = user_ids,
					template_name = template_name,
					template_type = template_type,
					login_id = login_id,
					types = types,
					assign_all = assign_all
				};
string json = JsonConvert.SerializeObject(assignUsers);

				streamWriter.Write(json);
				streamWriter.Flush();
				streamWriter.Close();
			}
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				if ((obbetroHttpResponse != null))
					message = obbetroHttpResponse.Message;

				OnUnAuthorizedAccessEvent(message);

				return message;
			}

			return null;
		}

		/// <summary>
		/// Deletes a template by its id, not its name, with a DELETE request that has no body.
		/// Returns the response message, or null when there is no portal instance.
		/// </summary>
		public string DeleteTemplate(string templateId)
		{
			string str = this.apiString + "/v1/rms/templates/" + templateId;
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "DELETE";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
// Message.ToString() is called directly, so a null Message on a non-null response throws here.
if ((obbetroHttpResponse != null))
					message = obbetroHttpResponse.Message.ToString();

				OnUnAuthorizedAccessEvent(message);

				return message;
			}

			return null;
		}

		/// <summary>
		/// Lists the users assigned to a template name and type. Returns an empty list when the
		/// call fails, or null when there is no portal instance.
		/// </summary>
		public List<string> FetchMappedUsersWithSpecificTemplate(string templateName, string type)
		{
			// The name is upper-cased in the path. For example, "t1" and "CUSTOM" give
			// "/v1/rms/templates/assignees/T1?template_type=CUSTOM".
			string str = (this.apiString + "/v1/rms/templates/assignees/" + templateName.ToUpper()) + "?template_type=" + type;
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "GET";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;
var mappedUsers = new List<string>();
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				// Cleared first, so a null response passes an empty message to the event.
				this.message = "";
				if ((obbetroHttpResponse != null) && obbetroHttpResponse.Successful)
				{
this.message = obbetroHttpResponse.Message;
					// The body must be a JSON array. A string element prints without quotes, so
					// ["U1","U2"] yields the entries U1 and U2; an object element would print as
					// its JSON text.
					JArray jArray = JArray.Parse(obbetroHttpResponse.ResponseBody.ToString());
foreach (JToken jtoken in jArray)
						mappedUsers.Add(jtoken.ToString());
				}
				else
				{
					if ((obbetroHttpResponse != null))
						this.message = obbetroHttpResponse.Message;
				}

				OnUnAuthorizedAccessEvent(this.message);

				return mappedUsers;
			}

			return null;
		}

		/// <summary>
		/// Posts surveillance limits for one client and returns the response message, or null when
		/// there is no portal instance.
		/// </summary>
		public string CreateOrUpdateSurveillance(Surveillance values)
		{
			string str = this.apiString + "/v1/rms/surveillance";
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(str);
			httpWebRequest.ContentType = "application/json; charset=utf-8";
			httpWebRequest.Method = "POST";
			httpWebRequest.Accept = "application/json";
			httpWebRequest.Headers["X-Authorization-Token"] = this.authToken;
			httpWebRequest.Proxy = null;

using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
			{
// Copies the Surveillance values into SurveillanceStruct, whose snake_case member names become the
// JSON keys expected by the endpoint.
var values1 = new SurveillanceStruct
				{
					client_id = values.ClientId,
					exchange = values.Exchange,
					product_type = values.ProductType,
					series = values.Series,
					limit_inclusion = new LimitInclusionStruct
					{
						cash_deposit = values.LimitInclusion.CashDeposit,
						adhoc_deposit = values.LimitInclusion.AdhocDeposit,
						notion_deposit = values.LimitInclusion.NotionDeposit,
						misc_deposit = values.LimitInclusion.MiscDeposit,
						manual_collateral = values.LimitInclusion.ManualCollateral,
						overdraft = values.LimitInclusion.Overdraft,
						dp_collateral_benefit = values.LimitInclusion.DpCollateralBenefit,
						pool_collateral_benefit = values.LimitInclusion.PoolCollateralBenefit,
						sar_collateral_benefit = values.LimitInclusion.SarCollateralBenefit,
						dp_credit_for_sale = values.LimitInclusion.DpCreditForSale,
						sar_credit_for_sale = values.LimitInclusion.SarCreditForSale,
						dp_pledge_collateral = values.LimitInclusion.DpPledgeCollateral,
						pool_pledge_collateral = values.LimitInclusion.PoolPledgeCollateral
					},
					include_unrealized_mtm_loss = values.IncludeUnrealizedMtmLoss,
					include_booked_loss = values.IncludeBookedLoss,
					include_unrealized_mtm_profit = values.IncludeUnrealizedMtmProfit,
					include_booked_profit = values.IncludeBookedProfit,
					include_exposure_margin = values.IncludeExposureMargin,
					include_premium_margin = values.IncludePremiumMargin,
					include_premium_benefit = values.IncludePremiumBenefit
				};
// Each limit list is rebuilt element by element into a new list. A null source list makes its
// foreach throw, and an empty one serializes as an empty JSON array.
values1.gross_buy_quantity = new List<GrossBuyQty>();
foreach (GrossBuyQty temp in values.GrossBuyQuantity)
				{
					values1.gross_buy_quantity.Add(temp);
				}
values1.gross_sell_quantity = new List<GrossSellQty>();
				foreach (GrossSellQty temp in values.GrossSellQuantity)
				{
					values1.gross_sell_quantity.Add(temp);
				}
values1.gross_buy_value = new List<GrossBuyValue>();
				foreach (GrossBuyValue temp in values.GrossBuyValue)
				{
					values1.gross_buy_value.Add(temp);
				}
values1.gross_sell_value = new List<GrossSellValue>();
				foreach (GrossSellValue temp in values.GrossSellValue)
				{
					values1.gross_sell_value.Add(temp);
				}
values1.net_qty = new List<NetQty>();
				foreach (NetQty temp in values.NetQty)
				{
					values1.net_qty.Add(temp);
				}
values1.net_lot = new List<NetLot>();
				foreach (NetLot temp in values.NetLot)
				{
					values1.net_lot.Add(temp);
				}
values1.net_buy_value = new List<NetBuyValue>();
				foreach (NetBuyValue temp in values.NetBuyValue)
				{
					values1.net_buy_value.Add(temp);
				}
values1.net_sell_value = new List<NetSellValue>();
				foreach (NetSellValue temp in values.NetSellValue)
				{
					values1.net_sell_value.Add(temp);
				}
values1.turnover = new List<Turnover>();
				foreach (Turnover temp in values.Turnover)
				{
					values1.turnover.Add(temp);
				}
// The single-order, pending-order and MTM loss values are copied as scalars after the lists.
values1.max_single_order_quantity = values.MaxSingleOrderQuantity;
				values1.max_single_order_value = values.MaxSingleOrderValue;
				values1.min_single_order_quantity = values.MinSingleOrderQuantity;
				values1.min_single_order_value = values.MinSingleOrderValue;
				values1.pending_order_value = values.PendingOrderValue;
				values1.pending_buy_order_value = values.PendingBuyOrderValue;
				values1.pending_sell_order_value = values.PendingSellOrderValue;
				values1.mtm_loss_limit = values.MtmLossLimit;

				// The body is serialized only after every field and list has been filled.
				string json = JsonConvert.SerializeObject(values1);

				streamWriter.Write(json);
				streamWriter.Flush();
				streamWriter.Close();
			}
			if ((this._httpPortalInstance != null))
			{
				ObbetroHttpResponse obbetroHttpResponse = this._httpPortalInstance.PerformRequest(httpWebRequest);
				// When the response is null, message is not changed and the field's current value
				// is raised and returned.
				if ((obbetroHttpResponse != null))
					message = obbetroHttpResponse.Message;

				OnUnAuthorizedAccessEvent(message);

				return message;
			}

			return null;
		}
	}
}
