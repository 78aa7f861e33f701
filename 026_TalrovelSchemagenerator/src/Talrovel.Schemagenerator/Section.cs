using System;
using System.Collections;
using System.Drawing.Drawing2D;

namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// The Section class.
	/// </summary>
	public class Section
	{
		private ArrayList m_pipeCollectionList;
		private GraphicObject_Base m_goBegin;
		private GraphicObject_Base m_goEnd;
		private SectionData m_sectionData;

		/// <summary>
		/// Constructor for the Section class.
		/// </summary>
		public Section()
		{
			m_pipeCollectionList = new ArrayList();
			m_goBegin = null;
			m_goEnd = null;
			m_sectionData = new SectionData();
		}

		/// <summary>
		/// Editable and SectionType read and write m_sectionData. Replacing SectionData through its
		/// setter changes what both of them return.
		/// </summary>
		public bool Editable
		{
			set
			{ 
				m_sectionData.m_bEditabble = value;
			}
			get
			{ 
				return m_sectionData.m_bEditabble;
			}
		}

		
		public SectionType SectionType
		{
			set
			{ 
				m_sectionData.m_sectionType = value;
			}
			get
			{ 
				return m_sectionData.m_sectionType;
			}
		}


		public SectionData SectionData 
		{
			set
			{
				m_sectionData = value;
			}
			get
			{
				return m_sectionData;
			}
		}

		public GraphicObject_Base Begin
		{
			get
			{
				return m_goBegin;
			}
			set
			{
				m_goBegin = value;
			}
		}

		/// <summary>
		/// There is no setter. Only AddNextPipeCollection moves the end.
		/// </summary>
		public GraphicObject_Base End
		{
			get
			{
				return m_goEnd;
			}
		}

		// Fügt einen Acshabschnitt hinzu. Falls der Vorgänger if_goEnd ist akzeptiert der Abschnitt die PipeCollection als Nachfolger.
		public GraphicObject_Base AddNextPipeCollection(PipeCollection pipeCollection)
		{
			// Falls die Liste der PipeCollection leer ist, dann ist das erste Glied der Goverbindungslinie der Eingang der eingefügten PipeCollection
			if(m_pipeCollectionList.Count == 0)
				m_goBegin = pipeCollection.GraphicObjectIn;

			// Wir fügen die PipeCollection der Liste hinzu
			m_pipeCollectionList.Add(pipeCollection);

			// Returns the end from before this call, which is null for the first collection added.
			// Begin is taken from the first collection only, unless the Begin setter replaces it.
			GraphicObject_Base goRet;
			if(m_goEnd != null)
				goRet = m_goEnd;
			else
				goRet = null;
			// Und speichern das Goobjekt PipeCollection-Ausgang als Letzes glied der Goverbindungslinie
			m_goEnd = pipeCollection.GraphicObjectOut;
			return goRet;
		}


		/// <summary>
		/// Sammelt alle Wizardbaren Go, um sie prüfen, und ggf als "Modifiziert!" ausweisen zu können.
		/// </summary>
		/// <param name="goHighlighted"></param>
		public void GetGoForHighlight(ref ArrayList goHighlighted)
		{
			// Holt alle goBase's im goBase-Array, so dass man diese iterieren kann um festzustellen, welche gerade modifiziert wurden.
			foreach(PipeCollection pipeColl in m_pipeCollectionList)
			{
				// Appends to the caller's list without clearing it, so calling this twice with the
				// same list adds every object twice.
				pipeColl.AddAllGoToList(ref goHighlighted);
			}
		}

		/// <summary>
		/// Manuelle Änderungen kontrollieren?!
		/// </summary>
		/// <param name="bModified"></param>
		public void SetGoModify(bool bModified)
		{
			ArrayList goArray = new ArrayList();
			// Holt alle goBase's im goBase-Array, so dass man diese iterieren kann um festzustellen, welche gerade modifiziert wurden.
			foreach(PipeCollection pipeColl in m_pipeCollectionList)
			{
				pipeColl.AddAllGoToList(ref goArray);
			}
			foreach(GraphicObject_Base gobase in goArray)
			{
				// Sets every object to the same value, so passing false also clears flags that
				// were set earlier.
				gobase.Modified = bModified;
			}
		}

		/// <summary>
		/// Alle Goobjekte des in die Section verlegten Schachschemas werden als manuell modifiziert markiert, 
		/// wenn sich im SectionData-Object die Anzahl Abzweige bzw. die Gesamtlängen oder Anzahl Krümmungen geändert haben.
		/// </summary>
		/// <param name="sectionDataNew"></param>
		public void SetGoModifyAuto(SectionData sectionDataNew)
		{
			// Vergleichen ob etwas geändert wurde...
			SectionData sectionDataDefault = new SectionData();
			// The comparison is against a new default SectionData, not against the current data.
			// When length source, length and angle count all equal the defaults, nothing is
			// marked. Existing flags are never cleared here.
			if((sectionDataNew.m_bLengthFromDrawing == sectionDataDefault.m_bLengthFromDrawing) 
				&& (sectionDataNew.m_dLength == sectionDataDefault.m_dLength)
				&& (sectionDataNew.m_nAngleCount == sectionDataDefault.m_nAngleCount))
				return;

			ArrayList goArray = new ArrayList();
			// Holt alle goBase's im goBase-Array, so dass man diese iterieren kann um festzustellen, welche gerade modifiziert wurden.
			foreach(PipeCollection pipeColl in m_pipeCollectionList)
			{
				pipeColl.AddAllGoToList(ref goArray);
			}
			foreach(GraphicObject_Base gobase in goArray)
			{
				gobase.Modified = true;
			}

			
		}



	}
}
