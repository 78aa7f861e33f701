/*
 * Imports wininet's InternetGetConnectedState, which WebBrowserView uses to check for an Internet
 * connection.
 */
namespace ZalroZo.WebBrowser
{
    using System.Runtime.InteropServices;

    internal class NativeMethods
    {
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        internal static extern bool InternetGetConnectedState(out int Description, int ReservedValue);
    }
}
