// Stand-in for Talrovel.Interface.DPNI.DpniDialog (the Talrovel calculation program is not in this repository): a
// dialog of the program. The stand-in has no windows: a dialog is never shown and closes without change.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The result of editing in a DPNI dialog.
    /// </summary>
    public enum eDialogEditResult
    {
        OK,
        Cancel
    }

    /// <summary>
    /// A dialog of the Talrovel program.
    /// </summary>
    public abstract class DpniDialog
    {
        /// <summary>
        /// Whether the dialog is on screen: never, there are no windows here.
        /// </summary>
        public bool Visible
        {
            get { return false; }
        }

        /// <summary>
        /// Closes the dialog; it was never shown.
        /// </summary>
        public void CloseDialog()
        {
        }
    }
}
