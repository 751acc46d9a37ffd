/*
 * Declares the Excel worksheet COM interface as an embedded type, matched to the type library's
 * interface by its GUID. An object such as _Workbook.ActiveSheet can be cast to it. The Cells,
 * Rows, Columns and UsedRange getters then return Range interfaces for working with cell data, and
 * SaveAs writes the sheet out. Strings cross the boundary as BSTRs and optional arguments as
 * VARIANTs.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Worksheet
    /// </summary>
    [ComImport]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    public interface _Worksheet
    {
        /// <summary>
        /// Read and written as a BSTR in both directions. Unlike UsedRange, no locale ID is
        /// inserted.
        /// </summary>
        [DispId(110)]
        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(110)]
            set;
        }

        /// <summary>
        /// Returns a Range interface pointer directly, without IDispatch or a locale ID.
        /// </summary>
        [DispId(238)]
        Range Cells
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(238)]
            get;
        }

        /// <summary>
        /// Marshaled the same way as Cells, returning a Range interface pointer.
        /// </summary>
        [DispId(241)]
        Range Columns
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(241)]
            get;
        }

        /// <summary>
        /// Marshaled the same way as Cells and Columns.
        /// </summary>
        [DispId(258)]
        Range Rows
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(258)]
            get;
        }

        /// <summary>
        /// Unlike the other Range getters, this one takes the locale ID as its first unmanaged
        /// argument, through LCIDConversion(0).
        /// </summary>
        [DispId(412)]
        Range UsedRange
        {
            [DispId(412)]
            [LCIDConversion(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Shares DispId 1925 with _Workbook.SaveAs, but Filename is a required BSTR string here.
        /// There is no AccessMode or ConflictResolution parameter and no locale ID argument. The
        /// nine trailing VARIANT parameters are optional.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1925)]
        void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string Filename, [Optional][MarshalAs(UnmanagedType.Struct)][In] object FileFormat, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Password, [Optional][MarshalAs(UnmanagedType.Struct)][In] object WriteResPassword, [Optional][MarshalAs(UnmanagedType.Struct)][In] object ReadOnlyRecommended, [Optional][MarshalAs(UnmanagedType.Struct)][In] object CreateBackup, [Optional][MarshalAs(UnmanagedType.Struct)][In] object AddToMru, [Optional][MarshalAs(UnmanagedType.Struct)][In] object TextCodepage, [Optional][MarshalAs(UnmanagedType.Struct)][In] object TextVisualLayout, [Optional][MarshalAs(UnmanagedType.Struct)][In] object Local);
    }
}
