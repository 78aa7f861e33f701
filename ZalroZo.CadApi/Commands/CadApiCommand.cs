using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Extensions.System.Type;

namespace ZalroZo.CadApi.Commands
{
    /// <summary>
    /// Basisklasse der Befehle, die auf einer Zeichnung arbeiten.
    /// </summary>
    public abstract class CadApiCommand : StudioCommand
    {
        #region Members the labelling plug-in calls

        /// <summary>
        /// Der Befehl als Text für die Befehlszeile: sein angemeldeter Name.
        /// </summary>
        public virtual string ToCommandString()
        {
            CommandRegistrationAttribute registration = GetType().GetCustomAttributeExt<CommandRegistrationAttribute>(false);
            return registration == null ? GetType().Name : registration.Name;
        }

        private CadCommandContext _context;

        /// <summary>
        /// Die Umgebung des Befehls: seine Zeichnung, ihre Datenbank, seine Auswahl und Meldungen.
        /// </summary>
        public CadCommandContext Context
        {
            get { return _context ?? (_context = new CadCommandContext()); }
        }

        /// <summary>
        /// Die Zeichnungen des Befehls: der Modellbereich seiner Zeichnung (<see cref="CadCommandContext.ActiveLayout"/>).
        /// </summary>
        public CadCommandContext ZeichnungManager
        {
            get { return Context; }
        }

        /// <summary>
        /// Die Eingaben des Benutzers in der Zeichenfläche der Zeichnung des Befehls (ohne Zeichnung: ohne Zeichenfläche).
        /// </summary>
        public CadEditor MessageService
        {
            get { return Context.CurrentDocument == null ? new CadEditor(null) : Context.CurrentDocument.Editor; }
        }

        #endregion
    }
}
