/*
 * Downloads an update's files into a directory, then runs its shell commands with that directory
 * as working directory, so the commands find the files when both calls get the same directory.
 * Each phase restarts the progress indicator at a 0 to 100 scale. Cancellation is checked before
 * each file or command. A failed download or a nonzero exit code ends the phase with an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using ZalroZo.UpdaterApplication.ViewModels;

namespace ZalroZo.UpdaterApplication
{
    /// <summary>
    /// Lädt die Dateien einer Aktualisierung herunter und führt ihre Befehle aus; der Fortschritt
    /// wird in Prozent gemeldet.
    /// </summary>
    internal class UpdateInstaller
    {
        private readonly IProgressIndicator _progress;

        public UpdateInstaller(IProgressIndicator progress)
        {
            _progress = progress;
        }

        public void DownloadUpdate(IList<Uri> files, string directory)
        {
            Directory.CreateDirectory(directory);
            _progress.StartProgress("Aktualisierung wird heruntergeladen...", 100);
            using (var client = new WebClient())
            {
                for (int i = 0; i < files.Count; i++)
                {
                    CheckCanceled();
                    // The local name is the last segment of the URI path, so two URIs ending in
                    // the same name overwrite each other's file.
                    string fileName = Path.GetFileName(files[i].LocalPath);
                    _progress.Message = "Lade " + fileName + "...";
                    try
                    {
                        client.DownloadFile(files[i], Path.Combine(directory, fileName));
                    }
                    catch (WebException x)
                    {
                        throw new InvalidOperationException("Die Datei " + files[i] + " konnte nicht geladen werden: " + x.Message, x);
                    }
                    // Integer division: three files report 33, 66, then 100; an empty list reports
                    // nothing.
                    _progress.ProgressValue = (i + 1) * 100 / files.Count;
                }
            }
        }

        public void InstallUpdate(IList<string> shellCommands, string directory)
        {
            _progress.StartProgress("Aktualisierung wird installiert...", 100);
            for (int i = 0; i < shellCommands.Count; i++)
            {
                CheckCanceled();
                _progress.Message = shellCommands[i];
                // On Windows the command goes raw to cmd /c; elsewhere it is single-quoted with
                // each ' turned into '\'' so sh -c gets one argument, e.g. it's becomes 'it'\''s'.
                bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                var startInfo = new ProcessStartInfo(windows ? "cmd.exe" : "/bin/sh",
                                                     (windows ? "/c " : "-c ") + (windows ? shellCommands[i] : "'" + shellCommands[i].Replace("'", "'\\''") + "'"))
                {
                    WorkingDirectory = directory,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                using (Process process = Process.Start(startInfo))
                {
                    // There is no timeout: a command that never ends blocks the installation here.
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException("Der Befehl '" + shellCommands[i] + "' ist fehlgeschlagen (Exitcode " + process.ExitCode + ").");
                    }
                }
                _progress.ProgressValue = (i + 1) * 100 / shellCommands.Count;
            }
        }

        private void CheckCanceled()
        {
            if (_progress.IsCanceled)
            {
                // Files already downloaded or commands already run stay as they are.
                throw new OperationCanceledException("Die Aktualisierung wurde abgebrochen.");
            }
        }
    }
}
