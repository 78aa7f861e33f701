/*
 * Holds the drawing settings shown in the building-services toolbar and the trade they belong to,
 * along with the Talrovel base and project given at construction. Both settable properties raise
 * change notifications so that bound views refresh.
 */
using Talrovel.Interface;
using Talrovel.Interface.ProjectServices;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Zeigt die Einstellungen der Zeichnung (<see cref="DrawingSettings"/>) in der Haustechnik-Werkzeugleiste.
    /// </summary>
    public class DrawingSettingsViewModel : ViewModelBase
    {
        private DrawingSettings _settings;
        private GewerkViewModel _ownerViewModel;

        /// <summary>
        /// Settings and OwnerViewModel start as null and are assigned after construction.
        /// </summary>
        public DrawingSettingsViewModel(ITalrovelBase talrovelBase, Project project)
        {
            TalrovelBase = talrovelBase;
            Project = project;
        }

        public ITalrovelBase TalrovelBase { get; private set; }

        public Project Project { get; private set; }

        public DrawingSettings Settings
        {
            get { return _settings; }
            set
            {
                // There is no equality check, so assigning the same instance still raises a
                // notification.
                _settings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Das Gewerk, dem die Einstellungen gehören.
        /// </summary>
        public GewerkViewModel OwnerViewModel
        {
            get { return _ownerViewModel; }
            set
            {
                _ownerViewModel = value;
                OnPropertyChanged();
            }
        }
    }
}
