/*
 * Wraps the user-hierarchy, dealer and RMS template endpoints of the HTTP API at apiString for
 * primeAPI. Each call builds a JSON request through CreateJsonRequest, which attaches authToken,
 * and hands it to _httpPortalInstance.PerformRequest; every public method returns null when that
 * portal is null. The shared message field takes the response message, and it is passed to
 * OnUnAuthorizedAccessEvent after every request that was performed. Replies are JSON arrays parsed
 * with Newtonsoft.Json into lists or the Alltemplates dictionary, while templates go out as a
 * snake_case payload and come back read field by field.
 */
namespace Obbetro.http
{
	public partial class primeAPI
	{
		/// <summary>
		/// Builds the common request shape for every endpoint here: JSON content type and accept
		/// header, the caller's HTTP method, and the authToken field sent as X-Authorization-Token.
		/// </summary>
		private System.Net.HttpWebRequest CreateJsonRequest(string url, string method)
		{
			System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
			request.ContentType = "application/json; charset=utf-8";
			request.Method = method;
			request.Accept = "application/json";
			request.Headers["X-Authorization-Token"] = authToken;
			// A null Proxy makes HttpWebRequest connect directly instead of going through the
			// default system proxy.
			request.Proxy = null;
			return request;
		}

		/// <summary>
		/// Shared by the ancestor lookups: GETs url and collects the distinct, non-empty user_id
		/// values from a JSON array of objects, keeping their first-seen order. For example,
		/// user_id values "A", "B", "A" and "" yield ["A", "B"]. A failed or null response gives an
		/// empty list, not null.
		/// </summary>
		private System.Collections.Generic.List<string> FetchUserIds(string url)
		{
			System.Net.HttpWebRequest request = CreateJsonRequest(url, "GET");
			System.Collections.Generic.List<string> userIds = new System.Collections.Generic.List<string>();
			// The request is built before this check, but nothing is sent when the portal is
			// missing.
			if (_httpPortalInstance == null)
			{
				return null;
			}
			Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
			// message is cleared first so a null response leaves it empty instead of holding the
			// text from an earlier call.
			message = "";
			if (response != null && response.Successful)
			{
				message = response.Message;
				Newtonsoft.Json.Linq.JArray items = Newtonsoft.Json.Linq.JArray.Parse(response.ResponseBody.ToString());
				foreach (Newtonsoft.Json.Linq.JToken item in items)
				{
					string userId = item["user_id"].ToString();
					// Contains makes the duplicate check linear per item, which keeps the order
					// the server returned.
					if (!string.IsNullOrEmpty(userId) && !userIds.Contains(userId))
					{
						userIds.Add(userId);
					}
				}
			}
			else if (response != null)
			{
				message = response.Message;
			}
			// Runs on success and failure alike whenever a request was performed, with whatever
			// message was set above.
			OnUnAuthorizedAccessEvent(message);
			return userIds;
		}

		/// <summary>
		/// Shared PUT for assign and unassign: writes a body of the form
		/// {"user_id":"U1","parent_id":"P1"} and returns the response message. It calls
		/// _httpPortalInstance without a null check, so callers test the portal first, as both
		/// public callers do.
		/// </summary>
		private string SendAssignment(string url, string parentId, string userId)
		{
			System.Net.HttpWebRequest request = CreateJsonRequest(url, "PUT");
			message = "";
			// The body has to be written and the writer disposed before PerformRequest, because
			// HttpWebRequest sends the request stream contents with the request.
			using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
			{
				string body = "{\"user_id\":\"" + userId + "\",\"parent_id\":\"" + parentId + "\"}";
				writer.Write(body);
				writer.Flush();
			}
			Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
			// On a null response message stays "" from the reset above, so the caller gets an
			// empty string.
			if (response != null)
			{
				message = response.Message;
			}
			OnUnAuthorizedAccessEvent(message);
			return message;
		}

		/// <summary>
		/// True only when item is a JSON object that has key and whose value is not an explicit
		/// JSON null. For example, {"multiplier_balance": null} gives false, so the optional fields
		/// read below keep their default values.
		/// </summary>
		private static bool HasValue(Newtonsoft.Json.Linq.JToken item, string key)
		{
			Newtonsoft.Json.Linq.JObject obj = item as Newtonsoft.Json.Linq.JObject;
			return obj != null && obj[key] != null && obj[key].Type != Newtonsoft.Json.Linq.JTokenType.Null;
		}

		/// <summary>
		/// This method and the next two build the same ancestors URL filtered by userType and
		/// differ only in name. The result depends on userType alone.
		/// </summary>
		public System.Collections.Generic.List<string> FetchBranchForTheLoggedInUser(string loginId, string userType)
		{
			return FetchUserIds(apiString + "/v1/management/user/" + loginId + "/ancestors?types=" + userType);
		}

		public System.Collections.Generic.List<string> FetchAdminForTheLoggedInUser(string loginId, string userType)
		{
			return FetchUserIds(apiString + "/v1/management/user/" + loginId + "/ancestors?types=" + userType);
		}

		public System.Collections.Generic.List<string> FetchSuperForTheLoggedInUser(string loginId, string userType)
		{
			return FetchUserIds(apiString + "/v1/management/user/" + loginId + "/ancestors?types=" + userType);
		}

		/// <summary>
		/// Omitting the types query asks for ancestors of every type. Duplicates and empty ids are
		/// dropped as in FetchUserIds.
		/// </summary>
		public System.Collections.Generic.List<string> FetchAllAncestor(string loginId)
		{
			return FetchUserIds(apiString + "/v1/management/user/" + loginId + "/ancestors");
		}

		/// <summary>
		/// Unlike FetchUserIds, each element of the returned array is taken whole as a string and
		/// upper-cased. No duplicate or empty check is applied, so the list mirrors the server's
		/// array one to one.
		/// </summary>
		public System.Collections.Generic.List<string> FetchAllDealerssMappedWithLoggedInId(string loginId)
		{
			System.Net.HttpWebRequest request = CreateJsonRequest(apiString + "/v1/rbac/dealers_under_dealers?dealer_id=" + loginId, "GET");
			System.Collections.Generic.List<string> dealers = new System.Collections.Generic.List<string>();
			if (_httpPortalInstance == null)
			{
				return null;
			}
			Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
			message = "";
			if (response != null && response.Successful)
			{
				message = response.Message;
				Newtonsoft.Json.Linq.JArray items = Newtonsoft.Json.Linq.JArray.Parse(response.ResponseBody.ToString());
				foreach (Newtonsoft.Json.Linq.JToken item in items)
				{
					// Upper-casing makes dealer ids compare without regard to case against values
					// that are upper-cased elsewhere, such as template names.
					dealers.Add(item.ToString().ToUpper());
				}
			}
			else if (response != null)
			{
				message = response.Message;
			}
			OnUnAuthorizedAccessEvent(message);
			return dealers;
		}

		public string AssignClientToDealer(string parentId, string userId)
		{
			string url = apiString + "/v1/management/user/assign";
			if (_httpPortalInstance == null)
			{
				System.Net.HttpWebRequest request = CreateJsonRequest(url, "PUT");
				message = "";
				using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
				{
					writer.Write("{\"user_id\":\"" + userId + "\",\"parent_id\":\"" + parentId + "\"}");
					writer.Flush();
				}
				return null;
			}
			// Reached only with a portal present, which SendAssignment depends on.
			return SendAssignment(url, parentId, userId);
		}

		public string UnAssignClientFromDealer(string parentId, string userId)
		{
			string url = apiString + "/v1/management/user/unassign";
			if (_httpPortalInstance == null)
			{
				CreateJsonRequest(url, "PUT");
				message = "";
				return null;
			}
			// Same body and flow as assign. Only the endpoint path differs.
			return SendAssignment(url, parentId, userId);
		}

		/// <summary>
		/// Sends one RMS template as JSON and returns the response message. createOrUpdate must be
		/// "create" (POST) or "update" (PUT). Any other value leaves the method as GET, and
		/// HttpWebRequest refuses to open a request stream for GET.
		/// </summary>
		public string CreateOrUpdateRmsTemplate(Obbetro.CreateUpdateRmsTemplate template, string createOrUpdate, string type, string user_id = "")
		{
			string url;
			// The comparison is case-sensitive, so only an exact "CUSTOM" type with a non-empty
			// user_id is scoped to a client. For example, type "CUSTOM" with user_id "C1" posts to
			// .../v1/rms/templates?client_id=C1, and every other combination uses the plain
			// templates URL.
			if (type == "CUSTOM" && user_id != "")
			{
				url = apiString + "/v1/rms/templates?client_id=" + user_id;
			}
			else
			{
				url = apiString + "/v1/rms/templates";
			}
			System.Net.HttpWebRequest request = CreateJsonRequest(url, "GET");
			if (createOrUpdate == "create")
			{
				// The method has to be changed before GetRequestStream below, because
				// HttpWebRequest fixes the verb once the stream is opened.
				request.Method = "POST";
			}
			if (createOrUpdate == "update")
			{
				request.Method = "PUT";
			}
			using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
			{
				// Maps the caller's template onto the snake_case wire names. The template name is
				// upper-cased here as FetchAllRmsTemplates does, so names round-trip in one case.
				// The type argument, not template.TemplateType, sets template_type.
				RmsTemplate payload = new RmsTemplate
				{
					template_type = type,
					template_name = template.TemplateName.ToUpper(),
					exchange = template.Exchange,
					product_type = template.ProductType,
					series = template.Series,
					margin_calculation_method = template.MarginCalculationMethod,
					mis_buy_leverage = template.MisBuyLeverage,
					mis_sell_leverage = template.MisSellLeverage,
					buy_side_margin_percentage = template.BuySideClientMarginPercentage,
					sell_side_margin_percentage = template.SellSideClientMarginPercentage,
					limit_inclusion = new LimitInclusionStruct
					{
						cash_deposit = template.LimitInclusion.CashDeposit,
						adhoc_deposit = template.LimitInclusion.AdhocDeposit,
						notion_deposit = template.LimitInclusion.NotionDeposit,
						misc_deposit = template.LimitInclusion.MiscDeposit,
						manual_collateral = template.LimitInclusion.ManualCollateral,
						overdraft = template.LimitInclusion.Overdraft,
						dp_collateral_benefit = template.LimitInclusion.DpCollateralBenefit,
						pool_collateral_benefit = template.LimitInclusion.PoolCollateralBenefit,
						sar_collateral_benefit = template.LimitInclusion.SarCollateralBenefit,
						dp_credit_for_sale = template.LimitInclusion.DpCreditForSale,
						sar_credit_for_sale = template.LimitInclusion.SarCreditForSale,
						dp_pledge_collateral = template.LimitInclusion.DpPledgeCollateral,
						pool_pledge_collateral = template.LimitInclusion.PoolPledgeCollateral,
						option_credit_for_sell = template.LimitInclusion.optionCreditForSell
					},
					include_unrealized_mtm_loss = template.IncludeUnrealizedMtmLoss,
					include_booked_loss = template.IncludeBookedLoss,
					include_unrealized_mtm_profit = template.IncludeUnrealizedMtmProfit,
					include_booked_profit = template.IncludeBookedProfit,
					include_exposure_margin = template.IncludeExposureMargin,
					include_premium_margin = template.IncludePremiumMargin,
					include_premium_benefit = template.IncludePremiumBenefit,
					daily_gross_buy_qty_enabled = template.DailyGrossBuyQtyEnabled,
					daily_gross_sell_qty_enabled = template.DailyGrossSellQtyEnabled,
					daily_gross_buy_value_enabled = template.DailyGrossBuyValueEnabled,
					daily_gross_sell_value_enabled = template.DailyGrossSellValueEnabled,
					daily_net_qty_enabled = template.DailyNetQtyEnabled,
					daily_net_lot_enabled = template.DailyNetLotEnabled,
					daily_net_buy_value_enabled = template.DailyNetBuyValueEnabled,
					daily_net_sell_value_enabled = template.DailyNetSellValueEnabled,
					daily_turn_over_enabled = template.DailyTurnOverEnabled,
					daily_gross_buy_qty = template.DailyGrossBuyQty,
					daily_gross_sell_qty = template.DailyGrossSellQty,
					daily_gross_buy_value = template.DailyGrossBuyValue,
					daily_gross_sell_value = template.DailyGrossSellValue,
					daily_net_qty = template.DailyNetQty,
					daily_net_lot = template.DailyNetLot,
					daily_net_buy_value = template.DailyNetBuyValue,
					daily_net_sell_value = template.DailyNetSellValue,
					daily_turn_over = template.DailyTurnOver,
					max_single_order_qty_enabled = template.MaxSingleOrderQtyEnabled,
					max_single_order_value_enabled = template.MaxSingleOrderValueEnabled,
					min_single_order_qty_enabled = template.MinSingleOrderQtyEnabled,
					min_single_order_value_enabled = template.MinSingleOrderValueEnabled,
					pending_order_value_enabled = template.PendingOrderValueEnabled,
					pending_buy_order_value_enabled = template.PendingBuyOrderValueEnabled,
					pending_sell_order_value_enabled = template.PendingSellOrderValueEnabled,
					mtm_loss_enabled = template.MtmLossLimitEnabled,
					max_single_order_qty = template.MaxSingleOrderQty,
					max_single_order_value = template.MaxSingleOrderValue,
					min_single_order_qty = template.MinSingleOrderQty,
					min_single_order_value = template.MinSingleOrderValue,
					pending_order_value = template.PendingOrderValue,
					pending_buy_order_value = template.PendingBuyOrderValue,
					pending_sell_order_value = template.PendingSellOrderValue,
					mtm_loss_limit = template.MtmLossLimitValue,
					mis_square_off_enabled = template.SquareOffTimeEnabled,
					mis_square_off_time_cat_a = template.SquareOffTimeA,
					mis_square_off_time_cat_b = template.SquareOffTimeB,
					mis_square_off_time_cat_c = template.SquareOffTimeC,
					mis_square_off_time_cat_d = template.SquareOffTimeD,
					multiplier_balance = template.Multiplier,
					dealer_adhoc_multiplier = template.adhoc_multiplier
				};
				writer.Write(Newtonsoft.Json.JsonConvert.SerializeObject(payload));
				writer.Flush();
			}
			if (_httpPortalInstance == null)
			{
				return null;
			}
			Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
			if (response != null)
			{
				// message is not reset in this method, so a null response returns whatever message
				// held from the previous call.
				message = response.Message;
			}
			OnUnAuthorizedAccessEvent(message);
			return message;
		}

		/// <summary>
		/// GETs all templates of one template_type and rebuilds the shared Alltemplates field,
		/// which is returned as well. Alltemplates is replaced with an empty dictionary before the
		/// portal check, so it is empty even when null is returned.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, Obbetro.CreateUpdateRmsTemplate> FetchAllRmsTemplates(string type)
		{
			System.Net.HttpWebRequest request = CreateJsonRequest(apiString + "/v1/rms/templates?template_type=" + type, "GET");
			Alltemplates = new System.Collections.Generic.Dictionary<string, Obbetro.CreateUpdateRmsTemplate>();
			if (_httpPortalInstance == null)
			{
				return null;
			}
			Obbetro.PrimeApi.ObbetroHttpResponse response = _httpPortalInstance.PerformRequest(request);
			if (response != null && response.Successful)
			{
				Newtonsoft.Json.Linq.JArray items = Newtonsoft.Json.Linq.JArray.Parse(response.ResponseBody.ToString());
				foreach (Newtonsoft.Json.Linq.JToken item in items)
				{
					// Entries without a template_id are skipped entirely and never reach the
					// dictionary.
					if (string.IsNullOrEmpty(item["template_id"].ToString()))
					{
						continue;
					}
					Obbetro.CreateUpdateRmsTemplate template = default(Obbetro.CreateUpdateRmsTemplate);
					template.TemplateId = item["template_id"].ToString();
					template.TemplateName = item["template_name"].ToString().ToUpper();
					template.TemplateType = item["template_type"].ToString();
					// The fields read with plain casts from here on are required. A missing key or
					// a null value makes the cast throw, which aborts the whole fetch rather than
					// skipping the one template.
					template.DailyGrossBuyValueEnabled = (bool)item["daily_gross_buy_value_enabled"];
					template.IncludePremiumBenefit = (bool)item["include_premium_benefit"];
					template.IncludeUnrealizedMtmProfit = (bool)item["include_unrealized_mtm_profit"];
					template.MinSingleOrderQty = (long)item["min_single_order_qty"];
					template.DailyNetLot = (long)item["daily_net_lot"];
					template.MaxSingleOrderValue = (double)item["max_single_order_value"];
					template.IncludeUnrealizedMtmLoss = (bool)item["include_unrealized_mtm_loss"];
					template.MinSingleOrderValueEnabled = (bool)item["min_single_order_value_enabled"];
					template.DailyNetQtyEnabled = (bool)item["daily_net_qty_enabled"];
					template.MinSingleOrderValue = (double)item["min_single_order_value"];
					template.DailyGrossBuyQty = (long)item["daily_gross_buy_qty"];
					template.DailyGrossBuyQtyEnabled = (bool)item["daily_gross_buy_qty_enabled"];
					template.MarginCalculationMethod = item["margin_calculation_method"].ToString();
					template.IncludePremiumMargin = (bool)item["include_premium_margin"];
					template.MaxSingleOrderQty = (long)item["max_single_order_qty"];
					template.DailyNetBuyValueEnabled = (bool)item["daily_net_buy_value_enabled"];
					template.DailyNetSellValueEnabled = (bool)item["daily_net_sell_value_enabled"];
					template.PendingOrderValueEnabled = (bool)item["pending_order_value_enabled"];
					template.MinSingleOrderQtyEnabled = (bool)item["min_single_order_qty_enabled"];
					template.DailyNetQty = (long)item["daily_net_qty"];
					template.PendingOrderValue = (double)item["pending_order_value"];
					template.Exchange = item["exchange"].ToString();
					template.DailyGrossSellQtyEnabled = (bool)item["daily_gross_sell_qty_enabled"];
					template.DailyNetBuyValue = (double)item["daily_net_buy_value"];

					// limit_inclusion is parsed again into a dictionary of objects. Each flag is
					// unboxed with a bool cast, so all fourteen keys must be present and boolean.
					System.Collections.Generic.Dictionary<string, object> inclusion = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(item["limit_inclusion"].ToString());
					template.LimitInclusion = default(LimitInclusion);
					template.LimitInclusion.CashDeposit = (bool)inclusion["cash_deposit"];
					template.LimitInclusion.AdhocDeposit = (bool)inclusion["adhoc_deposit"];
					template.LimitInclusion.NotionDeposit = (bool)inclusion["notion_deposit"];
					template.LimitInclusion.MiscDeposit = (bool)inclusion["misc_deposit"];
					template.LimitInclusion.ManualCollateral = (bool)inclusion["manual_collateral"];
					template.LimitInclusion.Overdraft = (bool)inclusion["overdraft"];
					template.LimitInclusion.DpCollateralBenefit = (bool)inclusion["dp_collateral_benefit"];
					template.LimitInclusion.PoolCollateralBenefit = (bool)inclusion["pool_collateral_benefit"];
					template.LimitInclusion.SarCollateralBenefit = (bool)inclusion["sar_collateral_benefit"];
					template.LimitInclusion.DpCreditForSale = (bool)inclusion["dp_credit_for_sale"];
					template.LimitInclusion.SarCreditForSale = (bool)inclusion["sar_credit_for_sale"];
					template.LimitInclusion.DpPledgeCollateral = (bool)inclusion["dp_pledge_collateral"];
					template.LimitInclusion.PoolPledgeCollateral = (bool)inclusion["pool_pledge_collateral"];
					template.LimitInclusion.optionCreditForSell = (bool)inclusion["option_credit_for_sell"];

					template.IncludeBookedProfit = (bool)item["include_booked_profit"];
					template.DailyNetLotEnabled = (bool)item["daily_net_lot_enabled"];
					template.PendingSellOrderValueEnabled = (bool)item["pending_sell_order_value_enabled"];
					template.Series = item["series"].ToString();
					template.MaxSingleOrderQtyEnabled = (bool)item["max_single_order_qty_enabled"];
					template.ProductType = item["product_type"].ToString();
					template.PendingSellOrderValue = (double)item["pending_sell_order_value"];
					template.IncludeBookedLoss = (bool)item["include_booked_loss"];
					template.DailyNetSellValue = (double)item["daily_net_sell_value"];
					template.DailyGrossSellValue = (double)item["daily_gross_sell_value"];
					template.DailyTurnOverEnabled = (bool)item["daily_turn_over_enabled"];
					template.DailyTurnOver = (double)item["daily_turn_over"];
					template.IncludeExposureMargin = (bool)item["include_exposure_margin"];
					template.DailyGrossSellQty = (long)item["daily_gross_sell_qty"];
					template.PendingBuyOrderValueEnabled = (bool)item["pending_buy_order_value_enabled"];
					template.MaxSingleOrderValueEnabled = (bool)item["max_single_order_value_enabled"];
					template.DailyGrossBuyValue = (double)item["daily_gross_buy_value"];
					template.DailyGrossSellValueEnabled = (bool)item["daily_gross_sell_value_enabled"];
					template.MtmLossLimitEnabled = (bool)item["mtm_loss_enabled"];
					template.MtmLossLimitValue = (double)item["mtm_loss_limit"];

					// Margin percentages and leverages are optional. They are read only when the
					// key exists and its text is non-empty, and are left at their defaults
					// otherwise.
					if (item["buy_side_margin_percentage"] != null && !string.IsNullOrEmpty(item["buy_side_margin_percentage"].ToString()))
					{
						template.BuySideClientMarginPercentage = (int)item["buy_side_margin_percentage"];
					}
					if (item["sell_side_margin_percentage"] != null && !string.IsNullOrEmpty(item["sell_side_margin_percentage"].ToString()))
					{
						template.SellSideClientMarginPercentage = (int)item["sell_side_margin_percentage"];
					}
					if (item["mis_buy_leverage"] != null && !string.IsNullOrEmpty(item["mis_buy_leverage"].ToString()))
					{
						template.MisBuyLeverage = (double)item["mis_buy_leverage"];
					}
					if (item["mis_sell_leverage"] != null && !string.IsNullOrEmpty(item["mis_sell_leverage"].ToString()))
					{
						template.MisSellLeverage = (double)item["mis_sell_leverage"];
					}
					// The square-off settings and the multiplier use HasValue, so an absent key or
					// an explicit null leaves the default in place.
					if (HasValue(item, "mis_square_off_enabled"))
					{
						template.SquareOffTimeEnabled = (bool)item["mis_square_off_enabled"];
					}
					if (HasValue(item, "mis_square_off_time_cat_a"))
					{
						template.SquareOffTimeA = (string)item["mis_square_off_time_cat_a"];
					}
					if (HasValue(item, "mis_square_off_time_cat_b"))
					{
						template.SquareOffTimeB = (string)item["mis_square_off_time_cat_b"];
					}
					if (HasValue(item, "mis_square_off_time_cat_c"))
					{
						template.SquareOffTimeC = (string)item["mis_square_off_time_cat_c"];
					}
					if (HasValue(item, "mis_square_off_time_cat_d"))
					{
						template.SquareOffTimeD = (string)item["mis_square_off_time_cat_d"];
					}
					if (HasValue(item, "multiplier_balance"))
					{
						template.Multiplier = (decimal)item["multiplier_balance"];
					}

					// Templates are identified by name, exchange, series and product type joined
					// with "#". For example, "T1", "NSE", "EQ", "MIS" gives "T1#NSE#EQ#MIS".
					string key = template.TemplateName + "#" + template.Exchange + "#" + template.Series + "#" + template.ProductType;
					// When two entries share a key, the first in the server's order is kept and
					// later ones are ignored.
					if (!Alltemplates.ContainsKey(key))
					{
						Alltemplates.Add(key, template);
					}
				}
			}
			else if (response != null)
			{
				message = response.Message;
			}
			// message is not reset at the start of this method, so after a successful fetch or a
			// null response the event receives the message left by an earlier call.
			OnUnAuthorizedAccessEvent(message);
			return Alltemplates;
		}
	}
}
