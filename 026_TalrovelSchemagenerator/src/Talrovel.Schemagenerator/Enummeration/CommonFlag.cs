namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Bits der gemeinsamen Strangeigenschaften (nCommonFlag beim Aufbau des Schemas)
	/// </summary>
	public enum CommonFlag
	{
		USE_HYGIENE_TW = 1,
		ACCESS_LEFT = 2,
		ACCESS_MID = 4,
		ACCESS_RIGHT = 8,
		CIRCFLOOR_CONNECTED = 16,
		USE_CRIC = 32,
		USE_HYGIENE_TWW = 64
	}
}
