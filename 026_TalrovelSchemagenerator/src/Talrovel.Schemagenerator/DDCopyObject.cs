/*
 * Holds a copy kind that is fixed when the object is built, and a floor number and cable number
 * that callers set directly.
 */
namespace Talrovel.Schemagenerator
{
	public enum CopyType
	{
		CopySection,
		copyFloor,
		copyStrand
	};

	/// <summary>
	/// Summary description for DDCopyObject.
	/// </summary>
	public class DDCopyObject
	{

		private CopyType m_copyType;
		public int m_FloorNr;
		public int m_CableNr;

		public DDCopyObject(CopyType copyType)
		{
			m_copyType = copyType;
		}

		public CopyType CopyType
		{
			get { return m_copyType; }
		}
	}
}
