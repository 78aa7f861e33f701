namespace ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.Services.SweepLine;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using Teigha.Geometry;

    public class IntersectionSweepLineItem : SweepLineItem
    {
        public override void ProcessItem(SweepLineItem item)
        {
        }
    }
}
