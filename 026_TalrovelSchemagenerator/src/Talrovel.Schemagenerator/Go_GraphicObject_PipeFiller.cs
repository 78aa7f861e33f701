/*
 * A filler piece inside a pipe collection. It has no subtype and no links, and reports its parent
 * collection and that collection's section. It draws a horizontal or vertical filler image for the
 * floor handler's module, plus the modified and selected offsets.
 */
using System.Collections;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	#region GraphicObject_PipeFiller
	public class GraphicObject_PipeFiller : GraphicObject_Base
	{
		
		public			PipeCollection		m_pipeCollectionParent;
		
		public GraphicObject_PipeFiller(IDropReceiver floorHandler,  PipeCollection pipeCollectionParent)
		{
			m_floorHandler	  = floorHandler;
			m_ownerType		  = floorHandler.GetHandlerGridType();
			m_pipeCollectionParent = pipeCollectionParent;
			m_classType		  = ClassType.Filler;
			ClearAll();
		}

		public override EditModus getEditModus()
		{
			return EditModus.MULTIEDIT;
		}

		public override void getSectionList(ref ArrayList sectionList)
		{
			// Without a parent collection, the section list stays unchanged.
			if (m_pipeCollectionParent != null)
			{
				sectionList.Add(m_pipeCollectionParent.Section);
			}
		}
		public override PipeCollection GetUniquePipeCollection()
		{
			return m_pipeCollectionParent;
		}
		public override int GetImageIndex()
		{
			int index = GetIndex();	
			return index + m_nModifiedOffSet + m_nSelectedOffSet;
		}

		public override int GetIndex()
		{
			Modul modul = m_floorHandler.GetModul();
			ImageType GO_FILLER, GO_FILLERVERT;
			// Unlike the pipe, an unknown module falls back to the TW error image without showing
			// a message box.
			switch (modul)
			{
				case Modul.TW:
					GO_FILLER		 = ImageType.TW_GO_FILLER;
					GO_FILLERVERT	 = ImageType.TW_GO_FILLERVERT;
					break;
				case Modul.AW:
					GO_FILLER		 = ImageType.AW_GO_FILLER;
					GO_FILLERVERT	 = ImageType.AW_GO_FILLERVERT;
					break;
				case Modul.HZ:
					GO_FILLER		 = ImageType.HZ_GO_FILLER;
					GO_FILLERVERT	 = ImageType.HZ_GO_FILLERVERT;
					break;
				case Modul.NG:
					GO_FILLER		 = ImageType.NG_GO_FILLER;
					GO_FILLERVERT	 = ImageType.NG_GO_FILLERVERT;
					break;
				default:
					GO_FILLER		 = ImageType.TW_GO_ERROR;
					GO_FILLERVERT	 = ImageType.TW_GO_ERROR;
					break;
			}
			// Only dirUp selects the vertical image. Every other direction, including in and out,
			// gets the horizontal filler.
			if(m_Dir == Direction.dirUp)
			{
				return (int)GO_FILLERVERT;
			}
			else
			{
				return (int)GO_FILLER;
			}
		}
	}
	#endregion
}
