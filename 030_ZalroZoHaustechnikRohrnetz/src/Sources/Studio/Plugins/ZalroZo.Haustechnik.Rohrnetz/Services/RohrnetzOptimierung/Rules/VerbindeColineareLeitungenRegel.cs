using System.Collections.Generic;
using System.Linq;
using Talrovel.Services.UserInterface;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    /// <summary>
    /// Verbindet Leitungen, die auf einer Geraden in einem Punkt aneinanderstoßen, an dem sonst keine Leitung endet oder
    /// vorbeiführt, zu einer Leitung.
    /// </summary>
    public class VerbindeColineareLeitungenRegel : RohrnetzOptimierungsRegel
    {
        public VerbindeColineareLeitungenRegel(IProgressIndicator progressIndicator)
            : base(progressIndicator)
        {
        }

        /// <summary>
        /// Verbindet die Leitungen der Rohre.
        /// </summary>
        public IEnumerable<CadLine> VerbindeColineareLeitungen(CadDocument cadDocument, IEnumerable<RohrnetzBaseEntity> rohrnetzEntities)
        {
            return VerbindeColineareLeitungen(cadDocument, rohrnetzEntities.OfType<RohrsegmentEntity>().Select(rohr => rohr.RohrsegmentCad).Where(line => line != null));
        }

        /// <summary>
        /// Verbindet die Leitungen. Eine verbundene Leitung ist eine neue Linie (in keiner Zeichnung) mit einem neuen Rohr,
        /// das die Daten des Rohrs der ersten Leitung übernimmt; die übrigen Leitungen bleiben, wie sie sind. Die
        /// Zeichnung ändert sich nicht.
        /// </summary>
        public IEnumerable<CadLine> VerbindeColineareLeitungen(CadDocument cadDocument, IEnumerable<CadLine> cadLines)
        {
            List<CadLine> linien = cadLines.Distinct().ToList();
            LinienSchnitt stoss;
            while ((stoss = FindeZuVerbindende(linien)) != null)
            {
                linien.Remove(stoss.Line1);
                linien.Remove(stoss.Line2);
                linien.Add(Verbinde(stoss));
            }
            return linien;
        }

        /// <summary>
        /// Verbindet die Leitungen und ersetzt in der Zeichnung die verbundenen durch die neuen; gibt die Leitungen danach
        /// zurück.
        /// </summary>
        public List<CadLine> VerbindeInDerZeichnung(CadDocument cadDocument, List<CadLine> linien)
        {
            List<CadLine> verbunden = VerbindeColineareLeitungen(cadDocument, linien).ToList();
            cadDocument.ModelSpace.Remove(linien.Except(verbunden).ToList());
            cadDocument.ModelSpace.Add(verbunden.Except(linien).ToList());
            return verbunden;
        }

        private static LinienSchnitt FindeZuVerbindende(List<CadLine> linien)
        {
            foreach (CadLine linie in linien)
            {
                foreach (Point3d punkt in new[] { linie.StartPoint, linie.EndPoint })
                {
                    List<CadLine> amPunkt = linien.Where(l => l != linie && l.LineSegment.GetClosestPointTo(punkt).DistanceTo(punkt) <= RohrnetzOptimierer.Toleranz).ToList();
                    if (amPunkt.Count != 1 || !IstEnde(amPunkt[0], punkt))
                    {
                        continue;
                    }

                    var stoss = new LinienSchnitt(linie, amPunkt[0], punkt);
                    if (IstGerade(stoss))
                    {
                        return stoss;
                    }
                }
            }
            return null;
        }

        private static bool IstEnde(CadLine linie, Point3d punkt)
        {
            return linie.StartPoint.DistanceTo(punkt) <= RohrnetzOptimierer.Toleranz || linie.EndPoint.DistanceTo(punkt) <= RohrnetzOptimierer.Toleranz;
        }

        private static Point3d AnderesEnde(CadLine linie, Point3d punkt)
        {
            return linie.StartPoint.DistanceTo(punkt) <= RohrnetzOptimierer.Toleranz ? linie.EndPoint : linie.StartPoint;
        }

        /// <summary>
        /// Die anderen Enden der Leitungen liegen auf verschiedenen Seiten des Stoßpunkts auf einer Geraden durch ihn.
        /// </summary>
        private static bool IstGerade(LinienSchnitt stoss)
        {
            Vector3d richtung1 = stoss.Point.GetVectorTo(AnderesEnde(stoss.Line1, stoss.Point));
            Vector3d richtung2 = stoss.Point.GetVectorTo(AnderesEnde(stoss.Line2, stoss.Point));
            double kreuz = richtung1.X * richtung2.Y - richtung1.Y * richtung2.X;
            double skalar = richtung1.X * richtung2.X + richtung1.Y * richtung2.Y;
            return skalar < 0 && System.Math.Abs(kreuz) <= RohrnetzOptimierer.Toleranz * (richtung1.Length + richtung2.Length);
        }

        private static CadLine Verbinde(LinienSchnitt stoss)
        {
            return LinieAufteiler.ErzeugeTeil(stoss.Line1, stoss.Line1.GetConvertedEntity() as RohrsegmentEntity,
                AnderesEnde(stoss.Line1, stoss.Point), AnderesEnde(stoss.Line2, stoss.Point), false);
        }
    }
}
