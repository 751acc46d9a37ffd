namespace Obbetro.Forms
{
    /// <summary>
    /// Message streams that Main's MQTT topic helpers build wildcards for. It sits in
    /// Obbetro.Forms, not Obbetro, so it hides System.IO.Stream only inside Obbetro.Forms.
    /// </summary>
    public enum Stream
    {
        Acknowledgement = 1,
        NormalOrder,
        AdvOrder,
        SpreadOrder,
        StopLossOrder,
        Trade,
        OrderFill,
        NetPosition,
        Snap,
        Margin,
        LedgerStatement,
        MasterChange,
        Contract
    }
}
