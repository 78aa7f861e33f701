// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidatorAttribute (Enterprise Library
// Validation Application Block, not served by any registry): checks that a property's value lies in a range.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Requires the value of the property to lie between a lower and an upper bound.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class RangeValidatorAttribute : Attribute
    {
        #region Fields

        /// <summary>
        /// The message when no <see cref="MessageTemplate"/> is given (Enterprise Library's text).
        /// </summary>
        private const string DefaultMessageTemplate = "The value must fall within the range \"{3}\" ({4}) - \"{5}\" ({6}).";

        private readonly double _lowerBound;
        private readonly RangeBoundaryType _lowerBoundType;
        private readonly double _upperBound;
        private readonly RangeBoundaryType _upperBoundType;

        #endregion

        #region Constructors

        /// <summary>
        /// A range from <paramref name="lowerBound"/> to <paramref name="upperBound"/> (whole-number bounds convert to
        /// these).
        /// </summary>
        public RangeValidatorAttribute(double lowerBound, RangeBoundaryType lowerBoundType, double upperBound, RangeBoundaryType upperBoundType)
        {
            _lowerBound = lowerBound;
            _lowerBoundType = lowerBoundType;
            _upperBound = upperBound;
            _upperBoundType = upperBoundType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The message of a failed check: {0} the value, {1} the key (property name), {2} the tag, {3} the lower bound,
        /// {4} its type, {5} the upper bound, {6} its type.
        /// </summary>
        public string MessageTemplate { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Checks <paramref name="value"/> of the property <paramref name="key"/> and adds a result to
        /// <paramref name="results"/> when it lies outside the range (a <c>null</c> value does too).
        /// </summary>
        internal void Validate(object value, object target, string key, ValidationResults results)
        {
            if (value != null && IsInRange(value))
            {
                return;
            }

            string message = string.Format(CultureInfo.CurrentCulture, MessageTemplate ?? DefaultMessageTemplate,
                value, key, null, _lowerBound, _lowerBoundType, _upperBound, _upperBoundType);
            results.AddResult(new ValidationResult(message, target, key));
        }

        private bool IsInRange(object value)
        {
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            int toLower = number.CompareTo(_lowerBound);
            int toUpper = number.CompareTo(_upperBound);

            bool aboveLower = _lowerBoundType == RangeBoundaryType.Ignore
                || (_lowerBoundType == RangeBoundaryType.Inclusive ? toLower >= 0 : toLower > 0);
            bool belowUpper = _upperBoundType == RangeBoundaryType.Ignore
                || (_upperBoundType == RangeBoundaryType.Inclusive ? toUpper <= 0 : toUpper < 0);

            return aboveLower && belowUpper;
        }

        #endregion
    }
}
