/*
 * Installs itself as the COM message filter of the thread that constructs it, and puts the
 * previous filter back on Dispose. It should therefore wrap a block of outgoing COM calls and be
 * disposed on that same thread. While it is installed, every incoming call is accepted, a call the
 * server rejects as busy is retried after 100 ms, and window messages that arrive during an
 * outgoing call stay queued.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;

namespace Talrovel.Util.COM.MessageFilter
{
    public class OleMessageFilter : MarshalByRefObject, IDisposable, IOleMessageFilter
    {

        /// <summary>
        /// Swaps in the thread's filter and hands back the one it replaced; message filters take
        /// effect only on single-threaded apartment threads.
        /// </summary>
        [DllImport("ole32.dll", EntryPoint = "CoRegisterMessageFilter")]
        private static extern int
            CoRegisterMessageFilter(IOleMessageFilter lpMessageFilter,
            out IOleMessageFilter lplpMessageFilter);


        private IOleMessageFilter oldFilter;
        private bool disposed;
        private const int PENDINGMSG_WAITNOPROCESS = 2;

        private const int SERVERCALL_ISHANDLED = 0;



        #region IDisposable Members

        public void Dispose()
        {
            // The flag makes repeated Dispose calls do nothing, so the old filter is restored only
            // once.
            if (disposed == false)
            {
                IOleMessageFilter iOleMessageFilter;
                CoRegisterMessageFilter(oldFilter,
                    out iOleMessageFilter);
                disposed = true;
                GC.SuppressFinalize(this);
            }
        }
        #endregion

        public OleMessageFilter()
        {
            disposed = false;
            CoRegisterMessageFilter(this, out oldFilter);
        }

        [return: MarshalAs(UnmanagedType.U4)]
        int IOleMessageFilter.HandleInComingCall(
            int dwCallType,
            IntPtr threadIdCaller,
            int dwTickCount,
            IntPtr lpInterfaceInfo)
        {
            return SERVERCALL_ISHANDLED;
        }

        [return: MarshalAs(UnmanagedType.U4)]
        int IOleMessageFilter.MessagePending(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwPendingType)
        {
            return PENDINGMSG_WAITNOPROCESS;

        }

        int IOleMessageFilter.RetryRejectedCall(
            IntPtr threadIDCallee,
            int dwTickCount,
            int dwRejectType)
        {
            // Retry 100 milliseconds after Rejection
            return 100;
        }
    }

    [ComImport(), Guid("00000016-0000-0000-C000-000000000046"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleMessageFilter
    {
        /// <summary>
        /// PreserveSig passes the int straight back to COM as the method's return value instead of
        /// treating it as an HRESULT.
        /// </summary>
        [PreserveSig]
        int HandleInComingCall(
            int dwCallType,
            IntPtr hTaskCaller,
            int dwTickCount,
            IntPtr lpInterfaceInfo);

        [PreserveSig]
        int RetryRejectedCall(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwRejectType);

        [PreserveSig]
        int MessagePending(
            IntPtr hTaskCallee,
            int dwTickCount,
            int dwPendingType);

    }
}
