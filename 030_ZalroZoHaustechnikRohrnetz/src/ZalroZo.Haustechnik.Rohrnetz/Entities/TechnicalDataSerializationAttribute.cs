using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Wird benötigt um technische Daten zu serialisieren. Die Id muss immer einmalig sein sonst können Daten verloren gehen
    /// </summary>
    public class TechnicalDataSerializationAttribute : Attribute
    {
        #region Properties

        private string _id;
        public string ID
        {
            get { return _id; }
            private set { _id = value; }
        }

        private string _formatString;
        public string FormatString
        {
            get { return _formatString; }
            private set { _formatString = value; }
        }

        #endregion
        /// <summary>
        /// The default "{0}" writes the value unchanged. Both values are fixed here because the
        /// setters are private.
        /// </summary>
        public TechnicalDataSerializationAttribute(string id, string formatString = "{0}")
        {
            this.ID = id;
            this.FormatString = formatString;
        }
    }
}
