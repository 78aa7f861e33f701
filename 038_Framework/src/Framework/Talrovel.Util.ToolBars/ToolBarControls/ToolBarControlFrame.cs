/*
 * Toolbar control that records a Type. Object returns a clone of this control once ObjectType is
 * set, and null before.
 */
using System;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
	public class ToolBarControlFrame : ToolBarControl
	{
		public Type ObjectType
		{
			get { return this._objectType; }
			set { this._objectType = value; }
		}

		public object Object
		{
			get
			{
				if (this.ObjectType != null)
				{
					return (ToolBarControl)this.Clone();
				}

				return null;
			}
		}

		Type _objectType;
	}
}
