/*
 * Implements the four reactor events (command input, command cancel, object modified, object
 * erased) on top of a COM connection point. Each subscription gets its own sink object, which is
 * advised to the connection point and kept with its cookie in one shared list. Unsubscribing finds
 * the matching sink, unadvises it and drops it. The connection point is looked up lazily on the
 * first subscription and released when the last sink of any kind is removed, so the next
 * subscription looks it up afresh. Every accessor locks on this instance, so the list and
 * connection point change for one caller at a time.
 */
namespace TelneLix
{
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;
    
    
    internal sealed partial class _IArxReactorEvents_EventProvider : _IArxReactorEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Holds the container passed to the constructor without keeping it alive. Init reads its
        /// Target, so the container must still exist whenever Init runs; otherwise the cast yields
        /// null and the FindConnectionPoint call throws.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink per subscribed handler, for all four events together. It is null before
        /// the first subscription and again after the last removal, and the remove accessors test
        /// for that before scanning.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Serves as the initialized flag: null means Init must run before the next Advise. Every
        /// sink in the list is advised on this one connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Finds the connection point for the interface ID below and starts a fresh, empty sink
        /// list. The add accessors call it under the lock, and only while m_ConnectionPoint is
        /// null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // These bytes form the ID of the event interface whose connection point is requested,
            // and they must match the ID the COM object exposes.
            System.Guid tmpIID = new System.Guid(new byte[] {
                        (byte)121,
                        (byte)164,
                        (byte)78,
                        (byte)12,
                        (byte)77,
                        (byte)173,
                        (byte)12,
                        (byte)71,
                        (byte)160,
                        (byte)146,
                        (byte)25,
                        (byte)139,
                        (byte)132,
                        (byte)123,
                        (byte)54,
                        (byte)117});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
            // Setting the list together with the connection point keeps both null or both set,
            // which the remove accessors rely on.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Subscribes a handler. Each call advises a brand-new sink, so adding the same handler
        /// twice yields two sinks, two cookies and two calls per event until both are removed.
        /// </summary>
        public void add_CommandInput(TelneLix._IArxReactorEvents_CommandInputEventHandler Handler)
        {
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            int cookie;
            // Monitor.Enter sets this flag only once the lock is actually held, so the finally
            // block never calls Exit on a lock it does not own.
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                // Runs on the first subscription, or the first one after the last removal, and
                // looks up the connection point again.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new _IArxReactorEvents_SinkHelper();
                cookie = 0;
                // Advise hands the sink to the COM object and returns the cookie needed later for
                // Unadvise. If Advise throws, the sink is never added to the list and the lock is
                // still released.
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                // The delegate is set after Advise, so an event arriving in between finds a null
                // delegate and the sink ignores it.
                tmpSinkHelper.m_CommandInputDelegate = Handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Unsubscribes the first sink whose CommandInput delegate equals the handler. A handler
        /// that was never added, or a call when no list exists, changes nothing.
        /// </summary>
        public void remove_CommandInput(TelneLix._IArxReactorEvents_CommandInputEventHandler Handler)
        {
            int aCount;
            int i;
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Taken before removal, this count covers sinks of every event kind, since
                    // they all share this list.
                    aCount = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < aCount); i = (i + 1))
                    {
                        tmpSinkHelper = ((_IArxReactorEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmpSinkHelper.m_CommandInputDelegate != null) 
                                    && tmpSinkHelper.m_CommandInputDelegate.Equals(Handler)))
                        {
                            // Removing at i is only sound because the loop breaks right after, so
                            // the shifted indexes are never visited.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            // A count above one before removal means other sinks remain, so the
                            // connection point stays open. For example, with one CommandInput sink
                            // and one ObjectErased sink, removing the CommandInput one sees aCount
                            // 2 and keeps the connection point.
                            if ((aCount > 1))
                            {
                                break;
                            }
                            // The removed sink was the last one, so the connection point is
                            // released and both fields go back to null; the next add runs Init
                            // again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_CommandInput, storing the handler in the sink's CommandCancel slot.
        /// </summary>
        public void add_CommandCancel(TelneLix._IArxReactorEvents_CommandCancelEventHandler Handler)
        {
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            int cookie;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new _IArxReactorEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_CommandCancelDelegate = Handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Matches on the CommandCancel delegate only, while the release rule counts every sink,
        /// whatever its event.
        /// </summary>
        public void remove_CommandCancel(TelneLix._IArxReactorEvents_CommandCancelEventHandler Handler)
        {
            int aCount;
            int i;
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_aEventSinkHelpers != null))
                {
                    aCount = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < aCount); i = (i + 1))
                    {
                        tmpSinkHelper = ((_IArxReactorEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmpSinkHelper.m_CommandCancelDelegate != null) 
                                    && tmpSinkHelper.m_CommandCancelDelegate.Equals(Handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((aCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Subscribes an ObjectModified handler with its own sink and cookie, creating the
        /// connection point first if needed.
        /// </summary>
        public void add_ObjectModified(TelneLix._IArxReactorEvents_ObjectModifiedEventHandler Handler)
        {
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            int cookie;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new _IArxReactorEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_ObjectModifiedDelegate = Handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes the first sink whose ObjectModified delegate equals the handler, and releases
        /// the connection point only if that was the last sink overall.
        /// </summary>
        public void remove_ObjectModified(TelneLix._IArxReactorEvents_ObjectModifiedEventHandler Handler)
        {
            int aCount;
            int i;
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_aEventSinkHelpers != null))
                {
                    aCount = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < aCount); i = (i + 1))
                    {
                        tmpSinkHelper = ((_IArxReactorEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmpSinkHelper.m_ObjectModifiedDelegate != null) 
                                    && tmpSinkHelper.m_ObjectModifiedDelegate.Equals(Handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((aCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Subscribes an ObjectErased handler the same way, so duplicates get separate sinks.
        /// </summary>
        public void add_ObjectErased(TelneLix._IArxReactorEvents_ObjectErasedEventHandler Handler)
        {
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            int cookie;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                tmpSinkHelper = new _IArxReactorEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out cookie);
                tmpSinkHelper.m_dwCookie = cookie;
                tmpSinkHelper.m_ObjectErasedDelegate = Handler;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Removes one matching ObjectErased sink per call, so a handler added twice needs two
        /// removals.
        /// </summary>
        public void remove_ObjectErased(TelneLix._IArxReactorEvents_ObjectErasedEventHandler Handler)
        {
            int aCount;
            int i;
            _IArxReactorEvents_SinkHelper tmpSinkHelper;
            bool __isMonitorEntered = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref __isMonitorEntered);
                if ((this.m_aEventSinkHelpers != null))
                {
                    aCount = m_aEventSinkHelpers.Count;
                    for (i = 0; (i < aCount); i = (i + 1))
                    {
                        tmpSinkHelper = ((_IArxReactorEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if (((tmpSinkHelper.m_ObjectErasedDelegate != null) 
                                    && tmpSinkHelper.m_ObjectErasedDelegate.Equals(Handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                            if ((aCount > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (__isMonitorEntered)
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        /// Only stores the container, and nothing touches COM until the first add calls Init. The
        /// container must implement IConnectionPointContainer, or the cast here throws
        /// InvalidCastException.
        /// </summary>
        public _IArxReactorEvents_EventProvider(object container)
        {
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)));
        }
        
        public void Dispose()
        {
            // Calls Finalize directly, then tells the runtime not to call it again later on the
            // finalizer thread.
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
