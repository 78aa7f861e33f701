/*
 * Rejects any configuration value that is not a well-formed absolute URI string, such as a
 * relative path, by throwing ArgumentException; CanValidate accepts every type.
 */
namespace ZalroZo.WebBrowser.Configuration
{
    using System;
    using System.Configuration;

    internal class URLValidator : ConfigurationValidatorBase
    {
        public override bool CanValidate(Type type)
        {
            return true;
        }

        public override void Validate(object value)
        {
            if (!Uri.IsWellFormedUriString(value as string, UriKind.Absolute))
            {
                throw new ArgumentException(string.Format("'{0}' ist keine gültige URL.", value));
            }
        }
    }
}
