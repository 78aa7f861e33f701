// Stand-in for Autodesk.AutoCAD.Interop.AcadApplication (AutoCAD's COM interop, not served by any registry): the
// AutoCAD application as its COM interface shows it, with the events the provider handles and Quit.
namespace Autodesk.AutoCAD.Interop
{
    public delegate void _DAcadApplicationEvents_AppActivateEventHandler();

    public delegate void _DAcadApplicationEvents_BeginQuitEventHandler(ref bool Cancel);

    /// <summary>
    /// The AutoCAD application.
    /// </summary>
    public interface AcadApplication
    {
        /// <summary>
        /// Occurs when AutoCAD becomes the active application.
        /// </summary>
        event _DAcadApplicationEvents_AppActivateEventHandler AppActivate;

        /// <summary>
        /// Occurs when AutoCAD is about to quit; a handler may cancel.
        /// </summary>
        event _DAcadApplicationEvents_BeginQuitEventHandler BeginQuit;

        /// <summary>
        /// Closes the drawings and quits AutoCAD.
        /// </summary>
        void Quit();
    }
}
