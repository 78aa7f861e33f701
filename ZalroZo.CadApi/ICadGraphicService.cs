using System.Globalization;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Der Zugriff auf die Grafikobjekte einer Zeichnung über ihre Handles.
    /// </summary>
    public interface ICadGraphicService
    {
        /// <summary>
        /// Die Grafikobjekte der Zeichnung.
        /// </summary>
        CadGraphicAccess CadGraphic { get; }

        /// <summary>
        /// Übernimmt die Änderungen an den Grafikobjekten in die Zeichnung.
        /// </summary>
        void AcceptChanges();
    }

    /// <summary>
    /// Der Zugriff auf die Grafikobjekte einer Zeichnung über ihre Handles (als Text oder als Zahl).
    /// </summary>
    public class CadGraphicAccess
    {
        private readonly CadDocument _document;

        public CadGraphicAccess(CadDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Das Grafikobjekt mit dem Handle, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public CadGraphicObject GetCadGraphicObject(string handle)
        {
            return _document == null || handle == null ? null : _document.ModelSpace.GetGraphicObject(new CadHandle(handle));
        }

        /// <summary>
        /// Das Grafikobjekt mit dem Handle (der Zahl, die der Handle hexadezimal schreibt).
        /// </summary>
        public CadGraphicObject GetCadGraphicObject(int handle)
        {
            return GetCadGraphicObject(handle.ToString("X", CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Der Zugriff auf die Grafikobjekte einer Zeichnung; Änderungen gelten im Speicher sofort.
    /// </summary>
    public class CadGraphicService : ICadGraphicService
    {
        public CadGraphicService(CadDocument document)
        {
            CadGraphic = new CadGraphicAccess(document);
        }

        public CadGraphicAccess CadGraphic { get; private set; }

        public void AcceptChanges()
        {
        }
    }
}
