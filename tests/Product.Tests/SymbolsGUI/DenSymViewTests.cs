/*
 * Tests the DenSymView picker against the temporary library. The first test loads it, sets model
 * and layer, and checks what GetSymbol puts into CurrentSymbol. The second adds two symbol files
 * and seeds collapsed groups and symbol hits through AppInfo.SaveState. It then reads SymViewer's
 * private explorer bar and panel by reflection to check the grouped and classic views. Shown
 * renders the bar's visible groups and items as one string for comparison.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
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

                // An unknown id returns false and leaves a current symbol with a null id and no
                // graphic data.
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
                // Model "schema" picks the schema graphic, so the data equals the library's
                // converted string.
                Assert.Equal(SymbolLibraryFolder.BallValveSchema, symbol.GraphicData);

                // a model the symbol has no graphic for gives no data
                view.Model = "plan";
                // The same object read earlier now gives no data, so GraphicData follows the
                // view's current model on each read.
                Assert.Equal(string.Empty, symbol.GraphicData);
                Assert.True(view.GetSymbol("002-1"));
                // Read through the reference taken for 001-1, so the view must update that object
                // in place; 002-1 has the insert_to_current_layer flag.
                Assert.True(symbol.SetToCurrentLayer);
            }
        }

        [Fact]
        public void PickerTreeListsTheGroupsAndSymbolsOfTheCurrentLayerInBothViews()
        {
            using (SymbolLibraryFolder library = new SymbolLibraryFolder())
            {
                // a drain valve in both trades, before the ball valve; a symbol the library hides
                File.WriteAllText(Path.Combine(library.Path, "GROUP_001", "entleerung.xml"),
                    "<symbol id=\"001-2\" order=\"0\"><text><item type=\"name\" culture=\"DE\" value=\"Entleerung\"/></text>" +
                    "<layerlist><layer>TWK</layer><layer>VL</layer></layerlist><graphics/></symbol>");
                File.WriteAllText(Path.Combine(library.Path, "GROUP_001", "alt.xml"),
                    "<symbol id=\"001-3\" order=\"2\" visible=\"false\"><layerlist><layer>TWK</layer></layerlist><graphics/></symbol>");
                // Seeded before the view is created, so the saved state is in place when it loads.
                AppInfo.SaveState("CollapsedGroups", "Heizung");
                AppInfo.SaveState("SymbolHits", "001-1=2");
                DenSymView view = new DenSymView();
                Assert.True(view.LoadDB(library.Path, "DE", string.Empty));

                // grouped view: the favorites and the groups in their order, the collapsed group kept closed
                view.CurrentLayer = "TWK";
                UltraExplorerBar bar = (UltraExplorerBar)typeof(SymViewer).GetField("ebSymbols", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view.viewer);
                // On TWK the favourites come first, then Trinkwasser with Entleerung (order 0)
                // before Kugelhahn (order 1); 001-3 stays hidden and Heizung has no symbol on TWK.
                Assert.Equal("Favoriten: Kugelhahn | Trinkwasser: Entleerung, Kugelhahn", Shown(bar));
                view.CurrentLayer = "VL";
                // On VL, Heizung (order 1) comes before Trinkwasser (order 2), and the favourites
                // vanish because Kugelhahn is not on VL.
                Assert.Equal("Heizung: Absperrung | Trinkwasser: Entleerung", Shown(bar));
                Assert.False(bar.Groups.Cast<UltraExplorerBarGroup>().Single(g => g.Text == "Heizung").Expanded);

                // classic view: a button per group, the group's symbols in its menu
                view.viewer.Show();
                view.viewer.SetClassicStyle();
                Panel panel = (Panel)typeof(SymViewer).GetField("MainPanel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view.viewer);
                DPNIButton[] buttons = panel.Controls.OfType<DPNIButton>().ToArray();
                // One button per group shown on VL, in group order, each carrying that group's
                // first symbol; each menu's first item names it.
                Assert.Equal(new[] { "002-1", "001-2" }, buttons.Select(b => b.Symbol.ID));
                Assert.Equal(new[] { "Absperrung", "Entleerung" }, buttons.Select(b => b.ContextMenu.MenuItems[0].Text));
                // The second button is placed to the right of the first.
                Assert.True(buttons[1].Left > buttons[0].Left);
                // Building the classic view chooses no symbol.
                Assert.Null(view.CurrentSymbol.ID);
                view.viewer.Dispose();
            }
        }

        /// <summary>The visible groups with their visible symbols.</summary>
        static string Shown(UltraExplorerBar bar)
        {
            // Groups are joined with " | " and items with ", "; hidden groups and items are left
            // out.
            return string.Join(" | ", bar.Groups.Cast<UltraExplorerBarGroup>().Where(g => g.Visible)
                .Select(g => g.Text + ": " + string.Join(", ", g.Items.Cast<UltraExplorerBarItem>().Where(i => i.Visible).Select(i => i.Text))));
        }
    }
}
