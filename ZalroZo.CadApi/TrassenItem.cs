namespace ZalroZo.CadApi
{
    /// <summary>
    /// Eine Linie einer Trasse (Mehrfachlinie): ihr Layer und ihr Abstand zur Mittellinie.
    /// </summary>
    public class TrassenItem
    {
        public string LayerName { get; set; }

        public double Offset { get; set; }
    }
}
