using System;
using System.Collections.Generic;

namespace Talrovel.Util.ToolBars
{
    public class ControlCreatedEventArgs : EventArgs
    {
        public object Control { get; private set; }
        public Type ControlType { get; private set; }

        /// <summary>
        /// The toolbar sets (UI contexts) the control is shown in, filled by the handlers; none: all sets.
        /// </summary>
        public ICollection<string> ControlCollection { get; private set; }

        /// <summary>
        /// Starts with an empty ControlCollection, so handlers can add set names straight away;
        /// left empty, the control shows in every set.
        /// </summary>
        public ControlCreatedEventArgs(Type controlType, object control)
        {
            ControlType = controlType;
            Control = control;
            ControlCollection = new List<string>();
        }
    }
}
