using System.Windows;

namespace ZalroZo.UI.WPF.Controls.ExplorerTreeView
{
  /// <summary>
  /// Attached properties for the items of the <see cref="ExplorerTreeView"/>.
  /// </summary>
  public static class TreeViewItemProperties
  {
    #region Public Fields

    /// <summary>
    /// Identifies the IsRootLevel attached property.
    /// </summary>
    public static readonly DependencyProperty IsRootLevelProperty = DependencyProperty.RegisterAttached("IsRootLevel", typeof(bool), typeof(TreeViewItemProperties), new UIPropertyMetadata(false));

    #endregion

    #region Public Methods

    /// <summary>
    /// Gets whether the specified item is on the root level.
    /// </summary>
    /// <param name="obj">The item.</param>
    /// <returns><c>true</c> if the item is on the root level.</returns>
    public static bool GetIsRootLevel(DependencyObject obj)
    {
      // Items that were never set read false, the registered default. ExplorerTreeView sets true
      // only on drive nodes.
      return (bool)obj.GetValue(IsRootLevelProperty);
    }

    /// <summary>
    /// Sets whether the specified item is on the root level.
    /// </summary>
    /// <param name="obj">The item.</param>
    /// <param name="value">if set to <c>true</c> the item is on the root level.</param>
    public static void SetIsRootLevel(DependencyObject obj, bool value)
    {
      // Stores a local value on obj, which takes precedence over styles and default values.
      obj.SetValue(IsRootLevelProperty, value);
    }

    #endregion
  }
}
