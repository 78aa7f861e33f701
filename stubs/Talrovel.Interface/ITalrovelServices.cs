// Stand-in for Talrovel.Interface.ITalrovelServices (the Talrovel calculation program is not in this repository): the
// services the program shares with its host, as the plug-ins reach them through ITalrovelBase.Services.
using Talrovel.Services.UserInterface;

namespace Talrovel.Interface
{
    /// <summary>
    /// The services of the Talrovel program's host.
    /// </summary>
    public interface ITalrovelServices
    {
        /// <summary>
        /// The host's status bar.
        /// </summary>
        IStatusBar StatusBar { get; }
    }
}
