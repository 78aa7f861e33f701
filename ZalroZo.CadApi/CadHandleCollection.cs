using System.Collections.ObjectModel;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Handles von Objekten einer Zeichnung, z.B. eine Auswahl.
    /// </summary>
    public class CadHandleCollection : Collection<CadHandle>
    {
        /// <summary>
        /// Die Zeichnung, in der die Objekte liegen.
        /// </summary>
        public CadDocument Document { get; set; }

        /// <summary>
        /// Die Dienste der Anwendung, in der die Zeichnung offen ist.
        /// </summary>
        public Vault Vault
        {
            get { return Document.CadApplication.Vault; }
        }

        /// <summary>
        /// Zoomt auf die Objekte.
        /// </summary>
        public virtual void Zoom(double zoomFactor = 1.0, double minFactor = 1.0)
        {
            Document.Zoom(this, zoomFactor, minFactor);
        }
    }
}
