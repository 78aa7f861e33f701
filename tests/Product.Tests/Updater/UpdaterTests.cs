/*
 * Tests the updater. UpdateDetector reads an update description XML and compares its version with
 * an installation. UpdateInstaller then downloads the listed files and runs the shell commands in
 * the download folder, reporting each step to an IProgressIndicator. The calls go detector first,
 * then DownloadUpdate, then InstallUpdate, with the same folder given to both installer calls so
 * the commands find the downloaded files. The server is a local temp folder addressed through file
 * URIs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZalroZo.UpdaterApplication;
using ZalroZo.UpdaterApplication.ViewModels;

namespace Product.Tests.Updater
{
    public class UpdaterTests
    {
        /// <summary>
        /// Records every message and progress value set on it, in order, so a test can compare the
        /// whole sequence of reports. Progress values are stored with a "%" appended, and the
        /// getters return fixed values.
        /// </summary>
        class Progress : IProgressIndicator
        {
            public readonly List<string> Reports = new List<string>();
            public string Message { get { return null; } set { Reports.Add(value); } }
            public int ProgressMax { get; set; }
            public int ProgressValue { get { return 0; } set { Reports.Add(value + "%"); } }
            public bool IsCanceled { get; set; }
            public void StartProgress(string message, int progressPercent) { Reports.Add(message); ProgressMax = progressPercent; }
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Writes update.xml with the given version, one File element per entry and a fixed
        /// ShellCommand, and returns the file URI of update.xml. Entries may be names relative to
        /// the description or absolute URIs.
        /// </summary>
        static string WriteDescription(string folder, string version, params string[] files)
        {
            string xml = "<UpdateInfo Version=\"" + version + "\">";
            foreach (string file in files)
            {
                xml += "<File Uri=\"" + file + "\"/>";
            }
            // The command joins a.txt and b.txt into installed.txt, so it succeeds only where both
            // files exist. The &gt; entity is the XML form of the redirect and is read back as
            // ">".
            xml += "<ShellCommand>cat a.txt b.txt &gt; installed.txt</ShellCommand></UpdateInfo>";
            string description = Path.Combine(folder, "update.xml");
            File.WriteAllText(description, xml);
            return new Uri(description).AbsoluteUri;
        }

        [Fact]
        public void TheUpdaterDownloadsTheDescribedFilesAndRunsItsCommands()
        {
            string server = NewFolder();
            File.WriteAllText(Path.Combine(server, "a.txt"), "A");
            File.WriteAllText(Path.Combine(server, "b.txt"), "B");
            // One relative name and one absolute URI, so both forms of File entry are downloaded.
            string description = WriteDescription(server, "99.0", "a.txt", new Uri(Path.Combine(server, "b.txt")).AbsoluteUri);
            string downloads = Path.Combine(NewFolder(), "downloads");
            var progress = new Progress();
            var installer = new UpdateInstaller(progress);

            // Version 99.0 is above the local installation's version, so the info keeps its files
            // and commands. In the 0.1 case below, both lists are empty.
            var info = new UpdateDetector().GetUpdateInfo(description, InstallationInfoHelper.GetLocalInstallationInfo());
            installer.DownloadUpdate(info.Files, downloads);
            installer.InstallUpdate(info.ShellCommands, downloads);

            Assert.Equal("AB", File.ReadAllText(Path.Combine(downloads, "installed.txt")));
            Assert.Equal(new[] { "Aktualisierung wird heruntergeladen...", "Lade a.txt...", "50%", "Lade b.txt...", "100%",
                                 "Aktualisierung wird installiert...", "cat a.txt b.txt > installed.txt", "100%" }, progress.Reports);
        }

        [Fact]
        public void AnUpdateNotNewerThanTheInstallationHasNothingToDo()
        {
            // Version 0.1 against an installation of 1.0 is not newer. Both lists come back empty
            // rather than null, since Assert.Empty needs an instance.
            var info = new UpdateDetector().GetUpdateInfo(WriteDescription(NewFolder(), "0.1", "a.txt"),
                                                          new InstallationInfo(new Version(1, 0), NewFolder()));

            Assert.Empty(info.Files);
            Assert.Empty(info.ShellCommands);
        }

        [Fact]
        public void AMissingFileOrAFailingCommandEndsTheUpdateWithAnError()
        {
            string server = NewFolder();
            var installer = new UpdateInstaller(new Progress());
            var info = new UpdateDetector().GetUpdateInfo(WriteDescription(server, "99.0", "fehlt.txt"), InstallationInfoHelper.GetLocalInstallationInfo());

            // A file that cannot be fetched ends the download with InvalidOperationException,
            // whose message starts with the file URI resolved against the server folder.
            var missing = Assert.Throws<InvalidOperationException>(() => installer.DownloadUpdate(info.Files, server));
            Assert.StartsWith("Die Datei " + new Uri(Path.Combine(server, "fehlt.txt")), missing.Message);
            // Nothing was downloaded into server, so cat fails, and the installer reports that as
            // InvalidOperationException.
            var failed = Assert.Throws<InvalidOperationException>(() => installer.InstallUpdate(info.ShellCommands, server));
            Assert.Contains("ist fehlgeschlagen", failed.Message);
            var canceled = new Progress { IsCanceled = true };
            // When IsCanceled is already set, InstallUpdate throws OperationCanceledException
            // rather than the command error, so cancellation is checked first.
            Assert.Throws<OperationCanceledException>(() => new UpdateInstaller(canceled).InstallUpdate(info.ShellCommands, server));
        }
    }
}
