/*
 * Base for every fixed-width record type. Each instance holds an 80-character line pre-filled with
 * spaces, and subclasses overwrite column ranges with values cut to size by GetElementText.
 */
using System.Text;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    public abstract class Za
    {
        public const int ZaLength = 2;

        public const int SatznrLength = 6;

        protected Za(string satznummer)
        {
            Satznummer = satznummer;
            // Capacity and maximum capacity are both 80, so any edit that grows the line past 80
            // characters throws.
            Line = new StringBuilder(80, 80);
            Line.Insert(0, " ", 80);
        }

        #region Properties

        public string Satznummer { get; set; }

        public StringBuilder Line { get; set; }

        #endregion

        protected string Filler(int count)
        {
            return new string(' ', count);
        }

        protected string GetElementText(string text, int maxLength)
        {
            text = text ?? string.Empty;
            if (text.Length > maxLength)
            {
                // Fields wider than 20 end in "...": a 75-character text in a 70-column field
                // becomes 67 characters plus "...". Narrower fields are cut plainly, and null
                // becomes empty.
                if (maxLength > 20)
                {
                    text = text.Substring(0, maxLength - 3) + "...";
                }
                else
                {
                    text = text.Substring(0, maxLength);
                }
            }
            return text;
        }
   }
}
