/*
 * Declares the two sides of the controller's events. The first is a COM source interface that the
 * application calls through IDispatch. The second is a .NET event interface that Controller
 * inherits, so a caller can write controller.OnEnd += handler. Its ComEventInterface attribute
 * routes that subscription to the event provider, which advises sink helpers on the source
 * interface. When the application fires an event it calls the sink, and the sink calls the stored
 * delegate. Only OnToolChanged and OnEnd appear on both interfaces; the other delegate types here
 * serve as field types in the sink helper.
 */
using System;
using System.Runtime.InteropServices;

namespace Eureka {
    /// <summary>
    /// The controller's source interface: the application calls these methods on every sink that
    /// is advised on the controller's connection point for this IID.
    /// </summary>
    [ComImport]
    [Guid("F7A0B791-C060-41A6-B3D1-6FA70FC2A4CE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaControllerEvents {
        /// <summary>
        /// kine_index arrives through the dispatch call as a variant and reaches .NET as object, so
        /// a handler must check or cast it before use.
        /// </summary>
        void OnToolChanged(object kine_index);

        /// <summary>
        /// OnEnd carries no arguments, so a handler learns only that the controller fired it.
        /// </summary>
        void OnEnd();
    }

    /// <summary>
    /// The .NET events of a controller. The runtime serves them through the event provider that
    /// the attribute names, created on the controller object.
    /// </summary>
    [ComEventInterface(typeof(IEurekaControllerEvents), typeof(IEurekaControllerEvents_EventProvider))]
    [ComVisible(false)]
    public interface IEurekaControllerEvents_Event {
        /// <summary>
        /// Adding or removing a handler here goes to the provider's add and remove methods for this
        /// event, and the handler has to take the single object parameter.
        /// </summary>
        event IEurekaControllerEvents_OnToolChangedEventHandler OnToolChanged;

        event IEurekaControllerEvents_OnEndEventHandler OnEnd;
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate and each one below out of what COM sees; they are
    /// typed only for .NET callers and the sink helper.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnLineExecutedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnRestartEventHandler();

    /// <summary>
    /// The only delegate in this list with a parameter, matching the object argument of
    /// OnToolChanged on the source interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnToolChangedEventHandler(object kine_index);

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnActivateLengthCompensationEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnActivateRadiusCompensationEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnSpindleChangedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcBeginFileEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcEndFileEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcInsertEventHandler();

    /// <summary>
    /// Matches the parameterless OnEnd of the source interface, whose sink method calls it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnEndEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcFileSavedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcStartSavingOutputEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcEndSavingOutputEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnCoolingChangedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnCallSubEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnFeedrateChangedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcGohomeEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcPPrintEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcBreakEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcBeforeSaveOutputEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnParseLineEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcProbeEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcTorchEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnCurrentRobotObjectFrameChangedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnCurrentRobotToolFrameChangedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcWavelingEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnBeginSequenceEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnEndSequenceEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcTransEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnCommentEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnNozzleChangedEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcTlcorEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcCutcomEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcDelayEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcCsysEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcWcsEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnPostProcSetEventHandler();

    [ComVisible(false)]
    public delegate void IEurekaControllerEvents_OnNewToolChangeSnapshotEventHandler();
}
