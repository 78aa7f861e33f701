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

        /// <summary>
        /// The interface does not inherit INotifyPropertyChanged. Declaring the event here lets
        /// callers observe property changes through the interface without casting.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Gets the work area of the active document (its grid).
        /// </summary>
        CadWorkarea CadWorkarea { get; }

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Die Id des Moduls (des Gewerks), in dem der Benutzer gerade arbeitet.
        /// </summary>
        int ModuleId { get; }

        /// <summary>
        /// Der Dienst der Haustechnik: die Gewerke und die Objekte, die sie laden.
        /// </summary>
        IHaustechnikService HaustechnikService { get; }

        /// <summary>
        /// Der Zugriff auf die Grafikobjekte der aktiven Zeichnung.
        /// </summary>
        ZalroZo.CadApi.ICadGraphicService CadGraphicService { get; }

        /// <summary>
        /// Das Modell der aktiven Zeichnung.
        /// </summary>
        ICadModelController CadModelController { get; }

        /// <summary>
        /// Die Layerverwaltung der Haustechnik.
        /// </summary>
        LayerModel.LayerManager LayerManager { get; }

        /// <summary>
        /// Der Editor der Trassenlayouts, der gerade offen ist.
        /// </summary>
        TrassenLayoutEditorViewModel TrassenLayoutEditorViewModel { get; set; }

        /// <summary>
        /// Die logischen Layer der Haustechnik.
        /// </summary>
        LayerModel.LogicalLayers GetLogicalLayers();

        /// <summary>
        /// Der Dienst der Art <typeparamref name="T"/>; es muss ihn geben.
        /// </summary>
        T GetRequiredService<T>();

        #endregion
    }
}
