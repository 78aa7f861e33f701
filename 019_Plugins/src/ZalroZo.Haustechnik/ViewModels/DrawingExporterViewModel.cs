namespace ZalroZo.Haustechnik.ViewModels {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using ZalroZo.Engine.ViewModels;
    using ZalroZo.Haustechnik.LayerModel;
    using ZalroZo.Haustechnik.LayerModel.Data;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using LayerManager = VectorDraw.Professional.vdLayeredLinetypeManager.LayerManager;

    /// <summary>
    /// Drawing export config viewmodel.
    /// </summary>
    public class DrawingExporterViewModel : DialogViewModel {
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

        public void SaveNewLayerMapping() {
            
        }

        public void SetDefaultExternalFileVersion() {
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
            
        }

        private void DeleteLayerManagerConfiguration() {
            
        }

        private string GenerateDrawingNameWithSelectedExtension(string drawingName) {
            return null;
        }

        private void LoadMappingsFromFile() {
            
        }

        protected override bool OkButtonCanExecute() {
            return true;
        }

        protected override void OkButtonClick() {
            
        }

        private void SaveAsLayerManagerConfiguration() {
        }

        private void SaveLayerManagerConfiguration() {
        }

        private void SaveLayerMapping() {
        }

        private void SelectDwgLocation() {
        }

        public class LayerManagerMappingTableEqualityComparer : IEqualityComparer<LayerManagerMappingTable> {
            public bool Equals(LayerManagerMappingTable x, LayerManagerMappingTable y) {
                return true;
            }

            public int GetHashCode(LayerManagerMappingTable obj) {
                return 0;
            }
        }

        /// <summary>
        /// The CAD interface the drawing is exported for (the description of its provider plug-in).
        /// </summary>
        public object SelectedApi { get; set; }
    }
}
