#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Prime {

  #region Messages

  #region Prime
  /// <summary>
  /// Series numbers run from 0 to 71. The attributed labels are upper case while the C# members are
  /// Pascal case; for example, Futidx is labelled FUTIDX.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public enum Series {
    [global::ProtoBuf.ProtoEnum(Name=@"EQ")]
    Eq = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"XX")]
    Xx = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"FUTIDX")]
    Futidx = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"FUTSTK")]
    Futstk = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"OPTSTK")]
    Optstk = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"OPTIDX")]
    Optidx = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"FUTCUR")]
    Futcur = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"OPTCUR")]
    Optcur = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"FUTIRC")]
    Futirc = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"FUTIRT")]
    Futirt = 9,
    /// <summary>
    /// Members with no ProtoEnum attribute, here and further down the list, use their C# name as
    /// the schema label, so renaming one also changes that label.
    /// </summary>
    A = 10,
    B = 11,
    C = 12,
    E = 13,
    G = 14,
    F = 15,
    M = 16,
    P = 17,
    T = 18,
    Y = 19,
    X = 20,
    R = 21,
    Z = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"MS")]
    Ms = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"MT")]
    Mt = 24,
    [global::ProtoBuf.ProtoEnum(Name=@"FC")]
    Fc = 25,
    /// <summary>
    /// Numbering skips 26 here, and 45 before Sm, so those integers have no named member. Casting
    /// either one still yields a Series value that matches no case.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"IF")]
    If = 27,
    [global::ProtoBuf.ProtoEnum(Name=@"ZP")]
    Zp = 28,
    [global::ProtoBuf.ProtoEnum(Name=@"XT")]
    Xt = 29,
    [global::ProtoBuf.ProtoEnum(Name=@"ZY")]
    Zy = 30,
    [global::ProtoBuf.ProtoEnum(Name=@"FUTCOM")]
    Futcom = 31,
    [global::ProtoBuf.ProtoEnum(Name=@"OPTFUT")]
    Optfut = 32,
    [global::ProtoBuf.ProtoEnum(Name=@"GC")]
    Gc = 33,
    [global::ProtoBuf.ProtoEnum(Name=@"GS")]
    Gs = 34,
    [global::ProtoBuf.ProtoEnum(Name=@"MF")]
    Mf = 35,
    [global::ProtoBuf.ProtoEnum(Name=@"BE")]
    Be = 36,
    [global::ProtoBuf.ProtoEnum(Name=@"BL")]
    Bl = 37,
    [global::ProtoBuf.ProtoEnum(Name=@"BT")]
    Bt = 38,
    [global::ProtoBuf.ProtoEnum(Name=@"IL")]
    Il = 39,
    [global::ProtoBuf.ProtoEnum(Name=@"IQ")]
    Iq = 40,
    [global::ProtoBuf.ProtoEnum(Name=@"RL")]
    Rl = 41,
    [global::ProtoBuf.ProtoEnum(Name=@"IZ")]
    Iz = 42,
    L1 = 43,
    [global::ProtoBuf.ProtoEnum(Name=@"SI")]
    Si = 44,
    [global::ProtoBuf.ProtoEnum(Name=@"SM")]
    Sm = 46,
    [global::ProtoBuf.ProtoEnum(Name=@"SO")]
    So = 47,
    [global::ProtoBuf.ProtoEnum(Name=@"SP")]
    Sp = 48,
    [global::ProtoBuf.ProtoEnum(Name=@"SQ")]
    Sq = 49,
    [global::ProtoBuf.ProtoEnum(Name=@"ST")]
    St = 50,
    N9 = 51,
    [global::ProtoBuf.ProtoEnum(Name=@"IT")]
    It = 52,
    [global::ProtoBuf.ProtoEnum(Name=@"AF")]
    Af = 53,
    R1 = 54,
    V1 = 55,
    L2 = 56,
    L3 = 57,
    L4 = 58,
    R2 = 59,
    R3 = 60,
    R4 = 61,
    V2 = 62,
    V3 = 63,
    V4 = 64,
    [global::ProtoBuf.ProtoEnum(Name=@"BZ")]
    Bz = 65,
    I1 = 66,
    E1 = 67,
    I2 = 68,
    T1 = 69,
    O1 = 70,
    [global::ProtoBuf.ProtoEnum(Name=@"TO")]
    To = 71
  }

  /// <summary>
  /// Prime.Status is a separate type from Obbetro.Status. Names such as Confirmed and Rejected occur
  /// in both with different numbers, so a cast between the two gives the wrong state.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public enum Status {
    [global::ProtoBuf.ProtoEnum(Name=@"ACCEPTED")]
    Accepted = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"CONFIRMED")]
    Confirmed = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"REJECTED")]
    Rejected = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"PENDING")]
    Pending = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"MODIFY_ACCEPTED")]
    ModifyAccepted = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"MODIFY_CONFIRMED")]
    ModifyConfirmed = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"MODIFY_REJECTED")]
    ModifyRejected = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"MODIFY_PENDING")]
    ModifyPending = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"CANCEL_ACCEPTED")]
    CancelAccepted = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"CANCEL_CONFIRMED")]
    CancelConfirmed = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"CANCEL_REJECTED")]
    CancelRejected = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"CANCEL_PENDING")]
    CancelPending = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"COMPLETE")]
    Complete = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"SL_TRIGGER_CONFIRMED")]
    SlTriggerConfirmed = 13,
    /// <summary>
    /// Unaccepted jumps to 51, leaving 14 to 50 unnamed. An array indexed by Status would need 52
    /// slots, most of them unused.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"UNACCEPTED")]
    Unaccepted = 51
  }

  /// <summary>
  /// Seven members numbered 0 to 6 with no gaps, so Day at 0 is the default.
  /// </summary>
  [global::ProtoBuf.ProtoContract()]
  public enum Validity {
    [global::ProtoBuf.ProtoEnum(Name=@"DAY")]
    Day = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"IOC")]
    Ioc = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"GTC")]
    Gtc = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"GTD")]
    Gtd = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"GTT")]
    Gtt = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"FOK")]
    Fok = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"AON")]
    Aon = 6
  }
  #endregion

  #endregion

}

#endregion Designer generated code
