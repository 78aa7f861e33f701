/*
 * Lists the modules TW, AW, HZ and NG; COUNT equals 4, the number of members before it.
 */
namespace Talrovel.Schemagenerator
{
	public enum Modul
	{
		TW,
		AW,
		HZ,
		NG,
		COUNT,
		NONE
	}
}
