using System.Xml.Linq;

namespace Talrovel.Web.Services
{
    /// <summary>
    /// Flags on XML elements of the user's data.
    /// </summary>
    public static class XElementExtensions
    {
        /// <summary>
        /// Flag telling whether an element holds data that must be kept.
        /// </summary>
        public const string IMPORTANT_DATA = "important";

        /// <summary>
        /// Sets the flag as attribute of the element.
        /// </summary>
        public static void SetValue(this XElement element, string key, bool value)
        {
            element.SetAttributeValue(key, value);
        }
    }
}
