// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Validation (Enterprise Library Validation Application
// Block, not served by any registry): validates an object by the validator attributes on its type's properties.
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Validates objects.
    /// </summary>
    public static class Validation
    {
        /// <summary>
        /// Checks every public property of <typeparamref name="T"/> that carries a <see cref="RangeValidatorAttribute"/>
        /// on <paramref name="target"/>; each failed check gives a result keyed by the property's name.
        /// </summary>
        public static ValidationResults Validate<T>(T target)
        {
            var results = new ValidationResults();
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var validators = (RangeValidatorAttribute[])property.GetCustomAttributes(typeof(RangeValidatorAttribute), false);
                if (validators.Length == 0)
                {
                    continue;
                }

                object value = property.GetValue(target, null);
                foreach (RangeValidatorAttribute validator in validators)
                {
                    validator.Validate(value, target, property.Name, results);
                }
            }

            return results;
        }
    }
}
