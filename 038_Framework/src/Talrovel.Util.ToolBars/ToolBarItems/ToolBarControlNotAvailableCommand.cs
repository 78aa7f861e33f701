using System;
using System.Windows.Input;

namespace Talrovel.Util.ToolBars.ToolBarItems
{
    /// <summary>
    /// Standardcommand used to to diplay a defined placeholder as a disabled button
    /// </summary>
    class ToolBarControlNotAvailableCommand : ICommand
    {
        #region ICommand Membres

        public bool CanExecute(object parameter)
        {
            // Always false, so a button bound to this command stays disabled.
            return false;
        }

        /// <summary>
        /// Starts with a no-op handler so it is never null. This class never raises it.
        /// </summary>
        public event EventHandler CanExecuteChanged = (o, e) => { };

        public void Execute(object parameter)
        {
        }

        #endregion
    }
}
