/*
 * Lists result and rejection codes carried in protobuf-net messages, grouped into number ranges
 * whose member names point to the check that raised them. Only the integer crosses the wire, so a
 * value must never be renumbered or reused once peers rely on it. Most members have no ProtoEnum
 * attribute, so their C# names also serve as their schema names. Values are not kept in numeric
 * order, so search the whole list before choosing a number for a new code.
 */
using ProtoBuf;

namespace Prime
{
    [ProtoContract]
    public enum ErrorCode
    {
		/// <summary>
		/// None is the zero value, so an ErrorCode field left at its default reads as no error.
		/// NONE is its schema name.
		/// </summary>
		[ProtoEnum(Name = "NONE")]
        
		None                                        = 0,
		/// <summary>
		/// Generic order-entry rejection, and the only code below 200.
		/// </summary>
		InvalidOrderEntry                           = 1,

		/// <summary>
		/// 5001 to 5015 name breaches of per-order quantity and value bounds, and of daily gross,
		/// net, turnover and pending-order limits.
		/// </summary>
		MaxSingleOrderQtyBreach                     = 5001,
		MinSingleOrderQtyBreach                     = 5002,
		MaxSingleOrderValueBreach                   = 5003,
		MinSingleOrderValueBreach                   = 5004,
		DailyGrossBuyQtyBreach                      = 5005,
		DailyGrossBuyValueBreach                    = 5006,
		DailyNetQtyBreach                           = 5007,
		DailyNetBuyValueBreach                      = 5008,
		DailyGrossSellQtyBreach                     = 5009,
		DailyGrossSellValueBreach                   = 5010,
		DailyNetSellValueBreach                     = 5011,
		DailyTurnOverLimitBreach                    = 5012,
		PendingOrderValueBreach                     = 5013,
		PendingBuyOrderValueBreach                  = 5014,
		PendingSellOrderValueBreach                 = 5015,
		/// <summary>
		/// 5050 and 5051 cover the bad-price-percentage and order-value checks.
		/// </summary>
		BadPricePercentageBreach                    = 5050,
		MaxOrderValueBreach                         = 5051,
		/// <summary>
		/// 5097 to 5099 report limit template problems: an internal fetch error, no template
		/// assigned, or a failed limit update.
		/// </summary>
		TemplateFetchInternalError                  = 5097,
		TemplateUnassigned                          = 5098,
		LimitUpdateFailed                           = 5099,
        /// <summary>
        /// 5101 to 5104 flag abrupt buy or sell quantities and values.
        /// </summary>
        AbruptSellQuantity                          = 5101,
        AbruptBuyQuantity                           = 5102,
        AbruptBuyValue                              = 5103,
        AbruptSellValue                             = 5104,

		/// <summary>
		/// The Rm block starts with RmLimitPass, a passing result, then runs from 6101 to 6107 for
		/// crossed or disallowed limits. So not every member of this enum marks a failure.
		/// </summary>
		RmLimitPass                                 = 6000,
		RmSingleOrderQtyCrossed                     = 6101,
		RmSingleOrderQtyNotAllowed                  = 6102,
		RmOverallQtyCrossed                         = 6103,
		RmSingleOrderValueCrossed                   = 6104,
		RmLossLimitCrossed                          = 6105,
		RmGrossExposureCrossed                      = 6106,
        RmExecutedQtyMoreThanMaxQty                 = 6107,

        /// <summary>
        /// 7001 to 7003 cover a price outside Dpr, an action order that did not fire, and a banned
        /// instrument.
        /// </summary>
        RmPriceOutsideDpr                           = 7001,
        RmActionOrderNotFired                       = 7002,
        RmBannedInstrument                          = 7003,

        /// <summary>
        /// Catch-all for failures with no more specific code.
        /// </summary>
        UnknownErrorOccured                         = 9001,

        /// <summary>
        /// 1001 to 1008 reject an order on field checks: negative price or quantity, or a bad
        /// token, side, identifier or symbol. The range continues from 1009 further down.
        /// </summary>
        InvalidOrder                                = 1001,
        NegativePrice                               = 1002,
        NegativeQty                                 = 1003,
        InvalidToken                                = 1004,
        InvalidSide                                 = 1005,
        InvalidUserUniqueId                         = 1006,
        InvalidOmsUniqueId                          = 1007,
        InvalidSymbol                               = 1008,

        /// <summary>
        /// 8001 and 8002 report an order that cannot be found and traded quantities that do not
        /// match.
        /// </summary>
        OrderDoesNotExist                           = 8001,
        TotalTradedQtyNotMatched                    = 8002,

        ExchangeNotHandled                          = 8999,

        /// <summary>
        /// Four codes whose numbers lie outside the neighbouring ranges: 293, 509, 8049 and 8485.
        /// </summary>
        InvalidInstrumentType                       = 293,
        OrderNumberInvalid                          = 509,
        OrderCancelInitiatorAucNotAllowed           = 8049,
        AuctionNumberInvalid                        = 8485,

        /// <summary>
        /// Continues the 1001 range up to 1012, covering the CTCL id, instrument setting, clients
        /// disabled by Mtm breach, and client position limits.
        /// </summary>
        InvalidCTCLId                               = 1009,
		InstrumentSettingFailed                     = 1010,
		ClientDisabledDueToMtmBreach                = 1011,
        ClientPositionLimitBreach                   = 1012,

		/// <summary>
		/// 16000 to 17179 is the largest block, and its values are not sorted. For example,
		/// OeVolNotEnough (16310) is listed before SystemWrongState (16300).
		/// </summary>
		MarketClosed 			                    = 16000,
		OeInvalidUserType 		                    = 16001,
		OeBadTransCode 			                    = 16003,
		UserAlreadySignedOn 	                    = 16004,
		InvalidSignOff 			                    = 16005,
		InvalidSignOn 			                    = 16006,
		OeSignOnNotPossible		                    = 16007,
		DuplicateReportRequest                      = 16011,
		ErrInvalidSymbol 		                    = 16012,
		NotYourOrder 			                    = 16014,
		NotYourFill 			                    = 16015,
		InvalidFillNumber 		                    = 16016,
		StockNotFound 			                    = 16019,
		SecurityNotAvailable 	                    = 16035,
		BrokerNotFound 			                    = 16041,
		DuplicateRecord 		                    = 16043,
		OrderModified 			                    = 16044,
		StockSuspended 			                    = 16049,
		FunctionNotAvailable 	                    = 16052,
		ChangeExpiredPassword 	                    = 16053,
		ErrInvalidBranch 		                    = 16054,
		OeProgramError 			                    = 16056,
		OeOrderNotFound 		                    = 16060,
		DupTrdCxlRequest 		                    = 16086,
		ErrInvalidBuyerUserId 	                    = 16098,
        ErrInvalidSellerUserId                      = 16099,
		OeSystemError 			                    = 16104,
		ModOrCanReject 			                    = 16115,
		SystemNotAvailable 		                    = 16123,
		InvalidStockStatus      	                = 16145,
		ErrInvalidUserId 		                    = 16148,
		ErrInvalidTraderId 		                    = 16154,
		OeAtoInOpen 			                    = 16169,
		OeOrderNotAllowedInPreOpen                  = 16197,
		DupRequest 				                    = 16198,
		ProParticipantInvalid 	                    = 16233,
		OnlyCpAllowed 			                    = 16227,
		SlMitNtNotAllowedPClose 	                = 16228,
		GtcGtdOrdNotAllowedPClose 	                = 16229,
		OeContModNotAllowed 	                    = 16230,
		TrdContModNotAllowed 	                    = 16231,
		InvalidPrice 			                    = 16247,
		TradeModDiffVolume 		                    = 16251,
		CanceledTradeModifyRequest 	                = 16252,
		DeleteFlagNotSet 		                    = 16260,
        /// <summary>
        /// 16706 and 16708 sit between 16260 and 16273, out of numeric order. Reordering the lines
        /// would not change any value.
        /// </summary>
        PartialOrderReject                          = 16706,
        PartialQuickOrderCancellReject              = 16708, 
		RecordNotFound 			                    = 16273,
		OeMarketsClosed 		                    = 16278,
		OeSecurityNotAdmitted 	                    = 16279,
		OeSecurityMatured 		                    = 16280,
		OeSecurityExpelled 		                    = 16281,
		OeIssuedCapExceeds 		                    = 16282,
		OePriceNotMult 			                    = 16283,
		OePriceExceedsDayMinMax                     = 16284,
		OeIsNotActive 			                    = 16285,
		OeVolNotEnough 			                    = 16310,
		SystemWrongState 		                    = 16300,
		OeAuctionPending 		                    = 16303,
		OeQtyFreezeCanceled 	                    = 16307,
		OePriceFreezeCan 		                    = 16308,
		OeSolPeriodOver 		                    = 16311,
		OeCompPeriodOver 		                    = 16312,
		OeAucPeriodGreater 		                    = 16313,
		OeLimitTrigger 			                    = 16315,
		OeTriggerPriceNotMult 	                    = 16316,
		OeNoAonAttrib 			                    = 16317,
		OeNoMfAttrib 			                    = 16318,
		OeNoAonInAttrib1 		                    = 16319,
		OeNoMfAttrib1 			                    = 16320,
		OeMfGreaterDisc 		                    = 16321,
		OeMfNotMult 			                    = 16322,
		OeMfGreaterOriginal 	                    = 16323,
		OeDiscGreaterOriginal 	                    = 16324,
		OeDiscNotMult 			                    = 16325,
		OeGtdGreater 			                    = 16326,
		OeQuantityGreaterRl 	                    = 16327,
		OeQuantityNotMultRl 	                    = 16328,
		OeBrokerNotPermitted 	                    = 16329,
		OeSecuritySuspended 	                    = 16330,
		OeBranchLimitExceeded                       = 16333,
		OeOrdToBeCancelledChanged 	                = 16334,
		OeOrdCannotCancelled 	                    = 16344,
		OeInitOrdCancel 		                    = 16345,
		OeOrdCannotModify 		                    = 16346,
		ErrTradingNotAllowed 	                    = 16348,
		OeNegotiatedTradeRejected	                = 16357,
		ChgStExists 			                    = 16363,
		OeSecurityInPreopen 	                    = 16369,
		OeInqNotAllowed 		                    = 16372,
		OeSecurityIneligible 	                    = 16387,
		TurnoverLimitNotProvided 	                = 16392,
		InvalidOrderParam 		                    = 16415,
		InvalidOrderData 		                    = 16418,
		InvalidAlphaCharInSymbol 	                = 16420,
		InvalidAccountInAccountField 	            = 16431,
		OrderCannotBeModified 		                = 16615,
		OrderCannotBeCancelled		                = 16616,
		/// <summary>
		/// 17070 to 17179 cover the execution range, self-trade, packet, heartbeat, box id,
		/// sequence number, PanID and AlgoID errors.
		/// </summary>
		PriceOutOfCurrentExecutionRange 	        = 17070,
		OrderCouldHaveResultedInSelfTrade	        = 17080,
		InvalidPacket 			                    = 17101,
		HeartbeatNotReceived		                = 17102,
		InvalidBoxID 			                    = 17104,
		SequenceNumberMismatch	                    = 17105,
		InvalidPanID 			                    = 17177,
       	InvalidAlgoID                               = 17179,
        /// <summary>
        /// 50000 to 50002 report an SQL exception, an adapter that is down, and an order already
        /// present.
        /// </summary>
        SqlExceptionError = 50000, 
        AdapterDown = 50001, 
        OrderAlreadyPresent = 50002,
        /// <summary>
        /// Balance lookup failure. The 12001 to 12090 block that follows covers margin
        /// availability, blocking, release, retrieval, evaluation, and square-off quantity updates.
        /// </summary>
        BalanceNotFound                             = 11001,

		MarginUnavailable                           = 12001,
		MarginBlockFailed                           = 12002,
		MarginReleaseFailed                         = 12003,	
        ClientMarginRetrieveFailed                  = 12004,
        NetClientMarginRetrieveFailed               = 12005,	
	    MarginEvaluationFailed                      = 12006,
        UpdateSquareOffQtyEvaluationFailed          = 12090,

        /// <summary>
        /// 15000 to 15010 report a disabled NSE or segment, a segment not ready for orders, an
        /// unavailable order type, a bad exchange name, and disallowed MIS or short-sell orders.
        /// </summary>
        NseDisabled                                 = 15000,
        CapitalMarketDisabled                       = 15001,
        FutureOptionDisabled                        = 15002,
        CurrencyDerivativeDisabled                  = 15003,
        CapitalMarketNotReadyToPlaceOrders          = 15004,
        FutureOptionNotReadyToPlaceOrders           = 15005,
        CurrencyDerivativeNotReadyToPlaceOrders     = 15006,
        OrderTypeNotAvailable                       = 15007,
        InvalidExchangeName                         = 15008,
        MISOrdersNotAllowed                         = 15009,
        ShortSellNotAllowed                         = 15010,

        /// <summary>
        /// 20000 to 20211 cover BSE being disabled, throttle and exposure limits, service
        /// availability, an unknown transaction result, and a user already logged in.
        /// </summary>
        BseDisabled                                 = 20000,
        RejectDueToExceededThrottleLimit            = 20100,
        ExposureLimitExceeded                       = 20101,
        ServiceTemporarilyNotAvailable              = 20102,
        ServiceNotAvailable                         = 20103,
        ResultOfTransactionUnknown                  = 20104,
        UserAlreadyLoggedIn                         = 20211,
        /// <summary>
        /// These are the two largest values. They still fit the default int type, and since 2010000
        /// is below 2^21, each encodes in three varint bytes.
        /// </summary>
        OrderNotFound                               = 2010000,
        PriceReasonabilityCheckFailed               = 2010001,

		/// <summary>
		/// The small codes 201, 206, 208, 210 and 2016 sit with the 200100 to 200131 quote block.
		/// </summary>
		UnknownSecurity                             = 201,
		DuplicateQuote                              = 206,
		/// <summary>
		/// Gives this member the schema name BSE_InvalidPrice. It is a separate member from
		/// InvalidPrice, with value 208 rather than 16247.
		/// </summary>
		[ProtoEnum(Name = "BSE_InvalidPrice")]
		BSEInvalidPrice                             = 208,
		NoReferencePriceAvailable                   = 2016,
		/// <summary>
		/// 200100 to 200131 reject single-sided quotes, a wrong quoting model or size, unreasonable
		/// or out-of-range prices, and requests made during a freeze or an incompatible instrument
		/// state.
		/// </summary>
		NoSingleSidedQuotesAllowed                  = 200100,
		InvalidQuotiingModel                        = 200103,
		InvalidSize                                 = 200106,
		InvalidUnderlyingPrice                      = 200107,
		BidPriceNotReasonable                       = 200108,
		AskPriceNotReasonable                       = 200109,
		BidPriceExceedRange                         = 200110,
		AskPriceExceedRange                         = 200111,
		InstrumentStateFreeze                       = 200115,
		CancellationAlreadyPending                  = 200116,
		IncompatibleInstrumentState                 = 200131,
		/// <summary>
		/// Listed last but not the largest value, so a new code added at the end may take any free
		/// number.
		/// </summary>
		OrderDataError                              = 210
    }
}
