/*
 * COM interfaces for Excel ranges, sheet collections and workbook collections, marked
 * TypeIdentifier so they match Excel's types by GUID. Workbooks.Add and Open return a workbook.
 * Sheets looks up a sheet by a variant index. Range reads and writes cells, and its Cells, Rows
 * and Columns members return further Range objects.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// Dispatch-only interface, so each call goes through IDispatch by the DispId on the member. A
	/// wrong DispId reaches a different Excel member instead of failing at compile time.
	/// </summary>
	[ComImport]
	[Guid("00020846-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Range : IEnumerable
	{
		/// <summary>
		/// Default member at DispId 0. Both indexes are optional variants, and assigning through
		/// this indexer writes to the chosen cell.
		/// </summary>
		[IndexerName("_Default")]
		[DispId(0)]
		object this[[In] [Optional] [MarshalAs(UnmanagedType.Struct)] object RowIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ColumnIndex]
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			[param: Optional]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Explicit accessors for the parameterised Value property at DispId 6. RangeValueDataType
		/// is optional, and in set_Value the value to write is p1, not the first argument.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_Value([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object RangeValueDataType);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_Value([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object RangeValueDataType, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object p1);

		/// <summary>
		/// Unlike Value, Value2 returns currency and date cells as plain numbers. A multi-cell
		/// range yields a two-dimensional array.
		/// </summary>
		[DispId(1388)]
		object Value2
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(1388)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(1388)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[DispId(238)]
		Range Cells
		{
			[DispId(238)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(258)]
		Range Rows
		{
			[DispId(258)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(118)]
		int Count
		{
			[DispId(118)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Held as a variant, into which Excel expects one of its horizontal alignment constants.
		/// </summary>
		[DispId(136)]
		object HorizontalAlignment
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(136)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(136)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// Read-only, and it holds the cell's formatted display text rather than its stored value.
		/// </summary>
		[DispId(138)]
		object Text
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(138)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(241)]
		Range Columns
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(241)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(246)]
		Range EntireColumn
		{
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			[DispId(246)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Resizes the columns or rows of this range to fit their contents, and returns a variant.
		/// </summary>
		[DispId(237)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object AutoFit();
	}

	/// <summary>
	/// With no InterfaceType attribute this interface is dual, so early-bound calls use vtable
	/// slots rather than DispIds.
	/// </summary>
	[ComImport]
	[Guid("000208D7-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	public interface Sheets : IEnumerable
	{
		/// <summary>
		/// Index is a variant, such as a sheet name or a one-based number. The sheet comes back as
		/// a bare IDispatch object, which the caller casts to the type it needs.
		/// </summary>
		[DispId(170)]
		object this[[In] [MarshalAs(UnmanagedType.Struct)] object Index]
		{
			[DispId(170)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Default member at DispId 0, taking the same kind of variant index as the indexer.
		/// </summary>
		[DispId(0)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object get__Default([In] [MarshalAs(UnmanagedType.Struct)] object Index);
	}

	[Guid("000208DB-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	[DefaultMember("_Default")]
	public interface Workbooks : IEnumerable
	{
		/// <summary>
		/// LCIDConversion(1) makes the runtime pass the current culture's locale ID as the
		/// unmanaged argument after Template.
		/// </summary>
		[DispId(181)]
		[LCIDConversion(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Workbook Add([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Template);

		/// <summary>
		/// Only Filename is required. Each other argument is an optional variant passed as missing
		/// when left out, and LCIDConversion(15) inserts the locale ID after all fifteen declared
		/// parameters.
		/// </summary>
		[DispId(1923)]
		[LCIDConversion(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		Workbook Open([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Format, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Password, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Origin, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Delimiter, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Editable, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Notify, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Converter, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object AddToMru, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Local, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
	}
}
