using System;
using System.Runtime.InteropServices;

#pragma warning disable 465

namespace Eureka {
    internal sealed partial class IEurekaControllerEvents_EventProvider {

        /// <summary>
        /// Closes every connection that the provider still holds and releases the connection point.
        /// A failure while the container goes away is ignored, as there is nothing left to close.
        /// </summary>
        public void Finalize() {
            lock(this) {
                if (m_ConnectionPoint == null)
                    return;

                try {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                    }

                    Marshal.ReleaseComObject(m_ConnectionPoint);
                }
                catch (Exception) {
                }
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
