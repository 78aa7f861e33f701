/*
 * Base block for central parts: it stores a medium flag behind LastMediumFlag, shows it in the
 * tooltip and reports type 'C'.
 */
namespace Talrovel.Schemagenerator
{
	class Quader_Central:Quader_Base
	{
	
		protected int m_lastMediumFlag;
		public Quader_Central(Quader_Base prevQuader, bool bLast)
			: base(prevQuader, bLast)
		{ }
		public int LastMediumFlag
		{
			get {return m_lastMediumFlag;}
			set { m_lastMediumFlag = value; }
		}
		public override string getToolTip()
		{
			string ss = "\n MediumFlag ="+ m_lastMediumFlag.ToString();
			return ss;
		}
		public override char getType()
		{
			return 'C';
		}
	}

}
