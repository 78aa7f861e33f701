/*
 * Three states; Init is 0, so a fresh field of this type starts as Init.
 */
namespace Talrovel.Schemagenerator
{
	public enum RootStatus
	{
		Init,
		Root,
		NoRoot
	}
}
