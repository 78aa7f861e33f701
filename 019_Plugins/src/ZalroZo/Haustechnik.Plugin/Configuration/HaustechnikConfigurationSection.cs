/*
 * Configuration section for general calculation settings, stored under the key Haustechnik of the
 * studio settings provider and shown to users under Berechnungen/Allgemein. Each property reads
 * and writes the underlying configuration element by name, so every indexer string has to match
 * its ConfigurationProperty name exactly.
 */
using System.Configuration;
using System.ComponentModel;
using ZalroZo.Engine.Services.Configuration;

namespace ZalroZo.Haustechnik.Configuration
{
  [UserEditableConfigurationSection("Berechnungen/Allgemein")]
  public class HaustechnikConfigurationSection : StudioConfigurationSection
  {
    public static HaustechnikConfigurationSection Default
    {
      get 
      {
        // The cast relies on the settings provider holding an instance of this type under the key
        // Haustechnik.
        return (HaustechnikConfigurationSection)StudioSettingsProvider.Current["Haustechnik"];
      }
    }

    [DisplayName("Objekt-Zoomfaktor")]
    [Category("Zeichnen")]
    [UserEditableConfigurationPropertyAttribute()]
    [ConfigurationProperty("ObjectZoomFactor", DefaultValue = 1.5)]
    [Description("Gibt an, um wieviel der Zoombereich gößer ist als die Objekte auf die gezoomt werden soll (Betrifft z.B. Teilstrecken- und Fließweganzeige)")]
    public double ObjectZoomFactor
    {
      // When nothing is stored, the indexer returns the declared default of 1.5; by the
      // description, this makes the zoom area 1.5 times the extent of the objects.
      get{return (double)this["ObjectZoomFactor"];}
      set{this["ObjectZoomFactor"] = value;}
    }


    #region Benutzerführung

    [DisplayName("Letztes Symbol zu aktivem Symbol machen")]
    [Category("Benutzerführung")]
    [Description("Wird ein Symbol im Kontextmenü ausgewählt, so bestimmt diese Einstellung, ob das Symbol zum aktiven Symbol der Gruppe wird.")]
    [UserEditableConfigurationPropertyAttribute()]
    [ConfigurationProperty("UseLastSymbolAsGroupActiveSymbol", DefaultValue = false)]
    public bool UseLastSymbolAsGroupActiveSymbol
    {
      // Defaults to false, so a symbol chosen in the context menu only becomes the group's active
      // symbol when a user turns this on.
      get { return (bool)this["UseLastSymbolAsGroupActiveSymbol"]; }
      set { this["UseLastSymbolAsGroupActiveSymbol"] = value; }
    }

    [DisplayName("Symbolfilter beim einfpgen eines Symbols löschen")]
    [Category("Benutzerführung")]
    [Description("Löscht beim anklicken eines Symboles in der Symbolbibliothek den zuvor eingegebenen Filtertext.")]
    [UserEditableConfigurationPropertyAttribute()]
    [ConfigurationProperty("ClearSymbolFilteronInsterSymbol", DefaultValue = true)]
    public bool ClearSymbolFilteronInsterSymbol
    {
      // Defaults to true. The key string must stay exactly as spelled in the ConfigurationProperty
      // attribute, or values that are already stored will not be read back.
      get { return (bool)this["ClearSymbolFilteronInsterSymbol"]; }
      set { this["ClearSymbolFilteronInsterSymbol"] = value; }
    }


    #endregion
  }
}
