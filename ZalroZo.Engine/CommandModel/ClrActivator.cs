using System;
using System.Runtime.Serialization;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Erzeugt Objekte ohne den Container, über ihren parameterlosen Konstruktor.
    /// </summary>
    public static class ClrActivator
    {
        /// <summary>
        /// Eine neue Instanz des Typs. Hat er keinen parameterlosen Konstruktor (ein Befehl, der Dienste
        /// verlangt), wird sie ohne Konstruktor angelegt: genug, damit sie sich beschreibt (z.B. ihre
        /// Schaltfläche erzeugt); ausgeführt wird ein solcher Befehl über den Container.
        /// </summary>
        public static object CreateInstance(Type type)
        {
            return type.GetConstructor(Type.EmptyTypes) == null ? FormatterServices.GetUninitializedObject(type) : Activator.CreateInstance(type);
        }
    }
}
