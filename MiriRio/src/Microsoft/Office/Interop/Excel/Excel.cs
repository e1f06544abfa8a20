/*
 * Declares a small slice of Excel's COM object model so managed code can drive a running workbook:
 * worksheets, their cell ranges, and charts with their series and value axes. Each type carries
 * Excel's own interface GUID or type-library identity, so the runtime treats it as equivalent to
 * Excel's type and can bind live COM objects to it. A typical path starts at a worksheet, reaches
 * a Range through Cells, Rows or the Range indexer, and reads or writes values. Chart access works
 * the same way: Axes and SeriesCollection return plain IDispatch objects that a caller can cast to
 * Axis or SeriesCollection.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSortOrder")]
public enum XlSortOrder
{
	xlDescending = 2,
	xlAscending = 1
}
[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlAxisType")]
public enum XlAxisType
{
	xlCategory = 1,
	xlValue = 2,
	xlSeriesAxis = 3
}
[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlAxisGroup")]
public enum XlAxisGroup
{
	xlPrimary = 1,
	xlSecondary = 2
}
[Guid("000208D8-0000-0000-C000-000000000046")]
[TypeIdentifier]
[ComImport]
public interface _Worksheet
{
	string Name
	{
		[DispId(110)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(110)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	Range Cells
	{
		[DispId(238)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	/// <summary>
	/// Exposed as the default-named Range indexer; Cell2 may be omitted to address a single cell or
	/// an address string.
	/// </summary>
	[IndexerName("Range")]
	Range this[[In][MarshalAs(UnmanagedType.Struct)] object Cell1, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Cell2]
	{
		[DispId(197)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}

	Range Rows
	{
		[DispId(258)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get;
	}
}
[Guid("000208D6-0000-0000-C000-000000000046")]
[TypeIdentifier]
[ComImport]
public interface _Chart
{
	bool AutoScaling
	{
		// LCIDConversion(0) tells the runtime to insert a locale ID as the first unmanaged
		// argument, ahead of the value being set.
		[LCIDConversion(0)]
		[DispId(107)]
		get;
		[LCIDConversion(0)]
		[DispId(107)]
		[param: In]
		set;
	}

	/// <summary>
	/// The locale ID is inserted as the third unmanaged argument, after Type and AxisGroup;
	/// AxisGroup defaults to the primary group.
	/// </summary>
	[LCIDConversion(2)]
	[DispId(23)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object Axes([Optional][In][MarshalAs(UnmanagedType.Struct)] object Type, [In] XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary);

	[LCIDConversion(1)]
	[DispId(68)]
	[return: MarshalAs(UnmanagedType.IDispatch)]
	object SeriesCollection([Optional][In][MarshalAs(UnmanagedType.Struct)] object Index);
}
[Guid("00020846-0000-0000-C000-000000000046")]
[TypeIdentifier]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface Range : IEnumerable
{
	int Count
	{
		[DispId(118)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		get;
	}

	/// <summary>
	/// DispId 0 is the default member, so Cells[row, column] resolves here; Excel row and column
	/// indexes start at 1.
	/// </summary>
	[IndexerName("_Default")]
	object this[[In][MarshalAs(UnmanagedType.Struct)][Optional] object RowIndex, [In][MarshalAs(UnmanagedType.Struct)][Optional] object ColumnIndex]
	{
		[DispId(0)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Struct)]
		get;
		[DispId(0)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: Optional]
		[param: In]
		[param: MarshalAs(UnmanagedType.Struct)]
		set;
	}

	/// <summary>
	/// Value takes an argument, which C# properties cannot, so the getter and setter appear as
	/// separate methods sharing DispId 6.
	/// </summary>
	[SpecialName]
	[DispId(6)]
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_Value([In][MarshalAs(UnmanagedType.Struct)][Optional] object RangeValueDataType);

	[SpecialName]
	[DispId(6)]
	[MethodImpl(MethodImplOptions.PreserveSig)]
	void set_Value([In][MarshalAs(UnmanagedType.Struct)][Optional] object RangeValueDataType, [In][MarshalAs(UnmanagedType.Struct)][Optional] object value);
}
[Guid("0002086B-0000-0000-C000-000000000046")]
[TypeIdentifier]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface Series
{
	string Name
	{
		[DispId(110)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.BStr)]
		get;
		[DispId(110)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: In]
		[param: MarshalAs(UnmanagedType.BStr)]
		set;
	}

	object Values
	{
		[DispId(164)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Struct)]
		get;
		[DispId(164)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: In]
		[param: MarshalAs(UnmanagedType.Struct)]
		set;
	}
}
[Guid("0002086C-0000-0000-C000-000000000046")]
[TypeIdentifier]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[DefaultMember("_Default")]
[ComImport]
public interface SeriesCollection : IEnumerable
{
	/// <summary>
	/// Adds an empty series to the chart; the caller then sets Name and Values on the returned
	/// object.
	/// </summary>
	[DispId(1117)]
	[MethodImpl(MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.Interface)]
	Series NewSeries();
}
[Guid("00020848-0000-0000-C000-000000000046")]
[TypeIdentifier]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface Axis
{
	/// <summary>
	/// MaximumScale and MinimumScale each pair with an IsAuto flag that decides whether Excel picks
	/// that bound itself.
	/// </summary>
	double MaximumScale
	{
		[DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		get;
		[DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: In]
		set;
	}

	bool MaximumScaleIsAuto
	{
		[DispId(36)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		get;
		[DispId(36)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: In]
		set;
	}

	double MinimumScale
	{
		[DispId(33)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		get;
		[DispId(33)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: In]
		set;
	}

	bool MinimumScaleIsAuto
	{
		[DispId(34)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		get;
		[DispId(34)]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[param: In]
		set;
	}
}
}
