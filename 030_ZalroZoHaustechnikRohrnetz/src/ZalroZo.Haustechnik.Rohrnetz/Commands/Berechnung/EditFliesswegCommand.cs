/*
 * Registers EditFlowPath, which opens the DPNI flow path dialog for the currently selected section
 * and reacts to how the user leaves it. GetUserInput cancels when there is no current entity.
 * Otherwise it opens a dialog if none is held, or only reloads the section silently if one is.
 * ShowDpniDialog opens the dialog in General mode with DpniDialog_EditFinished as callback and
 * registers it with the provider. It then branches on the user's action: finishing or continuing
 * later updates the LuftungscontrollerProvider for a DpniLine figure, and continuing later also
 * calls StartActivitySections. ExecuteNonInteractive does nothing; all work happens during input.
 */
using ZalroZo.CadApi;
using ZalroZo.Engine.CommandModel;
using Talrovel.Interface.DPNI;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Model;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("EditFlowPath")]
    public partial class EditFliesswegCommand : HaustechnikCommand
    {
        #region Constructors

        /// <summary>
        /// Stores the injected dependencies. RohrnetzGewerkViewModel reads HaustechnikContext on
        /// every access, so the context must stay set for the command's lifetime.
        /// </summary>
        public EditFliesswegCommand(IZoomOptionsViewModel zoomOptionsViewModel, IHaustechnikContext haustechnikContext)
        {
            ZoomOptionsViewModel = zoomOptionsViewModel;
            HaustechnikContext = haustechnikContext;
        }

        #endregion

        #region Public Methods and Operators

        public override void ExecuteNonInteractive()
        {   
        }
        
        /// <summary>
        /// The base input step runs first, before the section check and the dialog decision.
        /// </summary>
        public override void GetUserInput(ref bool cancel)
        {
            base.GetUserInput(ref cancel);

            int sectionId;
            // A false result sets cancel, so the command stops before any dialog is opened or
            // section loaded.
            if (!HaustechnikProvider.CheckCurrentEntity(this, out sectionId))
            {
                cancel = true;
                return;
            }

            // _dialog is null on the first pass or after CloseDpniDialog. While a dialog is held,
            // later passes reload the section silently instead of opening a second dialog.
            if (_dialog == null)
            {
                ShowDpniDialog();
            }
            else
            {
                HaustechnikProvider.LoadSectionSilent(sectionId);
            }
        }

        public override void OnStartingCommand()
        {
        }

        public override void OnTerminatingCommand()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the flow path dialog and handles the user's action once the provider reports it.
        /// </summary>
        protected virtual void ShowDpniDialog()
        {
            // Get the id of the current selected section
            int sectionId;
            // The check repeats here because this method is virtual and can be called without
            // GetUserInput. With no current entity nothing is shown.
            if (!HaustechnikProvider.CheckCurrentEntity(this, out sectionId))
            {
                return;
            }

            // The DpniAdsFile is disposed when the block ends, after the dialog has been shown and
            // passed to HandleOpenSectionDialog. The dialog reference itself stays in _dialog
            // beyond that.
            using (DpniAdsFile dpnAdsFile = new DpniAdsFile(HaustechnikProvider))
            {
#pragma warning disable 219
                // Opens in AdsAction.General mode. EditTeilstreckeCommand overrides this method to
                // open in AdsAction.Edit mode.
                _dialog = dpnAdsFile.ShowDpniDialog(RohrnetzGewerkViewModel.RohrnetzGewerkId, Entity, AdsAction.General, sectionId, haveUi: true,
                                                    callBack: DpniDialog_EditFinished);
                HaustechnikProvider.HandleOpenSectionDialog(_dialog);
#pragma warning restore 219
            }
            // The user action is read after the using block has ended, so the ADS file is already
            // disposed at this point.
            AdsAction userAction = HaustechnikProvider.CheckUserInput();
            switch (userAction)
            {
                case AdsAction.UserCancel:
                    // Fremdbestückung wurde abgebrochen. Stehen noch nicht belegte Stockwerke zur Verfügung
                    // kann die Funktion erneut aufgerufen werden
                    break;
                case AdsAction.UserFinish:
                    // Leitung angelegt
                    if (Entity.Figure is DpniLine)
                    {
                        DpniLine line = (DpniLine)Entity.Figure;
                        LuftungscontrollerProvider.UpdateLuftungsController(ZoomOptionsViewModel.ZoomWindow, line);
                    }
                    break;
                // Does the same controller update as UserFinish, then calls StartActivitySections
                // with this command. UserCancel and any other action change nothing.
                case AdsAction.UserContinueLater:
                    if (Entity.Figure is DpniLine)
                    {
                        DpniLine line = (DpniLine)Entity.Figure;
                        LuftungscontrollerProvider.UpdateLuftungsController(ZoomOptionsViewModel.ZoomWindow, line);
                    }

                    // Teilausbau wird später beendet
                    // eine schon angelegte Teilstrecke ist vorhanden, für die weitere Daten erfasst werden
                    HaustechnikProvider.StartActivitySections(this);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes and forgets the held dialog, so the next GetUserInput opens a fresh one. It does
        /// nothing when no dialog is held.
        /// </summary>
        protected virtual void CloseDpniDialog()
        {
            if (_dialog != null)
            {
                _dialog.CloseDialog();
                _dialog = null;
            }
        }
            
        #endregion

        #region Fields

        /// <summary>
        /// Set by ShowDpniDialog and cleared by CloseDpniDialog. Whether it is null decides whether
        /// GetUserInput opens a dialog or only reloads the section.
        /// </summary>
        private IDPNIFlowPathDialog _dialog;


        public IHaustechnikContext HaustechnikContext { get; set; }


        /// <summary>
        /// The zoom options view model.
        /// </summary>
        protected readonly IZoomOptionsViewModel ZoomOptionsViewModel;
        protected HaustechnikToolbarViewModel HaustechnikToolBarViewModel;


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

        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel
        {
            get
            {
                // Resolved anew on each access from the context's current ModuleId. The hard cast
                // throws if the view model registered for that id is not a
                // RohrnetzGewerkViewModel.
                return (RohrnetzGewerkViewModel)HaustechnikContext.HaustechnikService.GetGewerkViewModel(HaustechnikContext.ModuleId);
            }
        }

        #endregion
    }
}
