/*
 * Backs the export dialog: target file, file format, CAD file version and the layer mapping
 * tables. The constructor fills the choice lists from the LineType and LineWeight enums, wires the
 * commands, preselects a file version and loads every mapping file from the toolbar's data folder.
 * Each table is named after its file name with the mapping extension removed, and
 * GetLayerMappingFileName rebuilds the path from that name. Loading, creating and deleting all
 * leave ActiveMappingTable set, falling back to a fresh default table when the collection is
 * empty. Clicking OK only rewrites the extension of ExportFileName.
 */
namespace ZalroZo.Haustechnik.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using ZalroZo.Engine.ViewModels;
    using ZalroZo.Haustechnik.LayerModel;
    using ZalroZo.Haustechnik.LayerModel.Data;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity;
    using Talrovel.Services.UserInterface.StandardDialogs;
    using Talrovel.Util.Patterns.MVVM;
    using ZalroZo.Engine.CommandModel;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using LayerManager = VectorDraw.Professional.vdLayeredLinetypeManager.LayerManager;

    /// <summary>
    /// Drawing export config viewmodel.
    /// </summary>
    public class DrawingExporterViewModel : DialogViewModel {
        /// <summary>
        /// Supplies DatenOrdner, the folder where mapping files are read, written and deleted.
        /// </summary>
        private readonly HaustechnikToolbarViewModel _haustechnik;

        /// <summary>
        /// Der Dialog des Exports mit den Layerzuordnungen im Datenverzeichnis der Haustechnik.
        /// </summary>
        public DrawingExporterViewModel(HaustechnikToolbarViewModel haustechnik) {
            _haustechnik = haustechnik;
            // SetDefaultExternalFileVersion selects the last entry, so the newest version must
            // stay at the end.
            CadFileVersions = new[] { "AC1014 - AutoCad Release XI and R12/XII", "AC1015 - AutoCAD 2000 Release / 15", "AC1018 - AutoCAD 2004 / 2005 / 2006 Release / 18" };
            // Enum.GetValues yields the members in declaration order. Each member is wrapped with
            // its boxed value and its name as display text.
            AvailableLineTypes = Enum.GetValues(typeof(LineType)).Cast<object>().Select(lineType => new EnumMemberViewModel(lineType, lineType.ToString())).ToList();
            AvailableLineWeights = Enum.GetValues(typeof(LineWeight)).Cast<object>().Select(lineWeight => new EnumMemberViewModel(lineWeight, lineWeight.ToString())).ToList();
            CreateDefaultLayerManagerConfigurationCommand = new DelegateCommand<object>(parameter => CreateDefaultLayerManagerConfiguration(), parameter => CanExecuteCreateDefaultLayerManagerConfiguration());
            DeleteLayerManagerConfigurationCommand = new DelegateCommand<object>(parameter => DeleteLayerManagerConfiguration(), parameter => CanExecuteDeleteLayerManagerConfiguration());
            SaveAsLayerManagerConfigurationCommand = new DelegateCommand<object>(parameter => SaveAsLayerManagerConfiguration(), parameter => CanExecuteSaveAsLayerManagerConfiguration());
            SaveLayerManagerConfigurationCommand = new DelegateCommand<object>(parameter => SaveLayerManagerConfiguration(), parameter => CanExecuteSaveLayerManagerConfiguration());
            // This command and the next have no can-execute predicate, so they are always enabled.
            SaveLayerMappingCommand = new DelegateCommand<object>(parameter => SaveLayerMapping());
            SelectDwgLocationCommand = new DelegateCommand<object>(parameter => SelectDwgLocation());
            // This must run after CadFileVersions is assigned, since it reads that array.
            SetDefaultExternalFileVersion();
            // The data folder is read while the dialog is constructed. Directory.GetFiles throws
            // if the folder does not exist.
            LoadMappingsFromFile();
        }

        public LayerManagerMappingTable ActiveMappingTable { get; set; }

        public IEnumerable<EnumMemberViewModel> AvailableLineTypes { get; }

        public IEnumerable<EnumMemberViewModel> AvailableLineWeights { get; }

        public string[] CadFileVersions { get; }

        public ICommand CreateDefaultLayerManagerConfigurationCommand { get; private set; }

        public ICommand DeleteLayerManagerConfigurationCommand { get; private set; }

        public DrawingExtension DrawingExtension { get; set; }
        
        /// <summary>
        /// Drawing export filename.
        /// </summary>
        public string ExportFileName { get; set; }

        public bool IsChangeColor { get; set; } = true;

        public bool IsChangeLinetype { get; set; } = true;

        public bool IsChangeLineweight { get; set; } = true;

        public bool IsLayerMappingActive { get; set; } = true;

        public bool IsRename { get; set; } = true;

        public string LayerMappingFileName { get; set; }

        public ObservableCollection<LayerManagerMappingTable> MappingTablesCollection { get; set; }

        public string NewLayerMappingFileName { get; set; }

        /// <summary>
        /// Source dwg document filename.
        /// </summary>
        public string OriginDwgFileName { get; set; }

        public ICommand SaveAsLayerManagerConfigurationCommand { get; private set; }

        public ICommand SaveLayerManagerConfigurationCommand { get; private set; }

        public ICommand SaveLayerMappingCommand { get; private set; }

        public ICommand SelectDwgLocationCommand { get; private set; }

        public string SelectedCadFileVersion { get; set; }

        /// <summary>
        /// Speichert eine Kopie der aktiven Layerzuordnung unter dem neuen Namen und macht sie zur aktiven.
        /// </summary>
        public void SaveNewLayerMapping() {
            // Drops any table that already has the new name, so the copy replaces it rather than
            // duplicating it. If none matches, Remove(null) does nothing.
            MappingTablesCollection.Remove(MappingTablesCollection.FirstOrDefault(table => table.MappingName == NewLayerMappingFileName));
            ActiveMappingTable = ActiveMappingTable.CreateCopy(NewLayerMappingFileName);
            MappingTablesCollection.Add(ActiveMappingTable);
            // Writes only the new table. A file with the same name is overwritten, because the
            // path comes from the name.
            SaveLayerMapping();
        }

        /// <summary>
        /// Die neueste DWG-Version ist vorgewählt.
        /// </summary>
        public void SetDefaultExternalFileVersion() {
            // With the three entries above, this selects the 2004/2005/2006 format.
            SelectedCadFileVersion = CadFileVersions.Last();
        }

        private bool CanExecuteCreateDefaultLayerManagerConfiguration() {
            return true;
        }

        private bool CanExecuteDeleteLayerManagerConfiguration() {
            return true;
        }

        private bool CanExecuteSaveAsLayerManagerConfiguration() {
            return true;
        }

        private bool CanExecuteSaveLayerManagerConfiguration() {
            return true;
        }

        private void CreateDefaultLayerManagerConfiguration() {
            // The default table is added to the collection but not written to disk until one of
            // the save commands runs.
            ActiveMappingTable = LayerManagerMappingTable.CreateDefaultMappingTable();
            MappingTablesCollection.Add(ActiveMappingTable);
        }

        private void DeleteLayerManagerConfiguration() {
            // File.Delete raises no error when the file is absent, so deleting a default table
            // that was never saved still works.
            File.Delete(GetLayerMappingFileName(ActiveMappingTable));
            MappingTablesCollection.Remove(ActiveMappingTable);
            // Falls back to the first remaining table, or to a new default when none are left.
            ActiveMappingTable = MappingTablesCollection.FirstOrDefault();
            if (ActiveMappingTable == null) {
                CreateDefaultLayerManagerConfiguration();
            }
        }

        private string GenerateDrawingNameWithSelectedExtension(string drawingName) {
            // Path.ChangeExtension replaces an existing extension or appends one. For example,
            // "Plan.dwg" with Dxf selected becomes "Plan.dxf".
            return Path.ChangeExtension(drawingName, DrawingExtension.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// Lädt die Layerzuordnungen aus dem Datenverzeichnis der Haustechnik; ohne gespeicherte ist die Standardzuordnung die aktive.
        /// </summary>
        private void LoadMappingsFromFile() {
            // Replace removes every occurrence of the extension text in the file name, not just
            // the one at the end. The order of tables follows Directory.GetFiles, which does not
            // promise sorting.
            MappingTablesCollection = new ObservableCollection<LayerManagerMappingTable>(
                Directory.GetFiles(_haustechnik.DatenOrdner, "*" + LayerManagerMappingTable.LayerMappingFileExtension)
                    .Select(file => new LayerManagerMappingTable { MappingName = Path.GetFileName(file).Replace(LayerManagerMappingTable.LayerMappingFileExtension, string.Empty), Mappings = LayerMappings.LoadFromFile(file) }));
            ActiveMappingTable = MappingTablesCollection.FirstOrDefault();
            if (ActiveMappingTable == null) {
                CreateDefaultLayerManagerConfiguration();
            }
        }

        private string GetLayerMappingFileName(LayerManagerMappingTable mappingTable) {
            // This is the inverse of the naming in LoadMappingsFromFile: name plus extension,
            // inside the data folder.
            return Path.Combine(_haustechnik.DatenOrdner, mappingTable.MappingName + LayerManagerMappingTable.LayerMappingFileExtension);
        }

        protected override bool OkButtonCanExecute() {
            return true;
        }

        /// <summary>
        /// Die Zieldatei bekommt die Endung des gewählten Formats.
        /// </summary>
        protected override void OkButtonClick() {
            // The extension is applied only on OK, so ExportFileName keeps whatever the user typed
            // until then.
            ExportFileName = GenerateDrawingNameWithSelectedExtension(ExportFileName);
        }

        private void SaveAsLayerManagerConfiguration() {
            SaveNewLayerMapping();
        }

        /// <summary>
        /// Speichert alle Layerzuordnungen.
        /// </summary>
        private void SaveLayerManagerConfiguration() {
            // Every table is written, including defaults never saved before, and existing files
            // with the same names are overwritten.
            foreach (LayerManagerMappingTable mappingTable in MappingTablesCollection) {
                mappingTable.Mappings.SaveToFile(GetLayerMappingFileName(mappingTable));
            }
        }

        /// <summary>
        /// Speichert die aktive Layerzuordnung.
        /// </summary>
        private void SaveLayerMapping() {
            ActiveMappingTable.Mappings.SaveToFile(GetLayerMappingFileName(ActiveMappingTable));
        }

        /// <summary>
        /// Lässt den Benutzer die Zieldatei wählen.
        /// </summary>
        private void SelectDwgLocation() {
            ExportFileName = ComponentInterface.Instance.Resolve<IInputBox>().GetFileName("Zieldatei", "Zeichnung exportieren", null, ExportFileName);
        }

        /// <summary>
        /// Two tables count as equal when their names match. Equals dereferences both arguments, so
        /// it must not receive null, while a null name hashes to 0.
        /// </summary>
        public class LayerManagerMappingTableEqualityComparer : IEqualityComparer<LayerManagerMappingTable> {
            public bool Equals(LayerManagerMappingTable x, LayerManagerMappingTable y) {
                return x.MappingName == y.MappingName;
            }

            public int GetHashCode(LayerManagerMappingTable obj) {
                return obj.MappingName == null ? 0 : obj.MappingName.GetHashCode();
            }
        }

        /// <summary>
        /// The CAD interface the drawing is exported for (the description of its provider plug-in).
        /// </summary>
        public object SelectedApi { get; set; }
    }
}
