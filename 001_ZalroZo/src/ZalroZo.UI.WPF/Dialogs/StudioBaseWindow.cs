using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ZalroZo.UI.WPF.Settings;
using ZalroZo.Engine.ResolvedDialogs;

namespace ZalroZo.UI.WPF.Dialogs
{
    /// <summary>
    /// Base implementation for all custom Window defining basic properties
    /// and their behavior for an intended complete customization leading to a simple design paradigm.
    /// </summary>
    public class StudioBaseWindow : Window, INotifyPropertyChanged, IOwnerSetable
    {
        #region Dependency Properties

        /// <summary>
        /// Gibt an, ob ein Fenster statt des Studio-Stils den Standardstil der Fenster bekommt.
        /// </summary>
        public static readonly DependencyProperty ResetWindowStyleProperty =
            DependencyProperty.RegisterAttached("ResetWindowStyle", typeof(bool), typeof(StudioBaseWindow), new PropertyMetadata(false, OnResetWindowStyleChanged));

        public static bool GetResetWindowStyle(DependencyObject window)
        {
            return (bool)window.GetValue(ResetWindowStyleProperty);
        }

        public static void SetResetWindowStyle(DependencyObject window, bool value)
        {
            window.SetValue(ResetWindowStyleProperty, value);
        }

        /// <summary>
        /// Only Window instances respond. On other objects the attached value is stored but has no
        /// effect.
        /// </summary>
        private static void OnResetWindowStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            if (window == null)
            {
                return;
            }
            if ((bool)e.NewValue)
            {
                // A dynamic reference to the implicit Window style from the resources. The window
                // uses it instead of the StudioBaseWindow default style and follows later changes
                // to that resource.
                window.SetResourceReference(StyleProperty, typeof(Window));
            }
            else
            {
                // Clearing the local value lets the default style key, StudioBaseWindow, apply
                // again.
                window.ClearValue(StyleProperty);
            }
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Runs for every instance before any constructor body. The as-cast gives null when the
        /// section is of another type.
        /// </summary>
        private UIConfigurationSection _configurationSection = ServicesStore.ConfigurationServiceInstance.GetSection("UIConfiguration") as UIConfigurationSection;
        private string _windowId;

        #endregion

        #region Constructor / Destructor

        static StudioBaseWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StudioBaseWindow), new FrameworkPropertyMetadata(typeof(StudioBaseWindow)));
        }
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public StudioBaseWindow()
        {
        }

        /// <summary>
        /// Erzeugt das Fenster.
        /// </summary>
        /// <param name="autoStoreLocation">Ob Größe und Lage des Fensters gespeichert werden.</param>
        /// <param name="resetWindowStyle">Ob das Fenster den Standardstil der Fenster bekommt.</param>
        public StudioBaseWindow(bool autoStoreLocation, bool resetWindowStyle)
        {
            AutoStoreLocation = autoStoreLocation;
            // The default is false and the callback fires only on a change, so passing false here
            // leaves the style untouched.
            SetResetWindowStyle(this, resetWindowStyle);
        }

        #endregion

        #region Properties

        public string WindowId
        {
            get { return _windowId; }
            set { _windowId = value; }
        }

        /// <summary>
        /// Determines whether the size and location of the window is automatically restored when the application is restarted.
        /// </summary>
        [System.ComponentModel.Category("Studio")]
        public bool AutoStoreLocation { get; set; }
        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged; 

        #endregion

        #region Methods

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        /// <summary>
        /// Always zero, whatever the owner is.
        /// </summary>
        public IntPtr GetOwnerHandle()
        {
            // currently we don't support so return zero
            return IntPtr.Zero;
        }

        public void SetOwner(Window window)
        {
            // A null window falls back to picking an owner from the open windows.
            if (window != null)
                this.Owner = window;
            else
                this.SetOwner();
        }

        public void SetOwner(IntPtr handle)
        {
            // The handle is ignored.
            this.SetOwner();
        }

        /// <summary>
        /// Sets the owner handle.
        /// </summary>
        private void SetOwner()
        {
            // Owner is assigned for each other window in turn, so it ends as the last window in
            // the enumeration that is not this one. With no other window it stays unchanged.
            foreach (Window window in ServicesStore.UIServiceInstance.Windows)
            {
                if (window != this)
                    this.Owner = window;
            }
        }

        #endregion Methods

        #region Overrides

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        #endregion Overrides
    }
}
