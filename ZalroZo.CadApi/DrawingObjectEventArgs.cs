using System;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Daten eines Ereignisses an einem Grafikobjekt der Zeichnung (gelöscht, geändert).
    /// </summary>
    public class DrawingObjectEventArgs : EventArgs
    {
        public DrawingObjectEventArgs(CadGraphicObject graphicObject)
        {
            GraphicObject = graphicObject;
        }

        public CadGraphicObject GraphicObject { get; private set; }
    }
}
