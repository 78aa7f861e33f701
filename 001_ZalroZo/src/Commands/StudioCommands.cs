/*
 * Holds application-wide commands as static properties: a routed command for switching full screen
 * and a delegate command that opens a recent project by file name.
 */
using System.Windows.Input;
using System.Windows.Interop;
using Talrovel.Util.Patterns.MVVM;
using ZalroZo.UI.WPF.Properties;
using ZalroZo.UI.WPF.Settings;
using ZalroZo.Engine.Services.Configuration;

namespace ZalroZo.UI.WPF.Commands
{
    public static class StudioCommands
    {
        #region Fields
        /// <summary>
        /// As a RoutedCommand it does nothing by itself; it acts only where a command binding
        /// handles it.
        /// </summary>
        private static readonly ICommand _switchFullScreen = new RoutedCommand(StudioResources.StudioCommands_SwithchFullScreen, typeof(StudioCommands));
        public static ICommand OpenRecentProject { get; private set; }
        #endregion

        #region Constructor
        static StudioCommands()
        {
            OpenRecentProject = new DelegateCommand<string>(openRecentProject);
        } 
        #endregion

        #region Private Methods

        private static void openRecentProject( string filename )
        {
            UIConfigurationSection section = UIConfigurationSection.DefaultSection;
            // Stores the file as the last project, tries to open it, then saves the configuration.
            section.LastProject = filename;
            section.TryOpenLastProject();
            StudioConfigurationManager.Save();
        }
        #endregion

        public static ICommand SwitchFullScreen
        {
            get { return _switchFullScreen; }
        }
    }
}
