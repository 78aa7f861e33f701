using System;

namespace Talrovel.Product.Services.ProductPlacement
{
    /// <summary>
    /// Zu einem Bauteil wurde kein passender Artikel gefunden.
    /// </summary>
    public class NoProductFoundException : Exception
    {
        /// <summary>
        /// Thrown by ProductPlacementService when no registered rule matches the component's type.
        /// </summary>
        public NoProductFoundException(string message)
            : base(message)
        {
        }
    }
}
