using System.Windows;
using System.Windows.Interop;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// Window helpers of the embedded AutoCAD.
    /// </summary>
    internal static class WindowExtensions
    {
        /// <summary>
        /// Makes the owner window own the window, also when they run on different threads.
        /// </summary>
        public static void SetOwner(this Window window, Window owner)
        {
            // The owner's handle is read on the owner's own dispatcher thread, because that window
            // may belong to another thread.
            new WindowInteropHelper(window).Owner = owner.Dispatcher.Invoke(() => new WindowInteropHelper(owner).Handle);
        }
    }
}
