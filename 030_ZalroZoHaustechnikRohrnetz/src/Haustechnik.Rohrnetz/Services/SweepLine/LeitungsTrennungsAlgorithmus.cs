/*
 * A sweep-line algorithm over LeitungsTrennungsItem whose Execute does no work and whose
 * WriteToDrawing returns null for any document.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    using ZalroZo.CadApi.DocumentHandling;
    using ZalroZo.CadApi.Services.SweepLine;
    using System.Collections.Generic;

    public class LeitungsTrennungsAlgorithmus : SweepLineAlgorithm<LeitungsTrennungsItem>
    {
        public override void Execute()
        {
        }

        public IEnumerable<string> WriteToDrawing(CadDocument cadDocument)
        {
            return null;
        }
    }
}
