/*
 * Receives calls from the COM connection point for the reactor event interface and forwards each
 * one to the matching delegate, if that delegate is set.
 */
namespace TelneLix
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The event provider sets one delegate on each instance it creates, so the other three methods
    /// on that sink do nothing.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IArxReactorEvents_SinkHelper : TelneLix._IArxReactorEvents
    {
        
        public TelneLix._IArxReactorEvents_CommandInputEventHandler m_CommandInputDelegate;
        
        public TelneLix._IArxReactorEvents_CommandCancelEventHandler m_CommandCancelDelegate;
        
        public TelneLix._IArxReactorEvents_ObjectModifiedEventHandler m_ObjectModifiedDelegate;
        
        public TelneLix._IArxReactorEvents_ObjectErasedEventHandler m_ObjectErasedDelegate;
        
        /// <summary>
        /// Holds the cookie returned by Advise, which the provider passes to Unadvise when it
        /// removes this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The null check lets a sink receive events it was not subscribed for, or events that
        /// arrive before its delegate is set, without throwing.
        /// </summary>
        public void CommandInput(string commandName)
        {
            if ((this.m_CommandInputDelegate != null))
            {
                this.m_CommandInputDelegate(commandName);
            }
        }
        
        public void CommandCancel(string commandName)
        {
            if ((this.m_CommandCancelDelegate != null))
            {
                this.m_CommandCancelDelegate(commandName);
            }
        }
        
        /// <summary>
        /// Passes both strings to the delegate unchanged and in the order received.
        /// </summary>
        public void ObjectModified(string firstValue, string secondValue)
        {
            if ((this.m_ObjectModifiedDelegate != null))
            {
                this.m_ObjectModifiedDelegate(firstValue, secondValue);
            }
        }
        
        public void ObjectErased(string firstValue, string secondValue)
        {
            if ((this.m_ObjectErasedDelegate != null))
            {
                this.m_ObjectErasedDelegate(firstValue, secondValue);
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates sinks. Each one starts with cookie 0 and no
        /// delegates until the provider fills them in.
        /// </summary>
        internal _IArxReactorEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_CommandInputDelegate = null;
            this.m_CommandCancelDelegate = null;
            this.m_ObjectModifiedDelegate = null;
            this.m_ObjectErasedDelegate = null;
        }
    }
}
