// Stand-in for Autodesk.AutoCAD.Interop.AcRxAppClass (not served by any registry): the AutoCAD runtime over the
// stand-in's command stack (the commands that menu groups added, see AcadMenuCommands.AddXboxCommand).
namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// The AutoCAD runtime.
    /// </summary>
    public class AcRxAppClass : AcRxApp
    {
        public AcRxCommandsIteratorResult LookupCommand(string commandName, int globalFlag)
        {
            return CommandStack.Lookup(commandName, globalFlag != 0);
        }
    }
}
