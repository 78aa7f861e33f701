namespace ZalroZo.EntityModel.Markierung
{
    /// <summary>
    /// Eine Markierung eines Objekts (z.B. die Beschriftungsvorlage, mit der es beschriftet wird), unter ihrem Namen.
    /// </summary>
    public interface IMarking
    {
        string Name { get; }
    }
}
