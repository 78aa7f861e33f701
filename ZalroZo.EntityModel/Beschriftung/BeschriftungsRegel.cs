using System.Collections.Generic;

namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Eine Regel der automatischen Beschriftung: die Objektklasse und die Eigenschaften, die ihre Beschriftung zeigt.
    /// </summary>
    public class BeschriftungsRegel
    {
        public string Klassenbezeichnung { get; set; }

        /// <summary>
        /// Get-only, so callers fill this list instead of replacing it.
        /// </summary>
        public List<string> Properties { get; } = new List<string>();
    }
}
