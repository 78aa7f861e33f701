namespace TelneLix
{
    /// <summary>
    /// The events of <see cref="_IArxReactorEvents_Event"/> over the provider's add_/remove_ methods, and the release
    /// of its sinks that <see cref="Dispose"/> calls.
    /// </summary>
    internal sealed partial class _IArxReactorEvents_EventProvider
    {
        event _IArxReactorEvents_CommandInputEventHandler _IArxReactorEvents_Event.CommandInput
        {
            add { add_CommandInput(value); }
            remove { remove_CommandInput(value); }
        }

        event _IArxReactorEvents_CommandCancelEventHandler _IArxReactorEvents_Event.CommandCancel
        {
            add { add_CommandCancel(value); }
            remove { remove_CommandCancel(value); }
        }

        event _IArxReactorEvents_ObjectModifiedEventHandler _IArxReactorEvents_Event.ObjectModified
        {
            add { add_ObjectModified(value); }
            remove { remove_ObjectModified(value); }
        }

        event _IArxReactorEvents_ObjectErasedEventHandler _IArxReactorEvents_Event.ObjectErased
        {
            add { add_ObjectErased(value); }
            remove { remove_ObjectErased(value); }
        }

        /// <summary>
        /// Disconnects every sink from the connection point and releases it.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_IArxReactorEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                }
            }
        }
    }
}
