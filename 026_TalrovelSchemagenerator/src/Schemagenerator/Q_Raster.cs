/*
 * One cell of a raster grid, holding an ordered list of raster objects. Add merges interface
 * objects that share medium and medium index: two containers' border interfaces in one cell become
 * one object, and their Prev links and connections are rewired to the survivor. The other members
 * read the list, pick its last entry for selection, build tooltip text and test for a medium
 * clash.
 */
using System;
using System.Collections;
using Talrovel.ClassicPipeWork;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Summary description for Q_Raster.
	/// </summary>
	public class Q_Raster 
	{
		ArrayList m_roList;

		public Q_Raster()
		{
			m_roList = new ArrayList();
		}

		public void Add( Q_RasterObj_Base ro )
		{
			if( ro is Q_RasterObj_Interface )
			{

				// With priority, every matching interface already in the cell is removed and
				// replaced by ro, after its links and connections are moved to ro. The loop runs
				// over a copy so Remove is allowed.
				if( ro.getPriority() == true )
				{
					Q_RasterObj_Base fRo;

					foreach( Q_RasterObj_Base f in new ArrayList( m_roList ) )
					{
						if( f.isInterface() )
						{
							if( f.Medium == ro.Medium &&
								f.MediumIndex == ro.MediumIndex )
							{
								if( ro.getConType() == ConType.Out &&
									f.getConType() == ConType.In )
								{
									fRo = f.Next;
									fRo.Prev = ro; 
								}
								if( ro.getConType() == ConType.In &&
									f.getConType() == ConType.Out )
								{
									ro.Prev = f.Prev;
								}
								f.reconnectAllConnectedRos( ro );
								m_roList.Remove( f );
							}
						}
					}
					m_roList.Add( ro );
				} 
				else
				{
					// Without priority, the first matching interface f is kept and ro is not
					// added. ro's connections move to f, and f takes ro's section data only if it
					// has none.
					Q_RasterObj_Base fRo = null;
					SectionData heldSectionData = null;
					foreach( Q_RasterObj_Base f in m_roList )
					{						
						if( f.isInterface() )
						{
							if( f.Medium == ro.Medium &&
								f.MediumIndex == ro.MediumIndex )
							{
								
								if( ro.m_sectionData != null )
								{
									heldSectionData = ro.m_sectionData;
								}
								if( f.getConType() == ConType.Out &&
									ro.getConType() == ConType.In )
								{                          
									if( ro.Next != null)
									{
										fRo = ro.Next;
										fRo.Prev = f;
									}
								}
								if( f.getConType() == ConType.In &&
									ro.getConType() == ConType.Out )
								{
									f.Prev = ro.Prev;
								}
								fRo = f; 
								break;
							}
						}
					}
					if( fRo == null )
					{
						m_roList.Add( ro );
					} 
					else
					{
						if( fRo.m_sectionData == null )
						{
							fRo.m_sectionData = heldSectionData;
						}
						ro.reconnectAllConnectedRos( fRo );
					}
				}
			}  
			else
			{
				m_roList.Add( ro );
			}
			
		}

		/// <summary>
		/// Hands out the cell's own list, so callers can reorder it in place.
		/// </summary>
		public void getRasterObjList( out ArrayList roList )
		{
			roList = m_roList;
		}

		public Q_RasterObj_Base getLastRasterObjInCell()
		{
			if( m_roList.Count < 1)
			{
				return null;
			}

			return (Q_RasterObj_Base)m_roList[ m_roList.Count - 1];
		}

		/// <summary>
		/// Returns "NA" for an empty cell. Otherwise each object gets a block of index, medium,
		/// name, symbol type, section data (length-anglecount-flag, or "NA") and help text, with
		/// blocks separated by a newline.
		/// </summary>
		public string getCellTooltipInfo()
		{
			Q_RasterObj_Base ro;
			string s = "";
			string sd = "";

			if( m_roList.Count < 1)
			{
				return "NA";
			}

			for( int i = 0; i < m_roList.Count; i++ )
			{
				ro = (Q_RasterObj_Base)m_roList[i];
				if( i != 0 )
				{
					s += "\n";
				}
				if( ro.m_sectionData != null )
				{
					sd =ro.m_sectionData.m_dLength.ToString();
					sd += "-";
					sd += ro.m_sectionData.m_nAngleCount.ToString();
					sd += "-";
					sd += ro.m_sectionData.m_bLengthFromDrawing.ToString();
				}
				else
				{
					sd = "NA";
				}
	
				s += String.Format("{0}.Med{1}\nName={2}\nTyp={3}\nData={4}\nHelp={5}",
					i.ToString(),
					ro.Medium.ToString(),
					ro.ToString(),
					ro.getCPWSymbolName(),
					sd,
					ro.m_strHelp
				);
			}
			return s;
		}

		public void Remove( Q_RasterObj_Base ro )
		{
			m_roList.Remove(ro);
		}

		public int getCount()
		{
			return m_roList.Count;
		}

		/// <summary>
		/// True if any object in the cell has the same medium and medium index, whatever its type.
		/// </summary>
		public bool testCollision( Q_RasterObj_Base ro )
		{
			Medium medium	= ro.Medium;
			int mediumIndex	= ro.MediumIndex;

			foreach( Q_RasterObj_Base roInList in m_roList )
			{
				if( medium == roInList.Medium &&
					mediumIndex == roInList.MediumIndex )
				{
					return true;
				}
			}
			return false;
		}
	}
}
