using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Represents the basic DataTemplate dialog.
    /// </summary>
    public class DataTemplateDialog : StudioBaseWindow
    {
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
            { return null; }
            set
            {
                return;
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
            { return null; }
            set
            {
                return;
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
            { return null; }
            set
            {
                return;
            }
        }

        #endregion Public Properties

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTemplateDialog"/> class.
        /// </summary>
        public DataTemplateDialog()
        {
        }

        #endregion Construction

        #region Private Methods

        private void DataTemplateDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Finds the visual child.
        /// </summary>
        /// <typeparam name="childItem">The type of the child item.</typeparam>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
        { return null; }

        /// <summary>
        /// Sets the width and height from embedded user control.
        /// </summary>
        private void SetWidthAndHeightFromEmbeddedUserControl()
        { }

        private void value_DialogClosing(object sender, EventArgs e)
        {
        }

        private void value_DialogResultChanged(object sender, EventArgs e)
        {
        }

        #endregion Private Methods
    }
}
