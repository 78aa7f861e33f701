/*
 * Runs an update and exposes its progress for data binding. DownloadAndInstallUpdate gets update
 * info for the local installation. It has UpdateInstaller download the listed files into a
 * "downloads" folder beside the executable, then install from there with the listed shell
 * commands. The installer receives this object and reports through its IProgressIndicator members.
 * Setters raise change notices only on real changes and post them to the WPF dispatcher, so the
 * work can run off the UI thread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace ZalroZo.UpdaterApplication.ViewModels
{
    internal class UpdaterViewModel : INotifyPropertyChanged, IProgressIndicator
    {
        private UpdateInstaller _UpdateInstaller;

        private int _ProgressMax;

        private int _ProgressValue;
        private string _Message;

        public event PropertyChangedEventHandler PropertyChanged;

        public UpdaterViewModel()
        {
            // The installer gets this instance as its progress indicator, so its reports land in
            // the bound properties.
            _UpdateInstaller = new UpdateInstaller(this);
        }

        #region Properties
        /// <summary>
        /// Plain auto-property with no change notice; the dialog's cancel button sets it.
        /// </summary>
        public bool IsCanceled { get; set; }
        public int ProgressMax
        {
            get { return _ProgressMax; }
            set
            {
                if (_ProgressMax != value)
                {
                    _ProgressMax = value;
                    OnPropertyChanged("ProgressMax");
                }
            }
        }

        public int ProgressValue
        {
            get { return _ProgressValue; }
            set
            {
                if (_ProgressValue != value)
                {
                    _ProgressValue = value;
                    OnPropertyChanged("ProgressValue");
                }
            }
        }

        public string Message
        {
            get { return _Message; }
            set
            {
                if (_Message != value)
                {
                    _Message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        internal void DownloadAndInstallUpdate(string updateInfoUri)
        {
            // get the download temp path
            var assemblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly()
                .Location);
            var temporaryFilesPath = Path.Combine(assemblyDir, "downloads");

            try
            {
                var updateDetector = new UpdateDetector();
                var installationInfo = InstallationInfoHelper.GetLocalInstallationInfo();
                var info = updateDetector.GetUpdateInfo(updateInfoUri, installationInfo);

                // Download comes first, and the install step is given the same folder the files
                // went into.
                _UpdateInstaller.DownloadUpdate(info.Files, temporaryFilesPath);
                _UpdateInstaller.InstallUpdate(info.ShellCommands, temporaryFilesPath);
                ProgressValue = 100;
                Message = "Aktualisierung beendet.";
            }
            catch (Exception x)
            {
                ProgressValue = 100;
                Message = x.Message;
            }
        }


        #endregion

        #region INotifyPropertyChanged METHODS
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                // BeginInvoke queues the event for the UI thread and returns at once, so setters
                // called from a worker thread do not block.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                           new Action(() =>
                                                                      PropertyChanged(this,
                                                                                      new PropertyChangedEventArgs(propertyName))));
            }
        }

        #endregion

        #region IProgressIndicator METHODS

        public void StartProgress(string message, int progressPercent)
        {
            // Resets the value before setting the maximum, e.g. StartProgress(msg, 50) gives a bar
            // running from 0 to 50.
            Message = message;
            ProgressValue = 0;
            ProgressMax = progressPercent;
        }
        #endregion

    }
}
