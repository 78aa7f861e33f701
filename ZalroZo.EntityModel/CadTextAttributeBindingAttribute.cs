using System;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Bindet eine Eigenschaft eines Objekts an das Blockattribut seines Symbols mit der Bezeichnung
    /// <see cref="TagText"/> (ohne Angabe: der Name der Eigenschaft).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class CadTextAttributeBindingAttribute : Attribute
    {
        public string TagText { get; set; }
    }
}
