/*
 * Flat record of per-scrip attributes: two tokens, lot and freeze quantities, dates held as plain
 * ints, and single-char flags. With no StructLayout attribute, C# applies sequential layout with
 * default field alignment, so field order and padding decide the marshalled offsets.
 */
using System.Runtime.InteropServices;

namespace Obbetro

{
    public struct ScripDetails
    {
        public int _exchange;
        public int _token1;
        public int _token2;
        public int _caLevel;
        public short _instrumentType;
        public double _issuedCapital;
        public short _permitToTrade;
        public int _boardLotQuantity;
        public short _issueRate;
        public int _issueStartDate;
        public int _intPaymentDate;
        public double _freezingQty;
        public double _warningQty;
        public short _warningPercent;
        public int _IssueMaturityDate;
        public short _freezePoint;
        public int _listingDate;
        public int _expulsionDate;
        public int _reAdmissionDate;
        public int _exDate;
        public int _recordDate;
        public int _noDeliverStart;
        public int _noDeliveryEnd;
        public short _marginPercent;
        public char _participationInMarketIndex;
        public int _bookClosureStartDate;
        public int _bookClosureEndDate;
        public char _mfAon;
        public char _interestDividend;
        public char _rightsBonus;
        public char _egmAgm;
        /// <summary>
        /// SizeConst only sizes the marshalled copy at 25 elements. The managed array is null in a
        /// default instance and its length is not enforced here, so check Length before indexing.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
        public char[] _remarks;
        public char _exStyle;
        public char _exAllowed;
        public char _exRejectionAllowed;
        public int _longDbUpdateTime;
        public char _deleteflag;
        public int _faceValue;
    }
}
