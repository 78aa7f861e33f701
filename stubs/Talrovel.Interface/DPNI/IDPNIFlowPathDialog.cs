// Stand-in for Talrovel.Interface.DPNI.IDPNIFlowPathDialog (the Talrovel calculation program is not in this
// repository): the program's dialog for a flow path. Without the program's window it changes nothing.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The flow-path dialog of the Talrovel program.
    /// </summary>
    public interface IDPNIFlowPathDialog
    {
        void CloseDialog();
    }

    /// <summary>
    /// The flow-path dialog without a window: it changes nothing.
    /// </summary>
    public class DpniFlowPathDialog : DpniDialog, IDPNIFlowPathDialog
    {
    }
}
