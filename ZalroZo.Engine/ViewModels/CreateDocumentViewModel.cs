using System;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel des Dialogs "Neues Dokument": Ordner, Dokumenttyp und Name des neuen Dokuments.
    /// </summary>
    public class CreateDocumentViewModel : DialogViewModel
    {
        /// <summary>
        /// Das im Projektbaum gewählte Projekt.
        /// </summary>
        public object SelectedTreeItem { get; set; }

        /// <summary>
        /// Der Ordner, in den das Dokument kommt (<c>null</c>: der Dokumentordner des Projekts).
        /// </summary>
        public string NewDocumentContainer { get; set; }

        public string Name { get; set; }

        public string ProjectDirectory { get; set; }

        public Type DocumentType { get; set; }
    }
}
