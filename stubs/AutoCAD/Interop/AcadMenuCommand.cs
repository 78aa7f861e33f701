// Stand-in for a command of an AutoCAD menu group (AutoCAD's COM interop, not served by any registry): what it was
// added with.
namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// A command of a menu group.
    /// </summary>
    public class AcadMenuCommand
    {
        internal AcadMenuCommand(string globalName, string localName, string macro, string helpString, string iconPath, string channel, bool visible)
        {
            GlobalName = globalName;
            LocalName = localName;
            Macro = macro;
            HelpString = helpString;
            IconPath = iconPath;
            Channel = channel;
            Visible = visible;
        }

        public string GlobalName { get; private set; }

        public string LocalName { get; private set; }

        /// <summary>
        /// What the command runs, sent over <see cref="Channel"/>.
        /// </summary>
        public string Macro { get; private set; }

        public string HelpString { get; private set; }

        public string IconPath { get; private set; }

        public string Channel { get; private set; }

        public bool Visible { get; private set; }
    }
}
