/*
 * A start element of a strand. Start elements form a doubly linked left-to-right chain, and some
 * of them are plain fillers rather than knots. Each one is a knot with no inputs and two outgoing
 * pipe collections; it always directs its outputs outward, blocks, and accepts only other start
 * elements dropped onto it. Its image is the strand fill or strand middle picture of the floor
 * handler's module.
 */
using System.Collections;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	#region GraphicObject_Start
	public class GraphicObject_Start : GraphicObject_Base
	{
		GraphicObject_Start	m_goPrevStartElement;		// left side
		GraphicObject_Start m_goNextStartElement;		// right side
		public	bool		m_bIsOnlyStartFiller;
		
		
		/// <summary>
		/// Two out slots and no in slots; dragging this element copies it rather than moving it.
		/// </summary>
		public GraphicObject_Start(IDropReceiver floorHandler, bool bIsOnlyStartFiller)
		{
			m_floorHandler		= floorHandler;
			m_bIsOnlyStartFiller= bIsOnlyStartFiller;
			m_ownerType			= floorHandler.GetHandlerGridType();
			m_goPrevStartElement= null;
			m_goNextStartElement= null;
			m_dragEffect		= DragDropEffects.Copy;
			m_classType			= ClassType.Start;
			m_nMaxInIndex		= 0;
			m_nMaxOutIndex		= 2;
			m_pipeCollectionOut	= new PipeCollection[m_nMaxOutIndex];
			ClearAll();
		}
		/// <summary>
		/// Writes both directions of the link in one call. Only these two pointers change, and a
		/// null argument throws.
		/// </summary>
		public void SetNextStartElement(GraphicObject_Start goStart)
		{
			m_goNextStartElement	= goStart;
			goStart.m_goPrevStartElement	= this;
		}
		public void SetPrevStartElement(GraphicObject_Start goStart)
		{
			m_goPrevStartElement = goStart;
			goStart.m_goNextStartElement	= this;
		}

		/// <summary>
		/// With bWithStartFillers false, a filler reports no neighbour, so a walk stops on the
		/// filler itself.
		/// </summary>
		public GraphicObject_Start GetNextStartElement(bool bWithStartFillers)
		{
			if (!bWithStartFillers && m_bIsOnlyStartFiller)
			{
				return null;
			}
			else
			{
				return m_goNextStartElement;
			}
		}
		public GraphicObject_Start GetPrevStartElement(bool bWithStartFillers)
		{
			if (!bWithStartFillers && m_bIsOnlyStartFiller)
			{
				return null;
			}
			else
			{
				return m_goPrevStartElement;
			}
		}
		/// <summary>
		/// Example: in the chain A-F-B with F a filler, calling this on B without fillers steps to
		/// F. F then reports null, so F is returned rather than A.
		/// </summary>
		public GraphicObject_Start GetFirstStartElement(bool bWithStartFillers)
		{
			GraphicObject_Start goFirst = this;
			while(goFirst.GetPrevStartElement(bWithStartFillers) != null)
			{
				goFirst = goFirst.GetPrevStartElement(bWithStartFillers);
			}
			return goFirst;
		}
		public GraphicObject_Start GetLastStartElement(bool bWithStartFillers)
		{
			GraphicObject_Start goLast = this;
			while(goLast.GetNextStartElement(bWithStartFillers) != null)
			{
				goLast = goLast.GetNextStartElement(bWithStartFillers);
			}
			return goLast;
		}
		/// <summary>
		/// Always returns null. The list gets this object first, then the whole chain from its
		/// first element, fillers included. The chain is walked through the raw next field, so
		/// fillers never cut it off, and this object appears in the list twice.
		/// </summary>
		public override PipeCollection GetMainPipeCollection(ref ArrayList goAdditionalObjectList)
		{
			goAdditionalObjectList.Add(this);
			GraphicObject_Start goStart = GetFirstStartElement(true);
			while(goStart != null)
			{
				goAdditionalObjectList.Add(goStart);
				goStart = goStart.m_goNextStartElement;
			}
			return null;
		}
		public override int GetImageIndex()
		{
			int index = GetIndex();	
			return index + m_nModifiedOffSet + m_nSelectedOffSet;
		}
		public override int GetIndex()
		{
			Modul modul = m_floorHandler.GetModul();
			ImageType START_FILLER, START_KNOT;
			switch (modul)
			{
				case Modul.TW:
					START_FILLER	= ImageType.TW_GO_STRAND_FILL;
					START_KNOT		= ImageType.TW_GO_STRAND_MID;
					break;
				case Modul.AW:
					START_FILLER	= ImageType.AW_GO_STRAND_FILL;
					START_KNOT		= ImageType.AW_GO_STRAND_MID;
					break;
				case Modul.HZ:
					START_FILLER	= ImageType.HZ_GO_STRAND_FILL;
					START_KNOT		= ImageType.HZ_GO_STRAND_MID;
					break;
				case Modul.NG:
					START_FILLER	= ImageType.NG_GO_STRAND_FILL;
					START_KNOT		= ImageType.NG_GO_STRAND_MID;
					break;
				default:
					START_FILLER		 = ImageType.TW_GO_ERROR;
					START_KNOT			 = ImageType.TW_GO_ERROR;
					break;
			}
			if(m_bIsOnlyStartFiller)
			{
				return (int)START_FILLER;
			}
			else
			{
				return (int)START_KNOT;
			}
		}
		public override void ConnectIn(PipeCollection pipeCollection, int index)
		{
			MessageBox.Show("GraphicObject_Start dont use ConnectIn !");
		}
		public override Direction ConnectOutDirection(int index)
		{
			return Direction.dirOut;
		}
		public override bool BlockIt()
		{
			return true;
		}
		public override bool IsKnot()
		{
			return true;
		}
		/// <summary>
		/// Finds pcRequest among the two out slots by reference. Returns true only when it is
		/// found, is not null, and the object at its out end has the default ClassType value.
		/// </summary>
		public override bool IsLastKnot(PipeCollection pcRequest)
		{
			PipeCollection pc = null;
			bool bFound = false;
			for(int i = 0; i < m_nMaxOutIndex; i++)
			{
				pc = GetPipeCollectionOut(i);
				if(pc == pcRequest)
				{
					bFound = true;
					break;
				}
			}
			if(bFound && (pc != null))
			{
				GraphicObject_Base go = pc.GraphicObjectOut;
				if(go.m_classType == default(ClassType))
				{
					return true;
				}
			}
			return false;
		}
		public override bool AllowDrop(GraphicObject_Base go)
		{
			if((go.m_classType == ClassType.Start))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	#endregion
}
