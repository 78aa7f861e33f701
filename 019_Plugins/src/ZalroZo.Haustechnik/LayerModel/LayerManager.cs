using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.Haustechnik.LayerModel
{
    /// <summary>
    /// Die Layerverwaltung der Haustechnik: die logischen Layer, die angemeldet sind.
    /// </summary>
    public class LayerManager
    {
        /// <summary>
        /// Die angemeldeten logischen Layer.
        /// </summary>
        public IEnumerable<LogicalLayer> LogicalLayers
        {
            get { return LayerModel.LogicalLayers.Instance.RegisteredLayers ?? Enumerable.Empty<LogicalLayer>(); }
        }
    }

    /// <summary>
    /// Ein Objekt eines Plugins auf einem Layer: das Objekt der Zeichnung und sein Grafikobjekt.
    /// </summary>
    public class CadPluginObject
    {
        public CadPluginObject(params object[] values)
        {
            Values = values;
        }

        public object[] Values { get; private set; }

        /// <summary>
        /// Der Wert der Art <typeparamref name="T"/> (das Objekt oder das Grafikobjekt), <c>null</c>, wenn es keinen gibt.
        /// </summary>
        public T GetValue<T>() where T : class
        {
            return Values.OfType<T>().FirstOrDefault();
        }
    }
}
