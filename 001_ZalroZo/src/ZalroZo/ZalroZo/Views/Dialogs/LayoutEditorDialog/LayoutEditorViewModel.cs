#region

using System.Collections.Generic;
using ZalroZo.Engine.ViewModels;
using System.Windows;
using Unity;
using Talrovel.Util;
using System.Collections;
using System.Windows.Input;
using ZalroZo.UI.WPF.Services.Docking;
using ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs;
using ZalroZo.Engine.Infos;
using Talrovel.Util.WPF;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

#endregion

namespace ZalroZo.UI.WPF.ViewModels
{
	public class LayoutEditorViewModel : DialogViewModel
	{
		public IEnumerable<string> Layouts { get; }
		public ICommand RemoveLayoutCommand { get; private set; }
		public ICommand SaveCurrentLayoutCommand { get; private set; }
		public string SelectedLayoutName { get; set; }
		public ICommand SetLayoutCommand { get; private set; }
		private bool LayoutSelected() => true;
		private void RemoveLayout()
		{
		}
		private void SaveCurrentLayout()
		{
		}
		private void SetLayout()
		{
		}
	}
}
