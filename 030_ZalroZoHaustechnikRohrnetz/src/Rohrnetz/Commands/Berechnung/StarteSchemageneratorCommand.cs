/*
 * Registers the "StartSchemaGenerator" command, which launches a separate executable for the
 * current trade. The command adapter named in its registration is set there.
 */
using System.Diagnostics;
using System.IO;
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands.CommandAdapter;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("StartSchemaGenerator", CommandAdapterType = typeof (IstStrangschemaCommandAdapter))]
    internal class StarteSchemageneratorCommand : RohrnetzCommand
    {
        public StarteSchemageneratorCommand()
        {
        }

        /// <summary>
        /// Startet den Schemagenerator (neben dem Studio) für das Gewerk.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // The executable path is built from the application's install folder, and the trade's
            // id is passed as the only argument. Process.Start returns once the program has
            // started, without waiting for it to finish.
            Process.Start(Path.Combine(ApplicationCore.Current.ApplicationInfo.ApplicationLocation, "Talrovel.Schemagenerator.exe"), RohrnetzGewerkViewModel.GewerkId.ToString());
        }
    }
}
