/*
 * Shows the configuration editor dialog, received through the constructor, as a modal window when
 * the ShowConfigurationDialog command runs.
 */
using ZalroZo.UI.WPF.Dialogs;
using ZalroZo.Engine.CommandModel;
using ZalroZo.UI.WPF.Configuration;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("ShowConfigurationDialog")]
    class ShowConfigurationDialogCommand : StudioCommand
    {
        private readonly ConfigurationEditorDialog _ConfigurationEditor;

        /// <summary>
        /// InjectionConstructor
        /// </summary>
        public ShowConfigurationDialogCommand(ConfigurationEditorDialog configurationEditor)
        {
            _ConfigurationEditor = configurationEditor;
        }

        public override void ExecuteNonInteractive()
        {
            // The same injected instance is reused on every run of this command object, and no
            // owner is set here before it is shown.
            _ConfigurationEditor.ShowDialog();
        }

        public override void GetUserInput(ref bool cancel)
        {
        }
    }
}
