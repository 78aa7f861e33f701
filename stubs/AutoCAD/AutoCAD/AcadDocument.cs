// Stand-in for AutoCAD.AcadDocument (the AutoCAD type library's COM interop, not served by any registry): a drawing as
// AutoCAD's COM interface shows it, with the members the provider calls. The stand-in's object is the COM side of a
// drawing of the stand-in's .NET API (Document.AcadDocument): same database, same command line, same pickfirst
// selection.
using System.Runtime.InteropServices;

namespace AutoCAD
{
    /// <summary>
    /// A drawing of AutoCAD's COM interface.
    /// </summary>
    public interface AcadDocument
    {
        /// <summary>
        /// The objects selected before a command.
        /// </summary>
        AcadSelectionSet PickfirstSelectionSet { get; }

        /// <summary>
        /// The input and output of the drawing's command line.
        /// </summary>
        AcadUtility Utility { get; }

        /// <summary>
        /// Makes the drawing the active one.
        /// </summary>
        void Activate();

        /// <summary>
        /// Closes the drawing (the stand-in saves nothing: it cannot write DWG).
        /// </summary>
        void Close([Optional] object SaveChanges, [Optional] object FileName);

        /// <summary>
        /// Sends the string to the command line, as if typed (the stand-in records it).
        /// </summary>
        void SendCommand(string Command);

        /// <summary>
        /// The object (an <see cref="AcadEntity"/>) of the handle.
        /// </summary>
        object HandleToObject(string Handle);

        /// <summary>
        /// The value of the system variable (points as arrays of three doubles).
        /// </summary>
        object GetVariable(string Name);
    }
}
