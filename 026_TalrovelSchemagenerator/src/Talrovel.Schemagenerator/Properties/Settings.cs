/*
 * User-scoped settings with two flags that both default to true, reached through one synchronized
 * Default instance.
 */
using System.Configuration;

namespace Talrovel.Schemagenerator.Properties
{
	/// <summary>
	/// Benutzereinstellungen: Hinweise (Dimension, Teilstreckendaten) anzeigen
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)Synchronized(new Settings());

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowDimDlg
		{
			// The indexer key must equal the property name, or the value is not found.
			get { return (bool)this["ShowDimDlg"]; }
			set { this["ShowDimDlg"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool ShowTSDlg
		{
			get { return (bool)this["ShowTSDlg"]; }
			set { this["ShowTSDlg"] = value; }
		}
	}
}
