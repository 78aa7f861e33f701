/*
 * Registers ScanPipeNetwork, which sets up the Haustechnik ribbon tab and then captures the pipe
 * network. ExecuteNonInteractive builds an ErrorLogger, a SnapManager fed by it and a toolbar view
 * model. It adds the toolbar's tab, connects, subscribes to EntityAdded and shows the ribbon, then
 * calls ErfasseRohrnetz with the ErfasseSchnell flag. Each entity added afterwards is resolved and
 * validated. Pipe segments go through the crossing optimisation rule. IDenDPNI entities trigger a
 * drawing validation that uses the rule for pipe network entities without connections. The
 * injected services are kept for the command's lifetime and shared by every validation.
 */
using Talrovel.Interface.DPNI;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung;
using ZalroZo.Haustechnik.Rohrnetz.Services.RohrnetzOptimierung.Rules;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using ZalroZo.Haustechnik.Services.ErrorLogging;

using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    [CommandRegistration("ScanPipeNetwork")]
    public class ErfasseRohrnetzCommand : RohrnetzCommand
    {
        #region Fields

        private readonly IMessageLoggerService _MessageLogger;
        private readonly RohrnetzOptimierer _RohrnetzOptimierer;
        private readonly KreuzungsOptimierungsRegel _kreuzungsOptimierungsRegel;
        private readonly DrawingValidator _DrawingValidator;
        private readonly FindRohrnetzEntitiesWithoutConnectionsValidationRule _findRohrnetzEntitiesWithoutConnectionsValidationRule;
        /// <summary>
        /// Never assigned after its initialiser, so every added IDenDPNI entity triggers a
        /// validation run.
        /// </summary>
        private bool isInitializing = false;
        #endregion

        #region Constructors and Destructors

        public ErfasseRohrnetzCommand(IMessageLoggerService messageLogger, DrawingValidator drawingValidator,
                                      RohrnetzOptimierer rohrnetzOptimierer, KreuzungsOptimierungsRegel kreuzungsOptimierungsRegel,
                                      FindRohrnetzEntitiesWithoutConnectionsValidationRule findRohrnetzEntitiesWithoutConnectionsValidationRule)
        {
            _MessageLogger = messageLogger;
            _DrawingValidator = drawingValidator;
            _RohrnetzOptimierer = rohrnetzOptimierer;
            _kreuzungsOptimierungsRegel = kreuzungsOptimierungsRegel;
            _findRohrnetzEntitiesWithoutConnectionsValidationRule = findRohrnetzEntitiesWithoutConnectionsValidationRule;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Chooses the capture mode passed to ErfasseRohrnetz. It is false here, and
        /// ErfasseRohrnetzSchnellCommand's constructor sets it to true.
        /// </summary>
        protected bool ErfasseSchnell { get; set; }

        #endregion

        #region Public Methods and Operators

        public override void ExecuteNonInteractive()
        {
            var errorLogger = new ErrorLogger(_MessageLogger);
            var snapManager = new SnapManager(errorLogger);

            HaustechnikToolbarViewModel toolBar = new HaustechnikToolbarViewModel(HaustechnikContext, snapManager, RohrnetzProvider);

            ToolbarService.RibbonTabs.Add(toolBar.HaustechnikTabViewModel);
            Connect();

            // event for dynamic loading of entities
            HaustechnikContext.HaustechnikService.EntityAdded += (sender, eventArgs) => ValidateAddedEntity(RohrnetzGewerkViewModel.GetEntity(eventArgs.ModuleId, eventArgs.EntityKey) as IUpdatableEntity);

            ((IRibbonTabService)ToolbarService).IsRibbonVisible = true;

            // Capture starts only after the EntityAdded handler is attached, so entities added
            // during capture are validated as they arrive.
            RohrnetzProvider.ErfasseRohrnetz(ErfasseSchnell);
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null entity means the added key did not resolve to an IUpdatableEntity, and it is
        /// skipped.
        /// </summary>
        private void ValidateAddedEntity(IUpdatableEntity e)
        {
            if (e == null)
            {
                return;
            }

            // Pipe segments are tested first and return early, so only non-segment IDenDPNI
            // entities reach the drawing validation.
            if (e is RohrsegmentEntity)
            {
                _kreuzungsOptimierungsRegel.Validate((RohrsegmentEntity)e);
                return;
            }

            if (e is IDenDPNI)
            {
                if (!isInitializing)
                {
                    // A new handler holding only the missing-connections rule is built for every
                    // such entity. Validate receives no entity, so this call does not limit the
                    // run to the added one.
                    var handler = new DrawingValidationHandler(_DrawingValidator, RohrnetzGewerkViewModel);
                    handler.AddDrawingValidationRule(_findRohrnetzEntitiesWithoutConnectionsValidationRule);
                    handler.Validate();
                }

                return;
            }
        }

        #endregion
    }
}
