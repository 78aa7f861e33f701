using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalroZo.Engine.ViewModels;
using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Represents the basic DataTemplate dialog.
    /// </summary>
    public class DataTemplateDialog : StudioBaseWindow
    {
        /// <summary>
        /// Points the default style key at this type, so the theme style for DataTemplateDialog
        /// applies instead of the base window's.
        /// </summary>
        static DataTemplateDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DataTemplateDialog), new FrameworkPropertyMetadata(typeof(DataTemplateDialog)));
        }

        #region Public Properties

        public static readonly DependencyProperty DescriptionProperty =
                    DependencyProperty.Register("Description",
                                                typeof(String),
                                                typeof(DataTemplateDialog));

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            { return (string)GetValue(DescriptionProperty); }
            set
            {
                SetValue(DescriptionProperty, value);
            }
        }

        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image",
                                        typeof(ImageSource),
                                        typeof(DataTemplateDialog));

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public ImageSource Image
        {
            get
            { return (ImageSource)GetValue(ImageProperty); }
            set
            {
                SetValue(ImageProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the dialog view model.
        /// </summary>
        /// <value>
        /// The dialog view model.
        /// </value>
        public DialogViewModel ViewModel
        {
            get
            { return Content as DialogViewModel; }
            // The value must not be null: its DisplayName becomes the title and its
            // DialogResultChanged is subscribed. Each assignment adds one more subscription, and
            // only closing removes it.
            set
            {
                // the view of the view model is found by its DataTemplate
                Content = value;
                DataContext = value;
                Title = value.DisplayName;
                value.DialogResultChanged += value_DialogResultChanged;
            }
        }

        #endregion Public Properties

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTemplateDialog"/> class.
        /// </summary>
        public DataTemplateDialog()
        {
            // Sizing waits for Loaded, because the DialogUserControl can only be found in the
            // visual tree once the content's template has been applied.
            Loaded += DataTemplateDialog_Loaded;
            // Unhooks from the view model on closing, so a view model kept after the dialog no
            // longer closes this window when its result changes.
            Closing += value_DialogClosing;
        }

        #endregion Construction

        #region Private Methods

        private void DataTemplateDialog_Loaded(object sender, RoutedEventArgs e)
        {
            SetWidthAndHeightFromEmbeddedUserControl();
        }

        /// <summary>
        /// Finds the visual child.
        /// </summary>
        /// <typeparam name="childItem">The type of the child item.</typeparam>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        {
            // Depth-first search. Each child is tested, and its subtree is searched before the
            // next sibling. The first match wins, and the result is null when there is none.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                childItem item = child as childItem ?? FindVisualChild<childItem>(child);
                if (item != null)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Sets the width and height from embedded user control.
        /// </summary>
        private void SetWidthAndHeightFromEmbeddedUserControl()
        {
            DialogUserControl control = FindVisualChild<DialogUserControl>(this);
            // Without an embedded DialogUserControl, the window keeps its own size and resize
            // settings.
            if (control == null)
                return;
            SizeToContent = control.DialogSizeToContent;
            ResizeMode = control.DialogResizeMode;
            // the sizes the control gives (0: not given)
            DependencyProperty[] properties = { WidthProperty, HeightProperty, MinWidthProperty, MinHeightProperty, MaxWidthProperty, MaxHeightProperty };
            // Same order as properties: sizes[i] belongs to properties[i].
            double[] sizes = { control.DialogWidth, control.DialogHeight, control.DialogMinWidth, control.DialogMinHeight, control.DialogMaxWidth, control.DialogMaxHeight };
            for (int i = 0; i < sizes.Length; i++)
            {
                // Only positive sizes are applied. For example, DialogWidth 400 and DialogHeight 0
                // set Width to 400 and leave Height unchanged.
                if (sizes[i] > 0)
                    SetValue(properties[i], sizes[i]);
            }
        }

        private void value_DialogClosing(object sender, EventArgs e)
        {
            // ViewModel is null when Content was never set or is not a DialogViewModel.
            if (ViewModel != null)
                ViewModel.DialogResultChanged -= value_DialogResultChanged;
        }

        private void value_DialogResultChanged(object sender, EventArgs e)
        {
            // the view model has its result (OK, cancel): the dialog closes
            Close();
        }

        #endregion Private Methods
    }
}
