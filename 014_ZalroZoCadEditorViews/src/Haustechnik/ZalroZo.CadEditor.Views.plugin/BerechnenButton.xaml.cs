using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalroZo.CadEditor.Views.Controls
{
    using ZalroZo.Cad.ViewModels;
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.Menu;
    using ZalroZo.Haustechnik.ViewModels;
    using ZalroZo.PlugInManagement;
    using ZalroZo.Ribbon;
    using Telerik.Windows.Controls.StatusBar;
    using Telerik.Windows;
    using Telerik.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Services;
    using Dialogs;

    public partial class BerechnenButton : UserControl
    {
        public BerechnenButton()
        {
            InitializeComponent();
        }
    }
}
