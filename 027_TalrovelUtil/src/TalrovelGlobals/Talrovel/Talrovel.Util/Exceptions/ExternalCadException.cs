using System;

namespace Talrovel.Util.Exceptions
{
    /// <summary>
    /// Is thrown when an external CAD Error occurs. This ist the only exception thats message should
    /// be displayed flat to the user. Use it wisely.
    /// </summary>
    [Serializable]
    public class ExternalCadException : ApplicationException
    {
        /// <summary>
        /// No constructor sets Title, so it is null unless assigned.
        /// </summary>
        public string Title { get; set; }

        public ExternalCadException(string message)
            : base(message)
        { }
        public ExternalCadException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
