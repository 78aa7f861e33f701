namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// TypeConverter für <see cref="Verhältnis"/>: Text als Anteil (1 = 100 %), ohne Einheit.
    /// </summary>
    public class VerhältnisConverter : EinheitenConverter<Verhältnis>
    {
        public VerhältnisConverter()
            : base("", verhältnis => verhältnis.Value, verhältnis => new Verhältnis(verhältnis))
        {
        }
    }
}
