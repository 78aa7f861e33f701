/*
 * Values are pinned to 0 through 3, so stored numbers keep their meaning if members are reordered.
 */
namespace Talrovel.Schemagenerator
{
	public enum StrectchMode
	{
		StretchNone=0,
		StretchNormal=1,
		StretchMin=2,
		StretchText=3,
	}
}
