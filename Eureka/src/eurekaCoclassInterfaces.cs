/*
 * Pairs each Disp interface with a same-named interface derived from it. Code typed against the
 * short name, such as what Project.CutCondOptimizer returns, then reaches the members declared on
 * the Disp interface. Of the Disp interfaces declared here, only IEurekaCutCondOptimizerDisp
 * declares a member; the rest are empty.
 */
namespace Eureka
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// The dispinterfaces and coclass interfaces that the coclasses of eurekaTLBx64.cs and
    /// eurekaTLBx64.ClassesAndConstants.cs implement. Their type library identities are not at
    /// hand, so they carry no Guid, and they declare only the members that a caller uses.
    /// </summary>
    public interface IEurekaBreakpointsDisp
    {
    }

    /// <summary>
    /// Adds nothing to IEurekaBreakpointsDisp, and the same pattern repeats for each pair below.
    /// </summary>
    public interface Breakpoints : IEurekaBreakpointsDisp
    {
    }

    public interface IEurekaCad2dDisp
    {
    }

    public interface Cad2d : IEurekaCad2dDisp
    {
    }

    public interface IEurekaCamOperationDisp
    {
    }

    public interface CamOperation : IEurekaCamOperationDisp
    {
    }

    public interface IEurekaCamOperationsDisp
    {
    }

    public interface CamOperations : IEurekaCamOperationsDisp
    {
    }

    public interface IEurekaCamOperationsLibraryDisp
    {
    }

    public interface CamOperationsLibrary : IEurekaCamOperationsLibraryDisp
    {
    }

    public interface IEurekaCamProgramDisp
    {
    }

    public interface CamProgram : IEurekaCamProgramDisp
    {
    }

    public interface IEurekaCamProgramsDisp
    {
    }

    public interface CamPrograms : IEurekaCamProgramsDisp
    {
    }

    public interface IEurekaCircle3dDisp
    {
    }

    public interface Circle3d : IEurekaCircle3dDisp
    {
    }

    public interface IEurekaCollisionsDisp
    {
    }

    public interface Collisions : IEurekaCollisionsDisp
    {
    }

    public interface IEurekaControllerAxesDisp
    {
    }

    public interface ControllerAxes : IEurekaControllerAxesDisp
    {
    }

    public interface IEurekaControllerAxisDisp
    {
    }

    public interface ControllerAxis : IEurekaControllerAxisDisp
    {
    }

    public interface IEurekaControllerFileDisp
    {
    }

    public interface ControllerFile : IEurekaControllerFileDisp
    {
    }

    public interface IEurekaControllerFilesDisp
    {
    }

    public interface ControllerFiles : IEurekaControllerFilesDisp
    {
    }

    public interface IEurekaControllerStartupPageDisp
    {
    }

    public interface ControllerStartupPage : IEurekaControllerStartupPageDisp
    {
    }

    public interface IEurekaControllerStartupPagesDisp
    {
    }

    public interface ControllerStartupPages : IEurekaControllerStartupPagesDisp
    {
    }

    public interface IEurekaCutCondOptimizerDisp
    {

        /// <summary>
        /// DispId(2) fixes the dispatch identifier of this method, and when it is marshaled to COM,
        /// FolderName travels as a BSTR.
        /// </summary>
        [DispId(2)]
        bool SaveToFolderAndCreateEpf([MarshalAs(UnmanagedType.BStr)] string FolderName);
    }

    /// <summary>
    /// Inherits SaveToFolderAndCreateEpf, so a caller holding Project.CutCondOptimizer calls it
    /// directly on this type.
    /// </summary>
    public interface CutCondOptimizer : IEurekaCutCondOptimizerDisp
    {
    }

    /// <summary>
    /// From here on each coclass interface adds nothing to its Disp base; CuttingData and Encrypter
    /// are the types that Project.CuttingData and Application.Encrypter hand out.
    /// </summary>
    public interface CutterSurfaceElements : IEurekaCutterSurfaceElementsDisp
    {
    }

    public interface CuttingData : IEurekaCuttingDataDisp
    {
    }

    public interface CuttingDataSample : IEurekaCuttingDataSampleDisp
    {
    }

    public interface CuttingDataSamples : IEurekaCuttingDataSamplesDisp
    {
    }

    public interface Digitizer3d : IEurekaDigitizer3dDisp
    {
    }

    public interface Encrypter : IEurekaEncrypterDisp
    {
    }
}
