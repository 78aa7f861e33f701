using System.Collections;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Spalte einer Etagenseite mit ihren Grafikobjekten
	/// </summary>
	public class Column
	{
		/// <summary>
		/// Seite (ExposedSides), zu der die Spalte gehört
		/// </summary>
		public int m_nSide;
		public int Index;
		/// <summary>
		/// X-Versatz der Spalte in Pixel
		/// </summary>
		public int m_nxOffSet;
		/// <summary>
		/// Die Spalte ist durch eine nach oben gehende Leitung belegt
		/// </summary>
		public bool m_bBlock;
		public ArrayList m_nGraphicObjectList;

		public Column(int nSide)
		{
			m_nSide = nSide;
			Index = 0;
			m_nxOffSet = 0;
			m_bBlock = false;
			m_nGraphicObjectList = new ArrayList();
		}
	}

	/// <summary>
	/// Zeile einer Etage
	/// </summary>
	public class Row
	{
		public int Index;
		/// <summary>
		/// Y-Versatz der Zeile in Pixel
		/// </summary>
		public int m_nyOffSet;

		public Row()
		{
			Index = 0;
			m_nyOffSet = 0;
		}
	}

	/// <summary>
	/// Grafikobjekt mit dem Index des nächsten zu durchlaufenden Ausgangs (für die Baum-Iteratoren)
	/// </summary>
	public class GoAndIndex
	{
		public GraphicObject_Base m_go;
		public int m_nIndex;

		public GoAndIndex(GraphicObject_Base go, int nIndex)
		{
			m_go = go;
			m_nIndex = nIndex;
		}
	}
}
