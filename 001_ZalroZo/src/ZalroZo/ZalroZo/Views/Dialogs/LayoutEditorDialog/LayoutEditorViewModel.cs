/*
 * Backs the layout dialog: the user picks or types a layout name, and three commands apply, save
 * or remove the layout of that name through the shared LayoutList singleton. All three commands
 * share one guard, so none of them can run until a non-empty name is selected. The Layouts
 * property hands the singleton to the view as a plain sequence of names for the list.
 */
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
using Talrovel.Util.Patterns.MVVM;

#endregion

namespace ZalroZo.UI.WPF.ViewModels
{
	public class LayoutEditorViewModel : DialogViewModel
	{
		/// <summary>
		/// Das ViewModel des Layout-Dialogs: setzt, speichert und entfernt die Layouts der <see cref="LayoutList"/>.
		/// </summary>
		public LayoutEditorViewModel()
		{
			Layouts = LayoutList.Instance;
			RemoveLayoutCommand = new DelegateCommand(RemoveLayout, LayoutSelected);
			SaveCurrentLayoutCommand = new DelegateCommand(SaveCurrentLayout, LayoutSelected);
			SetLayoutCommand = new DelegateCommand(SetLayout, LayoutSelected);
		}
		public IEnumerable<string> Layouts { get; }
		public ICommand RemoveLayoutCommand { get; private set; }
		public ICommand SaveCurrentLayoutCommand { get; private set; }
		private string _selectedLayoutName;
		/// <summary>
		/// Der gewählte Name: der in der Liste markierte oder ein neuer; das Namensfeld folgt ihm.
		/// </summary>
		public string SelectedLayoutName
		{
			get { return _selectedLayoutName; }
			set
			{
				_selectedLayoutName = value;
				OnPropertyChanged();
			}
		}
		public ICommand SetLayoutCommand { get; private set; }
		/// <summary>
		/// Null and empty both count as no selection, but a whitespace-only name passes the guard
		/// and is passed on to LayoutList unchanged.
		/// </summary>
		private bool LayoutSelected() => !string.IsNullOrEmpty(SelectedLayoutName);
		private void RemoveLayout()
		{
			LayoutList.Instance.Remove(SelectedLayoutName);
		}
		private void SaveCurrentLayout()
		{
			LayoutList.Instance.SaveCurrentLayout(SelectedLayoutName);
		}
		private void SetLayout()
		{
			LayoutList.Instance.SetLayout(SelectedLayoutName);
		}
	}
}
