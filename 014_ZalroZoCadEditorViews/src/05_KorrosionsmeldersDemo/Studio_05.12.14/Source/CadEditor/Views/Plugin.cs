/*
 * Registers the CAD editor with the host application when the plugin loads. It binds views to
 * presenters, adds a test group and a tools group to a ribbon tab, sets the workspace search
 * engine factory and registers the panel document types with the default document provider. The
 * template editor is then attached to the drawing format.
 */
using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.PluginModel;
using ZalroZo.UI.WPF.Presenters;
using ZalroZo.UI.WPF.Views;
using ZalroZo.Haustechnik.Rohrnetz.Views;
using ZalroZo.CadEditor.Presenters;
using ZalroZo.CadEditor.Views.SymbolLibrary;
using ZalroZo.CadEditor.Presenters.ToolPresenters;
using ZalroZo.CadEditor.Views.ToolViews;
using Talrovel.Projects.Documents;
using ZalroZo.Haustechnik.Heizlast;
using System.Windows;
using ZalroZo.Engine;
using System;

////////////////////////////////////////////////////////////////////////////////////////////////////
namespace ZalroZo.CadEditor.Views
{
public class Plugin : PluginBase
	{
		public override void OnLoadingPlugin()
		{
			// TestView registrieren.
			Views.Register<HaustechnikToolView>(typeof(CadPresenter));


			// Exemplarische Werkzeuge für das PlugInTestFenster.
			Presenters.Register(new CadToolPresenter(), "Tools");
			// Binds CadToolView to the presenter type that is registered just above under "Tools".
			Views.Register<CadToolView>(typeof(CadToolPresenter));
			// The ribbon calls this handler with a tab in args.RibbonTab, and both groups are
			// added to that tab.
			MainWindow.Ribbon.Tab((sender, args) =>
			{
				args.RibbonTab.Group("Test")
					.Button("Test", Properties.Resources.CadEditor_32, ViewTools.ActivateView<CadToolPresenter>).ToolTip(t => t
						.Description("Test")
						);


				args.RibbonTab.Group(Properties.Resources.Tools).Button(Properties.Resources.Editor, Properties.Resources.CadEditor_32,
					ViewTools.ActivateView<CadPresenter>).ToolTip(
						t=>t.Title(Properties.Resources.Editor).Description(Documents.DefaultDocumentProvider.GetType().Assembly.GetName().Version.ToString() + ". V"+GetType().Assembly.GetName().Version.ToString()+".")
					);
			});

			// Suchwerkzeug anbinden.
			ApplicationDocument.Workspace.SearchEngineFactory = AttributesSearchEngine.CreateEngine;

			// Editoren anmelden.
			DefaultDocumentProvider.Register(typeof(PanelZeichnung));
			DefaultDocumentProvider.Register(typeof(PanelPunktliste));
			DefaultDocumentProvider.Register(typeof(PanelNetzliste));
			DefaultDocumentProvider.Register(typeof(PanelNativeZeichnung));
			DefaultDocumentProvider.Register(typeof(PanelKlimaschema));
			DefaultDocumentProvider.Register(typeof(PanelDwgKlima));
			DefaultDocumentProvider.Register(typeof(PanelDxfKlima));


			// Schabloneneditor passend zum Zeichnungsformat anbinden.
			foreach (Type type in new[] {typeof (PanelZeichnung)})
			{
				// The same SchablonenEditor instance is registered under both keys for every type
				// in the array; the array holds only PanelZeichnung, so no other panel type gets
				// the template editor.
				DefaultDocumentProvider.RegisterEditor("Vorlagen", type, SchablonenEditor.Instance);
				DefaultDocumentProvider.RegisterEditor("Vorlagendateien", type, SchablonenEditor.Instance);
			}
		}
    }
}
