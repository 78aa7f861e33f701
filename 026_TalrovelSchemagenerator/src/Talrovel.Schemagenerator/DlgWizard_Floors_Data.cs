using System;
using System.Collections;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Dieses Objekt beinhaltet alle Properties des "Stockwerke" Dialogs im Wizard-Dialog.
	/// </summary>
	public class DlgWizard_Floors_Data : ICloneable	
	{
		public static readonly int m_nMinFloorCount = 2;
		public static readonly int m_nMaxFloorCount = 99;
		public static readonly Decimal m_nMinFloorHeight = (Decimal)2.60; // in [m]
		public static readonly Decimal m_nMaxFloorHeight = (Decimal)6.00; // in [m]
		public static readonly Decimal m_nDefaultIncrement = (Decimal)0.02;
		public static readonly int m_nDefaultDecimalPlaces = 2;
		
		public Decimal m_nFloorCountValue;
		public Decimal m_nDefaultHeightValue;
		public ArrayList m_rowList;
		public int m_nLowestFloorIndex;

		public DlgWizard_Floors_Data()
		{
			m_rowList = new ArrayList();
			m_nFloorCountValue = 4;
			m_nDefaultHeightValue = (Decimal)2.80;
			m_nLowestFloorIndex = 1;
			refreshFloors();
		}


		/// <summary>
		/// Rebuilds the rows from the top floor down, so row 0 is the highest floor and the last
		/// row is floor -m_nLowestFloorIndex. With a floor count of 4 and a lowest index of 1, i
		/// runs 2, 1, 0, -1, which gives four rows ending with the cellar. Every row gets the
		/// default height.
		/// </summary>
		public void refreshFloors() 
		{
			m_rowList.Clear();

			// Imme ne Stockwerk mehr dazu wegen Fundament...
			for(int i=(int)m_nFloorCountValue - m_nLowestFloorIndex - 1; i >= -m_nLowestFloorIndex; i--) 
			{
				string[] strArr = new string[2];
				strArr[0] = GetFloorLabelFromIndex(i);
				strArr[1] = m_nDefaultHeightValue.ToString();
				m_rowList.Add(strArr);
			}
		}

		/// <summary>
		/// Erstellt aus einem Index die Beschriftung Index-Obergeschosszahl oder Index-Untergeschosszahl, 
		/// wobei nIndex = 0 -> das Erdgeschoss hat 
		/// und nIndex = -1 -> Das Fundament hat.
		/// </summary>
		/// <returns></returns>
		public string GetFloorLabelFromIndex(int nIndex)
		{
			string strRet;
			// -1 is tested before the other negative values so that it gets the cellar label
			// rather than "1" plus the Untergeschoss label. 0 falls through to the Erdgeschoss
			// label.
			if(nIndex > 0)
				strRet = nIndex.ToString() + ResString.strObergeschoss;
			else if(nIndex == -1)
				strRet = ResString.strUntergeschossKeller;
			else if(nIndex < 0)
				strRet = Math.Abs(nIndex).ToString() + ResString.strUntergeschoss;
			else
				strRet = ResString.strErdgeschoss;
			return strRet;
		}
		// Gibt den niedrigsten Stockwerksindex z.B. -2 = 2.Untergeschoss zurück
		public int getMinFloor() 
		{
			return -m_nLowestFloorIndex;
		}

		// Gibt den höchsten Stockwerksindex z.B. 3 = 3.Obergeschoss zurück
		public int getMaxFloor() 
		{
			return (int)m_nFloorCountValue - m_nLowestFloorIndex;
		}

		public double getFloorHeight(int nIndex) 
		{
			string[] strArr = new string[2]; 
			// nIndex counts from the last row. With 4 rows, nIndex 0 reads row 3, the lowest
			// floor. The height is stored as text and parsed with the current culture.
			strArr = (string[])m_rowList[m_rowList.Count - nIndex - 1];
			return double.Parse(strArr[1]); // 2.Element is Height...
		}

		public void setFloorHeight(int nIndex, double value) 
		{
			string[] strArr = (string[])m_rowList[m_rowList.Count - nIndex - 1];
			strArr[1] = value.ToString(); 
		}

		//IClonable Interface
		public object Clone()
		{
			DlgWizard_Floors_Data f = new DlgWizard_Floors_Data();
			// int und enum sind per value kopierbars
			f.m_nDefaultHeightValue = m_nDefaultHeightValue;
			f.m_nFloorCountValue = m_nFloorCountValue;
			f.m_nLowestFloorIndex = m_nLowestFloorIndex;
			// Nur flache Objekte
			f.m_rowList = new ArrayList(m_rowList);	
			return f;
		}
		public void Copy(DlgWizard_Floors_Data copyFrom)
		{
			m_nDefaultHeightValue = copyFrom.m_nDefaultHeightValue ;
			m_nFloorCountValue = copyFrom.m_nFloorCountValue ;
			m_nLowestFloorIndex = copyFrom.m_nLowestFloorIndex ;
			// The rows are added by reference and are not copied.
			m_rowList.Clear();
			foreach(string[] s in copyFrom.m_rowList)
			{
				m_rowList.Add(s);
			}
		}
	}
}
