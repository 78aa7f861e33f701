/*
 * On plugin load, adds the four pipe trades to the shared Haustechnik toolbar and registers the
 * Trinkwasser trade with symbol management for HaustechnikGewerkEnum.Rohrnetz. It then makes
 * SymbolLibraryViewModel a single instance in the Unity container and registers eight drawing
 * validation rules.
 */
using System;
using Unity;
using Unity.Lifetime;
using ZalroZo.Engine;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Services.DrawingValidation;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using ZalroZo.Haustechnik.Services.DrawingValidation;
using ZalroZo.Haustechnik.SymbolManagement;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    public class Plugin : PluginBase
    {
        public override void OnLoadingPlugin()
        {
            IUnityContainer container = ApplicationCore.Current.Container;
            var toolbar = container.Resolve<HaustechnikToolbarViewModel>();
            // Kept in a variable because the same instance goes to both AddGewerk and
            // RegisterGewerk.
            var trinkwasser = new TrinkwasserGewerkViewModel();
            toolbar.AddGewerk(trinkwasser);
            toolbar.AddGewerk(new AbwasserGewerkViewModel());
            toolbar.AddGewerk(new HeizungGewerkViewModel());
            toolbar.AddGewerk(new NiederdruckGasanlagenGewerkViewModel());
            SymbolManagementHelpers.RegisterGewerk(HaustechnikGewerkEnum.Rohrnetz, trinkwasser);
            // ContainerControlledLifetimeManager makes the container return one shared instance on
            // every resolve.
            container.RegisterType<SymbolLibraryViewModel>(new ContainerControlledLifetimeManager());
            foreach (Type regel in new[] { typeof(FindEntitiesWithZNot0), typeof(FindNonEntitiesOnTalrovelLayer), typeof(FindOverlappingPipesValidationRule),
                typeof(FindCrossingPipesValidationRule), typeof(FindOpenPipesValidationRule), typeof(FindOpenConnectionsValidationRule),
                typeof(KurzgeschlosseneBauteilanschlüsseValidationRule), typeof(ValidiereStrangsymboleValidationRule) })
            {
                // Each rule is registered under its type name. Unity lists named registrations in
                // ResolveAll, while repeated unnamed registrations of DrawingValidationRule would
                // replace one another.
                container.RegisterType(typeof(DrawingValidationRule), regel, regel.Name);
            }
        }
    }
}
