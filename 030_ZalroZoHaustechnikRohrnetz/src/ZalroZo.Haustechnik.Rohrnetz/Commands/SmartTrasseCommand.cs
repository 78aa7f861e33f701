namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;

    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.Engine.Services;
    using ZalroZo.Haustechnik.Commands;
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.LayerModel;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung;
    using ZalroZo.Haustechnik.ViewModels;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
    using ZalroZo.CadApi.Authoring;
    using Teigha.Geometry;

    using Talrovel.Services.Persistence;

    /// <summary>
    /// Takes the SmartPipe input inside its own input, then defers FaseInClickRichtung and FaseRohr
    /// as one collection that runs in ExecuteNonInteractive.
    /// </summary>
    [CommandRegistration("SmartTrace")]
    public class SmartTrasseCommand : HaustechnikCommand
    {
        /// <summary>
        ///     Legt einen neuen Befehl an.
        /// </summary>
        /// <param name="haustechnikContext"></param>
        /// <param name="userRepository"></param>
        /// <param name="bauteilAnbindungsService"></param>
        public SmartTrasseCommand(BauteilAnbindungsService bauteilAnbindungsService, IHaustechnikContext haustechnikContext, IUserRepository userRepository)
        {
            this._BauteilAnbindungsService = bauteilAnbindungsService;
            this._HaustechnikContext = haustechnikContext;
            this._UserRepository = userRepository;
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        ///     Startet die Durchführung des Befehls als erstes Remote Command und damit auf dem zentralen Server der Applikation.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // Die zurückgestellten Schritte (Fase in Klickrichtung, Fase) laufen nacheinander, jeder mit seinen Eingaben.
            foreach (var commands in this.CommandService.DeferredCommands.OfType<MenuCommandCollection<CadCommand>>())
            {
                // All stops at the first command that fails, so FaseRohr does not run after a
                // failed FaseInClickRichtung.
                bool ausgeführt = commands.Commands.All(command => ApplicationCore.Current.CommandManager.ExecuteCommand(command));
                commands.Finished(ausgeführt ? ExcecutionResult.Succeded : ExcecutionResult.Failed);
            }
        }

        /// <summary>
        ///     Ermöglicht die Interaktion mit dem Anwender, bevor die Durchführung des Befehls an die Applikationsserver
        ///     übergeben wird.
        /// </summary>
        /// <param name="Cancel">
        ///     Wert, der in der überschriebenen Methode abgefragt werden kann, um einen Befehlsabbruch
        ///     herbeizuführen.
        /// </param>
        public override void GetUserInput(ref bool Cancel)
        {
            var connectrohreAusführenCommand = new SmartPipeCommand(this._UserRepository, this._BauteilAnbindungsService);

            bool cancel = false;
            // Must come first so the pipe command has CommandOptions before GetUserInput.
            connectrohreAusführenCommand.OnStartingCommand();
            connectrohreAusführenCommand.GetUserInput(ref cancel);

            if (cancel)
            {
                this.ExcecutionResult = ExcecutionResult.Failed;
                Cancel = true;
                return;
            }

            // Database notifications stay off while the collection is assembled and deferred, and
            // are switched back on afterwards.
            this._HaustechnikContext.CadModelController.SuppressDatabaseNotification(true);

            // The callback changes this command's result only on success; a failure leaves it as
            // it is.
            var commands = new MenuCommandCollection<CadCommand>(token => { }, result => { if (result == ExcecutionResult.Succeded) { this.ExcecutionResult = ExcecutionResult.Succeded; } });

            // The order matters: the chamfer in click direction runs before the pipe chamfer.
            commands.Commands.Add(new FaseInClickRichtungCommand() { IsExecuteOnStart = true });
            commands.Commands.Add(new FaseRohrCommand { IsExecuteOnStart = true });

            this.IsProcessing = true;
            this.CommandService.DeferCommandProcessing(commands);
            this._HaustechnikContext.CadModelController.SuppressDatabaseNotification(false);
            this.StatusBar = "Bereit";
        }

        /// <summary>
        /// Führt die durch diesen Befehl definierte Aktion beim Start dieses Befehls aus.
        /// </summary>
        public override void OnStartingCommand()
        {
            this.CommandOptions = new SmartPipeOptions();
            // Der Editor des Trassenlayouts: die Rohrnetzlayer des aktiven Gewerks, jeder eine Leitung der Trasse; er bleibt neben der Zeichnung offen.
            var layers = this._HaustechnikContext.GetLogicalLayers().GetRohrnetzLayers(this._HaustechnikContext.AktivesGewerk.GewerkId).ToList();
            this._ViewModel = new TrassenLayoutEditorViewModel { TrassenLayout = new TrassenLayout(), AvailableLayers = layers };
            this._ViewModel.TrassenLayout.Layers.AddRange(layers);
            // Stored on the context so that the layout editor stays reachable beyond this command.
            this._HaustechnikContext.TrassenLayoutEditorViewModel = this._ViewModel;
            Dialog.ExecuteCancelableCommand(() => false, () => { }, viewModel => { }, "Trassenlayout", this._ViewModel);
        }

        public SmartPipeOptions CommandOptions { get; set; }

        /// <summary>
        ///     Ruft das View Model dieses Befehls ab. Das View Model bietet alle notwendigen Daten und Logiken für die Verwendung von Trassen mit
        ///     diesem Befehl.
        /// </summary>
        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel { get; }

        private readonly Talrovel.Services.Persistence.IUserRepository _UserRepository;

        private readonly IHaustechnikContext _HaustechnikContext;

        private readonly BauteilAnbindungsService _BauteilAnbindungsService;

        private TrassenLayoutEditorViewModel _ViewModel;
    }
}
