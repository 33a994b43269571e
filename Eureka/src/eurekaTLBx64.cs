#pragma warning disable 1591

using System.Runtime.InteropServices;

namespace Eureka {

	/// <summary>
	/// ComImport with a Guid makes `new BreakpointsClass()` ask COM to create an object with that
	/// class id, and FCanCreate marks the class as creatable. ClassInterfaceType.None means no
	/// class interface is generated, so callers reach the object through IEurekaBreakpointsDisp or
	/// Breakpoints. Every class below follows this same pattern with its own Guid.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("F85F350D-AB66-498C-BC86-E4562C4295E7")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class BreakpointsClass : IEurekaBreakpointsDisp, Breakpoints {
		/// <summary>
		/// The method is extern and InternalCall, so the runtime forwards it to the COM object.
		/// DispId 2 must match the number the server gives this member, or late-bound calls reach a
		/// different member. Index travels as a VARIANT, so this signature does not fix its type.
		/// The result arrives as a bare IDispatch object that the caller must cast to a concrete
		/// interface, and that cast performs a QueryInterface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Object Item([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Index);
	}

	/// <summary>
	/// Creatable COM class, reached through IEurekaCad2dDisp or Cad2d.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("BD04C5E0-9F9E-4F36-A9CC-6451F3B4DB5F")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Cad2dClass : IEurekaCad2dDisp, Cad2d {
		/// <summary>
		/// DispId 2 here does not clash with DispId 2 in other classes, because each number is
		/// scoped to its own dispatch interface. WindowTitle is sent as a BSTR and flags as a
		/// 32-bit integer. This declaration gives no meaning to the flag bits or to the returned
		/// integer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 Edit([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String WindowTitle, System.Int32 flags);
	}

	/// <summary>
	/// Creatable COM class whose methods carry DispIds 14, 15, 16, 26, 27, 33 and 34. These numbers
	/// must stay identical to the server's values even though they are not consecutive.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("F7A0B77A-C060-41A6-B3D1-6FA70FC2A4CE")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CamOperationClass : IEurekaCamOperationDisp, CamOperation {
		/// <summary>
		/// Takes no arguments and returns a 32-bit integer whose meaning is left to the COM server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(14)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 Edit();

		/// <summary>
		/// Like Edit, this takes no arguments and returns a 32-bit integer from the server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(15)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 GenerateOutput();

		/// <summary>
		/// The result is marshaled as a COM interface pointer and wrapped as CamOperation, so it
		/// needs no cast, unlike the Item methods that return IDispatch.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern CamOperation Clone();

		/// <summary>
		/// Returns a 32-bit integer computed by the COM server. Nothing in this wrapper tracks or
		/// adjusts it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(26)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 GetRefCount();

		/// <summary>
		/// actionName is sent as a BSTR and Options as a Parameters interface pointer. The call
		/// returns a 32-bit integer from the server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(27)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 PresetAction([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String actionName, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] Parameters Options);

		/// <summary>
		/// Returns the count reported by the server. It pairs with GetSubMopParametersByIndex,
		/// which takes a 32-bit index.
		/// </summary>
		[System.Runtime.InteropServices.DispId(33)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 GetSubMopCount();

		/// <summary>
		/// Index is a plain 32-bit integer rather than a VARIANT. The returned Parameters arrives
		/// as an interface pointer, so it is already typed.
		/// </summary>
		[System.Runtime.InteropServices.DispId(34)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern Parameters GetSubMopParametersByIndex(System.Int32 Index);
	}

	/// <summary>
	/// Creatable collection class reached through IEurekaCamOperationsDisp or CamOperations. Its
	/// members use DispIds 2, 3 and 4.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("BBA6776B-673E-4810-BF0D-C11ECEFE588B")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CamOperationsClass : IEurekaCamOperationsDisp, CamOperations {
		/// <summary>
		/// Same lookup shape as the other Item methods: a VARIANT key in and an untyped IDispatch
		/// result out. Here the parameter is named Item, and that name applies when a C# caller
		/// passes the argument by name.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Object Item([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Item);

		/// <summary>
		/// Index is sent as a VARIANT, and the call returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Index);

		/// <summary>
		/// Takes no arguments and returns nothing, so the caller gets no count of what was removed.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RemoveAll();
	}

	/// <summary>
	/// Creatable COM class whose two methods both return CamOperation interface pointers.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("C282FEEC-23B2-453D-8381-65143DEC7920")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CamOperationsLibraryClass : IEurekaCamOperationsLibraryDisp, CamOperationsLibrary {
		/// <summary>
		/// Only Name is required, and it is sent as a BSTR. The other five parameters are VARIANTs
		/// marked Optional, so a C# caller may omit any of them.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern CamOperation AddOperation([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String Name, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object TypeName, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object HtmlFile, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object OutputTemplateFile, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object IconFile, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object ImageFile);

		/// <summary>
		/// Takes the same arguments as AddOperation, with one extra required BSTR, LocaleName,
		/// placed second. The same five optional VARIANT parameters follow it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern CamOperation AddOperation2([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String Name, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String LocaleName, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object TypeName, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object HtmlFile, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object OutputTemplateFile, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object IconFile, [System.Runtime.InteropServices.Optional] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object ImageFile);
	}

	/// <summary>
	/// Creatable COM class for a program object. Its members use DispIds 6 through 11, and then 14.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("26092A1B-EDD2-40D3-BB72-569686E7B9F7")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CamProgramClass : IEurekaCamProgramDisp, CamProgram {
		/// <summary>
		/// Takes no arguments and returns a Boolean from the server.
		/// </summary>
		[System.Runtime.InteropServices.DispId(6)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Boolean WriteOutputFile();

		/// <summary>
		/// Returns a 32-bit integer and is paired with Hide, which returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispId(7)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Int32 Show();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Hide();

		/// <summary>
		/// Only a name is passed, as a BSTR. InsertOperationAt adds a position, and
		/// CamOperationsLibraryClass.AddOperation adds optional file arguments. The result comes
		/// back typed as CamOperation.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern CamOperation AddOperation([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String Name);

		/// <summary>
		/// The result is returned as a BSTR and converted to a managed string.
		/// </summary>
		[System.Runtime.InteropServices.DispId(10)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.String WriteXml();

		/// <summary>
		/// FilePath is sent as a BSTR, and a Boolean is returned.
		/// </summary>
		[System.Runtime.InteropServices.DispId(11)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Boolean ReadFromFile([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String FilePath);

		/// <summary>
		/// Pos is a plain 32-bit integer passed after Name. No range check happens on the managed
		/// side before the value reaches COM.
		/// </summary>
		[System.Runtime.InteropServices.DispId(14)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern CamOperation InsertOperationAt([System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String Name, System.Int32 Pos);
	}

	/// <summary>
	/// Creatable collection class whose members use DispIds 2, 3 and 4. RemoveAll here uses DispId
	/// 3 and Remove uses 4, the reverse of CamOperationsClass.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("26092A1D-EDD2-40D3-BB72-569686E7B9F7")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CamProgramsClass : IEurekaCamProgramsDisp, CamPrograms {
		/// <summary>
		/// VARIANT key in and untyped IDispatch out, as in the other collections.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Object Item([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Item);

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispId(3)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RemoveAll();

		/// <summary>
		/// The argument is sent as a VARIANT, and the call returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Remove([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Item);
	}

	/// <summary>
	/// Creatable COM class with one method, at DispId 4.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("BD3F6EC8-5E10-4166-85CC-B4134980ECEB")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class Circle3dClass : IEurekaCircle3dDisp, Circle3d {
		/// <summary>
		/// Each of p1, p2 and p3 is marshaled as IDispatch, so each must be an object that can be
		/// exposed through IDispatch. The Boolean result is passed back unchanged.
		/// </summary>
		[System.Runtime.InteropServices.DispId(4)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Boolean CreateBy3Points([System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)] System.Object p1, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)] System.Object p2, [System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)] System.Object p3);
	}

	/// <summary>
	/// Creatable collection class that exposes only Item.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("19975823-CB70-4176-B690-B021C0C82169")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class CollisionsClass : IEurekaCollisionsDisp, Collisions {
		/// <summary>
		/// Index is sent as a VARIANT, and the element comes back as an untyped IDispatch object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Object Item([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Index);
	}

	/// <summary>
	/// Creatable collection class that exposes only Item.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("9BFF3DD8-B55A-4CB7-9C89-A5337B3AA4FA")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ControllerAxesClass : IEurekaControllerAxesDisp, ControllerAxes {
		/// <summary>
		/// Same lookup shape: a VARIANT key and an IDispatch result that the caller must cast.
		/// </summary>
		[System.Runtime.InteropServices.DispId(2)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Object Item([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object Index);
	}

	/// <summary>
	/// Creatable COM class with a pair of offset accessors at DispIds 8 and 9.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.Guid("2FC88C08-2A5A-424C-899C-8724F8D96081")]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public class ControllerAxisClass : IEurekaControllerAxisDisp, ControllerAxis {
		/// <summary>
		/// offsetType is sent as a VARIANT and OffsetNumber as a 32-bit integer. The result comes
		/// back as a double.
		/// </summary>
		[System.Runtime.InteropServices.DispId(8)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern System.Double GetAxisOffset([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object offsetType, System.Int32 OffsetNumber);

		/// <summary>
		/// Takes the same offsetType and OffsetNumber arguments as GetAxisOffset, then NewValue as
		/// a double. It returns nothing.
		/// </summary>
		[System.Runtime.InteropServices.DispId(9)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetAxisOffset([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] System.Object offsetType, System.Int32 OffsetNumber, System.Double NewValue);
	}
}
