/*
 * Round-trips a small classic pipe-work schematic through a temporary file. The test builds a 4 x
 * 3 document with two trades, fills one layer with a floor line and a text and another with a pipe
 * and a valve, and saves it. It then checks that the raw bytes decode as ISO-8859-2, loads them
 * into a fresh CPWDocument and compares grid size, trade and layer IDs, symbols and texts with
 * what was built.
 */
using System.IO;
using System.Text;
using Talrovel.ClassicPipeWork;
using Xunit;

namespace Product.Tests.ClassicPipeWork
{
    public class CPWDocumentTests
    {
        [Fact]
        public void DocumentIsSavedInLatin2AndLoadedBackWithTradesLayersSymbolsAndTexts()
        {
            CPWDocument document = new CPWDocument();
            document.XSize = 4;
            document.YSize = 3;
            CPWTrade water = new CPWTrade(1);
            CPWLayer floor = new CPWLayer(0, 4, 3);
            // SetSymbol takes x, then y: the same cell is read back below with GetSymbol(0, 2),
            // and the second constructor argument comes back as Direction.
            floor.SetSymbol(0, 2, new CPWSymbol("GeschossLinie", 2));
            floor.TextList.Add(new CPWText(1, 2, "Übergabe Łódź"));
            CPWLayer cold = new CPWLayer(1, 4, 3);
            // The five-argument symbol is read back as ID, Direction, Length, Angle45 and Angle90,
            // in that order, so the pipe must return 2.75, 1 and 3.
            cold.SetSymbol(3, 1, new CPWSymbol("Rohr", 1, 2.75, 1, 3));
            // This valve is given no length or angles, and after loading it reports Length -1.0
            // and both angles -1.
            cold.SetSymbol(3, 0, new CPWSymbol("KugelAbsperrHahn", 0));
            water.Layers.Add(floor);
            water.Layers.Add(cold);
            CPWTrade heating = new CPWTrade(3);
            heating.Layers.Add(new CPWLayer(2, 4, 3));
            document.Trades.Add(water);
            document.Trades.Add(heating);

            string file = Path.GetTempFileName();
            document.SaveToFile(file);
            byte[] bytes = File.ReadAllBytes(file);
            // The text holds Ł and ź, which ISO-8859-2 can encode, so finding it intact in the
            // bytes decoded that way checks the file's encoding. The text must also appear as the
            // content of a symbol element.
            Assert.Contains(">Übergabe Łódź</symbol>", Encoding.GetEncoding("iso-8859-2").GetString(bytes));

            CPWDocument loaded = new CPWDocument();
            loaded.LoadFromFile(file);
            // The temporary file is deleted before any assertion, so a failing check leaves no
            // file behind.
            File.Delete(file);

            Assert.Equal(4, loaded.XSize);
            Assert.Equal(3, loaded.YSize);
            Assert.Equal(new[] { 1, 3 }, new[] { loaded.Trades[0].ID, loaded.Trades[1].ID });
            Assert.Equal(2, loaded.Trades[1].Layers[0].ID);
            CPWLayer floorLoaded = loaded.Trades[0].Layers[0];
            Assert.Equal("GeschossLinie", floorLoaded.GetSymbol(0, 2).ID);
            Assert.Equal(2, floorLoaded.GetSymbol(0, 2).Direction);
            Assert.Equal("Übergabe Łódź", floorLoaded.TextList[0].Text);
            Assert.Equal(1, floorLoaded.TextList[0].XPos);
            CPWSymbol pipe = loaded.Trades[0].Layers[1].GetSymbol(3, 1);
            Assert.Equal(new object[] { "Rohr", 1, 2.75, 1, 3 }, new object[] { pipe.ID, pipe.Direction, pipe.Length, pipe.Angle45, pipe.Angle90 });
            CPWSymbol valve = loaded.Trades[0].Layers[1].GetSymbol(3, 0);
            Assert.Equal(new object[] { "KugelAbsperrHahn", 0, -1.0, -1, -1 }, new object[] { valve.ID, valve.Direction, valve.Length, valve.Angle45, valve.Angle90 });
            // A cell that was never set, here (0, 0) of the pipe layer, loads as null.
            Assert.Null(loaded.Trades[0].Layers[1].GetSymbol(0, 0));
        }
    }
}
