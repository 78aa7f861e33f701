using System.Collections;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Daten eines Stranges: die Etagen von oben nach unten und die Rasterausdehnung
	/// </summary>
	public class StrandData
	{
		/// <summary>
		/// Handler_Floor je Geschoss, Index 0 ist das oberste Geschoss
		/// </summary>
		public ArrayList m_FloorList;
		/// <summary>
		/// größte Objektanzahl je Seite (Index ExposedSides)
		/// </summary>
		public int[] m_nMaxCol;
		public int m_nMaxRow;
		/// <summary>
		/// Lage des Stranges in der Gebäudeansicht (Pixel)
		/// </summary>
		public int m_nWidthOffSet;
		public int m_nHeightOffSet;

		public StrandData()
		{
			m_FloorList = new ArrayList();
			m_nMaxCol = new int[2];
			m_nMaxRow = 0;
			m_nWidthOffSet = 0;
			m_nHeightOffSet = 0;
		}
	}

	/// <summary>
	/// Daten des Gebäudes: Stränge, Geschosse und Strangbezeichnungen
	/// </summary>
	public class StrandCollectionData
	{
		/// <summary>
		/// Handler_Strand von links nach rechts
		/// </summary>
		public ArrayList m_StrandList;
		public Levels m_objLevels;
		public Cabels m_objCabels;

		public StrandCollectionData()
		{
			m_StrandList = new ArrayList();
			m_objLevels = null;
			m_objCabels = null;
		}
	}

	/// <summary>
	/// Daten der Symbolpalette
	/// </summary>
	public class ObjectData
	{
		public ArrayList m_ObjectList;

		public ObjectData()
		{
			m_ObjectList = new ArrayList();
		}
	}

	/// <summary>
	/// Daten des Papierkorbs (er hat keinen Inhalt: abgelegte Objekte werden gelöscht)
	/// </summary>
	public class TrashData
	{
	}
}
