/*
 * Connects the COM connection-point event model to .NET events for the controller event interface.
 * Each handler added to any event gets its own sink helper object, and that helper is advised on
 * one shared connection point. The constructor only records the connection-point container through
 * a weak reference. The first add of any event calls Init, which looks up the connection point and
 * creates the helper list. Every add and remove locks the provider and works on m_ConnectionPoint
 * and m_aEventSinkHelpers, which are set and cleared together. A remove unadvises the matching
 * helper by its cookie; when it removes the last helper of any kind, the connection point is
 * released and both fields return to null, so a later add starts over through Init.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Eureka {
    internal sealed partial class IEurekaControllerEvents_EventProvider : IEurekaControllerEvents_Event, IDisposable {

        /// <summary>
        /// Holds the connection-point container passed to the constructor without keeping it alive.
        /// Init reads its Target only when a connection point is needed: on the first add, or on
        /// the first add after a full teardown.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// All events share this one list of sink helpers, with one entry per successful add. It is
        /// null before the first add and again after the last helper is removed, in step with
        /// m_ConnectionPoint. Removes scan it in insertion order, so among duplicates the
        /// earliest-added match is taken first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The single connection point that every sink helper is advised on. Null means it has not
        /// been looked up yet or was released by a teardown. Each add tests it to decide whether
        /// Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and starts an empty helper list; adds call it under the
        /// provider lock while m_ConnectionPoint is null. If FindConnectionPoint throws, neither
        /// field is assigned, so both stay null and the next add tries the lookup again.
        /// </summary>
        void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Identifier of the outgoing interface whose connection point is requested. It is
            // built from sixteen raw bytes in the order the Guid byte-array constructor expects.
            System.Guid guid = new System.Guid(new byte[] { (byte) 0x91, (byte) 0xb7, 
                    (byte) 0xa0, (byte) 0xf7, (byte) 0x60, (byte) 0xc0, (byte) 0xa6, 
                    (byte) 0x41, (byte) 0xb3, (byte) 0xd1, (byte) 0x6f, (byte) 0xa7, 
                    (byte) 0x0f, (byte) 0xc2, (byte) 0xa4, (byte) 0xce });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref guid, out pCP);
            // From here on, every add calls Advise on this same connection point.
            m_ConnectionPoint = pCP;
            // A fresh list is created each time Init runs. That only happens while both shared
            // fields are null, so no existing helper entries are dropped here.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Each handler added here gets its own sink helper and its own Advise call on the shared
        /// connection point. Handlers are not combined into one multicast delegate, so N adds mean
        /// N separate COM subscriptions, each with its own cookie.
        /// </summary>
        public event IEurekaControllerEvents_OnLineExecutedEventHandler OnLineExecuted {
            add {
                // Locks the provider instance itself, the same object that every accessor in the
                // class locks, because all events read and replace the shared connection point and
                // helper list.
                lock(this) {
                    // True on the very first add of any event, and again after a remove has torn
                    // everything down. Init then finds the connection point and creates the list
                    // before Advise below uses them.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Advise registers the helper with the event source and returns the cookie
                    // that identifies this subscription. If Advise throws, the helper is never
                    // stored, so the list holds only advised helpers.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // Only this one delegate field is set on the new helper; its fields for the
                    // other events are left unset. That is why every remove checks its own field
                    // for null before comparing.
                    eventSinkHelper.m_OnLineExecutedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Null when nothing has been added yet or after the last helper was removed; a
                    // remove in that state does nothing.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Snapshot of the list size before any removal. It covers helpers of every
                    // event kind, not just OnLineExecuted, and it both bounds the loop and decides
                    // whether teardown happens below.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality means the same target object and the same method, so a
                        // newly created delegate for the same method on the same instance still
                        // matches. Only the first match is removed, so a handler added twice needs
                        // two removes.
                        if ((eventSinkHelper.m_OnLineExecutedDelegate != null) && (eventSinkHelper.m_OnLineExecutedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Uses the cookie saved at add time, which identifies exactly this
                            // helper's subscription to the event source.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // count still holds the size from before RemoveAt, so count > 1 means
                            // other helpers remain. Example: with three helpers, removing one sees
                            // count 3, the loop breaks and the connection point stays. With one
                            // helper, count is 1 and teardown follows.
                            if (count > 1)
                                break;
        
                            // Drops the runtime callable wrapper's reference to the connection
                            // point once no listed helper uses it.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Both fields are cleared together, so the next add sees
                            // m_ConnectionPoint as null and rebuilds both through Init.
                            m_aEventSinkHelpers = null;
                            // Leaves the loop with the fields cleared; in either branch, at most
                            // one helper is removed per call.
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Follows the same subscription pattern as the other events: handlers are stored in
        /// m_OnRestartDelegate of separate sink helpers that share the connection point and list.
        /// </summary>
        public event IEurekaControllerEvents_OnRestartEventHandler OnRestart {
            add {
                lock(this) {
                    // Setup is lazy: nothing is looked up in the constructor, so the first add of
                    // any event, this one included, triggers FindConnectionPoint.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    // Initial value only; Advise overwrites it through the out parameter.
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    // The cookie is kept on the helper itself, so no separate map from handler to
                    // subscription is needed.
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnRestartDelegate = value;
                    // The helper is added only after Advise succeeded and the delegate was set, so
                    // every entry a remove can find already carries its cookie.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    // Iterates by index up to the size read before removal. This works because the
                    // loop breaks right after the single RemoveAt that can happen.
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A helper created for another event has m_OnRestartDelegate unset, so the
                        // null test skips it and Equals is only called on helpers of this event.
                        if ((eventSinkHelper.m_OnRestartDelegate != null) && (eventSinkHelper.m_OnRestartDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise runs after the helper has left the list. If it throws, the
                            // helper is already gone from the list and the release below is
                            // skipped.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Reached only when the removed helper was the only entry in the list,
                            // whatever event it belonged to.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Each OnToolChanged handler becomes its own sink helper. Removing a handler only affects
        /// the helper whose m_OnToolChangedDelegate equals it.
        /// </summary>
        public event IEurekaControllerEvents_OnToolChangedEventHandler OnToolChanged {
            add {
                // Adds and removes of every event serialize on this lock, so Init cannot run twice
                // at once and these accessors never change the list from two threads together.
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    // A new helper is created for every add, even for a handler already
                    // subscribed, so duplicate adds create duplicate subscriptions.
                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnToolChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Guards the loop against the torn-down state; whenever this list is null,
                    // m_ConnectionPoint is null as well.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Example: with helpers [OnRestart h1, OnToolChanged h2] and remove(h2),
                        // index 0 fails the null test on m_OnToolChangedDelegate, and index 1
                        // matches and is removed.
                        if ((eventSinkHelper.m_OnToolChangedDelegate != null) && (eventSinkHelper.m_OnToolChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Using the count from before removal, a list of two that loses one
                            // entry still has one left, so the connection point is kept.
                            if (count > 1)
                                break;
        
                            // Release and clearing happen under the same lock as Init, so a
                            // concurrent add waits and then sees a null field rather than the
                            // released connection point.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers for this event are kept in m_OnActivateLengthCompensationDelegate, with a
        /// separate sink helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnActivateLengthCompensationEventHandler OnActivateLengthCompensation {
            add {
                lock(this) {
                    // Runs Init when no connection point is held, whether because nothing was
                    // added yet or because the last helper was removed earlier.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // The helper is subscribed before the handler is attached to it, so for a
                    // moment it is registered with m_OnActivateLengthCompensationDelegate still
                    // unset.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnActivateLengthCompensationDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Counts the helpers of all events; after the removal this tells whether the
                    // removed one was the last.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Removing a handler that was never added leaves every comparison false,
                        // so the loop finishes with nothing changed.
                        if ((eventSinkHelper.m_OnActivateLengthCompensationDelegate != null) && (eventSinkHelper.m_OnActivateLengthCompensationDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Teardown path: the list had exactly one entry, this helper, and it
                            // has just been unadvised.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers are stored in m_OnActivateRadiusCompensationDelegate; the accessors share the
        /// provider-wide lock and state with every other event.
        /// </summary>
        public event IEurekaControllerEvents_OnActivateRadiusCompensationEventHandler OnActivateRadiusCompensation {
            add {
                lock(this) {
                    // Init overwrites both shared fields. Calling it only while m_ConnectionPoint
                    // is null means no live list or connection point is replaced.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    // Keeps the cookie that Advise returned; the matching remove passes this value
                    // back to Unadvise.
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnActivateRadiusCompensationDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Nothing can be removed when the list is null. Returning here also avoids
                    // touching m_ConnectionPoint, which is null too.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnActivateRadiusCompensationDelegate != null) && (eventSinkHelper.m_OnActivateRadiusCompensationDelegate.Equals(value))) {
                            // RemoveAt shifts later entries down one slot; no further index is
                            // read after this match, so the shift has no effect on the loop.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Runs only when the list held this single helper, so no other listed
                            // subscription still uses the connection point being released.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Subscriptions to OnSpindleChanged go through the shared connection point, with one
        /// helper per added handler.
        /// </summary>
        public event IEurekaControllerEvents_OnSpindleChangedEventHandler OnSpindleChanged {
            add {
                lock(this) {
                    // Example: on a fresh provider, the first add to OnSpindleChanged finds
                    // m_ConnectionPoint null. Init runs, then the helper is advised and becomes
                    // entry 0.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // The handler is kept on the helper, which is the only place this event's
                    // remove looks to match it.
                    eventSinkHelper.m_OnSpindleChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Equals on the stored delegate decides the match. A helper of another
                        // event never matches here, because its m_OnSpindleChangedDelegate is
                        // null.
                        if ((eventSinkHelper.m_OnSpindleChangedDelegate != null) && (eventSinkHelper.m_OnSpindleChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Example: with one helper for OnSpindleChanged and one for OnEnd,
                            // removing the OnSpindleChanged one sees count 2. After RemoveAt the
                            // loop breaks, and the OnEnd helper stays advised on the same
                            // connection point.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Backed by m_OnPostProcBeginFileDelegate on sink helpers created one per handler.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcBeginFileEventHandler OnPostProcBeginFile {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    // Each helper is the object passed to Advise as the sink. One is created per
                    // add and is not reused after its removal.
                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcBeginFileDelegate = value;
                    // The helper joins the shared list only after setup, which makes it visible to
                    // every event's remove loop.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // This count includes more than OnPostProcBeginFile helpers, because all
                    // events append to the same list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcBeginFileDelegate != null) && (eventSinkHelper.m_OnPostProcBeginFileDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // The connection point is released only on this kind of path in the
                            // removes, each time right after the last helper of any event was
                            // unadvised.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers live in m_OnPostProcEndFileDelegate. As with every event in the class, the
        /// provider keeps no delegate field of its own; the handlers sit on the helpers.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcEndFileEventHandler OnPostProcEndFile {
            add {
                lock(this) {
                    // Until some add runs, the provider holds no connection point and no list;
                    // this test is where that changes.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Advise is a call into the event source and is made while the provider lock
                    // is held.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcEndFileDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // A remove with no earlier add, or one after full teardown, returns here
                    // without error.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcEndFileDelegate != null) && (eventSinkHelper.m_OnPostProcEndFileDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unsubscribes this helper by its own cookie and leaves every other
                            // helper's subscription in place.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Worked case: count 1 means this helper was alone. The test fails,
                            // and the code falls through to release and clear the shared state.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Each OnPostProcInsert handler gets a helper whose m_OnPostProcInsertDelegate holds it.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcInsertEventHandler OnPostProcInsert {
            add {
                // Locking on this ties every accessor in the class to one monitor.
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    // The cookie is stored on the helper right after Advise, before the helper
                    // becomes visible in the list.
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcInsertDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Read once; the loop never reads Count again, so the removal inside cannot
                    // change its bound partway through.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper in insertion order whose stored OnPostProcInsert
                        // handler equals value is the one removed; later duplicates stay
                        // subscribed.
                        if ((eventSinkHelper.m_OnPostProcInsertDelegate != null) && (eventSinkHelper.m_OnPostProcInsertDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            // With this field null, the next add of any event calls Init again
                            // instead of reusing the released connection point.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnEnd subscriptions follow the same sequence as every other event in the class: add,
        /// Advise and store on subscribe; find, remove and Unadvise on unsubscribe.
        /// </summary>
        public event IEurekaControllerEvents_OnEndEventHandler OnEnd {
            add {
                lock(this) {
                    // Example: after the last helper was removed earlier, both fields are null.
                    // Adding to OnEnd here runs Init, which looks up the connection point again
                    // through the weak reference.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // m_OnEndDelegate is the only delegate set on this helper.
                    eventSinkHelper.m_OnEndDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Keeps the Count read below from running on a null list.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Handlers are compared with Equals rather than by reference, so an equal
                        // delegate created anew for the same target and method still removes the
                        // subscription.
                        if ((eventSinkHelper.m_OnEndDelegate != null) && (eventSinkHelper.m_OnEndDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            // After this the provider is back in its starting state, apart from
                            // the weak reference, which is never cleared.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// One helper per OnPostProcFileSaved handler, each advised separately with its own cookie.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcFileSavedEventHandler OnPostProcFileSaved {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // If the event source rejects the subscription, Advise throws. The lock
                    // statement releases the monitor as the exception leaves the accessor, and
                    // nothing is added to the list.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcFileSavedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // A null list means no helper of any event exists, so there is no
                    // OnPostProcFileSaved handler to find.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers of other events are skipped by the null test on
                        // m_OnPostProcFileSavedDelegate.
                        if ((eventSinkHelper.m_OnPostProcFileSavedDelegate != null) && (eventSinkHelper.m_OnPostProcFileSavedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Breaks while other helpers remain, so only the one matched
                            // subscription is ended.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers are held in m_OnPostProcStartSavingOutputDelegate; everything else the
        /// accessors touch is shared state.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcStartSavingOutputEventHandler OnPostProcStartSavingOutput {
            add {
                lock(this) {
                    // Init is not called while a connection point is held, so later adds reuse the
                    // same one.
                    if (m_ConnectionPoint == null)
                        Init();

                    // Separate helper objects mean separate cookies, so each handler can be
                    // unadvised on its own.
                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcStartSavingOutputDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Example: with two OnPostProcStartSavingOutput handlers added, count is 2.
                    // Removing the second skips index 0 (not equal), removes index 1, and breaks
                    // because 2 > 1.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcStartSavingOutputDelegate != null) && (eventSinkHelper.m_OnPostProcStartSavingOutputDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Only this helper was left and it has already been unadvised, so no
                            // listed subscription remains on the connection point.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Backed by m_OnPostProcEndSavingOutputDelegate, with its own helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcEndSavingOutputEventHandler OnPostProcEndSavingOutput {
            add {
                lock(this) {
                    // The test and Init run inside the lock, so two threads adding at once cannot
                    // both start a lookup.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    // Saving the cookie is what makes a later remove possible, since Unadvise
                    // needs it to name this subscription.
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcEndSavingOutputDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // The early return leaves m_ConnectionPoint untouched; it is already null in
                    // this state.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Removing null matches nothing: the stored delegate is either null and
                        // skipped, or non-null and not equal to null.
                        if ((eventSinkHelper.m_OnPostProcEndSavingOutputDelegate != null) && (eventSinkHelper.m_OnPostProcEndSavingOutputDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Clearing the field after ReleaseComObject keeps later accessors from
                            // reaching the released wrapper.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnCoolingChanged handlers are each wrapped in their own helper and share the provider's
        /// connection point.
        /// </summary>
        public event IEurekaControllerEvents_OnCoolingChangedEventHandler OnCoolingChanged {
            add {
                lock(this) {
                    // When no connection point is held, Init must run before Advise below can be
                    // called on m_ConnectionPoint.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // The handler is assigned after Advise; the helper's delegate fields for the
                    // remaining events are not touched.
                    eventSinkHelper.m_OnCoolingChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Counts helpers from every event; for example, two OnCoolingChanged helpers
                    // and one OnCallSub helper give 3.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnCoolingChangedDelegate != null) && (eventSinkHelper.m_OnCoolingChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // With count 3 from that example, removing one OnCoolingChanged
                            // handler leaves 2 helpers, and the connection point stays.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Subscriptions for OnCallSub; on remove, matching looks only at m_OnCallSubDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnCallSubEventHandler OnCallSub {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // Storing value here links this helper to OnCallSub for the matching done in
                    // remove.
                    eventSinkHelper.m_OnCallSubDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // The same guard as in every remove: no list means nothing is subscribed.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Walks the helpers from index 0 up; the first with an equal OnCallSub
                        // handler is the one unsubscribed.
                        if ((eventSinkHelper.m_OnCallSubDelegate != null) && (eventSinkHelper.m_OnCallSubDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // The last helper is gone, so the wrapper reference is released and
                            // the provider stops holding the connection point.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers land in m_OnFeedrateChangedDelegate, one helper each.
        /// </summary>
        public event IEurekaControllerEvents_OnFeedrateChangedEventHandler OnFeedrateChanged {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    // The helper is advised as a sink on the shared connection point while holding
                    // only this one handler.
                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnFeedrateChangedDelegate = value;
                    // List order matches add order across all events, and that order decides which
                    // duplicate a remove takes.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Read under the lock, so no other accessor can change the list between this
                    // read and the RemoveAt.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnFeedrateChangedDelegate != null) && (eventSinkHelper.m_OnFeedrateChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // A count of 2 or more from before removal means at least one helper
                            // remains after RemoveAt.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcGohome handlers are kept on helpers created one per handler, in
        /// m_OnPostProcGohomeDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcGohomeEventHandler OnPostProcGohome {
            add {
                lock(this) {
                    // Shares Init with every other event; whichever event gets the first add
                    // triggers the lookup.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    // The cookie is written before the helper enters the list, so no remove can
                    // see a helper without it.
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcGohomeDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Example: for a handler added twice to OnPostProcGohome, one remove takes
                        // the first copy; the second copy keeps its helper and cookie.
                        if ((eventSinkHelper.m_OnPostProcGohomeDelegate != null) && (eventSinkHelper.m_OnPostProcGohomeDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // The release path of this remove, the same teardown as in all the
                            // other removes.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers are kept in m_OnPostProcPPrintDelegate; each add is its own COM subscription.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcPPrintEventHandler OnPostProcPPrint {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // The cookie from Advise ties this helper to its subscription at the event
                    // source.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcPPrintDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // A null list stops the remove before Count is read.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Compares against the value passed to remove; a different handler for the
                        // same event leaves this helper in place, and the loop moves on.
                        if ((eventSinkHelper.m_OnPostProcPPrintDelegate != null) && (eventSinkHelper.m_OnPostProcPPrintDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Leaves the loop with the shared state intact while other helpers, of
                            // this or any event, are still listed.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcBreak subscriptions, each in its own helper.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcBreakEventHandler OnPostProcBreak {
            add {
                lock(this) {
                    // A provider that was fully torn down is set up again here: Init reads the
                    // weak reference again and creates a new list.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // Holds the handler for matching; the helper's cookie field already identifies
                    // its subscription.
                    eventSinkHelper.m_OnPostProcBreakDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // The loop bound is fixed before any removal.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcBreakDelegate != null) && (eventSinkHelper.m_OnPostProcBreakDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Runs only for the one remaining helper, whose Unadvise has already
                            // been done.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Backed by m_OnPostProcBeforeSaveOutputDelegate, with one helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcBeforeSaveOutputEventHandler OnPostProcBeforeSaveOutput {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Advise uses whichever connection point Init last stored; every helper added
                    // since then shares it.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcBeforeSaveOutputDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Early exit for the state with no helpers of any kind.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers of other events fail the null test on
                        // m_OnPostProcBeforeSaveOutputDelegate and are passed over.
                        if ((eventSinkHelper.m_OnPostProcBeforeSaveOutputDelegate != null) && (eventSinkHelper.m_OnPostProcBeforeSaveOutputDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Example: count 1 with a match means the list is now empty, so this
                            // test fails and the connection point is released.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnParseLine handlers use the same helper-per-handler scheme as the rest of the class.
        /// </summary>
        public event IEurekaControllerEvents_OnParseLineEventHandler OnParseLine {
            add {
                lock(this) {
                    // Creates the connection point and list if they are absent, since both Advise
                    // and Add below use them.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnParseLineDelegate = value;
                    // The last step of add; the list grows by one entry for each add that
                    // succeeds.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Includes helpers for all events added since the last Init.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnParseLineDelegate != null) && (eventSinkHelper.m_OnParseLineDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            // Setting m_ConnectionPoint to null is what makes the next add's null
                            // test call Init.
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcProbe handlers are stored in m_OnPostProcProbeDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcProbeEventHandler OnPostProcProbe {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    // A new helper for each add; helpers are not shared between handlers or
                    // between events.
                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcProbeDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Returns when nothing has been subscribed since the last teardown.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcProbeDelegate != null) && (eventSinkHelper.m_OnPostProcProbeDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Ends only this helper's subscription, using the cookie stored at add
                            // time.
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Releases the wrapper for the connection point held since Init.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcTorch handlers each get a helper advised on the shared connection point.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcTorchEventHandler OnPostProcTorch {
            add {
                lock(this) {
                    // On first use the connection point does not exist yet, so Init fills both
                    // shared fields before anything below needs them.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // Only m_OnPostProcTorchDelegate is filled; it is what this event's remove
                    // compares against.
                    eventSinkHelper.m_OnPostProcTorchDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    // An index-based loop over the count read before removal; it stays valid
                    // because it stops right after the one RemoveAt.
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcTorchDelegate != null) && (eventSinkHelper.m_OnPostProcTorchDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Other remaining helpers mean the shared connection point is still in
                            // use.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers are held in m_OnCurrentRobotObjectFrameChangedDelegate, one helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnCurrentRobotObjectFrameChangedEventHandler OnCurrentRobotObjectFrameChanged {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // If Advise fails, it throws out of the accessor before the helper is stored,
                    // leaving the list as it was.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnCurrentRobotObjectFrameChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // A null list means there is nothing to unsubscribe.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The match rule: the stored handler is present and equal to value.
                        if ((eventSinkHelper.m_OnCurrentRobotObjectFrameChangedDelegate != null) && (eventSinkHelper.m_OnCurrentRobotObjectFrameChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Reached when the list held only this helper.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Handlers are held in m_OnCurrentRobotToolFrameChangedDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnCurrentRobotToolFrameChangedEventHandler OnCurrentRobotToolFrameChanged {
            add {
                lock(this) {
                    // Lazy setup under the lock, so the lookup happens at most once per teardown
                    // cycle.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnCurrentRobotToolFrameChangedDelegate = value;
                    // Appended only after the cookie and handler are set.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // The size before removal, taken across all events.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnCurrentRobotToolFrameChangedDelegate != null) && (eventSinkHelper.m_OnCurrentRobotToolFrameChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Example: with count 2, one OnCurrentRobotToolFrameChanged helper and
                            // one OnCurrentRobotObjectFrameChanged helper, removing the first
                            // breaks here and keeps the connection point for the second.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcWaveling handlers are kept in m_OnPostProcWavelingDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcWavelingEventHandler OnPostProcWaveling {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Subscribes the helper under the cookie returned here.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcWavelingDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Finds the earliest helper that holds an equal OnPostProcWaveling
                        // handler.
                        if ((eventSinkHelper.m_OnPostProcWavelingDelegate != null) && (eventSinkHelper.m_OnPostProcWavelingDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // The list is dropped along with the connection point; Init creates a
                            // new one on the next add.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnBeginSequence subscriptions, one helper per handler.
        /// </summary>
        public event IEurekaControllerEvents_OnBeginSequenceEventHandler OnBeginSequence {
            add {
                lock(this) {
                    // The same lazy setup as every add: the connection point is looked up only if
                    // none is held.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnBeginSequenceDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A helper is removed only if its OnBeginSequence handler equals value.
                        if ((eventSinkHelper.m_OnBeginSequenceDelegate != null) && (eventSinkHelper.m_OnBeginSequenceDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Other helpers remain whenever count is greater than 1, so the
                            // connection point is kept.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnEndSequence handlers are kept in m_OnEndSequenceDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnEndSequenceEventHandler OnEndSequence {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnEndSequenceDelegate = value;
                    // Joins the list shared with all events.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnEndSequenceDelegate != null) && (eventSinkHelper.m_OnEndSequenceDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // The final helper has been removed, so the connection point is
                            // released and the shared state reset.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcTrans handlers, each advised through its own helper.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcTransEventHandler OnPostProcTrans {
            add {
                lock(this) {
                    // Init runs only when no connection point is held.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcTransDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches on m_OnPostProcTransDelegate only.
                        if ((eventSinkHelper.m_OnPostProcTransDelegate != null) && (eventSinkHelper.m_OnPostProcTransDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Stops here while other subscriptions remain.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnComment handlers are kept in m_OnCommentDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnCommentEventHandler OnComment {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // The handler stored for later matching by this event's remove.
                    eventSinkHelper.m_OnCommentDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first equal OnComment handler in list order is the one removed.
                        if ((eventSinkHelper.m_OnCommentDelegate != null) && (eventSinkHelper.m_OnCommentDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Runs after the sole remaining helper is unadvised.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnNozzleChanged handlers, one helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnNozzleChangedEventHandler OnNozzleChanged {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Subscribes this helper and receives its cookie.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnNozzleChangedDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    // Nothing to do when no helpers exist.
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnNozzleChangedDelegate != null) && (eventSinkHelper.m_OnNozzleChangedDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Example: count 1 here means the list is now empty, so teardown
                            // follows.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcTlcor handlers are kept in m_OnPostProcTlcorDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcTlcorEventHandler OnPostProcTlcor {
            add {
                lock(this) {
                    // Lazy connection-point lookup, as in every add.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcTlcorDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers of other events are skipped by the null test.
                        if ((eventSinkHelper.m_OnPostProcTlcorDelegate != null) && (eventSinkHelper.m_OnPostProcTlcorDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            // Cleared in step with m_ConnectionPoint.
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcCutcom handlers, each with its own helper and cookie.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcCutcomEventHandler OnPostProcCutcom {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    // Only this delegate field is set on the helper.
                    eventSinkHelper.m_OnPostProcCutcomDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    // Counts helpers of every event, not only OnPostProcCutcom.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((eventSinkHelper.m_OnPostProcCutcomDelegate != null) && (eventSinkHelper.m_OnPostProcCutcomDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // More than one helper before removal keeps the connection point
                            // alive.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcDelay handlers are kept in m_OnPostProcDelayDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcDelayEventHandler OnPostProcDelay {
            add {
                lock(this) {
                    // Creates the shared state if none exists.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcDelayDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Removes the first helper whose OnPostProcDelay handler equals value.
                        if ((eventSinkHelper.m_OnPostProcDelayDelegate != null) && (eventSinkHelper.m_OnPostProcDelayDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // The last helper is gone, so its wrapper reference is released.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcCsys handlers, one helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcCsysEventHandler OnPostProcCsys {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Subscribes the helper on the shared connection point.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcCsysDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matches on m_OnPostProcCsysDelegate only.
                        if ((eventSinkHelper.m_OnPostProcCsysDelegate != null) && (eventSinkHelper.m_OnPostProcCsysDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Breaks while any helper of any event is still listed.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcWcs handlers are kept in m_OnPostProcWcsDelegate.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcWcsEventHandler OnPostProcWcs {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcWcsDelegate = value;
                    // Added after Advise succeeded and the cookie was stored.
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first equal OnPostProcWcs handler is the one unsubscribed.
                        if ((eventSinkHelper.m_OnPostProcWcsDelegate != null) && (eventSinkHelper.m_OnPostProcWcsDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            if (count > 1)
                                break;
        
                            // Teardown after the last helper is unadvised.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnPostProcSet handlers, one helper per add.
        /// </summary>
        public event IEurekaControllerEvents_OnPostProcSetEventHandler OnPostProcSet {
            add {
                lock(this) {
                    // Init runs only when m_ConnectionPoint is null.
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnPostProcSetDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers of other events fail this null test.
                        if ((eventSinkHelper.m_OnPostProcSetDelegate != null) && (eventSinkHelper.m_OnPostProcSetDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Uses the count from before RemoveAt to decide whether the connection
                            // point is still needed.
                            if (count > 1)
                                break;
        
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// OnNewToolChangeSnapshot handlers are kept in m_OnNewToolChangeSnapshotDelegate, with the
        /// same subscribe and unsubscribe sequence as all the other events.
        /// </summary>
        public event IEurekaControllerEvents_OnNewToolChangeSnapshotEventHandler OnNewToolChangeSnapshot {
            add {
                lock(this) {
                    if (m_ConnectionPoint == null)
                        Init();

                    IEurekaControllerEvents_SinkHelper eventSinkHelper = new IEurekaControllerEvents_SinkHelper();
                    int intCookie = 0;
                    // Advises the helper and records the cookie for this event's remove.
                    m_ConnectionPoint.Advise(eventSinkHelper, out intCookie);
                    eventSinkHelper.m_dwCookie = intCookie;
                    eventSinkHelper.m_OnNewToolChangeSnapshotDelegate = value;
                    m_aEventSinkHelpers.Add(eventSinkHelper);
                }
            }
            remove {
                lock(this) {
                    if (m_aEventSinkHelpers == null)
                        return;
                    
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++) {
                        IEurekaControllerEvents_SinkHelper eventSinkHelper = (IEurekaControllerEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper in insertion order with an equal
                        // OnNewToolChangeSnapshot handler is removed.
                        if ((eventSinkHelper.m_OnNewToolChangeSnapshotDelegate != null) && (eventSinkHelper.m_OnNewToolChangeSnapshotDelegate.Equals(value))) {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            
                            // Example: with count 2, one helper is left after removal, so the loop
                            // breaks and the connection point stays.
                            if (count > 1)
                                break;
        
                            // Releases the connection point once the list held only this helper.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                            // Ends the loop after teardown; the list is now null.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the connection-point container and nothing else; the lookup and any Advise wait
        /// until the first handler is added.
        /// </summary>
        public IEurekaControllerEvents_EventProvider(Object pInitializer) {
            // Casting pInitializer to IConnectionPointContainer throws InvalidCastException if the
            // object does not support that interface. The weak reference uses trackResurrection
            // false, so the provider does not keep the container alive.
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pInitializer), false);
        }

        /// <summary>
        /// Runs Finalize now, then stops the garbage collector from finalizing this instance later.
        /// </summary>
        public void Dispose() {
            Finalize();
            // Tells the garbage collector not to call this object's finalizer, since Finalize has
            // just been run directly above.
            System.GC.SuppressFinalize(this);
        }
    }
}
