using System.Windows;
using System.Windows.Controls;
using Talrovel.Util.Commands;

namespace ZalroZo.UI.WPF.Controls
{
    /// <summary>
    /// Represents a command panel contains a list of no parameter commands presented as buttons.
    /// </summary>
    public partial class CommandPanel: UserControl
    {
        /// <summary>
        /// Saves the <see cref="System.Windows.DependencyProperty"/> value for the <see cref="Commands"/> property.
        /// </summary>
        public static readonly DependencyProperty CommandsProperty = DependencyProperty.Register("Commands", typeof(ICommands), typeof(CommandPanel));
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandPanel"/> class.
        /// </summary>
        public CommandPanel()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Defines a list of no parameter <see cref="ICommand"/>s which will be presented as buttons.
        /// </summary>
        public ICommands Commands
        {
            // A dependency property, so Commands can be the target of a binding. It is null when
            // not set.
            get { return (ICommands)GetValue(CommandsProperty); }
            set { SetValue(CommandsProperty, value); }
        }
    }
}
