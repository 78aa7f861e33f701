/*
 * Serializable ApplicationException for a rejected user action, always with a message. It carries
 * a Silent flag, which is false unless a constructor is told otherwise and cannot change after
 * that, plus a Title that can be set at any time.
 */
using System;

namespace Talrovel.Util.Exceptions
{
    [Serializable]
    public class InvalidUserOperationException : ApplicationException
    {
        /// <summary>
        /// True if the Exception should not be printed.
        /// </summary>
        public bool Silent { get; private set; }

        public string Title { get; set; }

        public InvalidUserOperationException(string message, bool silent = false)
            : base(message)
        {
            this.Silent = silent;
        }

        public InvalidUserOperationException(string message, Exception innerException, bool silent = false)
            : base(message, innerException)
        {
            this.Silent = silent;
        }
    }
}
