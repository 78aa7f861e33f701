using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Daten eines Geschosses
	/// </summary>
	public class LevelData
	{
		/// <summary>
		/// Geschosshöhe in [m]
		/// </summary>
		public double m_dFloorHeight;
		public Distribution m_nDistribution;
		public string m_strLevelLabel;

		public LevelData()
		{
			m_dFloorHeight = 2.80;
			m_nDistribution = Distribution.DistFloor;
			m_strLevelLabel = "";
		}

		/// <summary>
		/// Beschriftung aus dem Geschossindex (0 = Erdgeschoss, positiv = Obergeschosse, negativ = Untergeschosse)
		/// des Gebäudes mit den Geschossen nMinFloor bis nMaxFloor - 1.
		/// </summary>
		public void setLevelLabel(int nIndex, int nMinFloor, int nMaxFloor)
		{
			if (nIndex > 0)
			{
				m_strLevelLabel = nIndex.ToString() + "." + ResString.strOG;
			}
			else if (nIndex < 0)
			{
				m_strLevelLabel = Math.Abs(nIndex).ToString() + "." + ResString.strUG;
			}
			else
			{
				m_strLevelLabel = ResString.strEG;
			}
		}
	}

	/// <summary>
	/// Ein Geschoss des Gebäudes
	/// </summary>
	public class Level
	{
		public LevelData m_objLevelData;

		public Level(LevelData objLevelData)
		{
			m_objLevelData = objLevelData;
		}
	}

	/// <summary>
	/// Die Geschosse des Gebäudes (Index 0 ist das oberste) über dem Grundgeschoss (Zentrale);
	/// rechnet die Geschosshöhen in Rasterzeilen um und zeichnet die Geschossbeschriftung.
	/// </summary>
	public class Levels
	{
		/// <summary>
		/// Rastermaß des Schemas in [m]
		/// </summary>
		public static readonly double m_dRasterSize = 0.2;

		public ArrayList m_LevelList;

		/// <summary>
		/// Höhe des Grundgeschosses (Zeile der Zentrale) in [m]
		/// </summary>
		private double m_dBaseFloorHeight;

		// Zeichenbereich (Pixel) und erste sichtbare Zeile
		private int m_xMin;
		private int m_xMax;
		private int m_yMin;
		private int m_yMax;
		private int m_nScrollRow;

		private Font m_font;

		public Levels(double dBaseFloorHeight)
		{
			m_dBaseFloorHeight = dBaseFloorHeight;
			m_LevelList = new ArrayList();
			m_font = new Font("Microsoft Sans Serif", 8);
		}

		/// <summary>
		/// Fügt ein Geschoss oberhalb der bisherigen ein (die Geschosse werden von unten nach oben angegeben).
		/// </summary>
		public void AddLevel(Level level)
		{
			m_LevelList.Insert(0, level);
		}

		/// <summary>
		/// Rasterzeilen der Schemazeile nIndex: 0 ist die Zeile über dem obersten Geschoss (Riegel, so hoch
		/// wie das oberste Geschoss), 1 .. Anzahl die Geschosse von oben, danach das Grundgeschoss.
		/// </summary>
		public int getFloorRasterCountFromIndex(int nIndex)
		{
			double dHeight;
			if (nIndex <= 0)
			{
				dHeight = m_LevelList.Count > 0 ? ((Level)m_LevelList[0]).m_objLevelData.m_dFloorHeight : m_dBaseFloorHeight;
			}
			else if (nIndex <= m_LevelList.Count)
			{
				dHeight = ((Level)m_LevelList[nIndex - 1]).m_objLevelData.m_dFloorHeight;
			}
			else
			{
				dHeight = m_dBaseFloorHeight;
			}
			return (int)Math.Round(dHeight / m_dRasterSize);
		}

		public void setDrawLimits(int xMin, int xMax, int yMin, int yMax, int nScrollRow)
		{
			m_xMin = xMin;
			m_xMax = xMax;
			m_yMin = yMin;
			m_yMax = yMax;
			m_nScrollRow = nScrollRow;
		}

		/// <summary>
		/// Zeichnet links die Geschossbeschriftungen in Höhe der Geschosszeilen der Stränge
		/// </summary>
		public void PaintFloorLabels(ref PaintEventArgs e)
		{
			int nWidth = Handler_Strand.m_nFloorLabelWidth;
			int nHeight = Handler_Strand.m_nFloorLabelHeight;
			SolidBrush brushWhite = new SolidBrush(Color.White);
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter;

			// oben: Beschriftungszeile
			int y = m_yMin - Handler_Strand.m_nLabelHeight - Handler_Strand.m_nRectDistanceHeight;
			e.Graphics.FillRectangle(SystemBrushes.Control, 0, y, nWidth, nHeight);
			e.Graphics.DrawRectangle(Pens.Black, 0, y, nWidth, nHeight);
			TextRenderer.DrawText(e.Graphics, ResString.strGeschoss, m_font, new Rectangle(0, y + 5, nWidth, nHeight), SystemColors.ControlText, flags);

			// Geschosse
			y = m_yMin - m_nScrollRow * Handler_Strand.m_nRectAndDistHeight;
			foreach (Level level in m_LevelList)
			{
				if (y >= m_yMin && y < m_yMax)
				{
					e.Graphics.FillRectangle(brushWhite, 0, y, nWidth, nHeight);
					e.Graphics.DrawRectangle(Pens.Black, 0, y, nWidth, nHeight);
					TextRenderer.DrawText(e.Graphics, level.m_objLevelData.m_strLevelLabel, m_font, new Rectangle(0, y + 5, nWidth, nHeight), SystemColors.ControlText, flags);
				}
				y += Handler_Strand.m_nRectAndDistHeight;
			}

			// unten: Grundgeschoss
			if (y > m_yMax)
			{
				y = m_yMax;
			}
			e.Graphics.FillRectangle(SystemBrushes.Control, 0, y, nWidth, nHeight);
			e.Graphics.DrawRectangle(Pens.Black, 0, y, nWidth, nHeight);
		}
	}

	/// <summary>
	/// Daten eines Stranges (Leitung): die Bezeichnung
	/// </summary>
	public class CableData
	{
		public string m_strCableLabel;

		public CableData()
		{
			m_strCableLabel = "";
		}
	}

	/// <summary>
	/// Ein Strang des Gebäudes
	/// </summary>
	public class Cable
	{
		public CableData m_objCableData;

		public Cable(CableData objCableData)
		{
			m_objCableData = objCableData;
		}
	}

	/// <summary>
	/// Die Stränge des Gebäudes von links nach rechts
	/// </summary>
	public class Cabels
	{
		public ArrayList m_CableList;

		public Cabels()
		{
			m_CableList = new ArrayList();
		}

		public void AddCable(Cable cable)
		{
			m_CableList.Add(cable);
		}
	}
}
