using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Base implementation for all custom dialog Window defining basic properties
    /// and their behavor for an intended complete customization leading to a simple design paradigm..
    /// </summary>
    [TemplatePart(Name = "PART_btnYes", Type = typeof(Button))]
    [TemplatePart(Name = "PART_btnNo", Type = typeof(Button))]
    [TemplatePart(Name = "PART_btnCancel", Type = typeof(Button))]
    [TemplatePart(Name = "PART_btnOK", Type = typeof(Button))]
    public class StudioBaseDialog : StudioBaseWindow
    {
        #region Dependency Properties

        /// <summary>
        /// Indicating whether a cancel button should be visible 
        /// </summary>
        public static readonly DependencyProperty CancelButtonVisibilityProperty =
            DependencyProperty.Register("CancelButtonVisibility", typeof(Visibility), typeof(StudioBaseDialog), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Indicating whether the dialog shall be closed with ESC button. 
        /// </summary>
        public static readonly DependencyProperty CloseOnEscProperty =
            DependencyProperty.Register("CloseOnEsc", typeof(bool), typeof(StudioBaseDialog), new PropertyMetadata(true));

        /// <summary>
        /// Indicating whether the dialog shall be closed with RETURN button. 
        /// </summary>
        public static readonly DependencyProperty CloseOnReturnProperty =
            DependencyProperty.Register("CloseOnReturn", typeof(bool), typeof(StudioBaseDialog), new PropertyMetadata(true));

        /// <summary>
        /// Description text of the dialog. 
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(StudioBaseDialog), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Image displayed in the dialog.
        /// </summary>
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ImageSource), typeof(StudioBaseDialog), new PropertyMetadata(null));

        /// <summary>
        /// Indicating whether a cancel button should be enabled 
        /// </summary>
        public static readonly DependencyProperty IsCancelButtonEnabledProperty =
            DependencyProperty.Register("IsCancelButtonEnabled", typeof(bool), typeof(StudioBaseDialog), new PropertyMetadata(true));

        /// <summary>
        /// Indicating whether a no button should be enabled 
        /// </summary>
        public static readonly DependencyProperty IsNoButtonEnabledProperty =
            DependencyProperty.Register("IsNoButtonEnabled", typeof(bool), typeof(StudioBaseDialog), new PropertyMetadata(true));

        /// <summary>
        /// Indicating whether an OK button should be enabled 
        /// </summary>
        public static readonly DependencyProperty IsOKButtonEnabledProperty =
            DependencyProperty.Register("IsOKButtonEnabled", typeof(bool), typeof(StudioBaseDialog), new PropertyMetadata(true));

        /// <summary>
        /// Indicating whether a yes button should be enabled 
        /// </summary>
        public static readonly DependencyProperty IsYesButtonEnabledProperty =
            DependencyProperty.Register("IsYesButtonEnabled", typeof(bool), typeof(StudioBaseDialog), new PropertyMetadata(true));

        /// <summary>
        /// Indicating whether a no button should be visible 
        /// </summary>
        public static readonly DependencyProperty NoButtonVisibilityProperty =
            DependencyProperty.Register("NoButtonVisibility", typeof(Visibility), typeof(StudioBaseDialog), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Indicating whether an OK button should be visible 
        /// </summary>
        public static readonly DependencyProperty OKButtonVisibilityProperty =
            DependencyProperty.Register("OKButtonVisibility", typeof(Visibility), typeof(StudioBaseDialog), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Indicating whether a yes button should be visible 
        /// </summary>
        public static readonly DependencyProperty YesButtonVisibilityProperty =
            DependencyProperty.Register("YesButtonVisibility", typeof(Visibility), typeof(StudioBaseDialog), new PropertyMetadata(Visibility.Collapsed));

        #endregion

        #region Member variables

        /// <summary>
        /// Buttons found in the template parts. When a re-applied template lacks a part, the field
        /// keeps its old button and that button keeps its Click handler.
        /// </summary>
        private System.Windows.Controls.Button _btnCancel;
        private System.Windows.Controls.Button _btnNo;
        private System.Windows.Controls.Button _btnOK;
        private System.Windows.Controls.Button _btnYes;

        #endregion

        #region Constructor

        /// <summary>
        /// Create the dialog
        /// </summary>
        static StudioBaseDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StudioBaseDialog), new FrameworkPropertyMetadata(typeof(StudioBaseDialog)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the visibility of the cancel button.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public Visibility CancelButtonVisibility
        {
            // Only the OK button is visible by default. Yes, No and Cancel stay collapsed until a
            // dialog sets them.
            get { return (Visibility)base.GetValue(CancelButtonVisibilityProperty); }
            set { base.SetValue(CancelButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets a flag whether the dialog shall be closed with ESC button.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool CloseOnEsc
        {
            // Defaults to true, as does CloseOnReturn.
            get { return (bool)base.GetValue(CloseOnEscProperty); }
            set { base.SetValue(CloseOnEscProperty, value); }
        }

        /// <summary>
        /// Gets or sets a flag whether the dialog shall be closed with RETURN button.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool CloseOnReturn
        {
            get { return (bool)base.GetValue(CloseOnReturnProperty); }
            set { base.SetValue(CloseOnReturnProperty, value); }
        }

        /// <summary>
        /// Note to display for the dialog
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public string Description
        {
            get { return (string)base.GetValue(DescriptionProperty); }
            set { base.SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Image to display for the dialog
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public ImageSource Image
        {
            get { return (ImageSource)base.GetValue(ImageProperty); }
            set { base.SetValue(ImageProperty, value); }
        }

        /// <summary>
        /// Gets or sets a flag whether the cancel button should be enabled.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool IsCancelButtonEnabled
        {
            // All four buttons are enabled by default. Enabling is set independently of
            // visibility, so a collapsed button can still be enabled.
            get { return (bool)GetValue(IsCancelButtonEnabledProperty); }
            set { base.SetValue(IsCancelButtonEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a flag whether the no button should be enabled.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool IsNoButtonEnabled
        {
            get { return (bool)base.GetValue(IsNoButtonEnabledProperty); }
            set { base.SetValue(IsNoButtonEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a flag whether the OK button should be enabled.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool IsOKButtonEnabled
        {
            get { return (bool)GetValue(IsOKButtonEnabledProperty); }
            set { base.SetValue(IsOKButtonEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a flag whether the yes button should be enabled.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool IsYesButtonEnabled
        {
            get { return (bool)base.GetValue(IsYesButtonEnabledProperty); }
            set { base.SetValue(IsYesButtonEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the no button.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public Visibility NoButtonVisibility
        {
            get { return (Visibility)base.GetValue(NoButtonVisibilityProperty); }
            set { base.SetValue(NoButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the OK button.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public Visibility OKButtonVisibility
        {
            get { return (Visibility)base.GetValue(OKButtonVisibilityProperty); }
            set { base.SetValue(OKButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the yes button.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public Visibility YesButtonVisibility
        {
            get { return (Visibility)base.GetValue(YesButtonVisibilityProperty); }
            set { base.SetValue(YesButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// The view model of the dialog (its data context).
        /// </summary>
        public object ViewModel
        {
            // This is the same object as DataContext, so setting it here is what the template and
            // content bindings see and inherit.
            get { return DataContext; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Whether the dialog was closed with a positive response (OK or Yes).
        /// </summary>
        public bool IsPositiveResult
        {
            // DialogResult is null while the dialog is open or when it was closed without a
            // button, e.g. from the title bar. In that case both this and IsNegativeResult are
            // false.
            get { return DialogResult == true; }
        }

        /// <summary>
        /// Whether the dialog was closed with a negative response (No or Cancel).
        /// </summary>
        public bool IsNegativeResult
        {
            get { return DialogResult == false; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. 
        /// In simplest terms, this means the method is called just before a UI element displays in an application. 
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Each part is optional. When FindName returns null (part missing or not a Button),
            // the field and its handler are left as they were. When the template is applied again,
            // the handler moves from the old button to the new one, so one click never runs the
            // response twice.
            System.Windows.Controls.Button btnCancel = base.Template.FindName("PART_btnCancel", this) as System.Windows.Controls.Button;
            if (btnCancel != null)
            {
                // detach handler
                if (_btnCancel != null)
                {
                    // Removing a new delegate instance works because delegates compare equal by
                    // target and method.
                    _btnCancel.Click -= new RoutedEventHandler(_btnCancel_Click);
                }
                // set the control
                _btnCancel = btnCancel;
                // attach handler
                _btnCancel.Click += new RoutedEventHandler(_btnCancel_Click);
            }

            System.Windows.Controls.Button btnNo = base.Template.FindName("PART_btnNo", this) as System.Windows.Controls.Button;
            if (btnNo != null)
            {
                // detach handler
                if (_btnNo != null)
                {
                    _btnNo.Click -= new RoutedEventHandler(_btnNo_Click);
                }
                // set the control
                _btnNo = btnNo;
                // attach handler
                _btnNo.Click += new RoutedEventHandler(_btnNo_Click);
            }

            System.Windows.Controls.Button btnOK = base.Template.FindName("PART_btnOK", this) as System.Windows.Controls.Button;
            if (btnOK != null)
            {
                // detach handler
                if (_btnOK != null)
                {
                    _btnOK.Click -= new RoutedEventHandler(_btnOK_Click);
                }
                // set the control
                _btnOK = btnOK;
                // attach handler
                _btnOK.Click += new RoutedEventHandler(_btnOK_Click);
            }

            System.Windows.Controls.Button btnYes = base.Template.FindName("PART_btnYes", this) as System.Windows.Controls.Button;
            if (btnYes != null)
            {
                // detach handler
                if (_btnYes != null)
                {
                    _btnYes.Click -= new RoutedEventHandler(_btnYes_Click);
                }
                // set the control
                _btnYes = btnYes;
                // attach handler
                _btnYes.Click += new RoutedEventHandler(_btnYes_Click);
            }
        }
        

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Abort the dialog and proceed with the assigned event.
        /// </summary>
        protected virtual void CancelButtonClick()
        {
            // Setting DialogResult closes the dialog. WPF allows this only for a window shown with
            // ShowDialog and throws InvalidOperationException otherwise. Overrides that skip the
            // base call keep the dialog open, e.g. to validate first.
            this.DialogResult = false;
        }

        /// <summary>
        /// Negative response on the dialog and proceed with the assigned event.
        /// </summary>
        protected virtual void NoButtonClick()
        {
            // No and Cancel both give false, so IsNegativeResult cannot tell them apart.
            this.DialogResult = false;
        }

        /// <summary>
        /// Positive response on the dialog and proceed with the assigned event.
        /// </summary>
        protected virtual void OKButtonClick()
        {
            // OK and Yes both give true, as read by IsPositiveResult.
            this.DialogResult = true;
        }

        /// <summary>
        /// Positive response on the dialog and proceed with the assigned event.
        /// </summary>
        protected virtual void YesButtonClick()
        {
            this.DialogResult = true;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Event handler for CancelButton Click event.
        /// </summary>
        /// <param name="sender">Sender of the event which is always the CancelButton.</param>
        /// <param name="e">Simple routed event arguments.</param>
        private void _btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // The handlers only forward to the virtual methods. Derived dialogs change a response
            // by overriding those methods, not the click handlers.
            this.CancelButtonClick();
        }

        /// <summary>
        /// Event handler for NoButton Click event.
        /// </summary>
        /// <param name="sender">Sender of the event which is always the NoButton.</param>
        /// <param name="e">Simple routed event arguments.</param>
        private void _btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.NoButtonClick();
        }

        /// <summary>
        /// Event handler for OKButton Click event.
        /// </summary>
        /// <param name="sender">Sender of the event which is always the OKButton.</param>
        /// <param name="e">Simple routed event arguments.</param>
        private void _btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.OKButtonClick();
        }

        /// <summary>
        /// Event handler for YesButton Click event.
        /// </summary>
        /// <param name="sender">Sender of the event which is always the YesButton.</param>
        /// <param name="e">Simple routed event arguments.</param>
        private void _btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.YesButtonClick();
        }

        #endregion
    }
}
