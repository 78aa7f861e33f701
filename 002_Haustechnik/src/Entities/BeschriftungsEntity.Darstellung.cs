using System;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;

namespace ZalroZo.Haustechnik.Beschriftung.Entities
{
    /// <summary>
    /// Wie eine Beschriftung dargestellt wird: ihre Art, ihre Schrift, ihre Fahne und ihre Drehung, und ihr Text mit
    /// den Daten des beschrifteten Objekts.
    /// </summary>
    public partial class BeschriftungsEntity : IBeschriftungsEntity
    {
        public BeschriftungsArt Art { get; set; }

        /// <summary>
        /// Der Anfangspunkt der Fahne: die Stelle am beschrifteten Objekt, von der die Linie zur Beschriftung führt.
        /// </summary>
        public Point3d FahnenAnfangsPunkt { get; set; }

        public bool KursivDarstellen { get; set; }

        public bool FettDarstellen { get; set; }

        /// <summary>
        /// Was die Titelzeile zeigt, <c>null</c>, wenn die Beschriftung keine hat.
        /// </summary>
        public BeschriftungsTextzeileSetting? TitelFormat { get; set; }

        public BeschriftungsTextzeilenOrientation BeschriftungsTextOrientation { get; set; }

        /// <summary>
        /// Die Drehung, die der Benutzer der Beschriftung gegeben hat, in Grad.
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// Die Ausrichtung des Textes: nach der Richtung der Fahne und der Drehung der Beschriftung.
        /// </summary>
        private TextOrientation GetTextRotation()
        {
            return GetResultingRotation(FahnenAnfangsPunkt.GetAngleTo(Position.Position), Rotation);
        }

        /// <summary>
        /// Der Text der Titelzeile mit seinen Platzhaltern: beim Rohrtyp Nennweite und DIN-Zusatz, ohne Titelformat der
        /// Text der Beschriftung.
        /// </summary>
        private string GetTitelFormat()
        {
            return TitelFormat == BeschriftungsTextzeileSetting.RohrTyp ? "#DN, #DIN" : BeschriftungsText;
        }

        /// <summary>
        /// Der Text mit den Daten des beschrifteten Objekts an den Platzhaltern ("#Merkmal").
        /// </summary>
        private string HashtagErsetzen(string text)
        {
            return HashtagErsetzen(text, CadDocument.Entities.Get(BeschrifteteEntityHandle));
        }

        /// <summary>
        /// Der Text mit den Daten des Objekts an den Platzhaltern ("#Merkmal"); ein Objekt, das nicht beschriftet werden
        /// kann, lässt ihn, wie er ist.
        /// </summary>
        private string HashtagErsetzen(string text, CadEntity entity)
        {
            var beschriftbaresEntity = entity as IBeschriftbareEntity;
            if (beschriftbaresEntity == null)
            {
                return text;
            }
            return beschriftbaresEntity.GetBeschriftungsHelperOrDefault().GetBeschriftungsTextDelegate(new BeschriftungsSetting(this, beschriftbaresEntity), beschriftbaresEntity)(text);
        }
    }
}
