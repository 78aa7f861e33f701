/*
 * Runs the SmartPipe drawing workflow under the MagicLine registration, starting it with
 * MagicLineOptions.
 */
namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    using ZalroZo.Engine.CommandModel;

    [CommandRegistration("MagicLine")]
    public partial class MagicLineCommand : SmartPipeCommand
    {
        /// <summary>
        /// Wird beim Starten des PipeCreationssbefehls gecalled
        /// </summary>
        public override void OnStartingCommand()
        {
            // Overrides the base start hook, so no SmartPipeOptions are created.
            this.CommandOptions = new MagicLineOptions();
        }
    }
}
