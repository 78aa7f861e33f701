using Talrovel.Util.ToolBars.Commands;
using Talrovel.Util.ToolBars.ToolBarControls;
using ZalroZo.Engine.Extensions.System.Type;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Basisklasse der Befehle des Studios. Ein Befehl fragt zuerst die Eingaben des Benutzers ab
    /// (<see cref="GetUserInput"/>) und wird dann ohne weitere Rückfragen ausgeführt (<see cref="ExecuteNonInteractive"/>).
    /// </summary>
    public abstract class StudioCommand : IResourceBasedCommand
    {
        /// <summary>
        /// Führt den Befehl mit den vorher abgefragten Eingaben aus.
        /// </summary>
        public abstract void ExecuteNonInteractive();

        /// <summary>
        /// Fragt die Eingaben des Benutzers ab.
        /// </summary>
        /// <param name="cancel">Auf <c>true</c> setzen, wenn der Benutzer abgebrochen hat.</param>
        public virtual void GetUserInput(ref bool cancel)
        {
        }

        /// <summary>
        /// Wird aufgerufen, bevor der Befehl seine Eingaben abfragt.
        /// </summary>
        public virtual void OnStartingCommand()
        {
        }

        /// <summary>
        /// Wird aufgerufen, wenn der Befehl beendet ist (ausgeführt oder abgebrochen).
        /// </summary>
        public virtual void OnTerminatingCommand()
        {
        }

        /// <summary>
        /// Gibt an, ob der Befehl im aktuellen Zustand ausgeführt werden kann.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Die Schaltfläche des Befehls für Werkzeugleisten und Menüs: sie führt den Befehl unter seinem
        /// angemeldeten Namen über den <see cref="StudioCommandManager"/> der Anwendung aus, der ihn mit
        /// seinen Diensten erzeugt. Kennung, Text und Gruppe setzt, wer die Schaltfläche anmeldet.
        /// </summary>
        public virtual ToolBarControl CreateToolBarControl()
        {
            string name = GetType().GetCustomAttributeExt<CommandRegistrationAttribute>(false).Name;
            return new ToolBarButton
            {
                FullCommand = new Command(() => ApplicationCore.Current.CommandManager.ExecuteCommand(name))
            };
        }

        #region Display

        private CommandRegistrationAttribute _commandRegistrationAttribute;

        /// <summary>
        /// Die Anmeldung der Befehlsklasse (eine je Befehl, damit er sie ergänzen kann).
        /// </summary>
        public CommandRegistrationAttribute CommandRegistrationAttribute
        {
            get { return _commandRegistrationAttribute ?? (_commandRegistrationAttribute = GetType().GetCustomAttributeExt<CommandRegistrationAttribute>(false)); }
        }

        /// <summary>
        /// Der Name des Befehls, wie der Benutzer ihn sieht.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Der Hinweis zum Befehl.
        /// </summary>
        public string ToolTip { get; set; }

        /// <summary>
        /// Die Seite der Hilfe zum Befehl (relativ zur Hilfe der Anwendung).
        /// </summary>
        public string HelpUrl { get; set; }

        #endregion
    }
}
