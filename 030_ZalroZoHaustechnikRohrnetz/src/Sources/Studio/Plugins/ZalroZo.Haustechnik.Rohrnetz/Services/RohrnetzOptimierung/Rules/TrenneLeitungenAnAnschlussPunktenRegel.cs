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
    /// Teilt Leitungen an den Punkten, an denen andere Leitungen sie kreuzen oder auf sie stoßen (gefunden mit der
    /// Sweep-Line), und an den Punkten der Anschlüsse der Objekte.
    /// </summary>
    public class TrenneLeitungenAnAnschlussPunktenRegel : RohrnetzOptimierungsRegel
    {
        public TrenneLeitungenAnAnschlussPunktenRegel(IProgressIndicator progressIndicator)
            : base(progressIndicator)
        {
        }

        /// <summary>
        /// Teilt die Leitungen der Rohre. Die Teile kommen in die Zeichnung (mit eigenen Rohren); die geteilten Leitungen
        /// bleiben darin, der Aufrufer entfernt sie. Gibt die Teile und die ungeteilten Leitungen zurück.
        /// </summary>
        public IEnumerable<CadLine> TrenneLeitungenAnAnschlussPunkten(CadDocument cadDocument, IEnumerable<RohrnetzBaseEntity> rohrnetzEntities)
        {
            List<RohrnetzBaseEntity> entities = rohrnetzEntities.ToList();
            List<CadLine> linien = entities.OfType<RohrsegmentEntity>().Select(rohr => rohr.RohrsegmentCad).Where(line => line != null).Distinct().ToList();
            var sweepLine = new IntersectionSweepLine(cadDocument, linien.Select(line => line.Handle == null ? null : line.Handle.Value));
            List<Point3d> anschlussPunkte = entities.SelectMany(entity => entity.GetAllConnections()).Select(con => con.VerbindungsPunkt).ToList();

            var splitter = new LinieAufteiler(RohrnetzOptimierer.Toleranz);
            var ergebnis = new List<CadLine>();
            foreach (CadLine linie in linien)
            {
                Point3d[] punkte = sweepLine.Connections
                    .Where(schnitt => schnitt.Line1 == linie || schnitt.Line2 == linie)
                    .Select(schnitt => schnitt.Point)
                    .Concat(anschlussPunkte)
                    .ToArray();
                CadLine[] teile = splitter.Split(linie, punkte);
                ergebnis.AddRange(teile.Length > 0 ? teile : new[] { linie });
            }
            return ergebnis;
        }
    }
}
