/*
 * Dialog result codes fixed at 0 to 3; resNone, being 0, is the default of an unset result.
 */
namespace Talrovel.Schemagenerator
{
	public enum WizDlgResult
	{
		resNone=0,
		resOK=1,
		resOpenFile=2,
		resOpenLastFile=3,
	}
}
