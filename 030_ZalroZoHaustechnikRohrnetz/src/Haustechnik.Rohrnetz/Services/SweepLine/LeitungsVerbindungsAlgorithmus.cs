namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    using ZalroZo.CadApi.DocumentHandling;
    using ZalroZo.CadApi.Services.SweepLine;
    using System.Collections.Generic;

    public partial class LeitungsVerbindungsAlgorithmus : SweepLineAlgorithm<LeitungsVerbindungsItem>
    {
        public IEnumerable<string> ConnectPipes(CadDocument cadDocument)
        {
            return null;
        }

        public override void Execute()
        {
        }
    }
}
