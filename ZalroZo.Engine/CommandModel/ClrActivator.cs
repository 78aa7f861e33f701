using System;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Erzeugt Objekte ohne den Container, über ihren parameterlosen Konstruktor.
    /// </summary>
    public static class ClrActivator
    {
        /// <summary>
        /// Eine neue Instanz des Typs, oder <c>null</c>, wenn er keinen parameterlosen Konstruktor hat
        /// (ein Befehl, der Dienste verlangt, wird über den Container erzeugt).
        /// </summary>
        public static object CreateInstance(Type type)
        {
            return type.GetConstructor(Type.EmptyTypes) == null ? null : Activator.CreateInstance(type);
        }
    }
}
