namespace ZalroZo.Haustechnik.LayerModel.Data
{
    /// <summary>
    /// Ein Ordner im Layerbaum, der die Layersammlungen mehrerer Zeichnungen zusammengefasst zeigt.
    /// </summary>
    public class MergedLayerCollectionFolder
    {
    }
}
