using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.Rohrnetz.Services;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// Legt die Symbole, die das Rohrnetz selbst zeichnet, als Blöcke in der aktiven Zeichnung an.
    /// </summary>
    public class SymbolTable
    {
        private readonly IHaustechnikContext _haustechnikContext;

        public SymbolTable(IHaustechnikContext haustechnikContext)
        {
            _haustechnikContext = haustechnikContext;
        }

        /// <summary>
        /// Legt den Block der Kreuzung (des Übersprungs) an: ein Halbkreis der Breite über dem Einfügepunkt.
        /// </summary>
        /// <returns>Ob der Block angelegt wurde (nicht ohne aktive Zeichnung).</returns>
        public bool InsertCrossingSymbol(double symbolWidth)
        {
            CadDocument cadDocument = TalrovelCadProvider.ActiveDocument;
            if (cadDocument == null)
            {
                return false;
            }

            var block = new CadBlock { Name = RohrnetzConstants.CrossingSymbol };
            block.Add(new CadArc(Point3d.Origin, symbolWidth / 2, 0, System.Math.PI));
            cadDocument.AddBlock(block);
            return true;
        }
    }
}
