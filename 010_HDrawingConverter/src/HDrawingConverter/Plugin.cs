using Unity;
using ZalroZo.Engine.PluginModel;

namespace ZalroZo.Haustechnik.DrawingConverter
{
    public class Plugin : PluginBase
    {
        /// <summary>
        /// Ein Konverter für alle Befehle: ConvertCommand arbeitet an der Zeichnung, die der Import zuletzt konvertiert hat.
        /// </summary>
        public override void OnLoadingPlugin()
        {
            // As a singleton, every command that receives a Converter gets the same instance.
            Application.Container.RegisterSingleton<Converter>();
        }
    }
}
