/*
 * Names a side; None is 0, so an unassigned field of this type holds None.
 */
namespace Talrovel.Schemagenerator
{
	public enum ObjectLocation
	{
		None,
		Left,
		Right
	}
}
