namespace ZalroZo.CadApi.DocumentProvider
{
    /// <summary>
    /// Die Beschreibung eines Plugins, das dem Studio Zeichnungen liefert (eine CAD-Schnittstelle): der Name des
    /// Typs seiner Anwendung.
    /// </summary>
    public class PlugInDescription
    {
        public PlugInDescription(string typeName)
        {
            TypeName = typeName;
        }

        public string TypeName { get; private set; }
    }
}
