// Stand-in for Talrovel.Interface.ITalrovelBase (the Talrovel calculation program is not in this repository): the
// host object through which the plug-ins reach the program's projects, its document, its dialog events and the DPNI
// object (the pipe network in the calculation) of each module.
using System.Collections.Generic;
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

        /// <summary>
        /// The DPNI object of the module <paramref name="modulId"/> (of a trade): its pipe network in the calculation.
        /// </summary>
        IDenDPNI GetDPNI(int modulId);
    }

    /// <summary>
    /// The Talrovel program without the program: one DPNI object per module, holding the pipe data it is given; the
    /// project its host opened; no shared services, no dialogs.
    /// </summary>
    public class TalrovelBase : ITalrovelBase
    {
        private readonly Dictionary<int, IDenDPNI> _dpnis = new Dictionary<int, IDenDPNI>();
        private readonly TalrovelDocument _document = new TalrovelDocument();

        public ITalrovelProjects Projects { get; } = new TalrovelProjects();

        public TalrovelDocument Document
        {
            get { return _document; }
        }

        public ITalrovelServices Services
        {
            get { return null; }
        }

        public event ActiveProjectChangedEventHandler ActiveProjectChanged { add { } remove { } }

        public event CloseDialogEventHandler CloseDialog { add { } remove { } }

        public IDenDPNI GetDPNI(int modulId)
        {
            IDenDPNI dpni;
            if (!_dpnis.TryGetValue(modulId, out dpni))
            {
                dpni = new DenDPNI(modulId.ToString());
                _dpnis.Add(modulId, dpni);
            }
            return dpni;
        }
    }
}
