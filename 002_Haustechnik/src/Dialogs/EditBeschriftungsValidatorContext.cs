/*
 * Holds a BeschriftungsEditorViewModel as a WPF dependency property on a plain DependencyObject,
 * so that a view model can be bound to and read from an object outside the visual tree.
 */
using System.Windows;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;

namespace ZalroZo.Haustechnik.Beschriftung.Dialogs
{
    public class EditBeschriftungsValidatorContext : DependencyObject
    {
        /// <summary>
        /// Registered with null as the default and ViewModelPropertyChanged as the change callback,
        /// which WPF calls each time the bound value changes.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register(nameof(ViewModel), typeof(BeschriftungsEditorViewModel), typeof(EditBeschriftungsValidatorContext),
                new PropertyMetadata(null, ViewModelPropertyChanged));

        /// <summary>
        /// The wrapper goes through GetValue and SetValue so that bindings and code see the same
        /// value.
        /// </summary>
        public BeschriftungsEditorViewModel ViewModel
        {
            get { return (BeschriftungsEditorViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        private static void ViewModelPropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
        }
    }
}
