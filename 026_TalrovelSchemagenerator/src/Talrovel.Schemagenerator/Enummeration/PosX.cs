/*
 * Horizontal placement choices; posCount equals 6, the number of members declared before it.
 */
namespace Talrovel.Schemagenerator
{
	public enum PosX
	{
		posNone,
		posLeft,
		posRight,
		posLeftMax,
		posRightMax,
		posCenter,
		posCount
	}
}
