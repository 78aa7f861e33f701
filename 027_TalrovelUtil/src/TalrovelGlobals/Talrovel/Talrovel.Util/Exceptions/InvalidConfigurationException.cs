/*
 * Serializable ApplicationException that always needs a message and can also hold the exception
 * that caused it.
 */
using System;

namespace Talrovel.Util.Exceptions
{
    [Serializable]
    public class InvalidConfigurationException : ApplicationException
    {
        public InvalidConfigurationException(string message)
            : base(message)
        { }
        public InvalidConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
