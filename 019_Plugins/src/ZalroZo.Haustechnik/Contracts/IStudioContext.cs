namespace ZalroZo.Haustechnik.Contracts {
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using ZalroZo.CadApi.DocumentHandling;
    using ZalroZo.Haustechnik.GewerkModel;
    using ZalroZo.Haustechnik.ViewModels;

    /// <summary>
    /// Defines the contract for the studio context.
    /// </summary>
    [SuppressMessage( "Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Reviewed." )]
    public interface IHaustechnikContext {
        #region Public Properties

        /// <summary>      
        /// Gets the active document.      
        /// </summary>     
        CadDocument ActiveDocument { get; }

        /// <summary>
        /// Gets the viewmodel of the active gewerk.
        /// </summary>
        GewerkViewModel AktivesGewerk { get; }

        /// <summary>
        /// Gets the toolbar viewmodel.
        /// </summary>
        HaustechnikToolbarViewModel HaustechnikToolbarViewModel { get; }
        #endregion

        #region

        event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Gets the work area of the active document (its grid).
        /// </summary>
        CadWorkarea CadWorkarea { get; }
    }
}
