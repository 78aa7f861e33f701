namespace ZalroZo.CadApi.GraphicPrimitives
{
    /// <summary>
    /// Der Verweis eines Grafikobjekts auf seinen Layer (über dessen Namen).
    /// </summary>
    public class CadLayerReference
    {
        public CadLayerReference(string layerName)
        {
            LayerName = layerName;
        }

        public string LayerName { get; private set; }
    }
}
