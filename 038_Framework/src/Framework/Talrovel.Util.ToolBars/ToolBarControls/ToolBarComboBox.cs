/*
 * Toolbar control that holds a list of choices and the current choice as WPF dependency
 * properties, so both can be bound. Any change to SelectedItem, whether from code or a binding, is
 * passed on to OnPropertyChanged under the name "SelectedItem".
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Talrovel.Util.ToolBars.ToolBarControls
{
	public class ToolBarComboBox : ToolBarSizeableControl
	{
		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ToolBarComboBox));

		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(ToolBarComboBox),
					new PropertyMetadata(SelectedItemChanged));

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
			set
			{
				this.SetValue(ItemsSourceProperty, value);
			}
		}

		public object SelectedItem
		{
			get { return this.GetValue(SelectedItemProperty); }
			set
			{
				this.SetValue(SelectedItemProperty, value);
			}
		}

		private static void SelectedItemChanged(DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			((ToolBarComboBox)d).OnPropertyChanged("SelectedItem");
		}
	}
}
