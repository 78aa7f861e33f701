namespace Talrovel.DomainTypes.TypeConverters
{
    /// <summary>
    /// TypeConverter für <see cref="Druck"/>: Text in [hPa].
    /// </summary>
    public class DruckConverter : EinheitenConverter<Druck>
    {
        public DruckConverter()
            : base("hPa", druck => druck.InHPa, Druck.FromHPa)
        {
        }
    }
}
