/*
 * A trash target that accepts user knots, objects, user angles and starts, but refuses anything
 * owned by the Object grid.
 */
using System;
using System.Windows.Forms;

namespace Talrovel.Schemagenerator
{
	#region GraphicObject_Trash
	public class GraphicObject_Trash : GraphicObject_Base
	{
		public GraphicObject_Trash(IDropReceiver floorHandler)
		{
			m_floorHandler		= floorHandler;
			m_ownerType			= floorHandler.GetHandlerGridType();
			m_classType			= ClassType.Trash;
			ClearAll();
		}
		public override bool AllowDrop(GraphicObject_Base go)
		{
			// The owner check comes first, so even a ClassType.Object item from the Object grid is
			// refused.
			if(go.OwnerType == GridType.Object)
			{
				return false;
			}
			switch(go.m_classType)
			{
				case ClassType.UserKnot : return true;
				case ClassType.Object : return true;
				case ClassType.AngleUser : return true;
				case ClassType.Start : return true;
				default : return false;
			}
		}
	}
	#endregion
}
