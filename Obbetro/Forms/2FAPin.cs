namespace Obbetro.Forms
{
    /// <summary>
    /// Same fields as Obbetro._2FAPin; _2FAOTP below carries the same fields minus pin.
    /// </summary>
    public struct _2FAPin
    {
        public string login_id;
        public string twofa_type;
        public string pin;
    }
    public struct _2FAOTP
    {
        public string login_id;
        public string twofa_type;
    }
}
