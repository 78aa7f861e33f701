// Stand-in for Talrovel.Interface.ITalrovelBase (the Talrovel calculation program is not in this repository): the
// host object through which the plug-ins reach the program's projects, its document and its dialog events.
using Talrovel.Interface.DPNI;
using Talrovel.Interface.ProjectServices;

namespace Talrovel.Interface
{
    /// <summary>
    /// Raised when the active project of the Talrovel program changes.
    /// </summary>
    public delegate void ActiveProjectChangedEventHandler(Project project);

    /// <summary>
    /// Raised when a DPNI dialog of the module <paramref name="ModulID"/> has been closed.
    /// </summary>
    public delegate void CloseDialogEventHandler(int ModulID, DpniDialog dialog);

    /// <summary>
    /// The Talrovel program as the plug-ins see it.
    /// </summary>
    public interface ITalrovelBase
    {
        /// <summary>
        /// The projects of the program.
        /// </summary>
        ITalrovelProjects Projects { get; }

        /// <summary>
        /// The calculation document of the program.
        /// </summary>
        TalrovelDocument Document { get; }

        /// <summary>
        /// The services the program shares with the studio (its status bar).
        /// </summary>
        ITalrovelServices Services { get; }

        event ActiveProjectChangedEventHandler ActiveProjectChanged;

        event CloseDialogEventHandler CloseDialog;
    }
}
