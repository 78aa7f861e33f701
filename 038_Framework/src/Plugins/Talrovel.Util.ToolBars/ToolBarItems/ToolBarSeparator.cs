/*
 * Marks a separator between toolbar items and adds nothing beyond its constructors.
 */
namespace Talrovel.Util.ToolBars.ToolBarItems {
    public class ToolBarSeparator : ToolBarItem {

        public ToolBarSeparator() {            
        }

        public ToolBarSeparator(ToolBarItem obj) : base(obj) {
        }
    }
}
