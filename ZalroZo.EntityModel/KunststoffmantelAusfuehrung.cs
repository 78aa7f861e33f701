namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Eine Ausführung des Kunststoffmantels eines Rohrs (z.B. eines Trinkwasserrohrs).
    /// </summary>
    public class KunststoffmantelAusfuehrung
    {
        public string Bezeichnung { get; set; }

        public override string ToString()
        {
            return Bezeichnung;
        }
    }
}
