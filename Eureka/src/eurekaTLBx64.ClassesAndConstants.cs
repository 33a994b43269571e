/*
 * Declares managed bindings for a set of COM classes and a table of named integer codes. Creating
 * one of these classes with new makes the runtime ask COM for the object registered under that
 * class's Guid. Each extern member has no managed body: the runtime binds it to the matching
 * member of the server object, and the DispId attributes identify members to late-bound IDispatch
 * callers. Values cross the boundary in the forms the MarshalAs attributes choose: strings as
 * BSTR, object parameters as VARIANT, and results as IDispatch or typed interface pointers.
 * Several methods return interfaces declared elsewhere in the namespace, which is how callers move
 * from one object to the next, as from CuttingData to CutterSurfaceElements.
 */
namespace Eureka
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members through the implemented interfaces. The Guid is the class identifier used at
    /// creation and must match the server's registration.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("BBA6776E-673E-4810-BF0D-C11ECEFE588B"), ClassInterface(ClassInterfaceType.None)]
    public class ControllerFileClass : IEurekaControllerFileDisp, ControllerFile
    {
        /// <summary>
        /// The DispIds here are 7, 9 and 8 in declaration order; the ids, not the order of these
        /// declarations, tell IDispatch callers which member is meant. The Breakpoint comes back as
        /// a typed interface pointer, so no cast is needed.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Breakpoint AddBreakpoint(int LineIndex);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void RemoveAllBreakpoints();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void RemoveBreakpoint(int LineIndex);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("BBA6776C-673E-4810-BF0D-C11ECEFE588B")]
    public class ControllerFilesClass : IEurekaControllerFilesDisp, ControllerFiles
    {
        /// <summary>
        /// The parameter shares the method's name, which C# allows. It is marshaled as a VARIANT,
        /// so any value the server accepts can be passed, and the result arrives as an untyped
        /// IDispatch object that callers must cast to the interface they expect.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Item([MarshalAs(UnmanagedType.Struct)] object Item);
    }

    [ComImport, Guid("FC618037-2F70-4628-BC15-E8C561E4B274"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ControllerStartupPageClass : IEurekaControllerStartupPageDisp, ControllerStartupPage
    {
        /// <summary>
        /// Reads a named value as a BSTR; SetParamValue at DispId 1 writes the same kind of
        /// name/value pair, so both use plain strings for names and values.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName);
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void SetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.BStr)] string ParamValue);
    }

    [ComImport, Guid("FC618035-2F70-4628-BC15-E8C561E4B274"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class ControllerStartupPagesClass : IEurekaControllerStartupPagesDisp, ControllerStartupPages
    {
        /// <summary>
        /// Same shape as ControllerFilesClass.Item: a VARIANT index in and an untyped IDispatch
        /// object out.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("65BCD9C5-D489-433B-B111-F16519CD2EAB")]
    public class CutCondOptimizerClass : IEurekaCutCondOptimizerDisp, CutCondOptimizer
    {
        /// <summary>
        /// The folder name travels as a BSTR and the outcome is reported only through the bool
        /// result.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool SaveToFolderAndCreateEpf([MarshalAs(UnmanagedType.BStr)] string FolderName);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void OpenOptimizerWindow();
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("81F49956-AB41-4D06-A958-39395D9F10D9")]
    public class CutterSurfaceElementsClass : IEurekaCutterSurfaceElementsDisp, CutterSurfaceElements
    {
        /// <summary>
        /// Besides the VARIANT-indexed Item, this class offers flat getters that all take the same
        /// element position i. A caller can therefore loop one i over GetElementIndex,
        /// GetElementCenterPointCoord, GetElementNormalCoord and GetElementArea to read an element
        /// without fetching an element object.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Item([MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetElementIndex(int i);
        /// <summary>
        /// CoordIndex picks one component of the point and the normal getter takes the same
        /// argument; the valid range of i and CoordIndex is decided by the server.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern double GetElementCenterPointCoord(int i, int CoordIndex);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern double GetElementNormalCoord(int i, int CoordIndex);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern double GetElementArea(int i);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("3BF14AA8-94B2-43F8-8794-67721FA77610"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CuttingDataClass : IEurekaCuttingDataDisp, CuttingData
    {
        /// <summary>
        /// Format is a plain int and Options a Parameters interface pointer, so export settings
        /// travel as an object rather than as separate arguments.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool Export([MarshalAs(UnmanagedType.BStr)] string FilePath, int Format, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        /// <summary>
        /// The element set is addressed by a ToolNode plus a cutter index within it. The returned
        /// interface is the CutterSurfaceElementsClass shape above.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CutterSurfaceElements GetCutterSurfaceElements([MarshalAs(UnmanagedType.Interface)] ToolNode ToolNode, int CutterIndex);
        /// <summary>
        /// The get and set accessors are extern, like the methods, and carry no DispId attribute
        /// here.
        /// </summary>
        public virtual extern bool EnableDataCollection { [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] get; [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] set; }
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("D9C8887E-CF43-4C40-9FA9-E3AAC4DF9877"), ClassInterface(ClassInterfaceType.None)]
    public class CuttingDataSampleClass : IEurekaCuttingDataSampleDisp, CuttingDataSample
    {
        /// <summary>
        /// The three members here read one sample's surface elements. GetCuttingSurfaceElementCount
        /// bounds the i passed to the index and volume getters, and their DispIds are 16, 17 and
        /// 18.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern double GetCuttingSurfaceElementVolume(int i);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetCuttingSurfaceElementIndex(int i);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetCuttingSurfaceElementCount();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("D9C8887D-CF43-4C40-9FA9-E3AAC4DF9877"), ClassInterface(ClassInterfaceType.None)]
    public class CuttingDataSamplesClass : IEurekaCuttingDataSamplesDisp, CuttingDataSamples
    {
        /// <summary>
        /// Every method on the samples collection takes a sample Index first. The surface-element
        /// getters then add surfElemIndex, giving two-level addressing that matches
        /// CuttingDataSampleClass without first fetching a sample object through Item.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern double GetInfoValue(int Index, int InfoCode);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Item([MarshalAs(UnmanagedType.Struct)] object Index);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern double GetCuttingSurfaceElementVolume(int Index, int surfElemIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetCuttingSurfaceElementIndex(int Index, int surfElemIndex);
        /// <summary>
        /// Gives the bound for surfElemIndex within the sample chosen by Index.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int GetCuttingSurfaceElementCount(int Index);
    }

    /// <summary>
    /// The DispIds in this class run from 8 to 17 (0xb is 11, 0x10 is 16, 0x11 is 17).
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("F7A0B66B-C060-41A6-B3D1-6FA70FC2A4CE"), ClassInterface(ClassInterfaceType.None)]
    public class Digitizer3dClass : IEurekaDigitizer3dDisp, Digitizer3d
    {
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void ClearMarkers();
        /// <summary>
        /// The Optional object parameter becomes a VARIANT; when a C# caller omits it, Type.Missing
        /// is passed, so the server sees an absent argument instead of null.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern bool Connect([Optional, MarshalAs(UnmanagedType.Struct)] object digitizerName);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void Disconnect();
        [DispId(0xb), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void CalibCsys();
        /// <summary>
        /// All four trailing arguments are optional VARIANTs, so callers may pass only the ones
        /// they need. The result is a typed EurekaTransformation interface.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern EurekaTransformation GetMeasure([Optional, MarshalAs(UnmanagedType.Struct)] object Message, [Optional, MarshalAs(UnmanagedType.Struct)] object markerType, [Optional, MarshalAs(UnmanagedType.Struct)] object Label, [Optional, MarshalAs(UnmanagedType.Struct)] object soundFile);
        /// <summary>
        /// The query key goes in as a BSTR and the answer comes back as a VARIANT, so its runtime
        /// type depends on what the server returns for that key.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetState([MarshalAs(UnmanagedType.BStr)] string what);
        /// <summary>
        /// mode, MinDist and MinAngle are required and come first. The same four optional VARIANT
        /// arguments as GetMeasure follow, so callers who use named arguments can share code
        /// between the two calls.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Toolpaths GetPaths(int mode, double MinDist, double MinAngle, [Optional, MarshalAs(UnmanagedType.Struct)] object Message, [Optional, MarshalAs(UnmanagedType.Struct)] object markerType, [Optional, MarshalAs(UnmanagedType.Struct)] object Label, [Optional, MarshalAs(UnmanagedType.Struct)] object soundFile);
        /// <summary>
        /// The shape is passed as a raw IDispatch object, so any COM object exposing IDispatch can
        /// be supplied; the server decides what it accepts.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void AlignShape([MarshalAs(UnmanagedType.IDispatch)] object Shape);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void SetButtonCommand(int DigitizerButton, [MarshalAs(UnmanagedType.BStr)] string CommandName);
        /// <summary>
        /// NewValue is a VARIANT, so one method sets parameters of any type. digitizerName is
        /// optional as in Connect.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void SetParameter([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct)] object NewValue, [Optional, MarshalAs(UnmanagedType.Struct)] object digitizerName);
    }

    /// <summary>
    /// Unlike the classes, this Guid only tags the type in the type library; enum values are passed
    /// as plain integers.
    /// </summary>
    [Guid("1061E73D-1E31-46FB-8454-7641E5273906")]
    public enum EUREKACONST
    {
        /// <summary>
        /// Members form groups by prefix, and values repeat across groups (cam_PTC, ecmdEXIT and
        /// eUNITS_MM are all 0). A bare EUREKACONST value therefore does not say which group it
        /// came from; the caller's context must.
        /// </summary>
        cam_ALPHACAM = 2,
        cam_CATIA = 1,
        cam_PTC = 0,
        cam_STRATEGIST = 5,
        cam_SURFCAM = 4,
        cam_TEBIS = 6,
        cam_VX = 3,
        ecmdBOTTOM_VIEW = 0x8fdf,
        ecmdBREAK_SIMULATION = 0x8bc6,
        ecmdCTRL_EDIT_AXES_PARAMS = 0x8598,
        ecmdCTRL_EDIT_MACRO_LIST = 0x8534,
        ecmdCTRL_EDIT_TOOLS = 0x84d0,
        ecmdCTRL_SELECT_PROGRAM = 0x8bca,
        ecmdCTRL_SHOW_JOG = 0x8854,
        ecmdCTRL_SHOW_MDI = 0x87f0,
        ecmdCTRL_SHOW_PROGRAM = 0x85fc,
        ecmdCTRL_SHOW_STATUS = 0x8660,
        /// <summary>
        /// Many ecmd members are 0. Because enum names map to one shared value, Enum.ToString on 0
        /// yields only one of these names, and switch statements cannot give them separate case
        /// labels.
        /// </summary>
        ecmdEDIT_COPY = 0,
        ecmdEDIT_CUT = 0,
        ecmdEDIT_FIND = 0,
        ecmdEDIT_PASTE = 0,
        ecmdEDIT_REDO = 0,
        ecmdEDIT_UNDO = 0,
        ecmdEXIT = 0,
        ecmdFRONT_VIEW = 0x8bc1,
        ecmdHELP = 0,
        ecmdLEFT_VIEW = 0x8bc0,
        /// <summary>
        /// Same value as ecmdCTRL_SELECT_PROGRAM, so the two names are interchangeable in
        /// comparisons.
        /// </summary>
        ecmdLOAD_PROGRAM = 0x8bca,
        ecmdNEW_PROJECT = 0x8bc7,
        ecmdOPEN_EUREKA_OPTIONS_DIALOG = 0,
        ecmdOPEN_MACHINING_SETTINGS_DIALOG = 0,
        ecmdOPEN_PROJECT = 0x8bc8,
        ecmdOPEN_TOOLTRACES_DIALOG = 0,
        ecmdPRODUCT_INFO = 0,
        ecmdREAR_VIEW = 0x8fde,
        ecmdRESTART_SIMULATION = 0x8bc5,
        ecmdRIGHT_VIEW = 0x8fe0,
        ecmdSAVE_ALL_PROGRAMS = 0x8ca2,
        ecmdSAVE_PROGRAM = 0x8c0c,
        ecmdSAVE_PROGRAM_AS = 0x8ca3,
        ecmdSAVE_PROJECT = 0x8bc9,
        ecmdSAVE_PROJECT_AS = 0,
        ecmdSAVE_TOOL_DATABASES = 0x9075,
        ecmdSIMULATE_ALL = 0x8bc4,
        ecmdSIMULATE_LINE = 0x8bc3,
        ecmdSIMULATE_LINE_OR_PROCEDURE = 0,
        ecmdSIMULATE_UNTIL_PROCEDURE_END = 0,
        ecmdSIMULATE_WITHOUT_MATERIAL_REMOVAL = 0x8cd7,
        ecmdTERMINATE_SIMULATION = 0x8fd0,
        ecmdTOGGLE_COLLISION_DETECTION = 0x8bd1,
        ecmdTOGGLE_CONTROLLER_BAR = 0x8bd0,
        ecmdTOGGLE_KINEMATIC_BAR = 0x8bce,
        ecmdTOGGLE_LOG_BAR = 0x8bcf,
        ecmdTOGGLE_TOOL_TRACES = 0x8fdd,
        ecmdTOGGLE_VIRTUAL_CAMERA = 0x8bbd,
        ecmdTOP_VIEW = 0x8bc2,
        ecmdVIEW_ORTHOGRAPHIC = 0x8fe3,
        ecmdVIEW_SETTINGS = 0,
        ecmdZOOM_ALL = 0x8bbf,
        ecmdZOOM_WINDOW = 0x8bbe,
        /// <summary>
        /// The eicon members mirror many ecmd names but hold different values, so an ecmd value
        /// must not be used where an eicon value is expected.
        /// </summary>
        eiconBOTTOM_VIEW = 0,
        eiconBREAK_SIMULATION = 0x21b,
        eiconFRONT_VIEW = 0x8d,
        eiconLEFT_VIEW = 0x8e,
        eiconNEW_PROJECT = 0xb2,
        eiconOPEN_PROJECT = 0xb3,
        eiconREAR_VIEW = 0,
        eiconRESTART_SIMULATION = 0xa3,
        eiconRIGHT_VIEW = 0,
        eiconSAVE_PROJECT = 180,
        eiconSIMULATE_ALL = 0xa1,
        eiconSIMULATE_LINE = 160,
        eiconSIMULATE_LINE_OR_PROCEDURE = 0,
        eiconSIMULATE_UNTIL_PROCEDURE_END = 0,
        eiconSIMULATE_WITHOUT_MATERIAL_REMOVAL = 0x8cd7,
        eiconTERMINATE_SIMULATION = 0x21a,
        eiconTOGGLE_COLLISION_DETECTION = 0xb5,
        eiconTOGGLE_CONTROLLER_BAR = 0x1fb,
        eiconTOGGLE_KINEMATIC_BAR = 0x1fd,
        eiconTOGGLE_LOG_BAR = 0x1fc,
        eiconTOGGLE_TOOL_TRACES = 0x21e,
        eiconTOGGLE_VIRTUAL_CAMERA = 140,
        eiconTOP_VIEW = 0x8f,
        eiconVIEW_SETTINGS = 0,
        eiconZOOM_ALL = 0x90,
        eiconZOOM_WINDOW = 0x91,
        eprogAPT = 1,
        eprogISO = 0,
        /// <summary>
        /// This group uses 1, 2 and 4 and has no member for 0 or 3.
        /// </summary>
        eprotDEMO = 4,
        eprotDK2 = 2,
        eprotHARDDISK = 1,
        eUNITS_INCHES = 1,
        eUNITS_MM = 0,
        /// <summary>
        /// Declaration order differs from value order here: LITE 0, STANDARD 1, PRO 2, DEMO 3.
        /// </summary>
        elevelDEMO = 3,
        elevelLITE = 0,
        elevelPRO = 2,
        elevelSTANDARD = 1
    }

    /// <summary>
    /// Each method returns an int result and takes a Parameters object for options. The project
    /// variants act on the active project, while the file variants take a BSTR path.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("573DE8AE-7887-4D67-9892-ECBD39B72F20"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EncrypterClass : IEurekaEncrypterDisp, Encrypter
    {
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int DecryptActiveProject([MarshalAs(UnmanagedType.Interface)] Parameters Options);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int DecryptFile([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        /// <summary>
        /// DecryptedContent is a TextString interface the caller supplies; the int is the only
        /// value this method returns directly.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int DecryptTextFileInMemory([MarshalAs(UnmanagedType.BStr)] string SrcFilePath, [MarshalAs(UnmanagedType.Interface)] TextString DecryptedContent, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int EncryptActiveProject([MarshalAs(UnmanagedType.Interface)] Parameters Options);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int EncryptFile([MarshalAs(UnmanagedType.BStr)] string FilePath, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
        /// <summary>
        /// Takes the clear text itself as a BSTR rather than a source path, and writes to the
        /// destination path given.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern int EncryptTextToFile([MarshalAs(UnmanagedType.BStr)] string clearText, [MarshalAs(UnmanagedType.BStr)] string DestFilePath, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
    }
}
