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
        /// Wird ausgelöst, wenn ein Dokument das aktive wird (das Dokument <c>null</c>: keines ist mehr offen).
        /// </summary>
        event EventHandler<DocumentEventArgs> ActiveDocumentChanged;

        /// <summary>
        /// Meldet das aktive Dokument (<see cref="ActiveDocumentChanged"/>).
        /// </summary>
        void OnActiveDocumentChanged(DocumentEventArgs e);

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

        /// <summary>
        /// Fügt das Dokument dem aktiven Projekt hinzu, als Aufgabe des Benutzers.
        /// </summary>
        void AssignStudioDocumentToCurrentProject(DocumentBase document, UserTask userTask);

        /// <summary>
        /// Lässt den Benutzer eine oder mehrere Dateien wählen; <c>false</c>, wenn er abbricht.
        /// </summary>
        /// <param name="title">Der Titel des Dialogs.</param>
        /// <param name="filterIndex">Der Dateifilter, der zuerst gewählt ist.</param>
        /// <param name="fileNames">Die gewählten Dateien.</param>
        /// <param name="selectedFilterIndex">Der Dateifilter, den der Benutzer zuletzt gewählt hat.</param>
        bool DlgOpenMultipleDocuments(string title, int filterIndex, out string[] fileNames, out int selectedFilterIndex);
    }
}
