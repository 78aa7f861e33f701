using System.Collections.ObjectModel;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Handles einer Auswahl von Objekten einer Zeichnung.
    /// </summary>
    public class CadHandleCollection : Collection<CadHandle>
    {
    }
}
