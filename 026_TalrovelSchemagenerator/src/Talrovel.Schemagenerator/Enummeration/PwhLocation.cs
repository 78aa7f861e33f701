/*
 * Side selection; Both is its own value, 1, not Left combined with Right.
 */
namespace Talrovel.Schemagenerator
{
	public enum PwhLocation
	{
		None,
		Both,
		Right,
		Left
	}
}
