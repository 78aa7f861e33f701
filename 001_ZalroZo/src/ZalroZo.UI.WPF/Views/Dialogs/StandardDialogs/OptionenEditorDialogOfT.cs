/*
 * Types for an options editor dialog and its tree. A generic dialog keeps a typed
 * OptionenEditorDialogViewModel in its DataContext, and an attribute tags classes with category,
 * name, description and priority. OptionenTreeItem pairs such data with a panel view model.
 * Options wraps one tree item as a leaf, and Category groups sub-categories and options so a tree
 * view can list both under one node.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;

using ZalroZo.Engine.ViewModels.StandardDialogs;
using ZalroZo.UI.WPF.Dialogs;
using ZalroZo.UI.WPF.ViewModels;

#endregion

namespace ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs
{
    public class OptionenEditorDialog<TOption> : OptionenEditorDialog
    {
        /// <summary>
        ///     Initializes a new instance with the given view model.
        /// </summary>
        public OptionenEditorDialog(OptionenEditorDialogViewModel<TOption> viewModel)
        {
            // The view model is stored only as DataContext; the ViewModel property reads and
            // writes that same value, so bindings and code share one source.
            DataContext = viewModel;
        }

        /// <summary>
        /// The getter casts, so it throws if DataContext holds another type; a null DataContext
        /// gives null.
        /// </summary>
        public OptionenEditorDialogViewModel<TOption> ViewModel { get => (OptionenEditorDialogViewModel<TOption>)DataContext; set => DataContext = value; }
    }

    /// <summary>
    /// Allowed on classes only, at most once per class, and not inherited by subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class OptionenEditorTreeItemAttribute : Attribute
    {
        public OptionenEditorTreeItemAttribute(string category, string name, string description, int priority)
        {
            Category = category;
            Name = name;
            Description = description;
            Priority = priority;
        }

        public string Category { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// Not set by the constructor; it stays null unless given as a named argument or assigned
        /// later.
        /// </summary>
        public object Options { get; set; }
    }

    public class OptionenTreeItem
    {
        public OptionenTreeItem(string category, string name, string description, int priority, IOptionenEditorPanelViewModel panelViewModel)
        {
            Category = category;
            Name = name;
            Description = description;
            Priority = priority;
            PanelViewModel = panelViewModel;
        }

        public string Category { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int Priority { get; set; }

        public IOptionenEditorPanelViewModel PanelViewModel { get; set; }

        /// <summary>
        ///     Der Pfad im Optionenbaum: die Kategorien, zuletzt der Name der Option.
        /// </summary>
        public string[] OptionenPathParts => (Category + @"\" + Name).Split('\\');
    }

    public class Options : INotifyPropertyChanged
    {
        /// <summary>
        /// Every member reads from this item, so ToString, Bezeichnung and PanelViewModel throw
        /// NullReferenceException until OptionenTreeItem is set.
        /// </summary>
        private OptionenTreeItem _optionenTreeItem;

        #region INotifyPropertyChanged Return
        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString() => _optionenTreeItem.Name;

        #endregion

        public string Bezeichnung => _optionenTreeItem.Name;

        public IOptionenEditorPanelViewModel PanelViewModel => _optionenTreeItem.PanelViewModel;

        /// <summary>
        /// Replacing the item raises no PropertyChanged, so bindings to Bezeichnung keep the old
        /// value.
        /// </summary>
        public OptionenTreeItem OptionenTreeItem { get => _optionenTreeItem; set => _optionenTreeItem = value; }

        #region INotifyPropertyChanged Members

        /// <summary>
        ///     Bescheid geben das sich eine eigene Porperty geändet hat.
        /// </summary>
        /// <param name="propertyName"> The property name. </param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        #endregion
    }

    public class Category : INotifyPropertyChanged
    {
        private string _bezeichnung;
        /// <summary>
        /// Both collections start empty rather than null, so Items can wrap them right after
        /// construction.
        /// </summary>
        private ObservableCollection<Options> _options = new ObservableCollection<Options>();
        private ObservableCollection<Category> _subCategories = new ObservableCollection<Category>();

        #region INotifyPropertyChanged Ereignisse
        public event PropertyChangedEventHandler PropertyChanged;

        public override string ToString() => Bezeichnung;

        #endregion

        /// <summary>
        /// The setter raises PropertyChanged named Bezeichnung via CallerMemberName, even when the
        /// value is unchanged.
        /// </summary>
        public string Bezeichnung
        {
            get => _bezeichnung;
            set
            {
                _bezeichnung = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a new CompositeCollection on each read, sub-categories before options. Each
        /// container holds the collection object current at that read, so a composite obtained
        /// earlier does not see collections swapped in later through the setters.
        /// </summary>
        public CompositeCollection Items => new CompositeCollection
        {
            new CollectionContainer { Collection = SubCategories },
            new CollectionContainer { Collection = Options },
        };

        /// <summary>
        /// The setters replace the collection without raising PropertyChanged.
        /// </summary>
        public ObservableCollection<Options> Options { get => _options; set => _options = value; }

        public ObservableCollection<Category> SubCategories { get => _subCategories; set => _subCategories = value; }

        #region INotifyPropertyChanged Members

        /// <summary>
        ///     Wird aufgerufen wenn sich eigenschaften geändert haben.
        /// </summary>
        /// <param name="propertyName"> Name of the property. </param>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        #endregion
    }
}
