using System.Collections.Generic;

namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Das Erweiterungsverzeichnis eines Grafikobjekts: Objekte anderer Anwendungen unter einem Namen.
    /// </summary>
    public class CadExtensionDictionary
    {
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        /// <summary>
        /// Legt das Objekt unter dem Namen ab (ein vorhandenes wird ersetzt).
        /// </summary>
        public void UpdateObject(string name, object value)
        {
            _objects[name] = value;
        }

        /// <summary>
        /// Das Objekt unter dem Namen, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public object GetObject(string name)
        {
            object value;
            return _objects.TryGetValue(name, out value) ? value : null;
        }
    }
}
