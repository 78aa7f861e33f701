/*
 * Lists where a view can be placed: not docked, docked to one of four tool edges, or floating.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.Services;
using ZalroZo.Engine.ViewModels;
using Talrovel.Util.ToolBars;
using Talrovel.Util.WPF;
using Microsoft.Practices.Composite.Events;
using Telerik.Windows.Controls.Docking;
using Microsoft.Practices.Composite.Regions;
using Unity;
using ZalroZo.Engine;

namespace ZalroZo.UI.WPF.Views
{
	/// <summary>
	/// Enumeration for the view docking position.
	/// </summary>
	public enum ViewDockingLocation
	{
		/// <summary>
		/// First member, so it has the value 0 and an unassigned location reads as None.
		/// </summary>
		None,
		ToolLeft,
		ToolRight,
		ToolBottom,
		ToolTop,
		Floating,
	}
}
