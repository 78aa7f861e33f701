namespace ZalroZo.CadApi.EntityModel.Beschriftung
{
    /// <summary>
    /// Wie ein einzeiliger Text senkrecht an seiner Position steht.
    /// </summary>
    public enum TextVerticalMode
    {
        TextTop
    }
}
