// Stand-in for Autodesk.AutoCAD.Interop.AcRxCommandsIteratorResult (not served by any registry): a command found on
// AutoCAD's command stack, with the group that defines it.
namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// A command on AutoCAD's command stack.
    /// </summary>
    public class AcRxCommandsIteratorResult
    {
        internal AcRxCommandsIteratorResult(string groupName, string name, string localName)
        {
            GroupName = groupName;
            Name = name;
            LocalName = localName;
        }

        /// <summary>
        /// The name of the command group.
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// The global name of the command.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The local name of the command.
        /// </summary>
        public string LocalName { get; private set; }
    }
}
