// Stand-in for DataAnnotationsExtensions.MaxAttribute (DataAnnotationsExtensions is not served by NuGet here).
using System.ComponentModel.DataAnnotations;

namespace DataAnnotationsExtensions
{
    /// <summary>
    /// Validation attribute holding the largest value allowed.
    /// </summary>
    public class MaxAttribute : ValidationAttribute
    {
        /// <summary>
        /// The largest value allowed (a boxed double).
        /// </summary>
        public object Max { get; private set; }

        public MaxAttribute(double max)
        {
            Max = max;
        }
    }
}
