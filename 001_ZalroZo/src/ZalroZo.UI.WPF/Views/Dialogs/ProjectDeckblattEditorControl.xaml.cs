using System.Windows;

using ZalroZo.Engine.ViewModels;

using Microsoft.Win32;

namespace ZalroZo.UI.WPF.Views.Dialogs
{
    /// <summary>
    /// Control zur Bearbeitung der Projekt Deckblatt.talrovel.xml Datei
    /// </summary>
    public partial class ProjectDeckblattEditorControl
    {
        /// <summary>
        /// Initialisierung
        /// </summary>
        public ProjectDeckblattEditorControl()
        {
            // This only loads the XAML. The control has no code-behind logic of its own.
            InitializeComponent();
        }
    }
}
