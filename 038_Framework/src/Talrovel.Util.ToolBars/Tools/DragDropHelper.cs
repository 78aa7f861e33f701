/*
 * Finds the data item under a point in an ItemsControl. It hit-tests the point, then walks up the
 * visual parents until one of them is a container generated for an item.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Talrovel.Util.ToolBars.Tools
{
    internal class DragDropHelper
    {

        public static object GetDataFromItemsControl(ItemsControl source, Point point)
        {
            UIElement element = source.InputHitTest(point) as UIElement;
            if (element != null)
            {
                object data = DependencyProperty.UnsetValue;

                // The hit element is often a child inside a container, for example text within a
                // list item, so the loop climbs parent by parent.
                while (data == DependencyProperty.UnsetValue)
                {
                    // Try to get the object value for the corresponding visual
                    data = source.ItemContainerGenerator.ItemFromContainer(element);

                    // If it's not found, use the visual's parent
                    if (data == DependencyProperty.UnsetValue)
                    {
                        element = VisualTreeHelper.GetParent(element) as UIElement;
                    }

                    // Climbing up to the ItemsControl itself means the point lies over no item,
                    // such as empty space after the last one, so the result is null.
                    if (element == source)
                    {
                        return null;
                    }
                }

                if (data != DependencyProperty.UnsetValue)
                {
                    return data;
                }
            }

            return null;
        }
    }
}
