using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    /// <summary>
    /// Teilt eine Leitung an Punkten auf: jedes Teil wird eine eigene Linie (mit den Eigenschaften der Linie) in der
    /// Zeichnung der Leitung und ein eigenes Rohr mit den technischen Daten des Rohrs der Leitung. Die Leitung selbst
    /// bleibt in der Zeichnung; der Aufrufer entfernt sie.
    /// </summary>
    public class LinieAufteiler
    {
        public LinieAufteiler()
            : this(0.001)
        {
        }

        /// <param name="objectScale">Der Abstand, unter dem ein Punkt als Ende der Leitung gilt (in Metern).</param>
        public LinieAufteiler(double objectScale)
        {
            ObjectScale = objectScale;
        }

        /// <summary>
        /// Der Abstand, unter dem ein Punkt als Ende der Leitung gilt: an ihm wird nicht geteilt.
        /// </summary>
        public double ObjectScale { get; set; }

        /// <summary>
        /// Teilt die Leitung in ihrer Mitte.
        /// </summary>
        public IEnumerable<CadLine> Split(CadLine cadLine)
        {
            return Split(cadLine, new[] { cadLine.MidPoint });
        }

        /// <summary>
        /// Teilt die Leitung an den Punkten, die in ihr liegen; die Rohre der Teile erhalten die Id mit der Nummer des Teils.
        /// </summary>
        public IEnumerable<CadLine> Split(CadLine cadLine, string elementId, Point3d[] points)
        {
            CadLine[] teile = Split(cadLine, points);
            for (int i = 0; i < teile.Length; i++)
            {
                ((RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(teile[i])).ID = elementId + "." + (i + 1);
            }
            return teile;
        }

        /// <summary>
        /// Teilt die Leitung an den Punkten, die in ihr (nicht an ihren Enden) liegen. Liegt keiner in ihr, gibt es keine
        /// Teile.
        /// </summary>
        public CadLine[] Split(CadLine cadLine, Point3d[] points)
        {
            LineSegment3d strecke = cadLine.LineSegment;
            Point3d[] teilungsPunkte = points
                .Where(p => IstInDerLeitung(strecke, p))
                .OrderBy(p => strecke.StartPoint.DistanceTo(p))
                .ToArray();
            if (teilungsPunkte.Length == 0)
            {
                return new CadLine[0];
            }

            var rohr = cadLine.GetConvertedEntity() as RohrsegmentEntity;
            var grenzen = new List<Point3d> { strecke.StartPoint };
            grenzen.AddRange(teilungsPunkte);
            grenzen.Add(strecke.EndPoint);

            var teile = new List<CadLine>();
            for (int i = 0; i + 1 < grenzen.Count; i++)
            {
                if (grenzen[i].DistanceTo(grenzen[i + 1]) <= ObjectScale)
                {
                    continue;
                }
                teile.Add(ErzeugeTeil(cadLine, rohr, grenzen[i], grenzen[i + 1], true));
            }
            return teile.ToArray();
        }

        /// <summary>
        /// Eine neue Linie wie die Leitung von einem Punkt zum anderen (in ihrer Zeichnung oder in keiner) mit einem eigenen
        /// Rohr, das die technischen Daten des Rohrs übernimmt.
        /// </summary>
        internal static CadLine ErzeugeTeil(CadLine cadLine, RohrsegmentEntity rohr, Point3d von, Point3d bis, bool inDieZeichnung)
        {
            var teil = (CadLine)cadLine.Clone();
            teil.LineSegment = new LineSegment3d(von, bis);
            teil.AssignedEntityMetadataProvider = null;
            if (inDieZeichnung && cadLine.CadDocument != null)
            {
                cadLine.CadDocument.ModelSpace.AddGraphicObject(teil);
            }

            var teilRohr = (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(teil);
            if (rohr != null)
            {
                teilRohr.UebernimmTechnischeDaten(rohr);
            }
            return teil;
        }

        private bool IstInDerLeitung(LineSegment3d strecke, Point3d punkt)
        {
            return strecke.StartPoint.DistanceTo(punkt) > ObjectScale
                && strecke.EndPoint.DistanceTo(punkt) > ObjectScale
                && strecke.GetClosestPointTo(punkt).DistanceTo(punkt) <= ObjectScale;
        }
    }
}
