/*
 * Request bodies as public-field structs with snake_case names. Because each is a struct, fields
 * left unset keep their defaults: null for strings, arrays and lists, zero or false for numbers
 * and flags. A partly filled request therefore cannot tell an omitted number from zero. Nested
 * structs such as Constraints are copied by value when a request is copied, while List and array
 * fields stay shared references between the copies.
 */
using System.Collections.Generic;

namespace Obbetro.http
{
    /// <summary>
    /// Snake_case counterparts of Pascal-case structs in Obbetro; when a field is added to one side,
    /// add it to the other.
    /// </summary>
    public struct AllOrders
    {
        public string client_id;
        public string order_type;
    }

    /// <summary>
    /// types is an array reference, null unless filled in, and sits alongside the single
    /// position_type string.
    /// </summary>
    public struct AllPositions
    {
        public string client_id;
        public string position_type;
        public string[] types ;
    }

    public struct AssignRoleClient
    {
        public string client_id;
        public long role_id ;
    }

    public struct AssignRoleDealer
    {
        public string dealer_id;
        public long role_id;
    }

    public struct AssignUsers
    {
        public string[] user_ids;
        public string template_name;
        public string template_type;
        public string login_id;
        public string[] types ;
        public bool assign_all;
    }

    /// <summary>
    /// Banned scrips are split by exchange into one list per field, NFO and NSE. Another exchange
    /// needs a new field, and an unset list stays null rather than empty.
    /// </summary>
    public struct BanScripStr
    {
        public List<string> NFO ; //exchange
        public List<string> NSE ;
    }

    public struct BankDetailUpload
    {
        public string file_name;
    }

    public struct BranchLimitUpdateRequest
    {
        public string exchange;
        /// <summary>
        /// Constraints is a struct, so this field can never be null. An unset one holds all-zero
        /// limits, which look the same as limits deliberately set to zero.
        /// </summary>
        public Constraints constraints;
    }

    public struct ClientIds
    {
        public string[] client_ids;
    }

    /// <summary>
    /// Deletion takes a list of single-field client entries rather than a bare list of strings.
    /// </summary>
    public struct ClientMTMSquareOffSettingDelete
    {
        public List<ClientMTMSquareOffSettingDeleteParam> clients ;
    }

    public struct ClientMTMSquareOffSettingDeleteParam
    {
        public string client_id ;
    }

    public struct ClientRoleTypeUpdateRequest
    {
        public long id;
        public string name;
        public clientRolePermissions permissions ;
    }

    public struct ClientSettingsMTMBlock
    {
        public string client_id;
        public bool mtm_square_off;
    }

    /// <summary>
    /// Values and percentages are decimal, while quantities are int, capped at 2,147,483,647.
    /// CreateUpdateRmsTemplate keeps quantities as long and values as double, so filling this from
    /// it needs explicit casts. Long to int wraps silently in an unchecked context (3,000,000,000
    /// becomes -1,294,967,296). Double to decimal throws OverflowException for NaN, infinity or
    /// magnitudes beyond decimal's range.
    /// </summary>
    public struct Constraints
    {
        public decimal max_single_order_value;
        public int max_single_order_qty;
        public decimal bad_price_percent;
        public decimal pending_order_value ;
        public decimal pending_buy_order_value;
        public decimal pending_sell_order_value;
        public decimal daily_turn_over;
        public decimal daily_net_buy_value;
        public decimal daily_net_sell_value;
        public decimal daily_gross_buy_value;
        public decimal daily_gross_sell_value;
        public int daily_gross_buy_qty;
        public int daily_gross_sell_qty;
    }

    /// <summary>
    /// Snake_case twin of Obbetro.ContractDescription.
    /// </summary>
    public struct ContractDescription
    {
        public long expiry_date;
        public string instrument_name;
        public string option_type;
        public int strike_price;
        public string symbol;
    }

    public struct CreateGroupParams
    {
        public string group_name;
        public List<string> client_ids;
        public int role_id;
        public string group_desc;
    }

    public struct CreateURL
    {
        public string bucket_name;
        public string s3_key;
    }

    /// <summary>
    /// The Pascal-case counterpart is CreateEntity, which has no field for broker_id or
    /// broker_name, so those stay null when a request is built only from CreateEntity.
    /// </summary>
    public struct CreateUser
    {
        public string client_id;
        public string broker_id; //Default Admin Unless Need To Add Customized BrokerID
        public string name;
        public string phone;
        public string email;
        public string date_of_birth;
        public string permanent_address;
        public string office_address;
        public string broker_branch_name;
        public string bank_account_number;
        public string bank_name;
        public string bank_branch_name;
        public string pan_number;
        public string city;
        public string state;
        public string ifsc;
        public string account_type;
        public string gender;
        public string dealer_id;
        /// <summary>
        /// Inside Obbetro.http, this name resolves to the http struct below, so items from
        /// CreateEntity.Exchanges must be converted one by one.
        /// </summary>
        public List<ExchangeSubscribedCreateUser> exchanges;
        public string role_name;
        public string user_type;
        public string broker_name;
        public List<string> products;
    }


    public struct CreateUserRole
    {
        public string role_name;
        public string user_type;
    }

    /// <summary>
    /// Same pair as Obbetro.UserTypeCreate, in snake_case.
    /// </summary>
    public struct CreateUserType
    {
        public string type;
        public int level;
    }

    public struct DealerRoleTypeUpdateRequest
    {
        public long id;
        public string name;
        public dealerRolePermissions permissions;
    }

    /// <summary>
    /// Same fields as Obbetro.ExchangeSubscribedCreateUser but a different type, with no conversion
    /// between them.
    /// </summary>
    public struct ExchangeSubscribedCreateUser
    {
        public string exchange;
        public long nnf_id;
    }

    public struct FetchTradeAll
    {
        public string client_id;
    }

    /// <summary>
    /// The only struct in this file marked Serializable. The attribute matters only to serializers
    /// that check for it.
    /// </summary>
    [System.Serializable]
    public struct ForgetPassword
    {
        public string login_id;
        public string pan;
    }

    /// <summary>
    /// GrossBuyQty and GrossSellQty hold int values and the two Value variants hold doubles, each
    /// with an enable flag, an int multiplier and a daily_or_expiry string. The four are separate
    /// types even where their fields match, so one cannot stand in for another.
    /// </summary>
    public struct GrossBuyQty
    {
        public bool is_enabled;
        public int value;
        public int multiplier;
        public string daily_or_expiry;
    }


    public struct GrossBuyValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
        public string daily_or_expiry;
    }

    public struct GrossSellQty
    {
        public bool is_enabled;
        public int value;
        public int multiplier;
        public string daily_or_expiry;
    }


    public struct GrossSellValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
        public string daily_or_expiry;
    }

    /// <summary>
    /// Quantities and prices come in t1 and t2 pairs, ints for quantities and doubles for prices.
    /// </summary>
    public struct Holdings
    {
        public int t2_quantity;
        public double t2_price;
        public int t1_quantity;
        public double t1_price;
        public string isin;
        public string exchange;
        public string client_id;
        public string branch_code;
    }

    /// <summary>
    /// Twin of Obbetro.LimitInclusion; keep the flag lists in step.
    /// </summary>
    public struct LimitInclusionStruct
    {
        public bool cash_deposit;
        public bool adhoc_deposit;
        public bool notion_deposit;
        public bool misc_deposit;
        public bool manual_collateral;
        public bool overdraft;
        public bool dp_collateral_benefit;
        public bool pool_collateral_benefit;
        public bool sar_collateral_benefit;
        public bool dp_credit_for_sale;
        public bool sar_credit_for_sale;
        public bool dp_pledge_collateral;
        public bool pool_pledge_collateral;
        public bool option_credit_for_sell;
    }

    /// <summary>
    /// Wraps a list of per-client MTM square-off flags, each entry holding a client_id and a bool.
    /// </summary>
    public struct MTMSquareOffBlockSetting
    {
        public List<ClientSettingsMTMBlock> clients;
    }

    public struct MapTemplateUser
    {
        public string template_name;
        public string template_type;
        public string user_id;
    }

    /// <summary>
    /// Unlike the Gross structs, these single-order limits carry no daily_or_expiry field.
    /// </summary>
    public struct MaxSingleOrderQty
    {
        public bool is_enabled;
        public int value;
        public int multiplier;
    }

    public struct MaxSingleOrderValue
    {
        public bool is_enabled;
        public double value;
        public int multiplier;
    }

    public struct MinSingleOrderQty
    {
        public bool is_enabled;
        public int value;
        public int multiplier;
    }
}
