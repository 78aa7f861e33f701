// Stand-in for the AutoCAD menu group the provider adds the studio's commands to (AutoCAD's COM interop, not served by
// any registry): a named group whose commands AutoCAD's command stack knows from when they are added.
namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// A menu group of AutoCAD.
    /// </summary>
    public class AcadMenuGroup
    {
        public AcadMenuGroup(string name)
        {
            Name = name;
            Commands = new AcadMenuCommands(this);
        }

        public string Name { get; private set; }

        /// <summary>
        /// The commands of the menu group.
        /// </summary>
        public AcadMenuCommands Commands { get; private set; }

        /// <summary>
        /// Whether the menu group was saved since a command was last added.
        /// </summary>
        public bool Saved { get; internal set; }

        /// <summary>
        /// Saves the menu group (its menu file).
        /// </summary>
        public void Save()
        {
            Saved = true;
        }
    }
}
