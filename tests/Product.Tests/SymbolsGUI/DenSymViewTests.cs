using Product.Tests.Symbols;
using Talrovel.Symbols.GUI;
using Xunit;

namespace Product.Tests.SymbolsGUI
{
    public class DenSymViewTests
    {
        [Fact]
        public void PickerIsCreatedFilledFromTheLibraryAndHandsTheChosenSymbolToTheHost()
        {
            using (SymbolLibraryFolder library = new SymbolLibraryFolder())
            {
                DenSymView view = new DenSymView();
                Assert.True(view.LoadDB(library.Path, "EN", string.Empty));
                view.Model = "schema";
                view.CurrentLayer = "TWK";

                Assert.False(view.GetSymbol("004-7"));
                Assert.Null(view.CurrentSymbol.ID);
                Assert.Equal(string.Empty, view.CurrentSymbol.GraphicData);

                Assert.True(view.GetSymbol("001-1"));
                ISymbol symbol = view.CurrentSymbol;
                Assert.Equal("001-1", symbol.ID);
                Assert.Equal("Ball valve", symbol.Name);
                Assert.Equal("Armatur", symbol.Class);
                Assert.True(symbol.AllowLayer("TWK"));
                Assert.False(symbol.AllowLayer("VL"));
                Assert.False(symbol.SetToCurrentLayer);
                Assert.False(symbol.IsHeatingSurface);
                Assert.Equal(SymbolLibraryFolder.BallValveSchema, symbol.GraphicData);

                // a model the symbol has no graphic for gives no data
                view.Model = "plan";
                Assert.Equal(string.Empty, symbol.GraphicData);
                Assert.True(view.GetSymbol("002-1"));
                Assert.True(symbol.SetToCurrentLayer);
            }
        }
    }
}
