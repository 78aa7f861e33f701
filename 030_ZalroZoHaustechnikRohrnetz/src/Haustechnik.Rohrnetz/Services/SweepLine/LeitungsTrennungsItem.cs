/*
 * Sweep event for LeitungsTrennungsAlgorithmus exposing CuttedLines, which only the class may set;
 * CutLine and ProcessItem do nothing, and nothing here assigns it.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.Services.SweepLine;
    using System.Collections.Generic;
    using Teigha.Geometry;

    public class LeitungsTrennungsItem : SweepLineItem
    {
        public IEnumerable<CadLine> CuttedLines
        {
            get;
            private set;
        }

        public void CutLine()
        {
        }

        public override void ProcessItem(SweepLineItem item)
        {
        }
    }
}
