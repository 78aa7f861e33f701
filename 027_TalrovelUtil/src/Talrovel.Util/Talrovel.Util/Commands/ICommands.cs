using System.Collections.Generic;

namespace Talrovel.Util.Commands
{
    /// <summary>
    /// Can be used to implement a Commands Interface. Either for declaration of macro commands or for use 
    /// by container classes etc.
    /// </summary>
    public interface ICommands
    {
        /// <summary>
        /// Read-only enumeration: callers cannot add commands through this interface.
        /// </summary>
        IEnumerable<Command> Commands { get; }
    }
}
