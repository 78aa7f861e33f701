namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Die Beschriftungseinstellungen eines beschriftbaren Objekts.
    /// </summary>
    public class BeschriftungsProvider : PlaceholderHolder
    {
    }
}
