using System.ComponentModel;
using ZalroZo.Haustechnik.Entities.Drawing;
using ZalroZo.Engine.Services.Configuration;
using Talrovel.Interface;
using System.Configuration;


namespace ZalroZo.Haustechnik.Configuration
{
    
    /// <summary>
    /// Configuration Section to Configurate the logo section in zeichnunskopf!
    /// == there are two logo collections in this class!
    /// 1. <see cref="TextLogo1"/>
    ///    <see cref="TextLogo2"/>
    ///    <see cref="TextLogo3"/>  are the Logos for drawing Head!
    /// 2. <see cref="LoginLogo1"/> 
    ///    <see cref="LoginLogo2"/>
    ///    <see cref="LoginLogo3"/> are the Logos for login Dialog!
    ///    == 
    /// Obs.:this logos are instence of TalrovelMText
    /// </summary>
    [UserEditableConfigurationSection("Berechnungen/Logos")]
    public class LogoConfigurationSection : StudioConfigurationSection
    {

        /// <summary>
        /// Looked up anew on every access under the key "Logos". The cast throws if that entry is a
        /// section of another type.
        /// </summary>
        public static LogoConfigurationSection Default
        { get { return (LogoConfigurationSection)StudioSettingsProvider.Current["Logos"]; } }

        #region properties

        /// <summary>gets or sets the Textlogo1 in zeichnungskopf</summary> <view cref="TextLogo1"></view>
        [UserEditableConfigurationProperty, Category("Textlogo"), DisplayName("Zeile1"), Description("Firmenlogo das in der Heizalstberechung im Ausdruck verwenden wird")]
        [ConfigurationProperty("TextLogo1")]
        public string TextLogo1
        {
            // ZeichnungsKopfSymbol prints TextLogo1 to TextLogo3 as three rows at the upper left
            // of the drawing head, with TextLogo1 on top.
            get
            {
                // This indexer key must equal the name in the ConfigurationProperty attribute
                // above. That name is also the one stored in the configuration, so renaming one
                // without the other breaks the binding.
                return (string)this["TextLogo1"];
            }
            set
            {
                this["TextLogo1"] = value;
            }
        }

        /// <summary>gets or sets the TextLogo2 in zeichnungskopf</summary> <view cref="TextLogo2"></view>  
        [UserEditableConfigurationProperty, Category("Textlogo"), DisplayName("Zeile2"), Description("Firmenlogo das in der Heizalstberechung im Ausdruck verwenden wird")]
        [ConfigurationProperty("TextLogo2")]
        public string TextLogo2
        {
            get
            {
                // Second row of the drawing head, one row height below TextLogo1.
                return (string)this["TextLogo2"];
            }
            set
            {
                this["TextLogo2"] = value;
            }
        }

        /// <summary>gets or sets the TextLogo3 in zeichnungskopf</summary> <view cref="TextLogo3"></view>  
        [UserEditableConfigurationProperty, Category("Textlogo"), DisplayName("Zeile3"), Description("Firmenlogo das in der Heizalstberechung im Ausdruck verwenden wird")]
        [ConfigurationProperty("TextLogo3")]
        public string TextLogo3
        {
            get
            {
                // Third and last row. Only three logo rows are read, so a fourth line here would
                // also need a change in ZeichnungsKopfSymbol.AddLabels.
                return (string)this["TextLogo3"];
            }
            set
            {
                this["TextLogo3"] = value;
            }
        }


        /// <summary>gets or sets the LoginLogo1 in Login Dialog</summary> <view cref="LoginLogo1"></view>
        [UserEditableConfigurationProperty, Category("Loginlogo"), DisplayName("Zeile1"), Description("Firmenlogo das in der Heizalstberechung im Login Dialog verwenden wird")]
        [ConfigurationProperty("LoginLogo1")]
        public string LoginLogo1
        {
            // The login logos share the display names Zeile1 to Zeile3 with the text logos. Only
            // the category Loginlogo and the key tell them apart in the editor.
            get
            {
                return (string)this["LoginLogo1"];
            }
            set
            {
                this["LoginLogo1"] = value;
            }
        }

        /// <summary>gets or sets the LoginLogo2 in Login Dialog</summary> <view cref="LoginLogo2"></view>  
        [UserEditableConfigurationProperty, Category("Loginlogo"), DisplayName("Zeile2"), Description("Firmenlogo das in der Heizalstberechung im Login Dialog verwenden wird")]
        [ConfigurationProperty("LoginLogo2")]
        public string LoginLogo2
        {
            get
            {
                return (string)this["LoginLogo2"];
            }
            set
            {
                this["LoginLogo2"] = value;
            }
        }

        /// <summary>gets or sets the LoginLogo3 in Login Dialog</summary> <view cref="LoginLogo3"></view>  
        [UserEditableConfigurationProperty, Category("Loginlogo"), DisplayName("Zeile3"), Description("Firmenlogo das in der Heizalstberechung im Login Dialog verwenden wird")]
        [ConfigurationProperty("LoginLogo3")]
        public string LoginLogo3
        {
            get
            {
                return (string)this["LoginLogo3"];
            }
            set
            {
                this["LoginLogo3"] = value;
            }
        }

        #endregion
        
        /// <summary>
        /// refreshes the configuration of culculation!
        /// </summary>
        /// <param name="talrovelBase"></param>
        public void Configure(ITalrovelBase talrovelBase)
        {

        }
    }
}
