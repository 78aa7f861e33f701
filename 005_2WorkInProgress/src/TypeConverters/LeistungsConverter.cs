namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// TypeConverter für <see cref="Leistung"/>: Text in [W].
    /// </summary>
    public class LeistungsConverter : EinheitenConverter<Leistung>
    {
        public LeistungsConverter()
            : base("W", leistung => leistung.Value, leistung => new Leistung(leistung))
        {
        }
    }
}
