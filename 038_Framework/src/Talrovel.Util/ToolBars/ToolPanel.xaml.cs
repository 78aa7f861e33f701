/*
 * Shows, in a user control, the tool panel of the active toolbar set whose ID equals this
 * control's ID, laid out as a UniformGrid of bordered toolbar views. The content is rebuilt
 * whenever ID or DisplayName changes, when the control loads and when the active toolbar set
 * changes. Each rebuild first clears what the previous one showed. A menu item carrying a
 * ToolPanel in its Tag switches the active toolbar set to that panel's ID.
 */
using Talrovel.Util.Automation;
using Talrovel.Util.ToolBars.ToolBarItems;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using Talrovel.Util.ToolBars.ToolBarControls;

namespace Talrovel.Util.ToolBars
{
    public partial class ToolPanel : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        private TalrovelToolPanel _toolPanelSource;

        /// <summary>
        /// ID and DisplayName share the PanelChanged callback, so a change to either one rebuilds
        /// the panel.
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName", typeof(string), typeof(ToolPanel), new PropertyMetadata(new PropertyChangedCallback(PanelChanged)));

        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        public static readonly DependencyProperty IDProperty = DependencyProperty.Register("ID", typeof(string), typeof(ToolPanel), new PropertyMetadata(new PropertyChangedCallback(PanelChanged)));

        public string ID
        {
            get { return (string)GetValue(IDProperty); }
            set { SetValue(IDProperty, value); }
        }


        public TalrovelToolPanel ToolPanelSource
        {
            get { return _toolPanelSource; }
            private set
            {
                _toolPanelSource = value;
            }
        }

        public ToolPanel()
        {
            InitializeComponent();
        }


        private static void PanelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ToolPanel ctTray)
            {
                ctTray?.InitializePanel();
            }
        }

        private void InitializePanel()
        {
            // Before the control has loaded, the rebuild is deferred to Loaded; the lambda stays
            // attached, so every later Loaded event rebuilds the panel as well.
            if (this.IsLoaded)
            {
                // Clearing first leaves the control empty, with a null ToolPanelSource, when no
                // panel in the active set has this ID.
                ToolPanelSource = null;
                myPanel.Content = null;

                foreach (TalrovelToolPanel drToolBar in TalrovelToolBarTray.Instance.ToolPanels)
                {
                    if (drToolBar.ID == ID)
                    {
                        drToolBar.IsVisible = true;
                        drToolBar.AutomatorId = ID;
                        AutomatorProperties.SetsControlType(myPanel,GetType()); 
                        ToolPanelSource = drToolBar;
                        UniformGrid uniGrid = new UniformGrid();
                        uniGrid.Columns = drToolBar.Columns;
                        myPanel.Content = uniGrid;
                        foreach (TalrovelToolBar talrovelToolBar in drToolBar.ToolBars)
                        {
                            // Toolbars without an ID or without command items get no cell in the
                            // grid.
                            if ((!string.IsNullOrEmpty(talrovelToolBar.ID)) && (talrovelToolBar.CommandToolbarItems.Count>0))
                            {
                                Border border = new Border();
                                border.Padding = new System.Windows.Thickness(1);
                                border.BorderThickness = new System.Windows.Thickness(1);
                                border.BorderBrush = System.Windows.Media.Brushes.LightGray;
                                border.CornerRadius = new System.Windows.CornerRadius(2);
                                border.Background = System.Windows.Media.Brushes.WhiteSmoke;
                                border.Name = talrovelToolBar.ID;
                                // A PanelToolBarBorder style found in the resources is used first;
                                // otherwise TalrovelPanelToolBarBorder is referenced, and either
                                // reference follows later resource changes.
                                if (this.TryFindResource("PanelToolBarBorder") == null)
                                {
                                    border.SetResourceReference(FrameworkElement.StyleProperty, "TalrovelPanelToolBarBorder");
                                }
                                else
                                {
                                    border.SetResourceReference(FrameworkElement.StyleProperty, "PanelToolBarBorder");
                                }
                                uniGrid.Children.Add(border);
                                // This local value overrides any border brush from the style just
                                // referenced, since a local value takes precedence over a style
                                // setter.
                                border.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LightGray) { Opacity = 0.2 };
                                talrovelToolBar.MaxColumn = 1;
                                // A WPF element can have only one logical parent, so the view is
                                // detached from the Border of an earlier rebuild before it goes
                                // into the new one.
                                if (talrovelToolBar.View is UIElement toolBarView && LogicalTreeHelper.GetParent(toolBarView) is Border oldBorder)
                                {
                                    oldBorder.Child = null;
                                }
                                border.Child = talrovelToolBar.View;
                                talrovelToolBar.IsVisible = true;
                                // For example, panel ID Edit and toolbar ID Clip give the
                                // automation ID Edit_Clip.
                                talrovelToolBar.AutomatorId = ID + "_" + talrovelToolBar.ID;
                            }
                        }
                        // Unsubscribing before subscribing keeps a single handler however often
                        // the panel is rebuilt; the event belongs to the manager and is reached
                        // through the tray.
                        TalrovelToolBarTray.Instance.ActiveToolbarSetChanged -= Instance_ActiveToolbarSetChanged;
                        TalrovelToolBarTray.Instance.ActiveToolbarSetChanged += Instance_ActiveToolbarSetChanged;
                        // Only the first panel with a matching ID is shown.
                        break;
                    }
                }
            }
            else
            {
                this.Loaded += (sender, e) => InitializePanel();
            }
        }

        private void Instance_ActiveToolbarSetChanged(object sender, EventArgs e)
        {
            InitializePanel();
        }


        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem item)
            {
                if (item.Tag is ToolPanel panel)
                {
                    // The panel's ID is used as a toolbar set ID; if no set has that ID, the
                    // setter changes nothing.
                    TalrovelToolBarTray.Instance.ActiveToolbarSet = panel.ID;
                }
            }
        }


        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
    }
}
