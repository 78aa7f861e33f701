using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalroZo.Engine;

namespace ZalroZo.UI.WPF.Controls
{
    /// <summary>
    /// Defines a UI experience to make changes of a Text Property.
    /// </summary>
    public partial class EditableTextBlock : UserControl
    {
        private string oldText;

        static EditableTextBlock()
        {
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(true));
            IsInEditModeProperty = DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(false));
            TextFormatProperty = DependencyProperty.Register("TextFormat", typeof(string), typeof(EditableTextBlock), new PropertyMetadata("{0}"));
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="EditableTextBlock"/> class.
        /// </summary>
        public EditableTextBlock()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the contend of the element.
        /// </summary>
        public string Text
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the content is editable or not.
        /// </summary>
        public bool IsEditable
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the content is in edit-mode or not.
        /// </summary>
        public bool IsInEditMode
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Gets or sets a string to format the display content.
        /// </summary>
        public string TextFormat
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets the content of the format.
        /// </summary>
        /// <returns>
        /// The specified format is used to format the content.
        /// </returns>
        public string FormattedText { get { return null; } }

        /// <summary>
        /// Goes to the edit mode.
        /// </summary>
        /// <param name="sender">The <see cref="textBox"/>.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the KeyDown event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handles the MouseLeftButtonUp event of the TextBlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Handles the MouseLeftButtonDown event of the TextBlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }


        /// <summary>
        /// Leaves the edit mode when the TextBox looses the Focus.
        /// </summary>
        /// <param name="sender">The <see cref="textBox"/>.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
        }

        /// <summary>
        /// Saves the <see cref="System.Windows.DependencyProperty"/> value for the <see cref="Text"/> property.
        /// </summary>
        public static readonly DependencyProperty TextProperty;

        /// <summary>
        /// Saves the <see cref="System.Windows.DependencyProperty"/> value for the <see cref="IsEditable"/> property.
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty;

        /// <summary>
        /// Saves the <see cref="System.Windows.DependencyProperty"/> value for the <see cref="IsInEditMode"/> property.
        /// </summary>
        public static readonly DependencyProperty IsInEditModeProperty;

        /// <summary>
        /// Saves the <see cref="System.Windows.DependencyProperty"/> value for the <see cref="TextFormat"/> property.
        /// </summary>
        public static readonly DependencyProperty TextFormatProperty;

        /// <summary>
        /// Saves the last clicktime of the <see cref="mainControl"/>.
        /// </summary>
        private int clicktime;
    }
}
