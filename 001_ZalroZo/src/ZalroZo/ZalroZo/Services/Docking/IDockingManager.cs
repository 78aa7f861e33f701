#region

using System.Collections.Generic;
using ZalroZo.UI.WPF.Views;

#endregion

namespace ZalroZo.UI.WPF.Services.Docking
{
	/// <summary>
	/// Single point for the docked views: holds the active document and tool views, raises the
	/// matching Changed event when either one changes, and moves the whole arrangement in and out
	/// as a string through SaveLayout and LoadLayout.
	/// </summary>
	public interface IDockingManager
	{

		/// <summary>
		/// Gets or sets the active document view.
		/// </summary>
		/// <value>The active document view.</value>
		DocumentView ActiveDocumentView { get; set; }

		/// <summary>
		/// Gets or sets the active tool view.
		/// </summary>
		/// <value>The active tool view.</value>
		ToolView ActiveToolView { get; set; }

		#region Methods

		/// <summary>
		/// Returns views of type TView.
		/// </summary>
		/// <typeparam name="TView">The type of the t view.</typeparam>
		IEnumerable<TView> GetViews<TView>() where TView : BaseView;

		/// <summary>
		/// Loads a layout.
		/// </summary>
		/// <param name="layout">The layout to load.</param>
		void LoadLayout(string layout);

		/// <summary>
		/// Resets the layout.
		/// </summary>
		void ResetLayout();

		/// <summary>
		/// Saves the layout.
		/// </summary>
		/// <returns>A string representing the layout.</returns>
		string SaveLayout();

		/// <summary>
		/// Sets all docked views to auto hide.
		/// </summary>
		void SetAllViewToAutoHide();

		#endregion

		#region Events

		/// <summary>
		/// Occurs when active document view changes.
		/// </summary>
		event System.EventHandler<ViewEventArgs<DocumentView>> ActiveDocumentViewChanged;

		/// <summary>
		/// Occurs when active tool view changes.
		/// </summary>
		event System.EventHandler<ViewEventArgs<ToolView>> ActiveToolViewChanged;

		#endregion
	}
}
