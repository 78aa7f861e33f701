namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Trefferbereich eines Mausklicks in der Strangansicht
	/// </summary>
	public enum HitStatus
	{
		hitNone,
		hitOut,
		hitSpace,
		hitStrand,
		hitObject,
		hitFloor,
		hitFloorUp,
		hitFloorDown,
		hitWall,
		hitWallUp,
		hitWallDown,
		hitLabelUp,
		hitLabelDown,
		hitTextLeft,
		hitTextRight
	}
}
