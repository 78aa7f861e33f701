namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Wie ein Objekt intelligent gelöscht wird: die Lücke in der Leitung schließen, die angeschlossenen Leitungen mit löschen.
    /// </summary>
    public class SmartEraseOptions
    {
        public bool CloseGaps { get; set; }

        public bool EraseDownstreamPipes { get; set; }
    }
}
