using System;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.MessageLogger;

namespace ZalroZo.Services
{
    /// <summary>
    /// Die Dienste rund um das aktive Projekt.
    /// </summary>
    public interface IProjectServices
    {
        /// <summary>
        /// Wird ausgelöst, wenn ein anderes Projekt aktiv wird.
        /// </summary>
        event EventHandler<ProjectEventArgs> ActiveProjectChanged;

        /// <summary>
        /// Das aktive Projekt (<c>null</c>, wenn keines offen ist).
        /// </summary>
        IProject ActiveProject { get; set; }

        /// <summary>
        /// Das Deckblatt des aktiven Projekts.
        /// </summary>
        ProjectDeckblatt ProjectDeckblatt { get; set; }

        /// <summary>
        /// Das Meldungsprotokoll, in das die Projektdienste berichten.
        /// </summary>
        IMessageLoggerService MessageLog { get; }
    }
}
