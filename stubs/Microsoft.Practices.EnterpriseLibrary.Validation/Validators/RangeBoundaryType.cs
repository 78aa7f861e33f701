// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType (Enterprise Library
// Validation Application Block, not served by any registry).
namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// How a bound of a range is checked.
    /// </summary>
    public enum RangeBoundaryType
    {
        /// <summary>
        /// The bound is not checked.
        /// </summary>
        Ignore,

        /// <summary>
        /// The bound itself lies in the range.
        /// </summary>
        Inclusive,

        /// <summary>
        /// The bound itself lies outside the range.
        /// </summary>
        Exclusive
    }
}
