// Stand-in for Autodesk.AutoCAD.Interop.AcRxApp (the AutoCAD runtime's COM interface as the provider calls it, not
// served by any registry): looks a command up on AutoCAD's command stack.
namespace Autodesk.AutoCAD.Interop
{
    /// <summary>
    /// The AutoCAD runtime.
    /// </summary>
    public interface AcRxApp
    {
        /// <summary>
        /// Looks the command up by its local name (<paramref name="globalFlag"/> 0) or its global name; null when
        /// no command group defines it.
        /// </summary>
        AcRxCommandsIteratorResult LookupCommand(string commandName, int globalFlag);
    }
}
