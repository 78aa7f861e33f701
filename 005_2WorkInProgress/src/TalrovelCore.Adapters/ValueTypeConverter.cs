/*
 * Base for the unit converters: each one maps a boxed domain value to a nullable double.
 */
namespace Talrovel.DomainTypes.WpfConverters {
    public abstract class ValueTypeConverter {
        public abstract double? ConvertToDouble(object value);
    }
}
