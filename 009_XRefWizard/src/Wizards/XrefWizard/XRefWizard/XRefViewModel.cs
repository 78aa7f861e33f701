namespace ZalroZo.CadEditor.XRefWizard
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Input;

    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.VectorDrawProvider;
    using ZalroZo.CadEditor.XRefWizard.Calculator;
    using ZalroZo.CadEditor.XRefWizard.Enums;
    using ZalroZo.CadEditor.XRefWizard.Resources;
    using Talrovel.Services.UserInterface;
    using Talrovel.Util.Patterns.MVVM;

    using Microsoft.Win32;


    /// <summary>
    /// A ViewModel for the Xref Wizard tool.
    /// </summary>
    internal class XRefViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The available floors calculator.
        /// </summary>
        private AvailableFloorsCalculator _availableFloorsCalculator;


        /// <summary>
        /// The backing field for the <see cref="XRefViewModel.SelectedDrawingItem" /> property.
        /// </summary>
        private DrawingItem _selectedDrawingItem;


        /// <summary>
        /// The backing field for the <see cref="XRefViewModel.IsListViewFocused" /> property.
        /// </summary>
        private bool _isListViewFocused;


        /// <summary>
        /// The backing field for the <see cref="XRefViewModel.IsLowerButtonEnabled" /> property.
        /// </summary>
        private bool _isLowerButtonEnabled;


        /// <summary>
        /// The backing field for the <see cref="XRefViewModel.IsUpperButtonEnabled" /> property.
        /// </summary>
        private bool _isUpperButtonEnabled;


        /// <summary>
        /// The minimal floor position.
        /// </summary>
        private int _minimalFloorPosition;


        /// <summary>
        /// The backing field for the <see cref="XRefViewModel.LowerButtonText" /> field.
        /// </summary>
        private string _lowerButtonText;


        /// <summary>
        /// The backing field for the <see cref="XRefViewModel.UpperButtonText" /> property.
        /// </summary>
        private string _upperButtonText;

        private XRefModel _xrefModel;

        private ICommand _addDrawingCommand;

        private ObservableCollection<FloorItem> _availableFloors;

        private ICommand _clickButtonLowerCommand;

        private ICommand _clickButtonMinusLowestFloorCommand;

        private ICommand _clickButtonPlusLowestFloorCommand;

        private ICommand _clickButtonUpperCommand;

        private ICommand _deleteDrawingCommand;

        private ICommand _executeBindingCommand;

        /// <summary>
        /// The property changed event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Gets the Xref model.
        /// </summary>
        public XRefModel XrefModel
        {
            get
            {
                return this._xrefModel;
            }

            private set
            {
                this._xrefModel = value;
            }
        }


        /// <summary>
        /// Gets the CAD document.
        /// </summary>
        private ZalroZo.CadApi.DocumentHandling.CadDocument CadDocument
        {
            get
            {
                // XrefModel must be assigned before this is read; the constructor does that first.
                return this._xrefModel.CadDocument;
            }
        }


        /// <summary>
        /// Gets or sets the command for the add file button.
        /// </summary>
        public ICommand AddDrawingCommand
        {
            get
            {
                return this._addDrawingCommand;
            }

            set
            {
                this._addDrawingCommand = value;
            }
        }


        public ArrangeTypes ArrangeType
        {
            get
            {
                return this.XrefModel.ArrangeType;
            }

            set
            {
                this.XrefModel.ArrangeType = value;
            }
        }


        /// <summary>
        /// Gets or sets the available floors collection property.
        /// </summary>
        public ObservableCollection<FloorItem> AvailableFloors
        {
            get
            {
                return this._availableFloors;
            }

            set
            {
                this._availableFloors = value;
                this.NotifyPropertyChanged(nameof(this.AvailableFloors));
            }
        }


        public BindingTypes BindingType
        {
            get
            {
                return this.XrefModel.BindingType;
            }

            set
            {
                this.XrefModel.BindingType = value;
            }
        }


        /// <summary>
        /// Gets or sets the command for the “lower” button.
        /// </summary>
        public ICommand ClickButtonLowerCommand
        {
            get
            {
                return this._clickButtonLowerCommand;
            }

            set
            {
                this._clickButtonLowerCommand = value;
            }
        }


        /// <summary>
        /// Gets or sets the command for the “–“ button located near the lowest floor.
        /// </summary>
        public ICommand ClickButtonMinusLowestFloorCommand
        {
            get
            {
                return this._clickButtonMinusLowestFloorCommand;
            }

            set
            {
                this._clickButtonMinusLowestFloorCommand = value;
            }
        }


        /// <summary>
        /// Gets or sets the command for the “+” button located near lowest floor.
        /// </summary>
        public ICommand ClickButtonPlusLowestFloorCommand
        {
            get
            {
                return this._clickButtonPlusLowestFloorCommand;
            }

            set
            {
                this._clickButtonPlusLowestFloorCommand = value;
            }
        }


        /// <summary>
        /// Gets or sets the command for the “upper” button.
        /// </summary>
        public ICommand ClickButtonUpperCommand
        {
            get
            {
                return this._clickButtonUpperCommand;
            }

            set
            {
                this._clickButtonUpperCommand = value;
            }
        }


        /// <summary>
        /// Gets or sets the command for the remove file button.
        /// </summary>
        public ICommand DeleteDrawingCommand
        {
            get
            {
                return this._deleteDrawingCommand;
            }

            set
            {
                this._deleteDrawingCommand = value;
            }
        }


        /// <summary>
        /// Gets or sets the command for the OK button.
        /// </summary>
        public ICommand ExecuteBindingCommand
        {
            get
            {
                return this._executeBindingCommand;
            }

            set
            {
                this._executeBindingCommand = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether list view is focused or not.
        /// </summary>
        public bool IsListViewFocused
        {
            get
            {
                return this._isListViewFocused;
            }

            set
            {
                this._isListViewFocused = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether lower button is enabled or not.
        /// </summary>
        public bool IsLowerButtonEnabled
        {
            get
            {
                return this._isLowerButtonEnabled;
            }

            set
            {
                this._isLowerButtonEnabled = value;
                this.NotifyPropertyChanged(nameof(this.IsLowerButtonEnabled));
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether upper button is enabled or not.
        /// </summary>
        public bool IsUpperButtonEnabled
        {
            get
            {
                return this._isUpperButtonEnabled;
            }

            set
            {
                this._isUpperButtonEnabled = value;
                this.NotifyPropertyChanged(nameof(this.IsUpperButtonEnabled));
            }
        }


        /// <summary>
        /// Gets or sets the lower button text.
        /// </summary>
        public string LowerButtonText
        {
            get
            {
                return this._lowerButtonText;
            }

            set
            {
                this._lowerButtonText = value;
                this.NotifyPropertyChanged(nameof(this.LowerButtonText));
            }
        }


        /// <summary>
        /// Gets the lowest floor text.
        /// </summary>
        public string LowestFloorText
        {
            get
            {
                // Throws when AvailableFloors is empty.
                return this.AvailableFloors[0].FloorLabel;
            }
        }


        /// <summary>
        /// Gets or sets the selected drawings, which should be imported.
        /// </summary>
        public ObservableCollection<DrawingItem> SelectedDrawingFileNamesToImport
        {
            get
            {
                return this._xrefModel.SelectedDrawingFileNamesToImport;
            }

            set
            {
                this._xrefModel.SelectedDrawingFileNamesToImport = value;
            }
        }


        /// <summary>
        /// Gets or sets the selected drawing item.
        /// </summary>
        public DrawingItem SelectedDrawingItem
        {
            get
            {
                return this._selectedDrawingItem;
            }

            set
            {
                this._selectedDrawingItem = value;
                this.NotifyPropertyChanged(nameof(this.SelectedDrawingItem));
            }
        }


        /// <summary>
        /// Gets or sets the upper button text.
        /// </summary>
        public string UpperButtonText
        {
            get
            {
                return this._upperButtonText;
            }

            set
            {
                this._upperButtonText = value;
                this.NotifyPropertyChanged(nameof(this.UpperButtonText));
            }
        }


        /// <summary>
        /// Calculates the button texts only when selcetion is valid.
        /// </summary>
        public void CalculateButtonTextsOnlyWhenSelcetionIsValid()
        {
            DrawingItem currentDrawingItem = this.SelectedDrawingItem;
            if (currentDrawingItem == null)
            {
                return;
            }

            // IndexOf gives -1 when this exact FloorItem instance is not in AvailableFloors.
            // RecalculateAvailableFloors keeps existing instances by floor number, so a drawing's
            // floor stays findable.
            int? fixedDrawingFloorPosition = this.AvailableFloors.IndexOf(currentDrawingItem.Floor);

            // Recreated on each call so it works on the current AvailableFloors collection.
            this._availableFloorsCalculator = new AvailableFloorsCalculator(this.AvailableFloors);
            List<List<FloorItem>> lowerAndUpperFloorLists = new List<List<FloorItem>>();
            lowerAndUpperFloorLists.Add(this._availableFloorsCalculator.CalculateLowerSetOfAvailableFloors(currentDrawingItem.Floor, fixedDrawingFloorPosition));
            lowerAndUpperFloorLists.Add(this._availableFloorsCalculator.CalculateUpperSetOfAvailableFloors(currentDrawingItem.Floor, fixedDrawingFloorPosition));

            // The lower text shows the first floor of the lower set and the upper text the last
            // floor of the upper set. Either becomes null when its set is empty.
            this.LowerButtonText = lowerAndUpperFloorLists[0].FirstOrDefault()?.FloorLabel;
            this.UpperButtonText = lowerAndUpperFloorLists[1].LastOrDefault()?.FloorLabel;
        }


        /// <summary>
        /// Recalculates the available floors.
        /// </summary>
        /// <param name="lowestFloorNumber">The lowest floor number.</param>
        public void RecalculateAvailableFloors(int lowestFloorNumber = 0)
        {
            // Returns early while the floor list has not been built yet.
            if (this.AvailableFloors == null)
            {
                return;
            }

            var floorLabelBuilder = new FloorLabelsBuilder();
            LevelConfig lc = new LevelConfig(this.CadDocument);
            // The collection constructor enumerates this query before the setter runs, so the
            // lookup still reads the old collection. An existing FloorItem with the same
            // FloorNumber replaces the new one, which keeps DrawingItem.Floor references matching
            // under IndexOf.
            this.AvailableFloors = new ObservableCollection<FloorItem>(floorLabelBuilder.CreateFloorLabels(lc.BuildingLevels)
                .Select(floor => this.AvailableFloors.FirstOrDefault(item => item.FloorNumber == floor.FloorNumber) ?? floor));
        }


        /// <summary>
        /// Sets the insert points to selected drawing file names to import.
        /// </summary>
        public void SetPositionsToSelectedDrawingFileNamesToImport()
        {
            // Loads, arranges and inserts every drawing in one synchronous call. Drawings that
            // fail to load are removed from the import list.
            this._xrefModel.ArrangeDrawings();
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="XRefViewModel"/> class.
        /// </summary>
        /// <param name="xRefModel">The Xref model.</param>
        public XRefViewModel(XRefModel xRefModel)
        {
            // Must come first, because CadDocument reads through the model.
            this.XrefModel = xRefModel;

            var floorLabelBuilder = new FloorLabelsBuilder();

            LevelConfig lc = new LevelConfig(this.CadDocument);
            // Assigned before RecalculateAvailableFloors, which returns early while
            // AvailableFloors is null.
            this.AvailableFloors = floorLabelBuilder.CreateFloorLabels(lc.BuildingLevels);

            this.RecalculateAvailableFloors();

            this.AddDrawingCommand = new DelegateCommand(this.AddDrawing);
            this.ClickButtonLowerCommand = new DelegateCommand(this.ClickButtonLower);
            this.ClickButtonMinusLowestFloorCommand = new DelegateCommand(this.ClickButtonMinus);
            this.ClickButtonPlusLowestFloorCommand = new DelegateCommand(this.ClickButtonPlus);
            this.ClickButtonUpperCommand = new DelegateCommand(this.ClickButtonUpper);
            this.DeleteDrawingCommand = new DelegateCommand<object>(this.DeleteDrawing);

        }


        /// <summary>
        /// Adds a drawing.
        /// </summary>
        private void AddDrawing()
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.Title = XRefWizardStrings.SelectDrawingsToImportWindowTitleText;
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = XRefWizardStrings.DrawingFileFilter;

            bool? isOpenFileDialogOk = openFileDialog.ShowDialog();

            if (isOpenFileDialogOk == true)
            {
                foreach (string fileName in openFileDialog.FileNames)
                {
                    // Duplicates are found by exact, case-sensitive FileName comparison. The same
                    // file reached through a differently written path counts as new.
                    DrawingItem currentItem = this.TryGetDrawingItemFromFileName(fileName);

                    if (currentItem != null)
                    {
                        bool? isOverrideWithFilesRequested = TalrovelMessageBox.ShowCustomMessageBoxYesNo(
                            XRefWizardStrings.AlreadyLoadedDrawingMessageBoxText,
                            XRefWizardStrings.AlreadyLoadedDrawingMessageBoxCaption,
                            MessageBoxImage.Exclamation);

                        if (isOverrideWithFilesRequested == true)
                        {
                            // Replacing removes the old item and appends a new one. The drawing
                            // therefore moves to the end of the list and its floor resets to the
                            // lowest floor.
                            this.SelectedDrawingFileNamesToImport.Remove(currentItem);
                        }
                        else
                        {
                            // Declining keeps the existing item and skips only this file.
                            continue;
                        }
                    }

                    DrawingItem drawingItem = new DrawingItem();
                    drawingItem.FileName = fileName;
                    drawingItem.Name = Path.GetFileName(fileName);
                    // New drawings start on the lowest floor, which requires at least one
                    // available floor.
                    drawingItem.Floor = this.AvailableFloors[0];

                    this.SelectedDrawingFileNamesToImport.Add(drawingItem);
                }
            }
        }


        /// <summary>
        /// Clicks the “lower” button.
        /// </summary>
        private void ClickButtonLower()
        {
            if (this.SelectedDrawingItem == null)
            {
                return;
            }

            // IndexOf yields -1 for a floor not in the list, giving -2 here.
            int? lowerFloorPosition = this.AvailableFloors.IndexOf(this.SelectedDrawingItem.Floor) - 1;
             
            // Clamped at the lowest floor. Index 0 gives -1 and stays at 0, and an unknown floor
            // (-2) also lands on index 0.
            this.SelectedDrawingItem.Floor = this.AvailableFloors[Math.Max(lowerFloorPosition.Value, 0)];
            // Button texts are recalculated only after the floor has changed, because they derive
            // from the drawing's current floor.
            this.CalculateButtonTextsOnlyWhenSelcetionIsValid();
            this.ClickButtonMinus();
        }


        /// <summary>
        /// Clicks the minus button.
        /// </summary>
        private void ClickButtonMinus()
        {
            int lowestFloorPosition = 0;
            this.RecalculateAvailableFloors();

            if (lowestFloorPosition <= 0)
            {
                if (this.IsListViewFocused)
                {
                    this.IsUpperButtonEnabled = false;
                }
            }
            else
            {
                this.IsLowerButtonEnabled = true;
            }
        }


        /// <summary>
        /// Clicks the plus button.
        /// </summary>
        private void ClickButtonPlus()
        {
            int lowestFloorPosition = 0;
            this.RecalculateAvailableFloors();

            if (lowestFloorPosition + this._minimalFloorPosition == this.AvailableFloors.Count - 1)
            {
                if (this.IsListViewFocused)
                {
                    this.IsLowerButtonEnabled = false;
                }
            }
            else
            {
                if (this.IsListViewFocused)
                {
                    this.IsUpperButtonEnabled = true;
                }
            }
        }


        /// <summary>
        /// Clicks the “upper” button.
        /// </summary>
        private void ClickButtonUpper()
        {
            if (this.SelectedDrawingItem == null)
            {
                return;
            }

            // An unknown floor gives -1 + 1 = 0, so it moves to the lowest floor.
            int? upperFloorPosition = this.AvailableFloors.IndexOf(this.SelectedDrawingItem.Floor) + 1;

            // Clamped at the highest floor. With 5 floors, index 4 gives 5 and stays at 4.
            this.SelectedDrawingItem.Floor = this.AvailableFloors[Math.Min(upperFloorPosition.Value, this.AvailableFloors.Count - 1)];
            this.CalculateButtonTextsOnlyWhenSelcetionIsValid();
            this.ClickButtonPlus();
        }


        /// <summary>
        /// Deletes the drawing.
        /// </summary>
        /// <param name="instance">The instance.</param>
        private void DeleteDrawing(object instance)
        {
            var drawingItem = instance as DrawingItem;

            if (drawingItem != null)
            {
                // DrawingItem does not override Equals, so this compares references. The selection
                // is cleared before removal, so SelectedDrawingItem never refers to an item
                // outside the list.
                if (drawingItem.Equals(this.SelectedDrawingItem))
                {
                    this.SelectedDrawingItem = null;
                }

                this.SelectedDrawingFileNamesToImport.Remove(drawingItem);
            }
        }


        /// <summary>
        /// Notifies the property changed.
        /// </summary>
        /// <param name="info">The info.</param>
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                // PropertyChanged is null when nothing has subscribed, hence the check above.
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        /// <summary>
        /// Tries the get drawing item from file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>The drawing item.</returns>
        private DrawingItem TryGetDrawingItemFromFileName(string fileName)
        {
            // Returns the first item whose FileName matches exactly, or null when none does.
            return
                this.SelectedDrawingFileNamesToImport.FirstOrDefault(drawingItem => drawingItem.FileName == fileName);
        }
    }
}
