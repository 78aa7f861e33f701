/*
 * A pipe segment on a schema grid. It belongs to one parent PipeCollection and can be linked to a
 * previous and a next pipe segment. Its picture is chosen from the floor handler's module, its
 * stored image subtype and its direction. GetImageIndex takes the base image from GetIndex and
 * adds the modified and selected offsets.
 */
using System.Collections;
using System.Windows.Forms;


namespace Talrovel.Schemagenerator
{
	#region GraphicObject_Pipe
	public class GraphicObject_Pipe : GraphicObject_Base
	{
		public ImageType	m_armatureSubType;			// image subtype filler or normal or angle
		public			GraphicObject_Pipe	m_prevPipe;
		public			GraphicObject_Pipe	m_nextPipe;
		public			PipeCollection		m_pipeCollectionParent;
		
		/// <summary>
		/// Pipes have no in or out connection slots: both max indices are 0 and both collection
		/// arrays are null. They also start unlinked from other pipes.
		/// </summary>
		public GraphicObject_Pipe(ImageType armatureSubType, IDropReceiver floorHandler, PipeCollection pipeCollectionParent)
		{
			m_floorHandler	  = floorHandler;
			m_ownerType		  = floorHandler.GetHandlerGridType();
			m_pipeCollectionParent = pipeCollectionParent;
			m_classType		  = ClassType.Pipe;
			m_armatureSubType = armatureSubType;
			m_nMaxInIndex  = 0;
			m_nMaxOutIndex = 0;
			m_pipeCollectionIn  = null;
			m_pipeCollectionOut = null;
			m_prevPipe  = null;
			m_nextPipe  = null;
			ClearAll();
		}
		public override PipeCollection GetUniquePipeCollection()
		{
			return m_pipeCollectionParent;
		}

		public override EditModus getEditModus()
		{
			return EditModus.MULTIEDIT;
		}

		public override void getSectionList(ref ArrayList sectionList)
		{
			if (m_pipeCollectionParent != null)
			{
				sectionList.Add(m_pipeCollectionParent.Section);
			}
		}
		public override int GetImageIndex()
		{
			int index = GetIndex();	
			return index + m_nModifiedOffSet + m_nSelectedOffSet;
		}

		public override int GetIndex()
		{
			ImageType index = m_armatureSubType;	
			Modul modul = m_floorHandler.GetModul();
			ImageType FILLER, FILLERVERT, PIPE_UKN_DIR, ANGLE_LEFT, ANGLE_RIGHT;
			// The module selects a family of five image types. An unknown module maps all five to
			// the TW error image and shows a message box on every call.
			switch (modul)
			{
				case Modul.TW:
					FILLER		 = ImageType.TW_GO_PIPE;
					FILLERVERT	 = ImageType.TW_GO_PIPE_VERT;
					PIPE_UKN_DIR = ImageType.TW_GO_ANGLE_UNKNOWN_DIR;
					ANGLE_LEFT	 = ImageType.TW_GO_ANGLE_LEFT;
					ANGLE_RIGHT	 = ImageType.TW_GO_ANGLE_RIGHT;
					break;
				case Modul.AW:
					FILLER		 = ImageType.AW_GO_PIPE;
					FILLERVERT	 = ImageType.AW_GO_PIPE_VERT;
					PIPE_UKN_DIR = ImageType.AW_GO_ANGLE_UNKNOWN_DIR;
					ANGLE_LEFT	 = ImageType.AW_GO_ANGLE_LEFT;
					ANGLE_RIGHT	 = ImageType.AW_GO_ANGLE_RIGHT;
					break;
				case Modul.HZ:
					FILLER		 = ImageType.HZ_GO_PIPE;
					FILLERVERT	 = ImageType.HZ_GO_PIPE_VERT;
					PIPE_UKN_DIR = ImageType.HZ_GO_ANGLE_UNKNOWN_DIR;
					ANGLE_LEFT	 = ImageType.HZ_GO_ANGLE_LEFT;
					ANGLE_RIGHT	 = ImageType.HZ_GO_ANGLE_RIGHT;
					break;
				case Modul.NG:
					FILLER		 = ImageType.NG_GO_PIPE;
					FILLERVERT	 = ImageType.NG_GO_PIPE_VERT;
					PIPE_UKN_DIR = ImageType.NG_GO_ANGLE_UNKNOWN_DIR;
					ANGLE_LEFT	 = ImageType.NG_GO_ANGLE_LEFT;
					ANGLE_RIGHT	 = ImageType.NG_GO_ANGLE_RIGHT;
					break;
				default:
					FILLER		 = ImageType.TW_GO_ERROR;
					FILLERVERT	 = ImageType.TW_GO_ERROR;
					PIPE_UKN_DIR = ImageType.TW_GO_ERROR;
					ANGLE_LEFT	 = ImageType.TW_GO_ERROR;
					ANGLE_RIGHT	 = ImageType.TW_GO_ERROR;
					MessageBox.Show("Modul ERROR2");
					break;
			}
			// Going up, only the plain pipe is swapped for its vertical form. With module TW and
			// subtype TW_GO_PIPE the result is (int)TW_GO_PIPE_VERT, while an angle keeps its own
			// image.
			if(m_Dir == Direction.dirUp)
			{
				if(index == FILLER)
				{
					return (int)FILLERVERT;
				}
				else
				{
					return (int)index;
				}
			}
			else if(m_Dir == Direction.dirOut)
			{
				// An angle of unknown direction is resolved by the column side. Side 1 gives left
				// going out and right coming in; any other side gives the reverse. m_Column is
				// read only for this case.
				if(index == PIPE_UKN_DIR)
				{
					if(m_Column.m_nSide == 1)
						return (int)ANGLE_LEFT;
					else
						return (int)ANGLE_RIGHT;
				}
			}
			else if(m_Dir == Direction.dirIn)
			{
				if(index == PIPE_UKN_DIR)
				{
					if(m_Column.m_nSide == 1)
						return (int)ANGLE_RIGHT;
					else
						return (int)ANGLE_LEFT;
				}
			}
			// Every other direction and subtype returns the stored subtype unchanged.
			return (int) index;
		}


	}
	#endregion 
}
