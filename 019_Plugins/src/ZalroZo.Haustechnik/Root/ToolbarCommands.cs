using System;
using Talrovel.Util.Patterns.MVVM;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Der Befehl einer Plus-Schaltfläche der Werkzeugleiste.
    /// </summary>
    public class PlusCommand : DelegateCommand
    {
        public PlusCommand(Action execute)
            : base(execute)
        {
        }
    }

    /// <summary>
    /// Der Befehl einer flachen runden Schaltfläche der Werkzeugleiste.
    /// </summary>
    public class FlatRoundButtonCommand : DelegateCommand
    {
        public FlatRoundButtonCommand(Action execute)
            : base(execute)
        {
        }
    }

    /// <summary>
    /// Ein Befehl mit einem Parameter vom Typ <typeparamref name="T"/>, der ausführbar ist, solange die Bedingung gilt.
    /// </summary>
    public class ParameterDelegateCommand<T> : DelegateCommand<T>
    {
        public ParameterDelegateCommand(Action<T> execute, Func<bool> canExecute)
            : base(execute, parameter => canExecute())
        {
        }
    }
}
