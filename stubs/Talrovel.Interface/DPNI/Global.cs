// Stand-in for Talrovel.Interface.DPNI.Global (the Talrovel calculation program is not in this repository): the
// program's functions on pipe data, as far as they are called.
namespace Talrovel.Interface.DPNI
{
    /// <summary>
    /// Functions on pipe data.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Inserts <paramref name="symbol"/> and the connections of its representations into <paramref name="pipeData"/>.
        /// </summary>
        public static void InsertSymbol2PipeData(IDPNIPipeData pipeData, GraphicObject symbol)
        {
            pipeData.GraphicObjects.Add(symbol);
            foreach (Representation representation in symbol.Representations)
            {
                pipeData.Connections.AddRange(representation.Connections);
            }
        }
    }
}
