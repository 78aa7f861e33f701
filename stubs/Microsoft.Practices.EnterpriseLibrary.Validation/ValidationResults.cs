// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.ValidationResults (Enterprise Library Validation
// Application Block, not served by any registry): the failed checks of one validation.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The results of a validation; valid when it holds none.
    /// </summary>
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> _results = new List<ValidationResult>();

        /// <summary>
        /// <c>true</c> when no check failed.
        /// </summary>
        public bool IsValid
        {
            get { return _results.Count == 0; }
        }

        /// <summary>
        /// Adds a failed check.
        /// </summary>
        public void AddResult(ValidationResult validationResult)
        {
            _results.Add(validationResult);
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return _results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
