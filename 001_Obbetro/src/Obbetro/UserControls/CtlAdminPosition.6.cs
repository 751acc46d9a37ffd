using async_socket;
using Base;
using Bot;
using Cartelet;
using DealerAPI;
using DealerDbAPI;
using FIN;
using FIN_ENCRYPTION_API;
using NOW;
using Obbetro.Goals;
using Obbetro.RiskAssessment;
using ObbetroAPI;
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Security.Principal;
using System.Windows.Forms;
namespace Obbetro.UserControls
{
    public partial class CtlAdminPosition : System.Windows.Forms.UserControl
    {
        private static readonly object _lock = new object();
        private static readonly object _object = new object();
        private static readonly object _obj = new object();
        private struct Msg
        {
            public nint Hwnd;
            public nint LParam;
            public int Message;
            public int PtX;
            public int PtY;
            public int Time;
            public nint WParam;
        }
    }
    /// <summary>
    /// One row of the admin position screen: a client's bought and sold totals for one exchange
    /// segment, instrument and product.
    /// </summary>
    public class Position
    {
        public Exchange ExchSeg;
        public int Token;
        public string ClientId;
        public string Product;
        public string TrdSymbol;
        /// <summary>
        /// Buy and sell sides are kept separately rather than as one net figure, so both quantities
        /// and both amounts can be shown.
        /// </summary>
        public int BuyQty;
        public int SellQty;
        /// <summary>
        /// Amounts are long while quantities are int.
        /// </summary>
        public long BuyAmt;
        public long SellAmt;
    }
}
