/*
 * Supplies a style selector that hands every style choice to the base StyleSelector unchanged.
 */
using System.Windows.Controls;

namespace Talrovel.Util.ToolBars
{
    public class MenuItemStyleSelector : StyleSelector
    {
        public override System.Windows.Style SelectStyle(object item, System.Windows.DependencyObject container)
        {
            return base.SelectStyle(item, container);
        }
    }
}
