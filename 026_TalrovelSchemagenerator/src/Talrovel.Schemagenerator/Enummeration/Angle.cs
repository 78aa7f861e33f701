namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Drehlage eines Bildes; der Wert ist der Index der gedrehten Bitmap in MyGlobals.PreviewImage
	/// (0 = wie gezeichnet, 1 = 270°, 2 = 180°, 3 = 90° gedreht).
	/// </summary>
	public enum Angle
	{
		RECHTS,
		OBEN,
		LINKS,
		UNTEN
	}
}
