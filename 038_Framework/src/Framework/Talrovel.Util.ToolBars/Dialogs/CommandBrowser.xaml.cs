/*
 * Lets the user pick a toolbar command from the global toolbar state, either by double-clicking it
 * or by dragging it out as a copy. Categories has no backing field: each read rebuilds it from
 * MainFramework.State.Toolbars, filtered by MatchesFilter, sorted by display name and then
 * alternative text, and grouped by the string Tag. The three filter setters raise a change for
 * Categories so that bound views read it again. A left press records the start point and the ID
 * under the cursor, and a later move past the system drag distance starts the drag with the
 * matching entries, then closes the dialog with a true result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars.Dialogs
{
	public partial class CommandBrowser : Window, INotifyPropertyChanged
	{
        public IEnumerable<object> Categories
        {
            get
            {
                // One culture-aware, case-insensitive comparer serves both sorts and the final
                // group ordering, so "apple" comes before "Banana" whatever the case.
                var comparer = StringComparer.Create(CultureInfo.CurrentCulture, ignoreCase: true);
                // GroupBy keeps the earlier sort order inside each group. An item with a null Tag
                // lands in the group keyed by the empty string, which the key ordering puts first.
                // A non-null Tag must be a string, or the cast throws InvalidCastException.
                return MainFramework.State.Toolbars.OfType<ToolBarControl>().Where(this.MatchesFilter)
                    .OrderBy(p => p.DisplayName, comparer)
                    .ThenBy(p => p.AlternativeText, comparer)
                    .GroupBy(p => p.Tag != null ? (string)p.Tag : "")
                    .OrderBy(p => p.Key, comparer);
            }
        }
        
        public ICommand ClearFilterCommand { get; private set; }

        public bool ExcludeMenuItems
        {
            get { return _excludeMenuItems; }
            set
            {
                _excludeMenuItems = value;
                OnPropertyChanged("ExcludeMenuItems");
                // Announcing Categories makes bound views re-run the filter with the new flag.
                OnPropertyChanged("Categories");
            }
        }

        public bool ExcludeToolbarItems
        {
            get { return _excludeToolbarItems; }
            set
            {
                _excludeToolbarItems = value;
                OnPropertyChanged("ExcludeToolbarItems");
                OnPropertyChanged("Categories");
            }
        }

        public string FilterText 
        {
            get { return _filterText; }
            set
            {
                _filterText = value;
                OnPropertyChanged("FilterText");
                // A null or empty text is treated by MatchesFilter as no filter at all.
                OnPropertyChanged("Categories");
            }
        }

        public ToolBarControl SelectedItem { get; set; }

        public CommandBrowser() { this.InitializeComponent(); }

        private void clearFilter() { this.FilterText = ""; }


		#region INotifyPropertyChanged Members
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

        bool _excludeMenuItems;
		bool _excludeToolbarItems;
		string _filterText;
		/// <summary>
		/// Mouse position at the last left press, relative to the window root because GetPosition
		/// gets null. The move handler compares against it to detect a drag.
		/// </summary>
		Point _StartPoint;
		/// <summary>
		/// ID of the command under the last press. It is the empty string when the press hit no
		/// list item.
		/// </summary>
		string CommandId;

		private void ListBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			_StartPoint = e.GetPosition(null);
			// The original source is usually an element inside the item template, so the loop
			// climbs the visual tree until it reaches a ListBoxItem or runs out of parents.
			var obj = (DependencyObject)e.OriginalSource;
			while (!(obj is ListBoxItem) && (obj != null)) obj = VisualTreeHelper.GetParent(obj);

			if (obj == null)
			{
				CommandId = "";
				return;
			}
			else
				CommandId = (((ListBoxItem)obj).Content as ToolBarControl)?.ID;
		}


		private void ListBox_PreviewMouseMove(object sender, MouseEventArgs e)
		{
			var mousePos = e.GetPosition(null);
			// Only the absolute components matter. For example, with a system minimum of 4, a 5 px
			// move to the right starts a drag.
			var diff = _StartPoint - mousePos;


			if (e.LeftButton == MouseButtonState.Pressed &&
				 (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
				  Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
			{
				if (CommandId != "")
				{
					// The search covers the grouped ItemsSource of CategorieList, not the full
					// toolbar state, so only entries passing the current filter can be dragged.
					// Every shown entry with that ID is included.
					var commands = from grouping in this.CategorieList.ItemsSource.OfType<IGrouping<string, ToolBarControl>>()
								   from item in grouping
								   where item.ID == CommandId
								   select item;

					if (commands.Count() > 0)
					{
                        var dragData = new List<object>();
                        foreach (var item in commands) dragData.Add(item);
                        // The payload type List<object> is what the toolbar editor's drag handlers
                        // check for. DoDragDrop returns only when the drop completes or is
                        // cancelled.
                        DragDrop.DoDragDrop(this, dragData, DragDropEffects.Copy);
						// The drop result is not checked, so the dialog closes with true even if
						// the drop was refused.
						this.DialogResult = true;
						this.Close();
					}
				}
			}
		}

		private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			var obj = (DependencyObject)e.OriginalSource;
			while (!(obj is ListBoxItem) && (obj != null)) obj = VisualTreeHelper.GetParent(obj);

			if (obj != null)
			{
				// SelectedItem becomes null when the item's content is not a ToolBarControl, and
				// the dialog still closes with true.
				SelectedItem = ((ListBoxItem)obj).Content as ToolBarControl;
				this.DialogResult = true;
				this.Close();
			}
		}

        /// <summary>
        /// The type exclusions apply first. After that, an empty filter accepts everything;
        /// otherwise the text must occur case-insensitively in ID, DisplayName or AlternativeText.
        /// For example, "sav" matches DisplayName "Save As".
        /// </summary>
        private bool MatchesFilter(ToolBarControl item)
        {
            if (_excludeToolbarItems == true && item is ToolBarButton) return false;
            if (_excludeMenuItems == true && item is ToolBarMenuitem) return false;

            return (string.IsNullOrEmpty(this.FilterText)
                    || (item.ID != null && item.ID.IndexOf(FilterText, StringComparison.OrdinalIgnoreCase) > -1)
                    || (item.DisplayName != null && item.DisplayName.IndexOf(FilterText, StringComparison.OrdinalIgnoreCase) > -1)
                    || (item.AlternativeText != null && item.AlternativeText.IndexOf(FilterText, StringComparison.OrdinalIgnoreCase) > -1)
							);
        }

        private void myDialog_Closing(object sender, CancelEventArgs e)
        {
            // Clearing the filter on close also raises a change for Categories, so the next
            // showing starts unfiltered.
            clearFilter();
        }
    }
}
