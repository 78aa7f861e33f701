using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Services
{
    /// <summary>
    /// Wandelt Zeichnungen in andere DWG-Versionen um und exportiert sie mit einer Layerzuordnung.
    /// </summary>
    public interface IDrawingConverterService
    {
        void ConvertDrawing(string inputFileName, string outputFileName, string fileVersion);

        void ExportDrawing(string inputFileName, string outputFileName, LayerManagerMappingTable activeMappingTable,
            string fileVersion, bool isLayerMappingActive, bool renameLayer, bool changeLinetype,
            bool changeLineweight, bool changeColor);
    }
}
