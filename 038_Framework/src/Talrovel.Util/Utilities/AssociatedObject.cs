using System.Windows;
using System.Windows.Media;

namespace Talrovel.Util.Utilities
{
    /// <summary>
    /// Finds the elements an element belongs to.
    /// </summary>
    public static class AssociatedObject
    {
        /// <summary>
        /// The nearest element of type T above the element (visual tree, else logical tree); null if none.
        /// </summary>
        public static T GetParent<T>(DependencyObject element) where T : DependencyObject
        {
            var parent = GetParentObject(element);
            while (parent != null && !(parent is T))
                parent = GetParentObject(parent);
            return (T)parent;
        }

        static DependencyObject GetParentObject(DependencyObject element)
        {
            var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null;
            return parent ?? LogicalTreeHelper.GetParent(element);
        }
    }
}
