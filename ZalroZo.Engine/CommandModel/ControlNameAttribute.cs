using System;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Der Name, unter dem ein Modell oder eine Ansicht als Steuerelement der Werkzeugleisten angemeldet wird.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ControlNameAttribute : Attribute
    {
        public ControlNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
