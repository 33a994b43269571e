/*
 * Declares dispatch-only COM interfaces through which .NET code drives objects of the Eureka type
 * library: cutter surface elements, cutting data and its samples, a 3D digitizer, an encrypter,
 * HTML forms, an integer array, a locale and log messages. The runtime forwards each call through
 * IDispatch, matched by the member's DispId where one is given, so the Guid and every DispId must
 * agree with the COM server that runs the bodies. Strings cross as BSTR, object parameters marked
 * Struct cross as VARIANT, and interface-typed arguments and results cross as COM interface
 * pointers. The interfaces hold no managed state of their own.
 */
namespace Eureka
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Reads per-element data of a cutter surface by position i; each accessor returns one scalar,
    /// so a whole element costs several Invoke round trips.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("81F49955-AB41-4D06-A958-39395D9F10D9")]
    public interface IEurekaCutterSurfaceElementsDisp
    {
        
        /// <summary>
        /// Index is a VARIANT, so its accepted types are decided by the server; the result is an
        /// untyped IDispatch object that must be cast or used late-bound.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Translates position i into the element's index as an int.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetElementIndex(int i);
        
        /// <summary>
        /// Returns a single coordinate component chosen by CoordIndex, so a full centre point of
        /// element i takes one call per component.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetElementCenterPointCoord(int i, int CoordIndex);
        
        /// <summary>
        /// Like the centre point, the normal comes back one component per call, selected by
        /// CoordIndex.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetElementNormalCoord(int i, int CoordIndex);
        
        /// <summary>
        /// Returns the area of element i as one double.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetElementArea(int i);
    }

    /// <summary>
    /// Reaches cutting data for export and, per cutter, its surface elements.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("3BF14AA9-94B2-43F8-8794-67721FA77610")]
    public interface IEurekaCuttingDataDisp
    {
        
        /// <summary>
        /// The bool result is the only outcome reported, so a failed export gives no reason here;
        /// Format is a plain int code and Options crosses as a Parameters interface pointer.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Export([MarshalAs(UnmanagedType.BStr)] string FilePath, int Format, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        
        /// <summary>
        /// Returns a typed CutterSurfaceElements object for the cutter at CutterIndex on ToolNode,
        /// both passed as plain values to the server.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CutterSurfaceElements GetCutterSurfaceElements([MarshalAs(UnmanagedType.Interface)] ToolNode ToolNode, int CutterIndex);
        
        /// <summary>
        /// While true, the simulation collects the cutting data of each tool, which the cutting
        /// condition optimizer saves afterwards.
        /// </summary>
        bool EnableDataCollection
        {
            // Getter and setter are separate dispatched calls, so reading back right after setting
            // makes two round trips.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
    }

    /// <summary>
    /// Describes one cutting sample as a list of surface elements read by position.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("D9C8887F-CF43-4C40-9FA9-E3AAC4DF9877")]
    public interface IEurekaCuttingDataSampleDisp
    {
        
        /// <summary>
        /// The count tells how many positions the index and volume getters below can be asked for.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCuttingSurfaceElementCount();
        
        /// <summary>
        /// Maps position i within this sample to a surface element index, an int that can be
        /// matched against element indexes from other objects.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCuttingSurfaceElementIndex(int i);
        
        /// <summary>
        /// Returns the volume for position i as a double.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetCuttingSurfaceElementVolume(int i);
    }

    /// <summary>
    /// Offers the single-sample queries with a leading Index that picks the sample, so a caller can
    /// read any sample without first fetching it through Item.
    /// </summary>
    [ComImport()]
    [Guid("D9C8887C-CF43-4C40-9FA9-E3AAC4DF9877")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IEurekaCuttingDataSamplesDisp
    {
        
        /// <summary>
        /// Returns the sample object as untyped IDispatch; Index is a VARIANT.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// Count of surface elements in sample Index, bounding surfElemIndex in the next two calls.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCuttingSurfaceElementCount(int Index);
        
        /// <summary>
        /// Both arguments are ints: Index picks the sample, surfElemIndex the position inside it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetCuttingSurfaceElementIndex(int Index, int surfElemIndex);
        
        /// <summary>
        /// Volume at position surfElemIndex of sample Index.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetCuttingSurfaceElementVolume(int Index, int surfElemIndex);
        
        /// <summary>
        /// InfoCode is a bare int code; the value comes back as a double whatever the code.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetInfoValue(int Index, int InfoCode);
    }

    /// <summary>
    /// Drives a 3D digitizer; its trailing optional VARIANT parameters may be left out by callers.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F7A0B67C-C060-41A6-B3D1-6FA70FC2A4CE")]
    public interface IEurekaDigitizer3dDisp
    {
        
        /// <summary>
        /// The name is optional; the bool result reports whether connecting worked.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Connect([MarshalAs(UnmanagedType.Struct)] [Optional()] object digitizerName);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Disconnect();
        
        /// <summary>
        /// The state comes back as a VARIANT whose runtime type callers must check before use.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object GetState([MarshalAs(UnmanagedType.BStr)] string what);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CalibCsys();
        
        /// <summary>
        /// Shape is taken as any IDispatch object, so its type is checked only by the server.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AlignShape([MarshalAs(UnmanagedType.IDispatch)] object Shape);
        
        /// <summary>
        /// All four arguments are optional VARIANTs; the measurement returns as an
        /// EurekaTransformation interface.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        EurekaTransformation GetMeasure([MarshalAs(UnmanagedType.Struct)] [Optional()] object Message, [MarshalAs(UnmanagedType.Struct)] [Optional()] object markerType, [MarshalAs(UnmanagedType.Struct)] [Optional()] object Label, [MarshalAs(UnmanagedType.Struct)] [Optional()] object soundFile);
        
        /// <summary>
        /// mode, MinDist and MinAngle are required and come first, followed by the same four
        /// optional VARIANTs as GetMeasure; the result is a Toolpaths interface.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Toolpaths GetPaths(int mode, double MinDist, double MinAngle, [MarshalAs(UnmanagedType.Struct)] [Optional()] object Message, [MarshalAs(UnmanagedType.Struct)] [Optional()] object markerType, [MarshalAs(UnmanagedType.Struct)] [Optional()] object Label, [MarshalAs(UnmanagedType.Struct)] [Optional()] object soundFile);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ClearMarkers();
        
        /// <summary>
        /// Binds the int button code to a command given by name.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetButtonCommand(int DigitizerButton, [MarshalAs(UnmanagedType.BStr)] string CommandName);
        
        /// <summary>
        /// NewValue is a VARIANT, so any type may be sent; digitizerName is optional.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetParameter([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct)] object NewValue, [MarshalAs(UnmanagedType.Struct)] [Optional()] object digitizerName);
    }

    /// <summary>
    /// Encrypts and decrypts files, text and the active project; every method returns an int status
    /// and takes a Parameters object for options.
    /// </summary>
    [ComImport()]
    [Guid("573DE8AD-7886-4D67-9892-ECBD39B72F20")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IEurekaEncrypterDisp
    {
        
        /// <summary>
        /// With only an int returned, the decrypted text comes back through the TextString object
        /// passed in, which the caller must create beforehand.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int DecryptTextFileInMemory([MarshalAs(UnmanagedType.BStr)] string SrcFilePath, [MarshalAs(UnmanagedType.Interface)] TextString DecryptedContent, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        
        /// <summary>
        /// Writes clearText encrypted to DestFilePath.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int EncryptTextToFile([MarshalAs(UnmanagedType.BStr)] string clearText, [MarshalAs(UnmanagedType.BStr)] string DestFilePath, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        
        /// <summary>
        /// The active project and DecryptActiveProject below take no path, only options.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int EncryptActiveProject([MarshalAs(UnmanagedType.Interface)] Parameters Options);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int DecryptActiveProject([MarshalAs(UnmanagedType.Interface)] Parameters Options);
        
        /// <summary>
        /// EncryptFile and DecryptFile below take a single path.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int EncryptFile([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int DecryptFile([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
    }

    /// <summary>
    /// Shows an HTML form whose parameters are read and written as strings by name.
    /// </summary>
    [ComImport()]
    [Guid("17C23556-8544-47BB-BF97-9CE20E517598")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaHtmlFormDisp
    {
        
        /// <summary>
        /// Name and value both cross as BSTR, so numbers must be formatted as text by the caller.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.BStr)] string ParamValue);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName);
        
        /// <summary>
        /// Show returns an int result, while ShowModeless takes an int style.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Show();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowModeless(int style);
        
        /// <summary>
        /// Close reports success as a bool.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Close();
    }

    /// <summary>
    /// Integer list editable from both ends or by position.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("E8046BCF-D053-4A1A-9081-10D09DE5CA81")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IEurekaIntArrayDisp
    {
        
        /// <summary>
        /// Unlike the other Item members, this returns an int directly rather than a dispatch
        /// object.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Item([MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Add(int newElement);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveLast();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveFirst();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt(int Index);
    }

    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F85AC9AE-D9D2-43F4-A1AD-7E6249A18B71")]
    public interface IEurekaLocaleDisp
    {
        
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        string Translate([MarshalAs(UnmanagedType.BStr)] string ids);
    }

    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("F6BA03E8-F147-4511-842E-E95CD4EAEE0D")]
    public interface IEurekaLogMessagesDisp
    {
        
        /// <summary>
        /// Only Text is required; Type, Code and Sender are optional VARIANTs.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.Struct)] [Optional()] object Type, [MarshalAs(UnmanagedType.Struct)] [Optional()] object Code, [MarshalAs(UnmanagedType.Struct)] [Optional()] object Sender);
        
        /// <summary>
        /// TypeFilter is optional.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll([MarshalAs(UnmanagedType.Struct)] [Optional()] object TypeFilter);
        
        /// <summary>
        /// Returns one message as an untyped IDispatch object chosen by a VARIANT Index.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
