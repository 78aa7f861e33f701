namespace ZalroZo.Haustechnik.Rohrnetz.Services.SweepLine
{
    using ZalroZo.CadApi.Services.SweepLine;

    public class LeitungsVerbindungsItem : SweepLineItem
    {
        public LeitungsVerbindungsItem ContiguousCollinearTo
        {
            get;
            private set;
        }

        public bool IsFirstLine
        {
            get;
            set;
        }

        public override void ProcessItem(SweepLineItem item)
        {
        }
    }
}
