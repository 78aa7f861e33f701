using System;
using System.Windows.Input;

namespace Talrovel.Util.Patterns.MVVM
{
    /// <summary>
    /// Ein <see cref="ICommand"/>, der an Methoden delegiert.
    /// </summary>
    /// <typeparam name="T">Der Typ des Befehlsparameters.</typeparam>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public DelegateCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        public DelegateCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Not tied to CommandManager. Only RaiseCanExecuteChanged raises it, so call that whenever
        /// the result of canExecute may change.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // A null parameter becomes default(T). A non-null parameter of another type throws
            // InvalidCastException at the cast. Without canExecute this always returns true.
            return _canExecute == null || _canExecute(parameter == null ? default(T) : (T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter == null ? default(T) : (T)parameter);
        }

        /// <summary>
        /// Meldet, dass sich <see cref="CanExecute"/> geändert haben kann.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Ein <see cref="ICommand"/> ohne Parameter, der an Methoden delegiert; WPF fragt <see cref="CanExecute"/>
    /// bei jeder Eingabe des Benutzers neu ab.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Action<object> _executeWithParameter;
        private readonly Func<bool> _canExecute;

        public DelegateCommand(Action execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Ein Befehl, der den Parameter seiner Ausführung bekommt.
        /// </summary>
        public DelegateCommand(Action<object> execute)
        {
            _executeWithParameter = execute;
        }

        /// <summary>
        /// Neither argument is checked. A null execute only fails when Execute runs.
        /// </summary>
        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go straight to CommandManager.RequerySuggested. WPF holds them weakly and
            // fires them on its own input-driven requery, not per command.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            // The parameter action wins whenever it is set; otherwise the parameterless action
            // runs.
            if (_executeWithParameter != null)
            {
                _executeWithParameter(parameter);
            }
            else
            {
                _execute();
            }
        }
    }
}
