using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    public partial class LeitungsVerbindungsAlgorithmus
    {
        private readonly RohrZuRohrnetzZuboxRegel _regel;

        public LeitungsVerbindungsAlgorithmus()
        {
        }

        /// <param name="regel">Die Regel, die die Leitungen an die Bauteile anschließt.</param>
        public LeitungsVerbindungsAlgorithmus(RohrZuRohrnetzZuboxRegel regel)
        {
            _regel = regel;
        }

        /// <summary>
        /// Die Leitungen der Rohre auf den Layern als neue Linien (in keiner Zeichnung; das Rohr hängt nun an der neuen
        /// Linie), mit den Enden an den Bauteilen, in deren Box sie liegen.
        /// </summary>
        public IEnumerable<CadLine> VerbindeLeitungen(IEnumerable<RohrnetzBaseEntity> rohrnetzEntities, IEnumerable<string> layerIds)
        {
            var layers = new HashSet<string>(layerIds);
            var linien = new List<CadLine>();
            // Rohre without a line are skipped. A layer must match one of the given ids exactly
            // (ordinal, case-sensitive), and duplicate ids in layerIds count once.
            foreach (RohrsegmentEntity rohr in rohrnetzEntities.OfType<RohrsegmentEntity>().Where(r => r.RohrsegmentCad != null && layers.Contains(r.RohrsegmentCad.LayerID)))
            {
                // The clone is attached before the rule runs, so the rule already sees the new
                // line carrying this Rohr's metadata.
                var linie = (CadLine)rohr.RohrsegmentCad.Clone();
                rohr.AttachCadLine(linie);
                // With the parameterless constructor there is no rule, and the lines come back
                // unconnected.
                if (_regel != null)
                {
                    _regel.Anwenden(linie);
                }
                linien.Add(linie);
            }
            // The list is filled eagerly, so every matching Rohr is reattached to its clone even
            // if the caller never enumerates the result.
            return linien;
        }
    }
}
