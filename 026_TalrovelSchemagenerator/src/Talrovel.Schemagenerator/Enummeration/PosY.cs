/*
 * Vertical placement choices; posCount equals 5, the number of members declared before it.
 */
namespace Talrovel.Schemagenerator
{
	public enum PosY
	{
		posNone,
		posNext,
		posPrev,
		posTop,
		posBottom,
		posCount
	}
}
