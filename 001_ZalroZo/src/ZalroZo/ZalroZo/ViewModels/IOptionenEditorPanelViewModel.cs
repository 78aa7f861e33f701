#region

using ZalroZo.Engine.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.ViewModels
{
	/// <summary>
	/// Interface of OptionsEditorPanelViewModel, which defines the 
	/// implementation for the separate OptionsEditorPanels.
	/// </summary>
	public interface IOptionenEditorPanelViewModel
	{
		/// <summary>
		/// Gets if the model has been modified.
		/// </summary>
		bool IsModified { get; }

		/// <summary>
		/// Gets or sets if the Panel is enabled.
		/// </summary>
		bool IsEnabled {get;set;}

		/// <summary>
		/// Gets a value indicating if the content is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		bool IsValid { get; }

		/// <summary>
		/// This method is called when OptionsEditorPanel has been activated.
		/// </summary>
		void OnActivatingPanel();

		/// <summary>
		/// Returns it the OptionsEditorPanel can save the changes to its model.
		/// Must be implemented in the ViewModel for the OptionsEditorPanel.
		/// </summary>
		/// <value><c>true</c> if [can save]; otherwise, <c>false</c>.</value>
		bool CanSave { get; }

		/// <summary>
		/// Gets the model for the OptionsEditorPanel.
		/// </summary>
		/// <value>The model.</value>
		object Model { get; }
	}
}
