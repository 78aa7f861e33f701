using System.Xml.Linq;

namespace Talrovel.Util.ToolBars.ToolBarItems
{
    /// <summary>
    /// Main menu.
    /// </summary>
    public class TalrovelMenu:ToolbarItemCollection
    {
        public TalrovelMenu(ToolbarItemCollection obj)
            : base(obj)
        {

        }

        public TalrovelMenu()
        {

        }

        /// <summary>
        /// A toolbar set reads its main menu from &lt;mainmenu&gt;.
        /// </summary>
        public override XElement ToXElement()
        {
            var result = base.ToXElement();
            // The base names the element after the runtime type, so it is renamed here.
            result.Name = "mainmenu";
            return result;
        }
    }
}
