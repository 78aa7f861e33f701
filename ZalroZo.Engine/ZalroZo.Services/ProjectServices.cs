/*
 * Holds the studio's active project and cover sheet and exposes the message log injected at
 * construction. A change of active project raises its event itself, whereas document changes are
 * announced only when a caller invokes OnActiveDocumentChanged.
 */
using System;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.MessageLogger;

namespace ZalroZo.Services
{
    /// <summary>
    /// Die Projektdienste des Studios: das aktive Projekt, sein Deckblatt und das Meldungsprotokoll.
    /// </summary>
    public class ProjectServices : IProjectServices
    {
        private IProject _activeProject;

        public ProjectServices(IMessageLoggerService messageLog)
        {
            MessageLog = messageLog;
        }

        public event EventHandler<ProjectEventArgs> ActiveProjectChanged;

        public event EventHandler<DocumentEventArgs> ActiveDocumentChanged;

        public void OnActiveDocumentChanged(DocumentEventArgs e)
        {
            ActiveDocumentChanged?.Invoke(this, e);
        }

        public IProject ActiveProject
        {
            get { return _activeProject; }
            set
            {
                // Interface operands compare by reference, so reassigning the same project raises
                // nothing; null is announced like any change.
                if (_activeProject == value)
                {
                    return;
                }
                _activeProject = value;
                ActiveProjectChanged?.Invoke(this, new ProjectEventArgs(value));
            }
        }

        public ProjectDeckblatt ProjectDeckblatt { get; set; }

        public IMessageLoggerService MessageLog { get; private set; }

        /// <summary>
        /// Fügt das Dokument dem aktiven Projekt hinzu und meldet die Aufgabe im Meldungsprotokoll; ohne offenes Projekt
        /// geschieht nichts.
        /// </summary>
        public void AssignStudioDocumentToCurrentProject(DocumentBase document, UserTask userTask)
        {
            // Only a concrete Project can take documents; any other IProject, or none, leaves the
            // document unassigned and unlogged.
            var project = ActiveProject as Project;
            if (project == null)
            {
                return;
            }
            project.AddDocument(document);
            // The task name becomes the message source and the document file its text.
            MessageLog.AddInfo(userTask.Name, document.DocumentFile);
        }

        /// <summary>
        /// Zeigt den Dialog zum Öffnen von Dateien (Mehrfachauswahl).
        /// </summary>
        public bool DlgOpenMultipleDocuments(string title, int filterIndex, out string[] fileNames, out int selectedFilterIndex)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Title = title, Multiselect = true, FilterIndex = filterIndex };
            bool chosen = dialog.ShowDialog() == true;
            // On cancel the caller gets an empty array instead of null; the filter index is copied
            // back either way.
            fileNames = chosen ? dialog.FileNames : new string[0];
            selectedFilterIndex = dialog.FilterIndex;
            return chosen;
        }
    }
}
