/*
 * Sets up the module's services in the shared Unity container while the plug-in loads, then picks
 * a starting gewerk once every plug-in has loaded. OnLoadingPlugin registers the calculation base
 * as a single shared instance and resolves it at once to reach its project collection. It keeps
 * that collection's active project in step with the workspace. It then builds the context from the
 * container and registers the context's toolbar, service and layer manager as fixed instances.
 * OnPluginsLoaded depends on that order, because it resolves the toolbar instance registered here.
 */
namespace ZalroZo.Haustechnik {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using ZalroZo.Haustechnik.Commands;
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.GewerkModel;
    using ZalroZo.Haustechnik.LayerModel;
    using ZalroZo.Haustechnik.LayerModel.Data;
    using ZalroZo.Haustechnik.Properties;
    using ZalroZo.Haustechnik.Services;
    using ZalroZo.Haustechnik.Services.DrawingValidation;
    using ZalroZo.Haustechnik.ViewModels;
    using ZalroZo.Engine;
    using ZalroZo.Engine.DocumentModel;
    using ZalroZo.Engine.PluginModel;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// The plugin main entry point.
    /// </summary>
    public class Plugin : PluginBase {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnLoadingPlugin() {
            IUnityContainer container = ApplicationCore.Current.Container;
            // Das Talrovel-Berechnungsprogramm, an das die Gewerke ihre Rohrnetze übergeben, und sein DPNI-Manager (hier ihre
            // Stand-ins); es hat das aktive Projekt des Studios offen.
            container.RegisterType<Talrovel.Interface.ITalrovelBase, Talrovel.Interface.TalrovelBase>(new ContainerControlledLifetimeManager());
            // Registered as a named object, so callers must resolve it by type object with exactly
            // this name.
            container.RegisterInstance<object>("Talrovel.Manager.DPNI", new Talrovel.Interface.DPNI.DpniManager());
            // The cast to the concrete collection is what allows ActiveProject to be set below.
            // Because the lifetime manager above keeps one instance per container, later resolvers
            // get this same collection.
            var talrovelProjects = (Talrovel.Interface.ProjectServices.TalrovelProjects)container.Resolve<Talrovel.Interface.ITalrovelBase>().Projects;
            // A null new project clears the active project. Any other project gets a fresh Project
            // with a new Guid on every change, so switching back to an earlier project yields a
            // different Guid each time.
            Workspace.ActiveProjectChanged += (sender, e) => talrovelProjects.ActiveProject = e.NewProject == null ? null
                : new Talrovel.Interface.ProjectServices.Project { Name = e.NewProject.ToString(), Guid = Guid.NewGuid() };
            var context = new HaustechnikContext(container);
            // Puts the context's service instance into the global studio services, where code
            // outside the container can reach it.
            StudioServices.Instance.HaustechnikService = context.HaustechnikService;
            container.RegisterInstance<IHaustechnikContext>(context);
            // OnPluginsLoaded resolves exactly this instance, so the toolbar it adjusts is the
            // context's own.
            container.RegisterInstance(context.HaustechnikToolbarViewModel);
            container.RegisterInstance(context.HaustechnikService);
            container.RegisterInstance(context.LayerManager);
            container.RegisterType<IZoomOptionsViewModel, ZoomOptionsViewModel>(new ContainerControlledLifetimeManager());
            // The rule is registered under its type name, which lets several rules share the
            // DrawingValidationRule base type. Unity's ResolveAll returns only named
            // registrations.
            container.RegisterType<DrawingValidationRule, EtagenValidationRule>(typeof(EtagenValidationRule).Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnPluginsLoaded() {
            var toolbar = ApplicationCore.Current.Container.Resolve<HaustechnikToolbarViewModel>();
            // A gewerk that is already chosen is left as it is. If Gewerke is empty,
            // FirstOrDefault leaves it null.
            if (toolbar.AktivesGewerk == null) {
                toolbar.AktivesGewerk = toolbar.Gewerke.FirstOrDefault();
            }
        }

        
        public override void OnTerminatingPlugin() {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static Dictionary<int, Talrovel.Interface.License> GetTalrovelInterfaceLicenses() {
            return null;
        }
    }

}
