using System;
using System.Runtime.Serialization;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Where the toolbars of a toolbar set are placed.
    /// </summary>
    public enum ToolBarLocation
    {
        /// <summary>
        /// In the top tray of the ToolBarPanel.
        /// </summary>
        HorizontalTop
    }

    /// <summary>
    /// A toolbar set named after a UI context of the application, as the studio adds them.
    /// </summary>
    [Serializable]
    public class ToolBarSet : ToolbarSet
    {
        public ToolBarSet(string name, ToolBarLocation location)
        {
            ID = name;
            Location = location;
        }

        protected ToolBarSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ToolBarLocation Location { get; private set; }
    }
}
