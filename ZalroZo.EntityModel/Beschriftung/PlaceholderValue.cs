namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Wert eines Platzhalters: die Teilstrecke, an der sein Objekt hängt (<c>null</c>, wenn an keiner).
    /// </summary>
    public class PlaceholderValue
    {
        public object AnTeilstrecke { get; set; }
    }
}
