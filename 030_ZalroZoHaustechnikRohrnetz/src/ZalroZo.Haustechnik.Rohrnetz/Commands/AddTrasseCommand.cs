using System.Collections.Generic;
using ZalroZo.Engine.CommandModel;
using System.Windows;
using ZalroZo.CadApi.TalrovelCad.Commands;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using Teigha.DatabaseServices;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("CreateTrace", CommandAdapterType = typeof(IsTalrovelCadActive))]
    public class AddTrasseCommand : HaustechnikCommand
    {
        private readonly IUserRepository _userRepository;
        private CadLayer _activeLayer;
        private readonly IHaustechnikContext _haustechnikContext;
        private TrassenLayoutEditorViewModel _viewModel;
        private List<CadLayer> _frozenCadLayersList;

        #region Props

        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel { get; }

        #endregion

        public AddTrasseCommand(IUserRepository userRepository, IHaustechnikContext haustechnikContext)
        {
            _userRepository = userRepository;
            _haustechnikContext = haustechnikContext;
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }

        #region Frozen-Layers

        private List<CadLayer> GetFrozenTrassenLayers()
        {
            return null;
        }

        private void SwitchFrozenTrassenLayers(bool isFrozen)
        {
        }

        private CadLayer ConvertItemToCadLayer(TrassenItem item)
        {
            return null;
        }

        #endregion
    }
}
