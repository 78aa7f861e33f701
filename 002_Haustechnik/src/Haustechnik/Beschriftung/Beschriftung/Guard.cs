using System;
using System.Linq.Expressions;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Prüft Argumente und Zustände: <c>Guard.Against.ArgumentNull(wert, "name")</c> usw. wirft, wenn die Prüfung
    /// fehlschlägt.
    /// </summary>
    internal class Guard
    {
        private static readonly Guard _against = new Guard();

        public static Guard Against
        {
            get { return _against; }
        }

        public void ArgumentNull(object argument, string name = null)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(name);
            }
        }

        /// <summary>
        /// Wirft, wenn der Wert des Ausdrucks (z.B. <c>() => parameter</c>) <c>null</c> ist; der Name ist der des Ausdrucks.
        /// </summary>
        public void ArgumentNull<T>(Expression<Func<T>> argument) where T : class
        {
            if (argument.Compile()() == null)
            {
                var member = argument.Body as MemberExpression;
                throw new ArgumentNullException(member == null ? null : member.Member.Name);
            }
        }

        public void Null(object value)
        {
            if (value == null)
            {
                throw new InvalidOperationException("Ein benötigter Wert fehlt.");
            }
        }

        /// <summary>
        /// Wirft, wenn die Bedingung nicht erfüllt ist.
        /// </summary>
        public void InvalidOperation(Func<bool> bedingung)
        {
            if (!bedingung())
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Wirft, wenn die Bedingung an den Parameter nicht erfüllt ist.
        /// </summary>
        public void InvalidParameter(object parameter, string name, Func<bool> bedingung)
        {
            if (!bedingung())
            {
                throw new ArgumentException("Ungültiger Wert: " + parameter, name);
            }
        }

        /// <summary>
        /// Wirft, wenn die Bedingung an den Parameter nicht erfüllt ist.
        /// </summary>
        public void InvalidParameter(object parameter, Func<bool> bedingung)
        {
            InvalidParameter(parameter, null, bedingung);
        }
    }
}
