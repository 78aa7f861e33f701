using ZalroZo.Haustechnik.Rohrnetz.Services;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Ein Bauteil, das mit einem Symbol der Bibliothek (einem Block) gezeichnet wird.
    /// </summary>
    public abstract class SymbolEntityBase : RohrnetzEntity
    {
        /// <summary>
        /// Die Daten, mit denen das Symbol eingefügt wird: der Block seiner Messdefinition, sonst sein Symbol.
        /// </summary>
        public SymbolInfoData CreateSymbolInfoData()
        {
            var definition = MeasurementDefinitionElement as CimMeasurementDefinitionElement;
            return new SymbolInfoData { CadBlockName = definition != null ? definition.CadBlockName : SymbolId };
        }
    }
}
