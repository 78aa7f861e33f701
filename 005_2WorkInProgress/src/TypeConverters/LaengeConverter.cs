namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// TypeConverter für <see cref="Länge"/>: Text in [m].
    /// </summary>
    public class LängeConverter : EinheitenConverter<Länge>
    {
        public LängeConverter()
            : base("m", länge => länge.InMeter, Länge.FromMeter)
        {
        }
    }
}
