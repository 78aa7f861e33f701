using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.Interfaces;
using ZalroZo.Engine.ServiceLocator;

namespace ZalroZo.CadApi.Services.CadApi
{
    /// <summary>
    /// Der Arbeitsbereich einer CAD-Anwendung für das Studio (<see cref="ZalroZo.ApplicationCore.DocumentWorkspace"/>):
    /// die Dienste gelten der aktiven Zeichnung der Anwendung, je Zeichnung einer.
    /// </summary>
    public class CadDocumentWorkspace : IDocumentWorkspace
    {
        public CadDocumentWorkspace(CadApplication cadApplication)
        {
            CadApplication = cadApplication;
        }

        public CadApplication CadApplication { get; private set; }

        /// <summary>
        /// Der Arbeitsbereich des Studios (<see cref="ZalroZo.ApplicationCore.DocumentWorkspace"/>), <c>null</c>, solange
        /// keine CAD-Anwendung ihn gesetzt hat.
        /// </summary>
        public static CadDocumentWorkspace Current
        {
            get { return ApplicationCore.Current == null ? null : ApplicationCore.Current.DocumentWorkspace as CadDocumentWorkspace; }
        }

        /// <summary>
        /// Der Punkt der Zeichnung unter der Maus; die Ansicht der Zeichnung setzt ihn.
        /// </summary>
        public Point3d MousePoint { get; set; }

        public IRasterService GetRasterService()
        {
            return ServiceLocatorEngine.Instance.GetService<RasterService>(CadApplication.ActiveDocument);
        }

        public IXDataService GetXDataService()
        {
            return ServiceLocatorEngine.Instance.GetService<XDataService>(CadApplication.ActiveDocument);
        }

        public void SendCommand(string command)
        {
            CadApplication.ActiveDocument.SendCommand(command);
        }
    }
}
