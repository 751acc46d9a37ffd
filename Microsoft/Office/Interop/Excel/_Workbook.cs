/*
 * Declares the Excel workbook COM interface as an embedded local type, which the runtime treats as
 * equivalent to the type library's interface with the same GUID. A workbook object obtained from
 * Excel is cast to this interface. Each accessor and method is InternalCall, so every call runs on
 * the COM object and none runs in managed code. Optional object parameters are marshaled as
 * VARIANTs. When one is omitted, C# passes Type.Missing, so Excel sees a missing argument and
 * applies its own default.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Workbook
    /// </summary>
    [ComImport]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface _Workbook
    {
        /// <summary>
        /// Comes back through IDispatch as a plain object, so callers must cast it, for example to
        /// _Worksheet. The cast throws InvalidCastException if the COM object does not support that
        /// interface.
        /// </summary>
        [DispId(307)]
        object ActiveSheet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(307)]
            get;
        }

        /// <summary>
        /// LCIDConversion(3) makes the runtime add the caller's locale ID as the fourth unmanaged
        /// argument, after SaveChanges, Filename and RouteWorkbook.
        /// </summary>
        [LCIDConversion(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(277)]
        void Close([Optional, MarshalAs(UnmanagedType.Struct), In] object SaveChanges, [Optional, MarshalAs(UnmanagedType.Struct), In] object Filename, [Optional, MarshalAs(UnmanagedType.Struct), In] object RouteWorkbook);
        
        /// <summary>
        /// The locale ID goes in as the second unmanaged argument, right after Filename. Filename
        /// is a VARIANT, so a string path is wrapped before the call.
        /// </summary>
        [LCIDConversion(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(175)]
        void SaveCopyAs([Optional, MarshalAs(UnmanagedType.Struct), In] object Filename);

        /// <summary>
        /// Both accessors take the locale ID as their first unmanaged argument because of
        /// LCIDConversion(0). In the setter, the new value follows it.
        /// </summary>
        [DispId(298)]
        bool Saved { [DispId(298)] [LCIDConversion(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [DispId(298)] [LCIDConversion(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Returns the Sheets collection as a direct interface pointer rather than through
        /// IDispatch.
        /// </summary>
        [DispId(494)]
        Sheets Worksheets
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(494)]
            get;
        }

        
        /// <summary>
        /// Twelve parameters come before the locale ID, which LCIDConversion(12) appends last.
        /// AccessMode is the only typed parameter: it is passed by value and defaults to xlNoChange
        /// when omitted. The other eleven travel as VARIANTs and may be left out.
        /// </summary>
        [LCIDConversion(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1925)]
        void SaveAs([Optional, MarshalAs(UnmanagedType.Struct), In] object Filename, [Optional, MarshalAs(UnmanagedType.Struct), In] object FileFormat, [Optional, MarshalAs(UnmanagedType.Struct), In] object Password, [Optional, MarshalAs(UnmanagedType.Struct), In] object WriteResPassword, [Optional, MarshalAs(UnmanagedType.Struct), In] object ReadOnlyRecommended, [Optional, MarshalAs(UnmanagedType.Struct), In] object CreateBackup, [DefaultParameterValue(XlSaveAsAccessMode.xlNoChange), Optional, In] XlSaveAsAccessMode AccessMode, [Optional, MarshalAs(UnmanagedType.Struct), In] object ConflictResolution, [Optional, MarshalAs(UnmanagedType.Struct), In] object AddToMru, [Optional, MarshalAs(UnmanagedType.Struct), In] object TextCodepage, [Optional, MarshalAs(UnmanagedType.Struct), In] object TextVisualLayout, [Optional, MarshalAs(UnmanagedType.Struct), In] object Local);
    }
}
