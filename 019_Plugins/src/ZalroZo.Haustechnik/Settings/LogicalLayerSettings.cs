using System.Collections.Generic;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Settings
{
    /// <summary>
    /// Die Einstellungen der Layer für den Layerbaum: welche Layer er zeigt, nach Gewerken geordnet.
    /// </summary>
    public class LogicalLayerSettings
    {
        private static readonly LogicalLayerSettings _instance = new LogicalLayerSettings();

        private LogicalLayerSettings()
        {
            Layers = new List<LayerSetting>();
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
