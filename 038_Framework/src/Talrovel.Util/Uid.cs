using System.Collections.Generic;
using System.Globalization;

namespace Talrovel.Util
{
    /// <summary>
    /// Unique names.
    /// </summary>
    public static class Uid
    {
        /// <summary>
        /// The text if no existing text is equal to it, else the text with the first free number " (n)", n from 2.
        /// </summary>
        public static string GenerateText(string text, List<string> existingTexts)
        {
            var result = text;
            for (int number = 2; existingTexts.Contains(result); number++)
                result = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", text, number);
            return result;
        }
    }
}
