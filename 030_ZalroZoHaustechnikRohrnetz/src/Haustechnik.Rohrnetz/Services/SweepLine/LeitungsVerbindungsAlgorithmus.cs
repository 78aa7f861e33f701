/*
 * Merges collinear pipe lines that meet end to start. ConnectPipes adds both ends of each pipe
 * line as events, runs the sweep so each start event records the collinear line ending at it, then
 * passes the pairs to VerbindeColineareLeitungenRegel.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    using ZalroZo.CadApi.DocumentHandling;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;
    using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
    using System.Collections.Generic;
    using System.Linq;

    public partial class LeitungsVerbindungsAlgorithmus : SweepLineAlgorithm<LeitungsVerbindungsItem>
    {
        /// <summary>
        /// Verbindet die Leitungen der Rohre der Zeichnung, die auf einer Geraden aneinanderstoßen (wo sonst keine Leitung
        /// endet), zu je einer Leitung in der Zeichnung; gibt die Handles der verbundenen Leitungen zurück.
        /// </summary>
        public IEnumerable<string> ConnectPipes(CadDocument cadDocument)
        {
            // Only lines whose converted entity is a RohrsegmentEntity take part.
            foreach (CadLine linie in cadDocument.ModelSpace.GetGraphicObjects().OfType<CadLine>().Where(l => l.GetConvertedEntity() is RohrsegmentEntity))
            {
                AddItems(new LeitungsVerbindungsItem(linie, linie.StartPoint), new LeitungsVerbindungsItem(linie, linie.EndPoint));
            }
            Execute();

            // Counting events near the junction keeps only points where exactly two line ends
            // meet; if a third line also ends there, the count is 3 and the pair stays apart.
            // Distinct keeps a line joined at both ends from being passed twice.
            List<CadLine> linien = AddedSweepLineItems
                .Where(i => i.ContiguousCollinearTo != null && AddedSweepLineItems.Count(j => j.Position.DistanceTo(i.Position) <= RohrnetzOptimierer.Toleranz) == 2)
                .SelectMany(i => new[] { i.Line, i.ContiguousCollinearTo.Line })
                .Distinct()
                .ToList();
            // Lines returned by the rule that were not inputs are the merged results; their
            // handles are returned.
            return new VerbindeColineareLeitungenRegel(null).VerbindeInDerZeichnung(cadDocument, linien)
                .Except(linien)
                .Select(l => l.Handle.Value)
                .ToList();
        }

        public override void Execute()
        {
            base.Execute();
        }
    }
}
