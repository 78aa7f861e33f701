// Stand-in for Talrovel.Interface.DPNI.IDPNISectionDialog (the Talrovel calculation program is not in this
// repository): the program's dialog for the data of a pipe section. Without the program's window the user can change
// nothing: the dialog ends cancelled.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// The section dialog of the Talrovel program.
    /// </summary>
    public interface IDPNISectionDialog
    {
        /// <summary>
        /// How the user ended the dialog.
        /// </summary>
        eDialogEditResult DialogEditResult { get; }

        /// <summary>
        /// The section data the dialog edits.
        /// </summary>
        SectionSource SectionSource { get; }

        /// <summary>
        /// The drawing figure of the section.
        /// </summary>
        object Figure { get; }

        void CloseDialog();
    }

    /// <summary>
    /// The section dialog without a window: it ends cancelled, the section data unchanged.
    /// </summary>
    public class DpniSectionDialog : DpniDialog, IDPNISectionDialog
    {
        public DpniSectionDialog(SectionSource sectionSource, object figure)
        {
            SectionSource = sectionSource;
            Figure = figure;
        }

        public eDialogEditResult DialogEditResult
        {
            get { return eDialogEditResult.Cancel; }
        }

        public SectionSource SectionSource { get; private set; }

        public object Figure { get; private set; }
    }
}
