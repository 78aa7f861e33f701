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
        /// <summary>
        /// Text at the moment edit mode was entered; Escape puts it back.
        /// </summary>
        private string oldText;

        /// <summary>
        /// All dependency properties are registered here, before any instance exists. The static
        /// fields below are assigned only here.
        /// </summary>
        static EditableTextBlock()
        {
            // Text binds two-way by default, so a binding without a Mode writes edits back to its
            // source.
            TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
            IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(true));
            IsInEditModeProperty = DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(false));
            // The default format "{0}" shows the text unchanged.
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
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the content is editable or not.
        /// </summary>
        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the content is in edit-mode or not.
        /// </summary>
        public bool IsInEditMode
        {
            // Reports edit mode only while IsEditable is true, even when the stored value is true.
            get { return IsEditable && (bool)GetValue(IsInEditModeProperty); }
            set
            {
                // A non-editable control ignores the setter in both directions, so switching edit
                // mode off is ignored too.
                if (!IsEditable)
                    return;
                // The text is saved only when entering edit mode.
                if (value)
                    oldText = Text;
                SetValue(IsInEditModeProperty, value);
                // The two parts switch visibility only through this setter. A binding or SetValue
                // on IsInEditModeProperty changes the value but not the visibility.
                textBlock.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
                textBox.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets a string to format the display content.
        /// </summary>
        public string TextFormat
        {
            get { return (string)GetValue(TextFormatProperty); }
            // Null or empty becomes "{0}" only through this setter. A binding or SetValue on
            // TextFormatProperty bypasses the substitution.
            set { SetValue(TextFormatProperty, string.IsNullOrEmpty(value) ? "{0}" : value); }
        }

        /// <summary>
        /// Gets the content of the format.
        /// </summary>
        /// <returns>
        /// The specified format is used to format the content.
        /// </returns>
        public string FormattedText { get { return string.Format(TextFormat, Text); } }

        /// <summary>
        /// Goes to the edit mode.
        /// </summary>
        /// <param name="sender">The <see cref="textBox"/>.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void TextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus and select-all, so typing replaces the whole text.
            textBox.Focus();
            textBox.SelectAll();
        }

        /// <summary>
        /// Handles the KeyDown event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter keeps the edited text, while Escape restores the text saved on entering edit
            // mode. Handled keeps parent elements from acting on the same key.
            if (e.Key == Key.Enter)
            {
                IsInEditMode = false;
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                IsInEditMode = false;
                Text = oldText;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the MouseLeftButtonUp event of the TextBlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Time of the release, in milliseconds; the next press is compared against it.
            clicktime = e.Timestamp;
        }

        /// <summary>
        /// Handles the MouseLeftButtonDown event of the TextBlock control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // a second click within the double-click time starts editing
            if (e.Timestamp - clicktime < System.Windows.Forms.SystemInformation.DoubleClickTime)
            {
                // For example, a release at 10 000 ms and the next press at 10 300 ms, with a 500
                // ms double-click time, give 300 < 500, so editing starts.
                IsInEditMode = true;
                e.Handled = true;
            }
        }


        /// <summary>
        /// Leaves the edit mode when the TextBox looses the Focus.
        /// </summary>
        /// <param name="sender">The <see cref="textBox"/>.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Losing focus ends editing like Enter, keeping the edited text.
            IsInEditMode = false;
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
