/*
 * Registers EditSection, a variant of the flow path command that opens the DPNI section dialog in
 * Edit mode. The current entity is checked against the pipe network Gewerk id rather than with the
 * base's plain check. GetUserInput only reloads the section silently, and the dialog opens when
 * the command executes. This class declares its own _dialog, which hides the base field, so the
 * overridden show and close methods track an IDPNISectionDialog apart from the base class's flow
 * path dialog.
 */
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using Talrovel.Interface.DPNI;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Model;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    using ZalroZo.EntityModel.Entities;
    using ZalroZo.Haustechnik.Rohrnetz.Entities;

    [CommandRegistration("EditSection")]
    public class EditTeilstreckeCommand : EditFliesswegCommand
    {
        #region Constructors

        public EditTeilstreckeCommand(IZoomOptionsViewModel zoomOptionsViewModel, IHaustechnikContext haustechnikContext)
            : base(zoomOptionsViewModel, haustechnikContext)
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// Hides the base _dialog. The base GetUserInput, which tests its own field, is not used
        /// here.
        /// </summary>
        private IDPNISectionDialog _dialog;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the command options.
        /// </summary>
        public override object CommandOptions
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region Public Methods

        public override void ExecuteNonInteractive()
        {
            ShowDpniDialog();
        }

        /// <summary>
        /// Does not call base.GetUserInput, so the base's open-or-reload choice is skipped. A
        /// missing entity cancels the command, and otherwise the section is loaded before
        /// ExecuteNonInteractive opens the dialog.
        /// </summary>
        public override void GetUserInput(ref bool cancel)
        {   
            int sectionId;
            if (!HaustechnikProvider.CheckCurrentEntity(this, RohrnetzGewerkViewModel.RohrnetzGewerkId, out sectionId))
            {
                cancel = true;
                return;
            }
            
            HaustechnikProvider.LoadSectionSilent(sectionId);
        }

        #endregion

        #region Methods

        protected override void CloseDpniDialog()
        {
            if (_dialog != null)
            {
                _dialog.CloseDialog();
                _dialog = null;
            }
        }

        /// <summary>
        /// Unlike the base version, this one does not read CheckUserInput afterwards, so no
        /// controller update or StartActivitySections call follows the dialog.
        /// </summary>
        protected override void ShowDpniDialog()
        {
            // Get the id of the current selected section
            int sectionId;
            if (!HaustechnikProvider.CheckCurrentEntity(this, RohrnetzGewerkViewModel.RohrnetzGewerkId, out sectionId))
            {
                return;
            }

            using (DpniAdsFile dpnAdsFile = new DpniAdsFile(HaustechnikProvider))
            {
#pragma warning disable 219
                _dialog = dpnAdsFile.ShowDpniDialog(RohrnetzGewerkViewModel.RohrnetzGewerkId, Entity, AdsAction.Edit, sectionId, haveUi: true, callBack: DpniDialog_EditFinished);
                HaustechnikProvider.HandleOpenSectionDialog(_dialog);
#pragma warning restore 219
            }
        }

        #endregion
    }
}
