using System.Collections.Generic;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Optionen der automatischen Beschriftung: ob bereits beschriftete Objekte über ihre gespeicherten Handles
    /// gefunden werden, und die Regeln, welche Objektklassen mit welchen Eigenschaften beschriftet werden.
    /// </summary>
    public class BeschriftungOptions
    {
        public bool Beschriftung_Localize_Handle { get; set; }

        public List<BeschriftungsRegel> BeschriftungsKomponenten { get; } = new List<BeschriftungsRegel>();
    }
}
