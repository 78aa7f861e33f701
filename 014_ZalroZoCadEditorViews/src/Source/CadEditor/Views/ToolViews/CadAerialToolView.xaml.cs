/*
 * When the active document changes and the view is loaded, replaces the grid's content with the
 * toolbox control that the new document builds, at a fixed width of 110.
 */
using System;
using System.Windows;
using Talrovel.Projects;
using Talrovel.Projects.Views;
using ZalroZo.CadEditor.Views.SymbolLibrary;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.CadEditor.Views.ToolViews
{
	public partial class CadAerialToolView : ToolView
	{
        private void ProjectServicesActiveDocumentChanged(object sender, Engine.DocumentModel.DocumentEventArgs e)
        {
    		if (!IsLoaded)
				return;

			// If building throws, the old content stays. If adding throws after Clear, for example
			// because the cast gives null, the grid stays empty.
			try
			{
				FrameworkElement element = e.Document.BuildUserControl(Projects.Projects.Toolbox);
                MainGrid.Children.Clear();
                MainGrid.Width = 110;
                MainGrid.Children.Add(element as SymbolPaletteView);
			}
			catch (Exception)
			{
				// Es ist besser ein leeres Panel anzuzeigen als in eine Ausnahme zu laufen.
			}
		}
    }
}
