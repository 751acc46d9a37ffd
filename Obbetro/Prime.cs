using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Obbetro.Annotations;
using Obbetro.PrimeApi;

namespace Obbetro
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// SAVING is 0, so a defaulted field reads as SAVING.
    /// </summary>
    public enum AccountType
    {
        SAVING,
        CURRENT,
        CREDIT
    }

    /// <summary>
    /// NSE to MCX run 1 to 4, then BSE is 5 and BFO is 7, with nothing at 6. Obbetro.Exchange and
    /// PrimeApi.Exchange put BSE at 6, so cast between these enums only through an explicit
    /// mapping. No member is 0.
    /// </summary>
    public enum DataStreamExchange
    {
        NSE = 1,
        NFO,
        CDS,
        MCX,
        BSE = 5,
        BFO = 7
    }

    internal delegate void BoolEventHandler(bool connectionSts);
    /// <summary>
    /// UNKNOWN_TYPE is 0, so an unset value reads as unknown; REGULAR to CO run 1 to 4.
    /// </summary>
    public enum ExecutionType
    {
        UNKNOWN_TYPE = 0,
        REGULAR,
        AMO,
        BO,
        CO
    }

    /// <summary>
    /// MCXSX takes 5, which makes BSE 6 and BFO 7. PrimeApi.Exchange has no member at 5, and
    /// DataStreamExchange uses 5 for BSE. None is 0, the value of a tick that carries no exchange.
    /// </summary>
    public enum Exchange
    {
        None = 0,
        NSE = 1,
        NFO,
        CDS,
        MCX,
        MCXSX,
        BSE,
        BFO
        
    }

    /// <summary>
    /// Disabled is 0, so a defaulted status reads as Disabled.
    /// </summary>
    public enum ExgStatus
    {
        Enabled = 1,
        Disabled = 0
    }

    public struct ColorMarketwatch
    {
        public double BidPrice;        
        public double AskPrice;        
        public double LastTradePrice;
    }
    /// <summary>
    /// online is 0, so a defaulted status reads as online, not offline.
    /// </summary>
    public enum ConnectionStatus
    {
        online,
        offline
    }

    /// <summary>
    /// Codes are explicit and not in sequence, so member order carries no meaning. Each update kind
    /// has separate codes for client and for pro or dealer, for example 5002 and 5010 for orders.
    /// </summary>
    public enum DataStreams
    {
        MarketData = 11001,
        FeedsSubscription = 11002,
        SnapQuote = 11003,
        indicesData = 11004,
        MktStatus = 11005,
        DprUpdate = 11006,
        OIUpdate = 11007,
        BhavCopyData = 11008,
        SpreadMarketUpdate = 11009,
        ExchangeMessagesUpdate = 11010,
        TbtUpdate = 11011,
        MarketDataDetailed = 12012,
        TrbOhlcData = 15001,
        OrderUpdateForClient = 5002,
        OrderUpdateForProOrDealer = 5010,
        TradeUpdateForClient = 5003,
        TradeUpdateForProOrDealer = 5011,
        FundUpdateForClient = 5005,
        FundUpdateForProOrDealer = 5015,
        MtmAlertForClient = 5007,
        MtmAlertForDealer = 5017
    }

    /// <summary>
    /// Pascal-case twin of Obbetro.http.ContractDescription; keep the field sets in step.
    /// </summary>
    public struct ContractDescription
    {
        public long ExpiryDate;
        public string InstrumentName;
        public string OptionType;
        public int StrikePrice;
        public string Symbol;
    }

    /// <summary>
    /// Mirrors UpdateUser and Obbetro.http.CreateUser. The two list fields start as null in a
    /// default instance, and copying the struct copies only the list references, so both copies
    /// share the same lists.
    /// </summary>
    public struct CreateEntity
    {
        public string ClientId;       
        public string DealerId;
        public string Name;
        public string PhoneNumber;
        public string EmailId;
        public string DOB;
        public string PermanentAddress;
        public string OfficeAddress;
        public string BrokerBranchName;
        public string BankAccountNumber;
        public string BankName;
        public string BankBranchName;
        public string PAN;
        public string City;
        public string State;
        public string IFSC;
        public string AccountType;
        public string Gender;
        public System.Collections.Generic.List<ExchangeSubscribedCreateUser> Exchanges;
        public System.Collections.Generic.List<string> Products;
        public string UserType;
        public string RoleName;
    }

    /// <summary>
    /// Pascal-case twin of Obbetro.http.CreateGroupParams.
    /// </summary>
    public struct CreateGroup {
        public string groupName;
        public System.Collections.Generic.List<string> clientIds;
        public int roleId;
        public string groupDesc;

    }

    public struct GetGrpClientList {
        public System.Collections.Generic.List<string> groupClientIds;
        public System.Collections.Generic.List<string> groupIds;
        public System.Collections.Generic.List<string> groupName;
    }

    public struct PasswordReset
    {
        public string client_id;
        public string new_password;
    }

    /// <summary>
    /// transaction_type is a string here, not the Pledge_Unpledge enum below.
    /// </summary>
    public struct PledgeUnpledge {
        public string isin;
        public string transaction_type;
        public int quantity;
        public string client_id;
        public string exchange;
        public string segment;
    }

    /// <summary>
    /// PLEDGE is 1 and UNPLEDGE is 2. No member is 0, so default(Pledge_Unpledge) has no name.
    /// </summary>
    public enum Pledge_Unpledge {
        PLEDGE = 1,
        UNPLEDGE = 2,
    }

    /// <summary>
    /// CLIENT is 0, so a defaulted value reads as CLIENT.
    /// </summary>
    public enum ProCli {
        CLIENT,
        PROP
    }

    /// <summary>
    /// Nested is 0, so default(Status) is Nested.
    /// </summary>
    public enum Status
    {
        Nested,
        New,
        Sent,
        Confirmed,
        CancelRequested,
        CancelConfirmed,
        CancelRejected,
        ModifyRequested,
        ModifyConfirmed,
        ModifyRejected,
        Filled,
        PartialFill,
        Expired,
        Rejected,
        Unknown
    }

    /// <summary>
    /// Field set of CreateEntity minus the ids, dealer, bank-free extras and role; changes to the
    /// user shape belong in both.
    /// </summary>
    public struct UpdateUser {
        public string UserId;
        public string Name;
        public string BrokerBranchName;
        public string DOB;
        public string PhoneNumber;
        public string EmailId;
        public string PAN;
        public string PermanentAddress;
        public string OfficeAddress;
        public string City;
        public string State;        
        public string Gender;
        public string BankName;
        public string BankAccountNumber;
        public string AccountType;
        public string IFSC;
        public string BankBranchName;

        public string UserType;
        public System.Collections.Generic.List<ExchangeSubscribedCreateUser> Exchanges;
        public System.Collections.Generic.List<string> Products;
    }

    /// <summary>
    /// ADMIN is 3 and SUPERADMIN jumps to 5, leaving 4 unnamed. These ordinals differ from
    /// UserTypeLevel, so a cast between the two is wrong.
    /// </summary>
    public enum UserType
    { 
        CLIENT,
        DEALER,
        BRANCH,
        ADMIN,
        SUPERADMIN=5 /*Just to Test*/
    }

    /// <summary>
    /// Active is 0, so a zero-initialized status reads as Active.
    /// </summary>
    public enum UserStatus
    {
        Active,
        Inactive,
        Suspended,
        BlockedByOms
    }
    /// <summary>
    /// role (UserRole) and Role (RoleWisePermission) are separate fields that differ only in letter
    /// case; any lookup by field name must keep case.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct UserDetails
    {
        public string UserType;
        public bool TwoFaEnabled;
        public string Status;
        public UserRole role;
        
        public RoleWisePermission Role;
        public System.Collections.Generic.List<ExchangeSubscribed> ExchangeSubscribed;
        public System.Collections.Generic.List<string> ProductEnabled;
        public string Name;

        public string ClientId;
        public string EmailId;
        public string Dob;
        public string PanNumber;
        public string Sex;
        public string City;
        public string State;
        public string PhoneNumber;
        public string PermanentAddress;
        public string OfficeAddress;
        public string BrokerId;
        public string BrokerBranchName;
        public string BankName;
        public string IfscCode;
        public string BankBranchName;
        public string BankAccountNumber;
        public string BankAccountType;
    }

    public struct UserRole {
        public int Id;
        public string Name;
    }

    public struct UserTypeCreate {
        public string Type;
        public int Level;
    }

    /// <summary>
    /// Field-for-field twin of Obbetro.http.LimitInclusionStruct; add or remove flags in both.
    /// </summary>
    public struct LimitInclusion {
        public bool CashDeposit;
        public bool AdhocDeposit;
        public bool NotionDeposit;
        public bool MiscDeposit;
        public bool ManualCollateral;
        public bool Overdraft;
        public bool DpCollateralBenefit;
        public bool PoolCollateralBenefit;
        public bool SarCollateralBenefit;
        public bool DpCreditForSale;
        public bool SarCreditForSale;
        public bool DpPledgeCollateral;
        public bool PoolPledgeCollateral;
        public bool optionCreditForSell;
    }

    //RMS Template To be used for Limit Creation
    public struct CreateUpdateRmsTemplate 
    {
        //"MCX" // "CDS" //"NSE" //"BFO" // "BSE" //'NFO'
        //MCX,CDS or other segments
        //Can be constant value -- From Reference Table -- Constant Values
        //Future and Option (fut ,opt) or equity (equity) 
        //Can be constant value -- From Reference Table -- Constant Values
        // EQ, FUTIDX, FUTCOM, FUTCUR, FUTIRC, FUTIRT, FUTSTK, OPTFUT, OPTIDX, OPTCUR, OPTSTK
        //Can be constant value -- From Reference Table -- Constant Values
        public string TemplateId;
        public string TemplateName;
        public string TemplateType;
        public string Exchange;
        public string ProductType;
        public string Segment;
        public string Series;
        public string MarginCalculationMethod;
        //Inclusion/Exclusion
        public LimitInclusion LimitInclusion;
        //Inclusion/Exclusion
        public bool IncludeUnrealizedMtmLoss ;
        public bool IncludeBookedLoss;
        public bool IncludeUnrealizedMtmProfit;
        public bool IncludeBookedProfit;
        public bool IncludeExposureMargin ;
        public bool IncludePremiumMargin ;
        public bool IncludePremiumBenefit ;
        public bool DailyGrossBuyQtyEnabled ; 
        public bool DailyGrossSellQtyEnabled ;
        public bool DailyGrossBuyValueEnabled ; 
        public bool DailyGrossSellValueEnabled ; 
        public bool DailyNetQtyEnabled ;
        public bool DailyNetLotEnabled ; 
        public bool DailyNetBuyValueEnabled ; 
        public bool DailyNetSellValueEnabled ;
        public bool DailyTurnOverEnabled ;

        public long DailyGrossBuyQty;
        public long DailyGrossSellQty;
        public double DailyGrossBuyValue ;
        public double DailyGrossSellValue ;
        public long DailyNetQty ; 
        public long DailyNetLot ;
        public double DailyNetBuyValue ; 
        public double DailyNetSellValue ;
        public double DailyTurnOver ; 

        public bool MaxSingleOrderQtyEnabled ; 
        public bool MaxSingleOrderValueEnabled ; 
        public bool MinSingleOrderQtyEnabled ;
        public bool MinSingleOrderValueEnabled ; 
        public bool PendingOrderValueEnabled ; 
        public bool PendingBuyOrderValueEnabled ;
        public bool PendingSellOrderValueEnabled ; 
        public bool MtmLossLimitEnabled ;
        public long MaxSingleOrderQty ; 
        public double MaxSingleOrderValue ;
        public long MinSingleOrderQty ;
        public double MinSingleOrderValue ;
        public double PendingOrderValue ; 
        public double PendingBuyOrderValue ;
        public double PendingSellOrderValue ;
        public double MtmLossLimitValue ;

        public bool SquareOffTimeEnabled ; 
        /// <summary>
        /// The four square-off times are kept as strings; nothing here checks their format.
        /// </summary>
        public string SquareOffTimeA;
        public string SquareOffTimeB;
        public string SquareOffTimeC;
        public string SquareOffTimeD;
        /// <summary>
        /// Multiplier and the margin percentages are decimal while the leverages are double, so
        /// moving values between them needs explicit casts.
        /// </summary>
        public decimal Multiplier ; 
        public decimal BuySideClientMarginPercentage ; 
        public decimal SellSideClientMarginPercentage ; 
        public double MisSellLeverage;
        public double MisBuyLeverage;        
        public decimal adhoc_multiplier ; 
    }
    // It is used for Role Creation Same Struct for CreateRole
    public struct CreateUserRole {
        /// <summary>
        /// Same fields as Obbetro.http.CreateUserRole in snake_case.
        /// </summary>
        public string RoleName;
        public string UserType;
    }

    /// <summary>
    /// Codes step by 1000 from 1001. MarketData and SnapQuote reuse names from DataStreams but with
    /// different numbers (1001 and 11001), so the two enums are not interchangeable.
    /// </summary>
    public enum MarketDepth
    {
        MarketData = 1001,
        SnapQuote = 2001,
        PriceLadder = 3001,
        IndexData = 4001,
        PositionUpdate = 5001,
        HoldingUpdate = 6001
    }
    /// <summary>
    /// NETWISE is 0, so a defaulted level reads as NETWISE.
    /// </summary>
    public enum MtmAlertSquareOffLevel { NETWISE, DAYWISE
                                        , HOLDINGS
                                        , HOLDINGS_NETWISE, HOLDINGS_DAYWISE
    }
    /// <summary>
    /// Levels fall by 5 from CLIENT (21) to ADMIN (6). No member is 0, and the values do not match
    /// UserType ordinals.
    /// </summary>
    public enum UserTypeLevel
    {
        CLIENT = 21,
        DEALER = 16,
        BRANCH = 11,
        ADMIN = 6
    }

    /// <summary>
    /// Inside Obbetro.Forms, the bare name _2FAPin resolves to the Forms type, not this one.
    /// </summary>
    public struct _2FAPin
    {
        public string login_id;
        public string twofa_type;
        public string pin;
    }
}
