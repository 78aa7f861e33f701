using System;

namespace ZalroZo.CadEditor.XRefWizard.Enums
{
    /// <summary>
    /// For selecting Binding Type
    /// </summary>
    public enum BindingTypes
    {
        BindAsXref,
        BindAsBlock,
        /// <summary>
        /// These two names alias the values above, so each pair compares equal.
        /// </summary>
        AsXref = BindAsXref,
        AsBlock = BindAsBlock
    }
}
