// Part of the AutoCAD stand-in (not served by any registry): AutoCAD's command stack, one per process, holding the
// commands of each command group; AutoCAD finds command names regardless of case.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// The commands AutoCAD knows, by command group.
    /// </summary>
    internal static class CommandStack
    {
        private static readonly List<AcRxCommandsIteratorResult> _commands = new List<AcRxCommandsIteratorResult>();

        /// <summary>
        /// Adds the command to the group; a command of the same global name in the group is replaced.
        /// </summary>
        public static void Add(string groupName, string globalName, string localName)
        {
            lock (_commands)
            {
                _commands.RemoveAll(command => Same(command.GroupName, groupName) && Same(command.Name, globalName));
                _commands.Add(new AcRxCommandsIteratorResult(groupName, globalName, localName));
            }
        }

        /// <summary>
        /// The command of the global or local name; null when no group defines it.
        /// </summary>
        public static AcRxCommandsIteratorResult Lookup(string commandName, bool global)
        {
            lock (_commands)
            {
                return _commands.FirstOrDefault(command => Same(global ? command.Name : command.LocalName, commandName));
            }
        }

        private static bool Same(string name, string otherName)
        {
            return string.Equals(name, otherName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
