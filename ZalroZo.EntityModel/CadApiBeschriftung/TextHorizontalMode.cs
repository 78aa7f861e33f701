namespace ZalroZo.CadApi.EntityModel.Beschriftung
{
    /// <summary>
    /// Wie ein einzeiliger Text waagerecht an seiner Position steht.
    /// </summary>
    public enum TextHorizontalMode
    {
        TextCenter
    }
}
