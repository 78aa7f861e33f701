/*
 * Builds and maintains one run of pipe graphics between a connector of an input object and an
 * output object. The constructor lays down a chain of pipes through AddPipe, and Fill adds filler
 * pieces for the grid cells between consecutive pieces. Collections link to neighbours through
 * m_prevPipeCollection and m_nextPipeCollection to form a longer route. AssignSection walks that
 * linked route to both ends and gives every collection on it one shared Section, chosen by whether
 * an end object is a last knot. The floor handler is passed into every pipe and filler created,
 * and SetNonSerialized replaces it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	public class PipeCollection
	{
		private GraphicObject_Base m_goIn;
		private GraphicObject_Base m_goOut;
		private int m_goInIndex;

		private Direction m_Dir;
		GraphicObject_Pipe m_curPipe;
		GraphicObject_Pipe m_startPipe;
		public PipeCollection m_nextPipeCollection;
		public PipeCollection m_prevPipeCollection;
		private Section m_Section;
		public ArrayList m_FillerList;
		private IDropReceiver m_floorHandler;

		private GraphicObject_Base m_goSectionDivider;

		public PipeCollection(GraphicObject_Base goIn, GraphicObject_Base goOut, int goInIndex, IDropReceiver floorHandler)
		{
			m_floorHandler = floorHandler;
			SetGraphicObjectIn(goIn, goInIndex);
			m_goOut = goOut;
			m_Dir = goIn.ConnectOutDirection(goInIndex);
			m_curPipe = null;
			m_startPipe = null;
			m_FillerList = new ArrayList();

			m_goSectionDivider = null;

			m_Section = null;

			Modul modul = floorHandler.GetModul();
			ImageType angType, angUnknownType;

			// Pipe and angle images are picked per module; an unknown module shows an error box
			// and falls back to the error image for both pieces.
			switch (modul)
			{
				case Modul.TW:
					angType = ImageType.TW_GO_PIPE;
					angUnknownType = ImageType.TW_GO_ANGLE_UNKNOWN_DIR;
					break;
				case Modul.AW:
					angType = ImageType.AW_GO_PIPE;
					angUnknownType = ImageType.AW_GO_ANGLE_UNKNOWN_DIR;
					break;
				case Modul.HZ:
					angType = ImageType.HZ_GO_PIPE;
					angUnknownType = ImageType.HZ_GO_ANGLE_UNKNOWN_DIR;
					break;
				case Modul.NG:
					angType = ImageType.NG_GO_PIPE;
					angUnknownType = ImageType.NG_GO_ANGLE_UNKNOWN_DIR;
					break;
				default:
					angType = ImageType.TW_GO_ERROR;
					angUnknownType = ImageType.TW_GO_ERROR;
					MessageBox.Show("Modul ERROR2");
					break;
			}
			// When the output object's class type is below LastKnot and the run does not already
			// head up, the route gets a pipe in the current direction, an angle piece and then an
			// upward pipe. AddPipe reads m_Dir at each call, so only the third piece gets dirUp.
			// Otherwise a single pipe in the connector direction is laid.
			if ((int)goOut.m_classType < (int)ClassType.LastKnot)
			{
				if (m_Dir != Direction.dirUp)
				{
					AddPipe(angType);
					AddPipe(angUnknownType);
					m_Dir = Direction.dirUp;
					AddPipe(angType);
				}
				else
					AddPipe(angType);
			}
			else
			{
				AddPipe(angType);
			}
		}

		/// <summary>
		/// Replaces the handler that AddPipe and Fill pass to each pipe and filler they create
		/// afterward.
		/// </summary>
		public void SetNonSerialized(IDropReceiver floorHandler)
		{
			m_floorHandler = floorHandler;
		}

		/// <summary>
		/// Collects pipes, fillers and section dividers starting at this collection and following
		/// m_nextPipeCollection only, so collections before this one in the chain are not included.
		/// </summary>
		public void AddAllGoToList(ref ArrayList goHighlighted)
		{
			PipeCollection pipeCollection = this;
			GraphicObject_Pipe go;
			while (pipeCollection != null)
			{
				go = pipeCollection.m_startPipe;

				while (go != null)
				{
					goHighlighted.Add(go);
					go = go.m_nextPipe;
				}

				foreach (GraphicObject_PipeFiller tmp in pipeCollection.m_FillerList)
				{
					goHighlighted.Add(tmp);
				}
				if (pipeCollection.m_goSectionDivider != null)
					goHighlighted.Add(pipeCollection.m_goSectionDivider);

				pipeCollection = pipeCollection.m_nextPipeCollection;
			}
		}

		/// <summary>
		/// Sets the section type from the end objects, testing the output object before the input
		/// object; returns false when the section already had that type and true when it was
		/// changed.
		/// </summary>
		bool SetSectionType(PipeCollection beginPipeCollection, Section section)
		{
			GraphicObject_Base goIn = beginPipeCollection.GraphicObjectIn;
			GraphicObject_Base goOut = beginPipeCollection.GraphicObjectOut;

			if (goOut.IsLastKnot(beginPipeCollection))
			{
				if (section.SectionType == SectionType.SC_LASTKNOT)
					return false;
				else
					section.SectionType = SectionType.SC_LASTKNOT;
				return true;
			}
			else if (goIn.IsLastKnot(beginPipeCollection))
			{
				if (section.SectionType == SectionType.SC_LASTKNOT)
					return false;
				else
					section.SectionType = SectionType.SC_LASTKNOT;
				return true;
			}
			else
			{
				if (section.SectionType == SectionType.SC_NORMAL)
					return false;
				else
					section.SectionType = SectionType.SC_NORMAL;
			}
			return true;
		}

		/// <summary>
		/// Walks back to the first and forward to the last collection so both chain ends can be
		/// tested; the result is one Section shared by the whole chain.
		/// </summary>
		public void AssignSection()
		{
			PipeCollection tmp = this;
			PipeCollection first = this;
			PipeCollection last = this;
			while (tmp != null)
			{
				first = tmp;
				tmp = tmp.m_prevPipeCollection;
			}
			tmp = this;
			while (tmp != null)
			{
				last = tmp;
				tmp = tmp.m_nextPipeCollection;
			}

			GraphicObject_Base tmpGoIn = first.GraphicObjectIn;
			GraphicObject_Base tmpGoOut = last.GraphicObjectOut;

			if (m_Section == null)
			{
				// With no section yet, a last-knot section found through the end object is reused
				// so the chain joins it; otherwise a fresh section is made.
				if (tmpGoOut.IsLastKnot(first))
				{
					Section sc = tmpGoOut.FindLastKnotSection(first);
					if (sc != null)
						m_Section = sc;
					else
						m_Section = new Section();
					m_Section.SectionType = SectionType.SC_LASTKNOT;
				}
				else if (tmpGoIn.IsLastKnot(last))
				{
					Section sc = tmpGoIn.FindLastKnotSection(first);
					if (sc != null)
						m_Section = sc;
					else
						m_Section = new Section();
					m_Section.SectionType = SectionType.SC_LASTKNOT;
				}
				else
				{
					m_Section = new Section();
					m_Section.SectionType = SectionType.SC_NORMAL;
				}

				// A chain with an end object of class type None gets a section that cannot be
				// edited.
				if (tmpGoIn.m_classType == ClassType.None || tmpGoOut.m_classType == ClassType.None)
					m_Section.Editable = false;

				AssignPipeCollections(first, m_Section);
			}
			else
			{
				switch (m_Section.SectionType)
				{
					// A last-knot section stays while either end is still a last knot; otherwise
					// its objects are marked unmodified and the chain moves to a new normal
					// section.
					case SectionType.SC_LASTKNOT:
						{
							if (tmpGoOut.IsLastKnot(last))
								break;
							else if (tmpGoIn.IsLastKnot(first))
								break;
							m_Section.SetGoModify(false);

							m_Section = new Section();
							AssignPipeCollections(first, m_Section);
							m_Section.SectionType = SectionType.SC_NORMAL;
							break;
						}
					// Any other section type is switched to a last-knot section when an end has
					// become a last knot, reusing the one found at that end if it has that type;
					// if neither end is a last knot, the current section stays.
					default:
						{
							// search for SC_LASTKNOT
							Section sc;
							if (tmpGoOut.IsLastKnot(first))
							{
								m_Section.SetGoModify(false);

								sc = tmpGoOut.FindLastKnotSection(first);
								if (sc != null && sc.SectionType == SectionType.SC_LASTKNOT)
								{
									m_Section = sc;
									AssignPipeCollections(first, m_Section);
								}
								else
								{
									m_Section = new Section();
									AssignPipeCollections(first, m_Section);
									m_Section.SectionType = SectionType.SC_LASTKNOT;
								}

							}
							else if (tmpGoIn.IsLastKnot(last))
							{
								m_Section.SetGoModify(false);

								sc = tmpGoIn.FindLastKnotSection(first);
								if (sc != null && sc.SectionType == SectionType.SC_LASTKNOT)
								{
									m_Section = sc;
									AssignPipeCollections(first, m_Section);
								}
								else
								{
									m_Section = new Section();
									AssignPipeCollections(first, m_Section);
									m_Section.SectionType = SectionType.SC_LASTKNOT;
								}
							}
							break;
						}
				}
			}
		}

		/// <summary>
		/// Registers each collection from beginPipeCollection onward with newSection and points it
		/// at that section; m_goSectionDivider of this instance ends up holding the divider
		/// returned for the last collection registered.
		/// </summary>
		public Section AssignPipeCollections(PipeCollection beginPipeCollection, Section newSection)
		{
			while (beginPipeCollection != null)
			{
				m_goSectionDivider = newSection.AddNextPipeCollection(beginPipeCollection);
				beginPipeCollection.Section = newSection;
				beginPipeCollection = beginPipeCollection.m_nextPipeCollection;
			}

			return newSection;
		}

		/// <summary>
		/// Only the Section references of the chain's collections are cleared; the Section objects
		/// themselves are left as they are.
		/// </summary>
		public void ClearSection()
		{
			PipeCollection tmp = this;
			PipeCollection first = this;
			while (tmp != null)
			{
				first = tmp;
				tmp = tmp.m_prevPipeCollection;
			}
			while (first != null)
			{
				first.Section = null;
				first = first.m_nextPipeCollection;
			}
		}

		public void SetGraphicObjectIn(GraphicObject_Base goIn, int goInIndex)
		{
			m_goIn = goIn;
			m_goInIndex = goInIndex;
		}



		public void SetGraphicObjectOut(GraphicObject_Base goOut)
		{
			m_goOut = goOut;
		}

		public GraphicObject_Base SectionDivider
		{
			set { m_goSectionDivider = value; }
			get { return m_goSectionDivider; }
		}
		public Section Section
		{
			get { return m_Section; }
			set { m_Section = value; }
		}

		public GraphicObject_Base GraphicObjectIn
		{
			get { return m_goIn; }
		}
		public GraphicObject_Base GraphicObjectOut
		{
			get { return m_goOut; }
		}
		public int GraphicObjectIn_OutIndex
		{
			get { return m_goInIndex; }
		}

		/// <summary>
		/// Appends to the doubly linked pipe list, stamping the pipe with the current m_Dir; the
		/// first pipe becomes m_startPipe and m_curPipe always points at the tail.
		/// </summary>
		public void AddPipe(ImageType armatureSubType)
		{
			GraphicObject_Pipe pipe = new GraphicObject_Pipe(armatureSubType, m_floorHandler, this);
			pipe.Dir = m_Dir;
			if (m_curPipe != null)
				m_curPipe.m_nextPipe = pipe;
			else									// first pipe
			{
				m_startPipe = pipe;
			}
			pipe.m_prevPipe = m_curPipe;
			pipe.m_nextPipe = null;
			m_curPipe = pipe;
		}

		/// <summary>
		/// Rebuilds the filler list by walking from the input object through each pipe and finally
		/// the output object, filling the cells strictly between each pair. Example: an upward pipe
		/// in row 5 after an object in row 2 gets fillers in rows 3 and 4 of its column; a
		/// horizontal step from column 1 to column 4 gets fillers in columns 2 and 3 on its row.
		/// </summary>
		public void Fill(FloorData data)							// check PR dirUp - fill vertical
		{
			m_FillerList.Clear();
			Row rowLastKnot = (Row)data.YAxisList[data.YAxisList.Count - 1];
			// An output object of class type below 2 is moved to the last row of YAxisList first,
			// so the vertical run reaches it; an empty YAxisList makes the index -1 and the lookup
			// throws.
			if ((int)m_goOut.m_classType < 2)
				m_goOut.Row = rowLastKnot;
			GraphicObject_PipeFiller pipeFiller;
			GraphicObject_Base goPrev = m_goIn;
			GraphicObject_Base goCur = m_startPipe;
			bool bLast = false;
			while (goCur != null)
			{
				if (goCur.Dir == Direction.dirUp)
				{
					for (int i = goPrev.Row.Index + 1; i < goCur.Row.Index; i++)
					{
						pipeFiller = new GraphicObject_PipeFiller(m_floorHandler, this);
						pipeFiller.Column = goCur.Column;
						pipeFiller.Row = (Row)data.YAxisList[i];
						pipeFiller.Dir = goCur.Dir;
						pipeFiller.Modified = m_startPipe.Modified;

						m_FillerList.Add(pipeFiller);
					}
				}
				else if (goPrev.Column.Index < goCur.Column.Index)
				{
					// Horizontal fillers take their columns from the XAxisList entry for the
					// pipe's side, counting up or down by which column lies further left; equal or
					// adjacent columns add nothing.
					int i = goPrev.Column.Index + 1;
					while (i < goCur.Column.Index)
					{
						pipeFiller = new GraphicObject_PipeFiller(m_floorHandler, this);
						pipeFiller.Row = goCur.Row;
						pipeFiller.Column = (Column)data.XAxisList[goCur.Column.m_nSide][i];
						pipeFiller.Dir = goCur.Dir;
						pipeFiller.Modified = m_startPipe.Modified;

						m_FillerList.Add(pipeFiller);
						i++;
					}
				}
				else
				{
					int i = goPrev.Column.Index - 1;
					while (i > goCur.Column.Index)
					{
						pipeFiller = new GraphicObject_PipeFiller(m_floorHandler, this);
						pipeFiller.Row = goCur.Row;
						pipeFiller.Column = (Column)data.XAxisList[goCur.Column.m_nSide][i];
						pipeFiller.Dir = goCur.Dir;
						pipeFiller.Modified = m_startPipe.Modified;

						m_FillerList.Add(pipeFiller);
						i--;
					}
				}
				// bLast is set once the pipe list runs out and the output object becomes the final
				// target, so the loop ends after filling up to that object.
				goPrev = goCur;
				if (bLast)
					break;
				goCur = ((GraphicObject_Pipe)goCur).m_nextPipe;
				if (goCur == null)
				{
					goCur = m_goOut;
					bLast = true;
				}
			}

		}

		/// <summary>
		/// Yields only the pipes in list order; fillers and the section divider are not enumerated.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			GraphicObject_Pipe tmp = m_startPipe;

			for (; tmp != null; tmp = tmp.m_nextPipe)
			{
				yield return tmp;
			}
		}

		/// <summary>
		/// Copies into the current section's data; with no section or null input nothing happens.
		/// </summary>
		public void CopySectionData(SectionData sectionData)
		{
			if (m_Section != null && sectionData != null)
			{
				m_Section.SectionData.Copy(sectionData);
			}
		}

		/// <summary>
		/// Marks the pipes, fillers and dividers of this collection and those after it, as gathered
		/// by AddAllGoToList.
		/// </summary>
		public void SetGoModify(bool bModified)
		{
			ArrayList goCollection = new ArrayList();
			AddAllGoToList(ref goCollection);
			foreach (GraphicObject_Base tmp in goCollection)
			{
				tmp.Modified = bModified;
			}
		}

	}
}
