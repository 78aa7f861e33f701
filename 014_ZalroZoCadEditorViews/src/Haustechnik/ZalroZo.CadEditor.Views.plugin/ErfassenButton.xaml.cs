/*
 * Code-behind for a user control; the shown part only builds its XAML-declared content and adds no
 * state or event handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalroZo.CadEditor.Views.Controls
{
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.ViewModels;
    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Services;
    using Dialogs;

    public partial class ErfassenButton : UserControl
    {
        public ErfassenButton()
        {
            // Creates the elements declared in the XAML, so it must run before the control is
            // shown.
            InitializeComponent();
        }
    }
}
