namespace ZalroZo.CadApi
{
    /// <summary>
    /// Ein Verweis auf ein Objekt einer Zeichnung über seinen Handle (z.B. aus der Kennung eines Objekts
    /// eines anderen Programms gebildet).
    /// </summary>
    public class ObjectLink
    {
        public ObjectLink(string handle)
        {
            Handle = handle;
        }

        public string Handle { get; private set; }
    }
}
