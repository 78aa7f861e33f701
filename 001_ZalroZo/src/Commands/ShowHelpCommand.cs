/*
 * Opens the ZalroZo manual PDF from the application's base directory, failing with an exception
 * when the file is not there.
 */
using System;
using System.Diagnostics;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Infos;
using Unity;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("ShowHelp")]
    class ShowHelpCommand : StudioCommand
    {
        private readonly IApplicationInfo _applicationInfo;

        public ShowHelpCommand(IApplicationInfo applicationInfo)
        {
            _applicationInfo = applicationInfo;
        }

        public override void ExecuteNonInteractive()
        {
            string helpFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZalroZo Manual.pdf");

            // Checked first so that a missing manual produces a message naming the full path that
            // was searched.
            if (!System.IO.File.Exists(helpFile))
                throw new Exception("The file " + helpFile + " can not be found. Please make sure that it's located inside the ZalroZo folder.");

            // The document path itself is handed to Process.Start, not an executable.
            Process.Start(helpFile);
        }

        public override void GetUserInput(ref bool cancel)
        {
        }
    }
}
