/*
 * Tests load the temporary two-group library from SymbolLibraryFolder once with EN and once with
 * no culture. They check symbol ids, names, group names and order, class, entity, layers, flags,
 * database lists and the schema graphic string, and confirm that a missing text gives an empty
 * name while an unknown id gives null.
 */
using System.Linq;
using Talrovel.Symbols;
using Xunit;

namespace Product.Tests.Symbols
{
    public class SymbolLibTests
    {
        [Fact]
        public void LibraryOfTwoGroupsIsLoadedAndSymbolsFoundByIdInTheChosenCulture()
        {
            using (SymbolLibraryFolder folder = new SymbolLibraryFolder())
            {
                SymbolLib english = new SymbolLib();
                english.Load(folder.Path, "EN");

                // Sorted because the test does not rely on the order the symbols are loaded in.
                Assert.Equal(new[] { "001-1", "002-1" }, english.Symbols.Select(s => s.ID).OrderBy(id => id));
                Symbol valve = english.GetSymbol("001-1");
                Assert.Equal("Ball valve", valve.Name);
                Assert.Equal("Potable water", valve.Group.Name);
                // Taken from the group's order attribute, which is 2 even though its id is 1.
                Assert.Equal(2, valve.Group.Order);
                Assert.Equal("Armatur", valve.Class);
                Assert.Equal("Stk", valve.EntityName);
                Assert.True(valve.FindLayer("TWW"));
                Assert.False(valve.FindLayer("VL"));
                Assert.True(valve.Flag("UserRotate"));
                // The XML gives "Kemper" and "Viega"; the library returns the names in lower case.
                Assert.Equal(new[] { "kemper" }, valve.IncludedDBs);
                Assert.Equal(new[] { "viega" }, valve.ExcludedDBs);
                // Each element becomes a semicolon list with three decimals and upper-case
                // keywords, ending in "@": the first connection, x -0.1 with type "in", becomes
                // "CONNECTION;-0.100;0.000;0.000;TWK,TWW;IN;TRUE;0.250;@".
                Assert.Equal(SymbolLibraryFolder.BallValveSchema, valve.Graphics.FindGraphic("schema").GetSymbolString());

                // a culture without a text gives an empty name; the library's default culture is DE
                Symbol shutOff = english.GetSymbol("002-1");
                Assert.Equal(string.Empty, shutOff.Name);
                Assert.Equal(string.Empty, shutOff.Group.Name);
                // An id that is not in the library gives null rather than throwing.
                Assert.Null(english.GetSymbol("003-1"));

                SymbolLib german = new SymbolLib();
                german.Load(folder.Path);
                Assert.Equal("Kugelhahn", german.GetSymbol("001-1").Name);
                // 002-1 has only a DE text, so this load, unlike the EN one, finds its name and
                // group name.
                Assert.Equal("Absperrung", german.GetSymbol("002-1").Name);
                Assert.Equal("Heizung", german.GetSymbol("002-1").Group.Name);
            }
        }
    }
}
