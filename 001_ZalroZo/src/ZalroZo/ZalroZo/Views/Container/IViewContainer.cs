/*
 * Contract for a disposable wrapper that hosts a view, exposing its header, tooltip, size,
 * visibility, floating state and activation, with a cancellable Closing event and a Closed event.
 */
using System;
using System.ComponentModel;

namespace ZalroZo.UI.WPF.Views.Container
{
	public interface IViewContainer : IDisposable
	{
		IViewContainerFactory Factory { get; }
		string Header { get; set; }
		string ToolTip { get; set; }
		bool IsActiveContainer { get; }
		bool IsVisible { get; set; }
		void Activate();
		double Width { get; set; }
		double Height { get; set; }
		bool Float { get; set; }
		void ResetLayout();
		event EventHandler Closed;
		event CancelEventHandler Closing;
	}
}
