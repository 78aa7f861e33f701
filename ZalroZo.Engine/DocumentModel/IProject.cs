using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace ZalroZo.Engine.DocumentModel
{
    /// <summary>
    /// Ein Projekt des Studios: eine Projektdatei mit ihren Dokumenten.
    /// </summary>
    public interface IProject
    {
        /// <summary>
        /// Der vollständige Name (Pfad der Projektdatei).
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Schließt das Projekt mit seinen Dokumenten.
        /// </summary>
        ICommand CloseCommand { get; }

        /// <summary>
        /// Wird ausgelöst, bevor das Projekt geschlossen wird; kann abgebrochen werden.
        /// </summary>
        event CancelEventHandler Closing;

        /// <summary>
        /// Wird ausgelöst, bevor ein Dokument geschlossen wird (Absender: das Dokument); kann abgebrochen werden.
        /// </summary>
        event CancelEventHandler DocumentClosing;

        #region Members the labelling plug-in calls

        /// <summary>
        /// Die Plugins, die das Projekt verwendet, unter ihrem Namen.
        /// </summary>
        IDictionary<string, object> Plugins { get; }

        #endregion
    }
}
