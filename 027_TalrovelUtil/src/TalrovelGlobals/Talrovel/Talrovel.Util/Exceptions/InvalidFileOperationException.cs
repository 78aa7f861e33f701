/*
 * Serializable ApplicationException that always needs a message and can also hold the exception
 * that caused it.
 */
using System;

namespace Talrovel.Util.Exceptions
{
    [Serializable]
    public class InvalidFileOperationException : ApplicationException
    {
        public InvalidFileOperationException(string message)
            : base(message)
        { }

        public InvalidFileOperationException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
