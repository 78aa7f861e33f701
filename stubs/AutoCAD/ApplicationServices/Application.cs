// Stand-in for Autodesk.AutoCAD.ApplicationServices.Application (AutoCAD .NET API, not served by any registry): the
// AutoCAD application with its drawings.
namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// The AutoCAD application.
    /// </summary>
    public static class Application
    {
        private static readonly DocumentCollection _documentManager = new DocumentCollection();

        /// <summary>
        /// The drawings open in AutoCAD.
        /// </summary>
        public static DocumentCollection DocumentManager
        {
            get { return _documentManager; }
        }
    }
}
