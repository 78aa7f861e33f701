using System;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;

namespace Talrovel.Util.ToolBars.Commands
{
    /// <summary>
    /// A command that runs an action, enabled while the given condition holds (always without one).
    /// </summary>
    public class Command : DelegateCommand
    {
        public Command(Action execute)
            : base(execute)
        {
        }

        public Command(Action execute, Func<bool> canExecute)
            : base(execute, canExecute)
        {
        }

        /// <summary>
        /// The key gesture that calls the command.
        /// </summary>
        public KeyGesture KeyGesture { get; set; }
    }
}
