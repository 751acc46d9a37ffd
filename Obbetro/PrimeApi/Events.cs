/*
 * Callback signatures for the streaming client: connection state, contract additions, removals and
 * start/end, exchange messages, ticks, snap quotes, indices, market status, and order, trade,
 * position, fund and MTM updates.
 */
using Obbetro;

namespace Obbetro.PrimeApi
{
    public delegate void ConnectionUpdateDelegate(bool isConnected, string message);
    public delegate void ContractNewScripDelegate(string contract);

    public delegate void ContractRemoveScripDelegate(string contract);
    public delegate void ContractStartEndDelegate(string exchange, string action);  
    public delegate void ExchangeMessageDelegate(ExchangeMessage data);
    public delegate void FundUpdateDelegate(FundUpdate fundUpdate);
    public delegate void IndexUpdateDelegate(string data);    
    public delegate void MarketStatusDelegate(MarketStatus status);    
    public delegate void MtmAlertDelegate(MTMAlerts mtmAlert);    
    public delegate void OrderUpdateDelegate(OrderUpdate orderUpdate);
    public delegate void PositionUpdateDelegate(PositionUpdate positionUpdate);
    public delegate void PriceUpdateDelegate(FullMarketTick data);
    
    /// <summary>
    /// SnapQuote is a struct, so handlers get a copy, but its five-element arrays are still shared
    /// with the caller's copy.
    /// </summary>
    public delegate void SnapQouteDataDelegate(SnapQuote data);
    public delegate void TradeUpdateDelegate(TradeUpdate tradeUpdate);
}
