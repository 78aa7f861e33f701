using System;

namespace Talrovel.Util.ToolBars
{
    public class ControlCreatedEventArgs : EventArgs
    {
        public object Control { get; private set; }
        public Type ControlType { get; private set; }

        public ControlCreatedEventArgs(Type controlType, object control)
        {
            ControlType = controlType;
            Control = control;
        }
    }
}
