using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Services
{
    /// <summary>
    /// Der Dienst der Haustechnik: die Gewerke der Werkzeugleiste (je Modul), die Layer der Layerverwaltung und die
    /// Daten des Benutzers.
    /// </summary>
    public class HaustechnikService : GewerkEntityBase, IHaustechnikService
    {
        private readonly HaustechnikToolbarViewModel _haustechnikToolbarViewModel;
        private readonly LayerManager _layerManager;

        public HaustechnikService(HaustechnikToolbarViewModel haustechnikToolbarViewModel, LayerManager layerManager, IUserRepository userRepository)
        {
            _haustechnikToolbarViewModel = haustechnikToolbarViewModel;
            _layerManager = layerManager;
            UserRepository = userRepository;
        }

        public event EventHandler<EntityAddedEventArgs> EntityAdded;

        public IUserRepository UserRepository { get; private set; }

        public override IEnumerable<LogicalLayer> Layers
        {
            get { return _layerManager.LogicalLayers; }
        }

        /// <summary>
        /// Das Gewerk der Werkzeugleiste, dessen Modul-Id die angegebene ist, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public GewerkViewModel GetGewerkViewModel(int moduleId)
        {
            return _haustechnikToolbarViewModel.Gewerke.FirstOrDefault(gewerk => gewerk.GewerkId.ToTalrovelModulId() == moduleId);
        }
    }
}
