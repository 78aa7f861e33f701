using System;
using System.Collections.Generic;

namespace ZalroZo.UpdaterApplication
{
    /// <summary>
    /// Eine Aktualisierung: die herunterzuladenden Dateien und die danach auszuführenden Befehle.
    /// </summary>
    internal class UpdateInfo
    {
        public UpdateInfo(Version version, IList<Uri> files, IList<string> shellCommands)
        {
            Version = version;
            Files = files;
            ShellCommands = shellCommands;
        }

        public Version Version { get; private set; }

        public IList<Uri> Files { get; private set; }

        public IList<string> ShellCommands { get; private set; }
    }
}
