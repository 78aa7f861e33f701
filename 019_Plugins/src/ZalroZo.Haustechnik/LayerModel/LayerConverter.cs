using System.Linq;

namespace ZalroZo.Haustechnik.LayerModel
{
    /// <summary>
    /// Liest Angaben aus den Ids der Layer.
    /// </summary>
    public static class LayerConverter
    {
        /// <summary>
        /// Die Ziffern der Layergruppe: die Ziffern, mit denen die Id des Layers beginnt (leer, wenn sie mit keiner beginnt).
        /// </summary>
        public static string GetLayerGroupDigit(string layerId)
        {
            return new string((layerId ?? string.Empty).TakeWhile(char.IsDigit).ToArray());
        }
    }
}
