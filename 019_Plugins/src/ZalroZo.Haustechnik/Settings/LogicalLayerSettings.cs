using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Settings
{
    /// <summary>
    /// Die Einstellungen der Layer für den Layerbaum: welche Layer er zeigt, nach Gewerken geordnet.
    /// </summary>
    public class LogicalLayerSettings
    {
        private static readonly LogicalLayerSettings _instance = new LogicalLayerSettings();

        /// <summary>
        /// Die Einstellungen der angemeldeten logischen Layer, je Layer sein Gewerk.
        /// </summary>
        private LogicalLayerSettings()
        {
            Layers = LogicalLayers.Instance.RegisteredLayers.Select(layer => new LayerSetting(layer.CadLayer, new GewerkSetting(layer.GewerkId.ToString()))).ToList();
        }

        public static LogicalLayerSettings Instance
        {
            get { return _instance; }
        }

        public List<LayerSetting> Layers { get; private set; }
    }

    /// <summary>
    /// Die Einstellung eines Layers: sein Gewerk und ob der Layerbaum ihn zeigt.
    /// </summary>
    public class LayerSetting
    {
        public LayerSetting(CadLayer cadLayer, GewerkSetting gewerk)
        {
            CadLayer = cadLayer;
            Gewerk = gewerk;
            IsVisible = true;
        }

        public CadLayer CadLayer { get; private set; }

        public GewerkSetting Gewerk { get; private set; }

        public bool IsVisible { get; set; }
    }

    /// <summary>
    /// Ein Gewerk, wie es der Layerbaum zeigt: gleich, wenn die Bezeichnung gleich ist.
    /// </summary>
    public class GewerkSetting
    {
        public GewerkSetting(string bezeichnung)
        {
            Bezeichnung = bezeichnung;
        }

        public string Bezeichnung { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as GewerkSetting;
            return other != null && other.Bezeichnung == Bezeichnung;
        }

        public override int GetHashCode()
        {
            return Bezeichnung == null ? 0 : Bezeichnung.GetHashCode();
        }
    }
}
