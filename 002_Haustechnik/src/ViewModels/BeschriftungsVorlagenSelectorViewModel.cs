/*
 * Shared view model, obtained through Instance from a singleton factory, that lists the labelling
 * templates for the active project and holds the selected one. The list merges user templates
 * loaded as project-dependent data with the standard templates that apply only to nodes of type
 * Heizung, Sanitaer or Luft. The first template whose node type matches the last used network part
 * in the settings is marked as default. The list is cleared on every change of the active project
 * and rebuilt when there is a new project. It is also rebuilt after the manager dialog closes with
 * OK, and the earlier choice is then picked again by name.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ZalroZo.Engine;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.CadApiHelper;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using mivalio.Studio.Röhren.Enums;
using Talrovel.Util.Patterns.MVVM;
namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    public partial class BeschriftungsVorlagenSelectorViewModel : DialogViewModel
    {
        #region Member
        private ObservableCollection<BeschriftungsVorlage> availableVorlagen;
        private BeschriftungsVorlage selectedVorlage;
        #endregion

        #region ctor
        /// <summary>
        /// Without an access modifier the constructor is private, so Instance is the public way to
        /// get this view model.
        /// </summary>
        BeschriftungsVorlagenSelectorViewModel()
        {
            this.availableVorlagen = new ObservableCollection<BeschriftungsVorlage>();
            this.ManageBeschriftungsVorlagenCommand = new DelegateCommand(ManageBeschriftungsVorlagen);

            if (Workspace.ActiveProject != null)
            {
                InitialisiereProjectBeschriftungsvorlagen();
            }
            // Later project switches reach Projects_ActiveProjectChanged.
            Workspace.ActiveProjectChanged += new EventHandler<ProjectEventArgs>(Projects_ActiveProjectChanged);
        }
        #endregion

        #region Public  Static Properties
        public static BeschriftungsVorlagenSelectorViewModel Instance
        {
            get
            {
                return SingeltonViewModelObjectFactory.GetInstance<BeschriftungsVorlagenSelectorViewModel>();
            }
        }
        #endregion

        #region Public Properties    
        public ObservableCollection<BeschriftungsVorlage> AvailableVorlagen
        {
            get
            {
                return this.availableVorlagen;
            }
        }

        public ICommand ManageBeschriftungsVorlagenCommand
        {
            get;
            set;
        }
        
        public BeschriftungsVorlage SelectedVorlage
        {
            get
            {
                return this.selectedVorlage;
            }
            set
            {
                this.selectedVorlage = value;
                OnPropertyChanged();
            }
        }
        #endregion        

        #region public functions
        public void ResetVorlagen()
        {
            AvailableVorlagen.Clear();
            InitialisiereProjectBeschriftungsvorlagen();
        }
        #endregion

        #region privat functions
        private void InitialisiereProjectBeschriftungsvorlagen()
        {
            // Adds into the existing collection instead of replacing it, so AvailableVorlagen
            // keeps returning the same instance.
            InitialzeAvailableBeschriftungsvorlagen().ToList().ForEach((v) => this.availableVorlagen.Add(v));
        }

        private ObservableCollection<BeschriftungsVorlage> InitialzeAvailableBeschriftungsvorlagen()
        {
            var standardVorlagen =
            BeschriftungsvorlagenRepository.LoadStandardVorlagen();
            // Keeps only node-only standard templates whose node type is one of the three network
            // parts.
            var std_vorlagen = standardVorlagen.Where((v) => v.TrefferKriterium.OnlyNode && (v.TrefferKriterium.NodeTyp == mivalioNetzTeil.Heizung || v.TrefferKriterium.NodeTyp == mivalioNetzTeil.Sanitaer || v.TrefferKriterium.NodeTyp == mivalioNetzTeil.Luft));

            // A null result from loading becomes an empty collection, so the merge below still has
            // a target.
            var vorlagen =
            ZalroZoWorkspace.Instance.LoadProjectDependentData<ObservableCollection<BeschriftungsVorlage>>(
            BeschriftungsvorlagenRepository.VorlagenVerzeichnis,
            BeschriftungsvorlagenRepository.UserVorlagenFile,
            null,
            false) ?? new ObservableCollection<BeschriftungsVorlage>();


            // Contains uses the templates' equality, so a standard template equal to a loaded one
            // is not added twice.
            std_vorlagen.Where((v) => !vorlagen.Contains(v)).ToList().ForEach((v) => vorlagen.Add(v));
            // All flags are reset first, so at most one template ends up as the default.
            vorlagen.ToList().ForEach(v => v.IsDefault = false);
            // LetztesNetzteil is cast to mivalioNetzTeil, and when no template has that node type,
            // none is marked as default.
            var vdef = vorlagen.Where((v) => v.TrefferKriterium.NodeTyp == (mivalioNetzTeil)ZalroZoWorkspace.Instance.HtSettings.LetztesNetzteil).FirstOrDefault();
            if (vdef != null)
                vdef.IsDefault = true;
            return vorlagen;
        }

        private void ManageBeschriftungsVorlagen()
        {
            var vm = new BeschriftungsVorlagenManagerViewModel() { SelectedVorlage = this.SelectedVorlage };
            if (vm.ShowDialog() == true)
            {
                // The old selection is kept before the list is cleared, because the rebuilt list
                // is matched by Name, not by reference.
                var lastSelected = this.SelectedVorlage;
                this.SelectedVorlage = null;
                this.AvailableVorlagen.Clear();
                InitialisiereProjectBeschriftungsvorlagen();
                // The manager's choice is preferred and the previous selection is the fallback;
                // with neither, the comparison is against a null name.
                var gewaehlt = this.AvailableVorlagen.FirstOrDefault(v => v.Name == (vm.SelectedVorlage ?? lastSelected)?.Name);
                // A template chosen in the manager but missing from the rebuilt list, such as a
                // standard template that the node-type filter drops, is appended.
                if (gewaehlt == null && vm.SelectedVorlage != null)
                    this.AvailableVorlagen.Add(gewaehlt = vm.SelectedVorlage);
                // Falls back to the first entry, or to null when the list is empty.
                this.SelectedVorlage = gewaehlt ?? this.AvailableVorlagen.FirstOrDefault();
                this.UpdateHtSettings();
            }
        }

        private void Projects_ActiveProjectChanged(object sender, ProjectEventArgs e)
        {
            // Clearing runs on every change, so the list stays empty when no project is active.
            AvailableVorlagen.Clear();

            if (e.NewProject != null)
            {
                InitialisiereProjectBeschriftungsvorlagen();
            }
        }
        #endregion

    }
}
