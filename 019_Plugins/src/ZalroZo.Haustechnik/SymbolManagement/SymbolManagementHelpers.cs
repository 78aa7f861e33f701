using System.Collections.Generic;
using System.Linq;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.SymbolManagement
{
    /// <summary>
    /// Die Gewerke der Haustechnik, die Symbole einfügen.
    /// </summary>
    public enum HaustechnikGewerkEnum
    {
        Rohrnetz,
    }

    /// <summary>
    /// Ein Gewerk der Symbolverwaltung: das Gewerk, dessen Symbole eingefügt werden.
    /// </summary>
    public class SymbolEnumerationEntry
    {
        public SymbolEnumerationEntry(GewerkViewModel gewerkViewModel)
        {
            GewerkViewModel = gewerkViewModel;
        }

        public GewerkViewModel GewerkViewModel { get; private set; }
    }

    /// <summary>
    /// Die Gewerke der Symbolverwaltung und ihre Layer.
    /// </summary>
    public static class SymbolManagementHelpers
    {
        private static readonly Dictionary<HaustechnikGewerkEnum, SymbolEnumerationEntry> _entries = new Dictionary<HaustechnikGewerkEnum, SymbolEnumerationEntry>();

        /// <summary>
        /// Meldet das Gewerk der Symbolverwaltung an.
        /// </summary>
        public static void RegisterGewerk(HaustechnikGewerkEnum gewerk, GewerkViewModel gewerkViewModel)
        {
            _entries[gewerk] = new SymbolEnumerationEntry(gewerkViewModel);
        }

        /// <summary>
        /// Das angemeldete Gewerk, <c>null</c>, wenn es nicht angemeldet ist.
        /// </summary>
        public static SymbolEnumerationEntry GetSymbolEnumerationEntry(HaustechnikGewerkEnum gewerk)
        {
            SymbolEnumerationEntry entry;
            return _entries.TryGetValue(gewerk, out entry) ? entry : null;
        }

        /// <summary>
        /// Gibt an, ob unter den Layern ein Layer der DIN-Symbole ist (sein Name enthält "DIN").
        /// </summary>
        public static bool DinLayerExists(this IEnumerable<LogicalLayer> layers)
        {
            return layers != null && layers.Any(layer => layer.CadLayerID != null && layer.CadLayerID.ToUpperInvariant().Contains("DIN"));
        }
    }
}
