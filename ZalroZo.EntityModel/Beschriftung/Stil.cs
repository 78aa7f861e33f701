namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Der Schriftstil eines Beschriftungsmerkmals.
    /// </summary>
    public enum Stil
    {
        Normaltext
    }
}
