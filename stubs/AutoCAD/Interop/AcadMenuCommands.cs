// Stand-in for the commands of an AutoCAD menu group as the provider adds them (AutoCAD's COM interop, not served by
// any registry): each added command is kept with what was given and put on AutoCAD's command stack under the group.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// The commands of a menu group.
    /// </summary>
    public class AcadMenuCommands : IEnumerable<AcadMenuCommand>
    {
        private readonly AcadMenuGroup _menuGroup;
        private readonly List<AcadMenuCommand> _commands = new List<AcadMenuCommand>();

        internal AcadMenuCommands(AcadMenuGroup menuGroup)
        {
            _menuGroup = menuGroup;
        }

        /// <summary>
        /// Adds a command that runs <paramref name="macro"/> over the channel, with its help string and icon.
        /// </summary>
        public void AddXboxCommand(string globalName, string localName, string macro, string helpString, string iconPath, string channel, bool visible)
        {
            _commands.Add(new AcadMenuCommand(globalName, localName, macro, helpString, iconPath, channel, visible));
            CommandStack.Add(_menuGroup.Name, globalName, localName);
            _menuGroup.Saved = false;
        }

        public IEnumerator<AcadMenuCommand> GetEnumerator()
        {
            return _commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
