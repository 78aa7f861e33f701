// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResult (Enterprise Library Validation
// Application Block, not served by any registry): one failed check.
namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// A failed check of a validated object.
    /// </summary>
    public class ValidationResult
    {
        public ValidationResult(string message, object target, string key)
        {
            Message = message;
            Target = target;
            Key = key;
        }

        /// <summary>
        /// The message built from the validator's template.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// The object that was validated.
        /// </summary>
        public object Target { get; private set; }

        /// <summary>
        /// The name of the checked property.
        /// </summary>
        public string Key { get; private set; }
    }
}
