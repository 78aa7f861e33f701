using System;
using System.Collections;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Dieses Objekt beinhaltet alle Properties des "Strang" Dialogs im Wizard-Dialog.
	/// </summary>
	public class DlgWizard_Strands_Data : ICloneable	
	{
		public static readonly string m_strDefaultStrandPrefixPreset = ResString.strStrand;
		public static readonly string m_strLeft = ResString.strLeft;
		public static readonly string m_strRight = ResString.strRight;
		public static readonly int m_nMinStrandCount = 1;
		public static readonly int m_nMaxStrandCount = 99;
		public Decimal m_nStrandCountValue;
		public ArrayList m_rowList;
		public string m_strDefaultStrandPrefix;

		public DlgWizard_Strands_Data()
		{
			m_rowList = new ArrayList();
			m_nStrandCountValue = 4;
			m_strDefaultStrandPrefix = m_strDefaultStrandPrefixPreset;
			refreshStrands();
		}




		public void refreshStrands() 
		{
			m_rowList.Clear();

			// The first strand gets the left suffix and the last strand gets the right one. With a
			// count of 1 the strand only gets left. With a count of 4 the rows are "1"+left, "2",
			// "3", "4"+right, and the labels are prefix+" 1" through prefix+" 4".
			for(int i = 1 ; i <= m_nStrandCountValue ; i++) 
			{
				string[] strArr = new string[2];
				strArr[0] = i.ToString(); // Der erste String darf man so nicht ändern
				if(i == 1)
					strArr[0] = i.ToString() + m_strLeft;
				else if(i == m_nStrandCountValue)
					strArr[0] = i.ToString() + m_strRight;
				else 
					strArr[0] = i.ToString();
				strArr[1] = m_strDefaultStrandPrefix + " " + i.ToString();
				m_rowList.Add(strArr);
			}
		}


		/// <summary>
		/// Gibt die Anzahl der Strangbeschriftungen zurück.
		/// </summary>
		/// <returns></returns>
		public int getStrandLabelCount()
		{
			return m_rowList.Count;
		}


		/// <summary>
		/// Gibt die Beschriftung des Stranges frei. String[1] ist die Stranglabel
		/// </summary>
		/// <param name="nIndex"></param>
		/// <returns></returns>
		public string getStrandLabel(int nIndex) 
		{
			string[] strArr = new string[2]; 
			// nIndex is a row position, so 0 is strand 1.
			strArr = (string[])m_rowList[nIndex];
			return strArr[1]; // 2.Element is Strand String...
		}
		
		//IClonable Interface
		public object Clone()
		{
			// The prefix is not copied, so the clone keeps the preset from the constructor. The
			// rows are shared string[] references.
			DlgWizard_Strands_Data d = new DlgWizard_Strands_Data();
			// Int und enum sind per value kopierbar:
			d.m_nStrandCountValue = m_nStrandCountValue;
			// Nur flache Objekte:
			d.m_rowList = new ArrayList(m_rowList);	
			return d;
		}

		public void Copy(DlgWizard_Strands_Data copyFrom)
		{
			m_nStrandCountValue = copyFrom.m_nStrandCountValue;
			// The rows are added by reference. m_strDefaultStrandPrefix is left unchanged.
			m_rowList.Clear();
			foreach(string[] s in copyFrom.m_rowList)
			{
				m_rowList.Add(s);
			}
		}

	}
}
