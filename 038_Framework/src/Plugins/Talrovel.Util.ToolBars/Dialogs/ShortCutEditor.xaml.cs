/*
 * Runs a dialog that assigns a keyboard shortcut to one toolbar control. Key presses in keyBox
 * become the KeyGesture property. The Insert and Delete commands check that gesture against the
 * shared shortcut table in MergedAsset.Instance.ShortCuts before they enable. Inserting writes the
 * gesture both to that table and to SelectedControl.ShortCut, and selecting a list row looks up
 * and invokes the matching control. Callers set SelectedControl and KeyGesture before ShowDialog,
 * and closing the window tells the selected control that its shortcut may have changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Talrovel.Util.Factories;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

namespace Talrovel.Util.ToolBars.Dialogs {
    public partial class ShortCutEditor : Window, INotifyPropertyChanged {
        #region fields
        private ToolBarControl _selectedControl;
        private string _errorText;
        /// <summary>
        /// Holds the gesture built from the last key press, which the Insert command stores.
        /// </summary>
        private System.Windows.Input.KeyGesture _keyGesture;
        private readonly System.Windows.Input.KeyGestureConverter _converter;
        #endregion

        public bool CanDeleteItem { get { return canDeleteItem(); } }
        public ICommand DeleteItemCommand { get; private set; }
        public string ErrorText {
            get { 
                return _errorText; 
            }
            set {
                _errorText = value;
                OnPropertyChanged("ErrorText");
            }
        }
        public ICommand InsertItemCommand { get; private set; }

        /// <summary>
        /// Bound to the key box; the setter also clears any message and selects the box text so the
        /// next key press replaces what is shown.
        /// </summary>
        public KeyGesture KeyGesture {
            get {
                return _keyGesture;
            }
            set {
                _keyGesture = value;
                OnPropertyChanged("KeyGesture");
                ErrorText = "";
                keyBox.SelectAll();
            }
        }

        public ICommand SelectToolbarControlCommand { get; private set; }
        
        public ToolBarControl SelectedControl {
            get {
                return _selectedControl;
            }
            set {
                _selectedControl = value;
                OnPropertyChanged("SelectedControl");
            }
        }

        public ShortCutEditor() {
            // Must run before KeyGesture is assigned below, because the KeyGesture setter touches
            // keyBox.
            InitializeComponent();
            SelectToolbarControlCommand = new Commands.Command(this.selectToolbarControl);
            DeleteItemCommand = new Commands.Command(this.deleteItem, new Func<bool>(this.canDeleteItem));
            InsertItemCommand = new Commands.Command(this.insertItem, new Func<bool>(this.canInsertItem));            
            // Key.None starts the dialog with an empty gesture; callers usually overwrite it right
            // after construction.
            KeyGesture = new KeyGesture(Key.None);

            _converter = new KeyGestureConverter(); 
        }

        /// <summary>
        /// Returns false as soon as any stored shortcut has the same DisplayString as the current
        /// gesture, so each gesture can belong to only one control.
        /// </summary>
        private bool CheckCanInsertShortCut() {
            MergedAsset asset = MergedAsset.Instance;

            foreach (var item in asset.ShortCuts) {
                if (item.Value.DisplayString == KeyGesture.DisplayString) {                    
                    return false;
                }                    
            }

            return true;
        }

        /// <summary>
        /// Runs after the base handler, so the control is notified for every close of the dialog.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            base.OnClosing(e);
            if (SelectedControl != null)
                SelectedControl.OnShortcutChanged();
        }

        protected void OnPropertyChanged(string propertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region commands
        /// <summary>
        /// Delete is enabled only while a row is selected in the shortcut list.
        /// </summary>
        private bool canDeleteItem() { return this.lvShortCuts.SelectedItem != null; }

        /// <summary>
        /// Insert is allowed when the control has no shortcut, or its key or modifiers differ from
        /// the current gesture, and no stored shortcut shows the same gesture.
        /// </summary>
        private bool canInsertItem() {
            // Any exception, such as a NullReferenceException when SelectedControl is null, is
            // swallowed so that the command reports false.
            try {
                if ((SelectedControl.ShortCut == null) ||
                            SelectedControl.ShortCut.Key != KeyGesture.Key || SelectedControl.ShortCut.Modifiers != KeyGesture.Modifiers) {
                    if (CheckCanInsertShortCut())
                        return true;
                }
            } catch {
            }

            return false;
        }

        private void deleteItem() {
            // List rows are id-to-gesture pairs; the nullable as-cast yields null for any other
            // item, and then nothing is removed.
            var selectedItem = this.lvShortCuts.SelectedItem as KeyValuePair<string, KeyGesture>?;
            var kg = selectedItem != null ? selectedItem.Value.Value : null;            

            // The removal runs only when the gesture in the key box matches no stored shortcut.
            if (selectedItem != null && this.CheckCanInsertShortCut()) {
                MergedAsset.Instance.ShortCuts.Remove(selectedItem.Value.Key);

                // Compares references, so the control loses its shortcut only when it holds the
                // very gesture object that was removed.
                if (SelectedControl.ShortCut == kg)
                    SelectedControl.ShortCut = null;
            }
        }

        private void insertItem() {

            // Assigns under the control's ID through the indexer, so this is the entry that
            // deleteItem and editItemCollection later find by the same key.
            MergedAsset.Instance.ShortCuts[SelectedControl.ID] = KeyGesture;
            SelectedControl.ShortCut = KeyGesture;

            // ErrorText doubles as the status line, so success messages appear there too.
            ErrorText = "Insert shortcut " + KeyGesture.DisplayString + " at " + SelectedControl.ID;
        }

        private void keyBox_PreviewKeyDown(object sender, KeyEventArgs e) {
            try {
                // With Alt held, WPF reports Key.System and puts the real key in SystemKey, which
                // is why that key is used instead.
                this.KeyGesture = new KeyGesture(e.Key == Key.System ? e.SystemKey : e.Key, e.KeyboardDevice.Modifiers);
            } catch (NotSupportedException) {
                // The KeyGesture constructor throws NotSupportedException for combinations it
                // rejects; the key is swallowed and the previous gesture stays.
                e.Handled = true;
                return;
            }
            // Marking the event handled keeps the raw key from being typed into the box.
            e.Handled = true; 
            
           

            // The warning appears only when Insert is refused while a list row is selected.
            if (!InsertItemCommand.CanExecute(this) && DeleteItemCommand.CanExecute(this)) {
                ErrorText = "This shortcut is already defined.";
            }                                
        }
        #endregion


        private void selectToolbarControl() {
            var control = this.lvShortCuts.SelectedItem as KeyValuePair<string, KeyGesture>?;     
            
            if (control != null) {
                // The loop body is only the assignment, so the check below runs once after the
                // loop; with no navigation bags, SelectedControl keeps its previous value.
                foreach (var blade in PluginManager.Instance.Navigation.NavigationBags)
                    SelectedControl = MergedAsset.Instance.ToolBarControls.FirstOrDefault(i => i.ID == control.Value.Key);

                    // A control is invoked only when one with the row's key as its ID exists.
                    if (SelectedControl != null)
                        ToolBarFactory.Instance.InVokeToolBarItem(SelectedControl);
                    
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
