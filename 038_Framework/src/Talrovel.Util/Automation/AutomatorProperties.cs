using System;
using System.Windows;
using System.Windows.Automation;

namespace Talrovel.Util.Automation
{
    /// <summary>
    /// Marks elements for UI automation.
    /// </summary>
    public static class AutomatorProperties
    {
        /// <summary>
        /// Tells UI automation the type of control the element shows (its item type).
        /// </summary>
        public static void SetsControlType(DependencyObject element, Type controlType)
        {
            AutomationProperties.SetItemType(element, controlType.FullName);
        }
    }
}
