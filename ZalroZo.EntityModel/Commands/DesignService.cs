using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Der Entwurf, an dem ein Befehl arbeitet: die Zeichnung des Befehls und die Zeichnungen ihrer Anwendung.
    /// </summary>
    public class DesignService
    {
        public DesignService(CadDocument currentDocument)
        {
            CurrentDocument = currentDocument;
        }

        /// <summary>
        /// Die Zeichnung des Befehls.
        /// </summary>
        public CadDocument CurrentDocument { get; private set; }

        /// <summary>
        /// Die Anwendung mit den offenen Zeichnungen.
        /// </summary>
        public CadApplication Project
        {
            get { return CurrentDocument.CadApplication; }
        }
    }
}
