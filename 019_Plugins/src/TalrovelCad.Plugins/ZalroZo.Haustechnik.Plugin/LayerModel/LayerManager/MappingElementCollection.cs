using System;
using System.Collections.Generic;

namespace ZalroZo.Haustechnik.LayerModel
{
    /// <summary>
    /// Eine Spalte einer Layerzuordnung: ordnet Werten einer Zeichnung (Layernamen, Linientypen, Linienstärken,
    /// Farben) die Werte der exportierten Zeichnung zu. Groß- und Kleinschreibung zählt nicht.
    /// </summary>
    public class MappingElementCollection
    {
        private readonly Dictionary<string, string> _targetValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Ordnet dem Wert <paramref name="sourceValue"/> den Wert <paramref name="targetValue"/> zu.
        /// </summary>
        public void Add(string sourceValue, string targetValue)
        {
            _targetValues[sourceValue] = targetValue;
        }

        /// <summary>
        /// Gibt an, ob dem Wert ein anderer zugeordnet ist.
        /// </summary>
        public bool ContainsMatch(string sourceValue)
        {
            return sourceValue != null && _targetValues.ContainsKey(sourceValue);
        }

        /// <summary>
        /// Der zugeordnete Wert.
        /// </summary>
        public string GetMappedElementTargetValue(string sourceValue)
        {
            return _targetValues[sourceValue];
        }

        /// <summary>
        /// Der zugeordnete Layername; ein Layer ohne Zuordnung behält seinen Namen.
        /// </summary>
        public string GetMappedLayerName(string layerName)
        {
            return ContainsMatch(layerName) ? _targetValues[layerName] : layerName;
        }
    }
}
