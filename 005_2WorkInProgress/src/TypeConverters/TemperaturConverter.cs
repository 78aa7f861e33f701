namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// TypeConverter für <see cref="Temperatur"/>: Text in [°C].
    /// </summary>
    public class TemperaturConverter : EinheitenConverter<Temperatur>
    {
        public TemperaturConverter()
            : base("°C", temperatur => temperatur.InGradC, temperatur => new Temperatur(temperatur))
        {
        }
    }
}
