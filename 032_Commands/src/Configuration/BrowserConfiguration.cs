/*
 * Defines a user-editable configuration section holding the browser's start URL. The URL is stored
 * under the key startURL, is required, is checked by URLValidator, and is read through the shared
 * Default instance.
 */
namespace ZalroZo.WebBrowser.Configuration
{
    using ZalroZo.Engine.Services.Configuration;
    using System.ComponentModel;
    using System.Configuration;

    [UserEditableConfigurationSection("Browser Einstellungen")]
    public class BrowserConfiguration : StudioConfigurationSection
    {
        [Category("Browser"), UserEditableConfigurationProperty, ConfigurationValidator(typeof(URLValidator)), DisplayName("Start URL des Browsers"), ConfigurationProperty("startURL", IsRequired=true, DefaultValue="http://www.vendor.example"), Description("Gibt die URL an , mit der der Browser startet.")]
        public string StartURL
        {
            get
            {
                return (string)this["startURL"];
            }
            set
            {
                this["startURL"] = value;
            }
        }

        /// <summary>
        /// The base class fetches this on every access. WebBrowserView treats a null result as
        /// missing and falls back to the product update URL.
        /// </summary>
        public static BrowserConfiguration Default
        {
            get
            {
                return BrowserConfiguration.GetConfiguration<BrowserConfiguration>();
            }
        }
    }
}
