namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// TypeConverter für <see cref="Volumenstrom"/>: Text in [l/min].
    /// </summary>
    public class VolumenstromConverter : EinheitenConverter<Volumenstrom>
    {
        public VolumenstromConverter()
            : base("l/min", volumenstrom => volumenstrom.InLtrProMin, Volumenstrom.FromLtrProMin)
        {
        }
    }
}
