/*
 * Implements the controller's source interface as a COM-callable object, so the controller can
 * call it back once it is advised on the connection point. ClassInterfaceType.None means COM sees
 * no class interface, only the implemented source interface. Each event has a delegate field, and
 * both interface methods call their field when it is set and do nothing when it is null. The
 * cookie field ties the object to its advise, and the provider's Finalize reads it from every
 * helper in its list to close the connections.
 */
using System;
using System.Runtime.InteropServices;

namespace Eureka {
    /// <summary>
    /// One sink per handler that the event provider adds: it is advised on the controller's
    /// connection point and calls its handler when the controller fires that event.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class IEurekaControllerEvents_SinkHelper : IEurekaControllerEvents {
        /// <summary>
        /// The fields are public and are written from outside the class; only
        /// m_OnToolChangedDelegate and m_OnEndDelegate are read by the methods below.
        /// </summary>
        public IEurekaControllerEvents_OnLineExecutedEventHandler m_OnLineExecutedDelegate;
        public IEurekaControllerEvents_OnRestartEventHandler m_OnRestartDelegate;
        /// <summary>
        /// OnToolChanged calls this with the argument the application passed, unchanged.
        /// </summary>
        public IEurekaControllerEvents_OnToolChangedEventHandler m_OnToolChangedDelegate;
        public IEurekaControllerEvents_OnActivateLengthCompensationEventHandler m_OnActivateLengthCompensationDelegate;
        public IEurekaControllerEvents_OnActivateRadiusCompensationEventHandler m_OnActivateRadiusCompensationDelegate;
        public IEurekaControllerEvents_OnSpindleChangedEventHandler m_OnSpindleChangedDelegate;
        public IEurekaControllerEvents_OnPostProcBeginFileEventHandler m_OnPostProcBeginFileDelegate;
        public IEurekaControllerEvents_OnPostProcEndFileEventHandler m_OnPostProcEndFileDelegate;
        public IEurekaControllerEvents_OnPostProcInsertEventHandler m_OnPostProcInsertDelegate;
        /// <summary>
        /// OnEnd calls this; null here makes an OnEnd callback do nothing.
        /// </summary>
        public IEurekaControllerEvents_OnEndEventHandler m_OnEndDelegate;
        public IEurekaControllerEvents_OnPostProcFileSavedEventHandler m_OnPostProcFileSavedDelegate;
        public IEurekaControllerEvents_OnPostProcStartSavingOutputEventHandler m_OnPostProcStartSavingOutputDelegate;
        public IEurekaControllerEvents_OnPostProcEndSavingOutputEventHandler m_OnPostProcEndSavingOutputDelegate;
        public IEurekaControllerEvents_OnCoolingChangedEventHandler m_OnCoolingChangedDelegate;
        public IEurekaControllerEvents_OnCallSubEventHandler m_OnCallSubDelegate;
        public IEurekaControllerEvents_OnFeedrateChangedEventHandler m_OnFeedrateChangedDelegate;
        public IEurekaControllerEvents_OnPostProcGohomeEventHandler m_OnPostProcGohomeDelegate;
        public IEurekaControllerEvents_OnPostProcPPrintEventHandler m_OnPostProcPPrintDelegate;
        public IEurekaControllerEvents_OnPostProcBreakEventHandler m_OnPostProcBreakDelegate;
        public IEurekaControllerEvents_OnPostProcBeforeSaveOutputEventHandler m_OnPostProcBeforeSaveOutputDelegate;
        public IEurekaControllerEvents_OnParseLineEventHandler m_OnParseLineDelegate;
        public IEurekaControllerEvents_OnPostProcProbeEventHandler m_OnPostProcProbeDelegate;
        public IEurekaControllerEvents_OnPostProcTorchEventHandler m_OnPostProcTorchDelegate;
        public IEurekaControllerEvents_OnCurrentRobotObjectFrameChangedEventHandler m_OnCurrentRobotObjectFrameChangedDelegate;
        public IEurekaControllerEvents_OnCurrentRobotToolFrameChangedEventHandler m_OnCurrentRobotToolFrameChangedDelegate;
        public IEurekaControllerEvents_OnPostProcWavelingEventHandler m_OnPostProcWavelingDelegate;
        public IEurekaControllerEvents_OnBeginSequenceEventHandler m_OnBeginSequenceDelegate;
        public IEurekaControllerEvents_OnEndSequenceEventHandler m_OnEndSequenceDelegate;
        public IEurekaControllerEvents_OnPostProcTransEventHandler m_OnPostProcTransDelegate;
        public IEurekaControllerEvents_OnCommentEventHandler m_OnCommentDelegate;
        public IEurekaControllerEvents_OnNozzleChangedEventHandler m_OnNozzleChangedDelegate;
        public IEurekaControllerEvents_OnPostProcTlcorEventHandler m_OnPostProcTlcorDelegate;
        public IEurekaControllerEvents_OnPostProcCutcomEventHandler m_OnPostProcCutcomDelegate;
        public IEurekaControllerEvents_OnPostProcDelayEventHandler m_OnPostProcDelayDelegate;
        public IEurekaControllerEvents_OnPostProcCsysEventHandler m_OnPostProcCsysDelegate;
        public IEurekaControllerEvents_OnPostProcWcsEventHandler m_OnPostProcWcsDelegate;
        public IEurekaControllerEvents_OnPostProcSetEventHandler m_OnPostProcSetDelegate;
        public IEurekaControllerEvents_OnNewToolChangeSnapshotEventHandler m_OnNewToolChangeSnapshotDelegate;
        /// <summary>
        /// The cookie the connection point returned when this sink was advised; Finalize hands it
        /// to Unadvise, so it must stay as Advise returned it for the connection to be closed.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Runs on the application's callback; the null test means a callback for an event with no
        /// stored handler returns at once instead of throwing.
        /// </summary>
        public void OnToolChanged(object kine_index) {
            if (m_OnToolChangedDelegate != null)
                m_OnToolChangedDelegate(kine_index);
        }

        /// <summary>
        /// Mirrors OnToolChanged for the argumentless end event, so a sink holding only an
        /// OnToolChanged handler lets OnEnd pass without effect.
        /// </summary>
        public void OnEnd() {
            if (m_OnEndDelegate != null)
                m_OnEndDelegate();
        }
    }
}
