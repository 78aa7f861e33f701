using System;
using DataAnnotationsExtensions;
using Talrovel.DomainTypes.WpfConverters;



namespace Talrovel.DomainTypes.Validation
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class MaxValueAttribute : MaxAttribute
    {
        private ValueTypeConverter _converter;

        /// <summary>
        /// Initialisiert die Oberen Begrenzung für einen Wert welcher konvertierbar sein muss.
        /// </summary>
        /// <param name="converterType">Typ-Instanz z.B. typeof(VolumenstromConverter) vom dem konvertiert werden soll </param>
        /// <param name="einheit">Einheit in die konvertiert werden soll</param>
        /// <param name="max">Der Wert welcher max. sein darf</param>
        public MaxValueAttribute(Type converterType, Object einheit, double max) : base(max)
        {
            // converterType must name a ValueTypeConverter that has a parameterless constructor.
            this._converter = Activator.CreateInstance(converterType) as ValueTypeConverter;

            // The runtime type of einheit decides which converter receives it; an einheit of any
            // other type is ignored.
            if (einheit is VolumenstromEinheit)
                ((this._converter as VolumenstromConverter) as VolumenstromConverter).Einheit = (VolumenstromEinheit) einheit;
            else if (einheit is VerhältnisEinheit)
                ((this._converter as VerhältnisConverter) as VerhältnisConverter).Einheit = (VerhältnisEinheit)einheit;
            else if (einheit is DruckEinheit)
                ((this._converter as DruckConverter) as DruckConverter).Einheit = (DruckEinheit) einheit;
            else if (einheit is LeistungEinheit)
                ((this._converter as LeistungConverter) as LeistungConverter).Einheit = (LeistungEinheit) einheit;
        }

        public override bool IsValid(object value)
        {
            var convertedValue = _converter.ConvertToDouble(value);

            // Max is in the unit set above; with max 100, 100 passes and 100.1 fails. A value that
            // cannot be converted (null) always fails.
            return convertedValue <= (double)Max && convertedValue.HasValue;
        }
    }
}
