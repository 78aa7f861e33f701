/*
 * Declares a single method that hands callers a CultureInfo.
 */
using System.Globalization;

namespace Talrovel.Services.Globalization
{
    public interface ILocalizationInfo
    {
        CultureInfo GetCultureInfo();
    }
}
