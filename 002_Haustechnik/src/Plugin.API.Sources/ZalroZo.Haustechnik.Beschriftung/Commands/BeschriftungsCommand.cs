namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.Commands;
    using ZalroZo.Engine;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;
    using ZalroZo.Haustechnik.Commands;
    using ZalroZo.Haustechnik.LayerModel;
    using Unity;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Shared base for label commands. It exposes the template selected in the options and filters
    /// entities down to those on the workspace's logical layers.
    /// </summary>
    public abstract class BeschriftungsCommand : HaustechnikCommand
    {
        public BeschriftungsVorlage BeschriftungsVorlage
        {
            get
            {
                // Returns null when no template is selected, and callers then substitute a default
                // template.
                return CommandOptions.SelectedVorlage?.Vorlage;
            }
        }

        public ZalroZo.Haustechnik.Beschriftung.ViewModels.BeschriftungsVorlagenSelectorViewModel CommandOptions
        {
            get; set;
        }

        /// <summary>
        /// Gets the workspace manager from the Unity container and collects the CAD layer IDs of
        /// its logical layers. It then keeps, in their original order, the entities whose layer
        /// name is among them. An empty input gives an empty list.
        /// </summary>
        public List<CadEntity> GetEntitiesFromActiveGewerk(System.Collections.Generic.IEnumerable<CadEntity> entities)
        {
            var beschriftungsLayer =
                ApplicationCore.Current.Container.Resolve<TalrovelHaustechnikWorkspaceManager>()
                .Zeichnung.Layers
                .OfType<LogicalLayer>()
                .Select(l => l.CadLayerID);

            return entities.Where(e => beschriftungsLayer.Contains(e.Layer.Name)).ToList();
        }
    }
}
