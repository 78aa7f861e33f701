// Stand-in for Talrovel.Interface.DPNI.IDPNIManager (the Talrovel calculation program is not in this repository): the
// program's DPNI manager, whose VDI manager is a window of the program. The stand-in has no windows.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The DPNI manager of the Talrovel program.
    /// </summary>
    public interface IDPNIManager
    {
        /// <summary>
        /// Shows the VDI manager (the program's catalogue window).
        /// </summary>
        void ShowVDIManager();
    }

    /// <summary>
    /// The DPNI manager without the program: it has no window to show.
    /// </summary>
    public class DpniManager : IDPNIManager
    {
        /// <summary>
        /// Shows nothing: the VDI manager window belongs to the Talrovel program, which is not here.
        /// </summary>
        public void ShowVDIManager()
        {
        }
    }
}
