namespace Talrovel.Util.ToolBars.Metadata
{
    /// <summary>
    /// Where a toolbar set, toolbar or toolbar item comes from.
    /// </summary>
    public enum Origin
    {
        /// <summary>
        /// Part of the application's toolbars.
        /// </summary>
        Default,

        /// <summary>
        /// A default the user chose not to use: cloned without its items.
        /// </summary>
        IgnoredDefault,

        Cloned,

        Imported
    }
}
