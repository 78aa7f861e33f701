/*
 * Base for the pipe network commands. Each access resolves the pipe network Gewerk view model from
 * the context and its ModuleId. RohrnetzProvider is derived from that view model's Gewerk
 * functions, and the Gewerk's logged messages are shown when a command terminates.
 */
using ZalroZo.CadApi;
using ZalroZo.Engine.Services.MessageLogger;
using Talrovel.Interface.DPNI;
using Talrovel.Services.Persistence;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Model;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using Unity;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands.Berechnung
{
    using ZalroZo.Haustechnik.Commands;
    using ZalroZo.Haustechnik.ViewModels.ModuleFunctions;

    public abstract class RohrnetzCommand : HaustechnikCommand
    {
        /// <summary>
        /// Filled by Unity property injection after construction, so neither
        /// RohrnetzGewerkViewModel nor RohrnetzProvider can be used from a constructor.
        /// </summary>
        [Dependency]
        public IHaustechnikContext HaustechnikContext { get; set; }

        #region Public Properties

        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel
        {
            get
            {
                return GetRohrnetzGewerkViewModel();
            }
        }

        /// <summary>
        /// Gets the rohrnetz provider.
        /// </summary>
        public RohrnetzProvider RohrnetzProvider
        {
            get
            {
                RohrnetzGewerkViewModel gewerkViewModel = GetRohrnetzGewerkViewModel();
                IGewerkFunctions haustechnikModuleFunctions = gewerkViewModel.GewerkFunctions as IGewerkFunctions;
                // Looks up the provider by type among the Gewerk functions. The as casts yield
                // null instead of throwing when the types do not match.
                RohrnetzProvider rohrnetzProvider = HaustechnikModuleFunctionProvider.GetGewerkFunction(typeof(RohrnetzProvider), haustechnikModuleFunctions) as RohrnetzProvider;
                return rohrnetzProvider;
            }
        }

        #endregion

        public override void OnTerminatingCommand()
        {
            RohrnetzGewerkViewModel.MessageLogger.ShowMessages();
        }

        private RohrnetzGewerkViewModel GetRohrnetzGewerkViewModel()
        {
            return (RohrnetzGewerkViewModel)HaustechnikContext.HaustechnikService.GetGewerkViewModel(HaustechnikContext.ModuleId);
        }
    }
}
