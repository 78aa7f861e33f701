using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;

namespace ZalroZo.CadApi.VectorDrawProvider
{
    /// <summary>
    /// Der Punkt einer Zeichnung, an dem eine Aktion einfügt (ohne CAD-Fenster wählt ihn niemand mit der Maus: er
    /// wird gesetzt).
    /// </summary>
    public class InsertionPoint
    {
        public InsertionPoint()
        {
            Position = new gPoint();
        }

        public gPoint Position { get; private set; }

        /// <summary>
        /// Übernimmt die Lage des Punktes.
        /// </summary>
        public void SetPosition(vdPoint point)
        {
            SetPosition(point, vdPoint.GetByPoint);
        }

        /// <summary>
        /// Übernimmt die Lage des Punktes, wenn <paramref name="getByPoint"/> gesetzt ist; sonst würde der Benutzer den
        /// Punkt wählen, und die bisherige Lage bleibt.
        /// </summary>
        public void SetPosition(vdPoint point, bool getByPoint)
        {
            if (getByPoint)
            {
                Position = new gPoint(point.InsPoint.x, point.InsPoint.y, point.InsPoint.z);
            }
        }
    }
}
