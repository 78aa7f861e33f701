namespace ZalroZo.Haustechnik {
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using ZalroZo.Engine.EntityViewModel;
    using ZalroZo.Engine.EntityViewModel.Attributes;
    using ZalroZo.Framework;
    using ZalroZo.Haustechnik.Commands;
    using ZalroZo.Haustechnik.Commands.Menu;
    using ZalroZo.Haustechnik.Commands.Menu.Analyze;
    using ZalroZo.Haustechnik.Commands.Menu.Data;
    using ZalroZo.Haustechnik.Commands.Menu.Drawing;
    using ZalroZo.Haustechnik.Commands.Menu.Edit;
    using ZalroZo.Haustechnik.Commands.Menu.ExternalResource;
    using ZalroZo.Haustechnik.Commands.Menu.Export;
    using ZalroZo.Haustechnik.Commands.Menu.File;
    using ZalroZo.Haustechnik.Commands.Menu.Help;
    using ZalroZo.Haustechnik.Commands.Menu.Tools;
    using ZalroZo.Haustechnik.Contracts;
    using ZalroZo.Haustechnik.CustomControls.Drawing.Commands;
    using ZalroZo.Haustechnik.CustomControls.VectorDraw;
    using ZalroZo.Haustechnik.GewerkModel;
    using ZalroZo.Haustechnik.LayerModel;
    using ZalroZo.Haustechnik.LayerModel.Data;
    using ZalroZo.Haustechnik.Properties;
    using ZalroZo.Haustechnik.Services;
    using ZalroZo.Haustechnik.Toolbars;
    using ZalroZo.Haustechnik.ViewModels;
    using ZalroZo.Haustechnik.ViewModels.Parts;
    using ZalroZo.Engine;
    using ZalroZo.Engine.PluginModel;
    using ZalroZo.Engine.ToolWindowModel;
    using Microsoft.Practices.Unity;
    using ZalroZo.Engine.API;
    using Telerik.Windows.Data;

    /// <summary>
    /// The plugin main entry point.
    /// </summary>
    public class Plugin : PluginBase {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnLoadingPlugin() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnPluginsLoaded() {
        }

        
        public override void OnTerminatingPlugin() {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static Dictionary<int, Interface.License> GetTalrovelInterfaceLicenses() {
            return null;
        }
    }

}
