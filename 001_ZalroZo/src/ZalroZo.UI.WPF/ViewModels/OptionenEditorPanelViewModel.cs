/*
 * Holds the modified, valid and enabled flags of one options panel, and each flag raises a change
 * notification on every set, even when its value does not change. Subclasses can override CanSave,
 * IsModified, IsValid and the activation hook.
 */
namespace ZalroZo.UI.WPF.ViewModels
{
    using Talrovel.Services.UserInterface;
    using Talrovel.Services.UserInterface.ViewModels;

    public class OptionenEditorPanelViewModel : ViewModelWithModel, IOptionenEditorPanelViewModel
    {
        /// <summary>
        /// All three flags start as false until they are set.
        /// </summary>
        private bool _isModified;
        private bool _isValid;
        private bool _isEnabled;

        public OptionenEditorPanelViewModel()
        {
        }

        public virtual bool CanSave
        {
            get
            {
                // Saving is allowed unless a subclass overrides this.
                return true;
            }
        }

        public virtual bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                _isModified = value;
                OnPropertyChanged();
            }
        }
        
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                OnPropertyChanged();
            }
        }

        public virtual bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This hook is empty here. The options tree control calls it on the panels of both the
        /// newly selected item and the deselected item.
        /// </summary>
        public virtual void OnActivatingPanel() {}
    }
}
