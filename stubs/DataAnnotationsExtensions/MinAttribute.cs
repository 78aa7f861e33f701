// Stand-in for DataAnnotationsExtensions.MinAttribute (DataAnnotationsExtensions is not served by NuGet here).
using System.ComponentModel.DataAnnotations;

namespace DataAnnotationsExtensions
{
    /// <summary>
    /// Validation attribute holding the smallest value allowed.
    /// </summary>
    public class MinAttribute : ValidationAttribute
    {
        /// <summary>
        /// The smallest value allowed (a boxed double).
        /// </summary>
        public object Min { get; private set; }

        public MinAttribute(double min)
        {
            Min = min;
        }
    }
}
