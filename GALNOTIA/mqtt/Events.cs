namespace GALNOTIA.mqtt {
    /// <summary>
    /// Handler signatures for the live feed and account events, one per message kind. Feed payloads
    /// come from the Feeds namespace and account payloads from Obbetro. Changing a signature breaks
    /// every subscriber.
    /// </summary>
    public delegate void DprUpdateDelegate(Feeds.Dpr dprUpdate);

    public delegate void ExchangeMessageDelegate(Feeds.ExchangeMessage exchangeMessage);

    public delegate void FundUpdateDelegate(Obbetro.StaticMargins fundUpdate);

    public delegate void IndexUpdateDelegate(Feeds.IndexDataMessage indexUpdate);

    public delegate void MktFeedDelegate(Feeds.MarketDataDetailed feed);

    /// <summary>
    /// Alerts arrive as plain text, not as a message object.
    /// </summary>
    public delegate void MtmAlertDelegate(string mtmAlertMessage);

    public delegate void OIUpdateDelegate(Feeds.OpenInterests oiUpdate);

    public delegate void OrderUpdateDelegate(Obbetro.OrderDetailLatest orderUpdate);

    public delegate void SnapQuoteFeedDelegate(Feeds.SnapquoteDataMessage snapQuote);

    public delegate void TradeUpdateDelegate(Obbetro.TradeDetail tradeUpdate);
    }
