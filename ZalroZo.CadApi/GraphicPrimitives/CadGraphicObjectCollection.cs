using System.Collections.ObjectModel;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Grafikobjekte einer Zeichnung, z.B. die Ergebnisse eines <see cref="CadFilter"/>.
    /// </summary>
    public class CadGraphicObjectCollection : Collection<CadGraphicObject>
    {
    }
}
