/*
 * Exception with the four usual constructors, including a protected one that rebuilds an instance
 * from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Talrovel.Util.Exceptions
{
    [Serializable]
    public class FeatureNotAvailableException : Exception
    {
        public FeatureNotAvailableException()
        { }

        public FeatureNotAvailableException(string message)
            : base(message)
        { }

        public FeatureNotAvailableException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// This constructor is what lets the Serializable attribute actually deserialize instances.
        /// </summary>
        protected FeatureNotAvailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

    }
}
