/*
 * Exercises the labelling code on drawings built in memory. Pipes are drawn as lines on layer TW
 * and turned into pipe entities. Templates are created, given a text with placeholders and saved
 * into a per-test temporary folder. The labelling services, symbols, strategies and commands then
 * run against them. Static settings and singletons that a test redirects (template directory, last
 * network part, selected template) are saved first and put back in finally blocks, so later tests
 * see them unchanged. The folder is created in the constructor and deleted with its content in
 * Dispose.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using mivalio.Studio.Röhren.Enums;
using Teigha.Geometry;
using Xunit;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CadApiHelper;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung.Commands;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies;
using ZalroZo.Haustechnik.Beschriftung.Repositories;
using ZalroZo.Haustechnik.Beschriftung.ViewModels;
using ZalroZo.Haustechnik.Rohrnetz;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Product.Tests.Product;
using HaustechnikSettings = ZalroZo.Haustechnik.Settings.Settings;

namespace Product.Tests.Beschriftung
{
    /// <summary>
    /// The jobs of the labelling plug-in (002): label templates written and read back, the user's templates in the
    /// template selection, the label of a pipe from a template with placeholders, the plug-in configuration in the
    /// project directory, the rotation rule, the positions a positioning strategy checks, and the labelling of a drawing
    /// (LabelAllObjects) and of one picked object (LabelObject).
    /// </summary>
    public class BeschriftungTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance gives each test its own folder, because xUnit creates a new
        /// class instance for every test; templates, the user template list and the configuration
        /// file are all written here.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Beschriftung-" + Guid.NewGuid().ToString("N"));

        public BeschriftungTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Deletes recursively, so every file a test saved into the folder goes with it.
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Draws a line on layer TW into model space and converts it to its entity; the cast
        /// expects a line on that layer to convert to a pipe segment and throws otherwise.
        /// </summary>
        private static RohrsegmentEntity AddPipe(CadDocument drawing, Point3d start, Point3d end)
        {
            var line = new CadLine("TW", start, end);
            drawing.ModelSpace.AddGraphicObject(line);
            return (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(line);
        }

        /// <summary>
        /// A pipe of a circuit, labelled by the template's setting for VsRA, with its own placeholder "#MaterialTyp #Da".
        /// </summary>
        private static RohrsegmentEntity AddLabelledPipe(CadDocument drawing, Point3d start, Point3d end)
        {
            RohrsegmentEntity pipe = AddPipe(drawing, start, end);
            pipe.Beschriftungstyp = BeschriftungsTyp.VsRA;
            pipe.Beschriftung = new BeschriftungsProvider();
            // Where a test gives the template a different signature, the label follows the
            // signature: "#MaterialTyp #Da x1" yields "Cu 22 x1", not this placeholder's text.
            pipe.Placeholder = "#MaterialTyp #Da";
            pipe.AstBis1 = new Zweig { AstBis1 = new Zweig() };
            // MaterialTyp and Da supply the values for the placeholders, so "#MaterialTyp #Da"
            // becomes "Cu 22".
            pipe.MaterialTyp = "Cu";
            pipe.Da = 22;
            return pipe;
        }

        /// <summary>
        /// Labels the drawing as LabelAllObjects does, with a template whose VsRA setting has the text.
        /// </summary>
        private CadText[] LabelAllObjects(CadDocument drawing, string signatur)
        {
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Vorlage");
            // The text goes into the row named Standard-VSRA, which is the setting a pipe of
            // labelling type VsRA receives.
            vorlage.DataSet.BeschriftungsSettings.Single(row => row.BeschriftungsTypName == "Standard-VSRA").Signatur = signatur;
            // The service below is given only a file name, so the template has to be on disk
            // first; the project directory points at the same temporary folder.
            vorlage.FileName = Path.Combine(_folder, "Vorlage" + BeschriftungsVorlage.FileExtension);
            vorlage.Save();
            drawing.ProjektStammdaten.ProjektVerzeichnis = _folder;

            // Runs the whole labelling of the drawing with a new positioning service and progress
            // object; the texts it draws are then collected from model space as CadText objects.
            new BeschriftungsService(new PositionierungsService(), new Fortschritt()).ErstelleBeschriftung(drawing, null, vorlage.FileName, false);

            return drawing.ModelSpace.GetGraphicObjects().OfType<CadText>().ToArray();
        }

        [Fact]
        public void ALabelTemplateIsSavedAndReadBackWithItsSettingsPerComponentType()
        {
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Eigene Vorlage");
            vorlage.FileName = Path.Combine(_folder, "Eigene" + BeschriftungsVorlage.FileExtension);
            vorlage.Save();
            // The template directory is a static setting; it is pointed at the temporary folder so
            // that loading the standard templates finds only the file saved just above, and it is
            // restored in finally.
            string verzeichnis = HaustechnikSettings.BeschriftungsVorlagenVerzeichnis;
            HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = _folder;
            try
            {
                BeschriftungsVorlage gelesen = Assert.Single(BeschriftungsvorlagenRepository.LoadStandardVorlagen());

                // The name comes from the file name ("Eigene"), while the data set keeps the name
                // given at creation ("Eigene Vorlage").
                Assert.Equal("Eigene", gelesen.Name);
                Assert.Equal("Eigene Vorlage", gelesen.DataSet.Vorlagen[0].BeschriftungsVorlageName);
                // A new template holds four settings rows in this order, each with the text style
                // "Schrifthöhe 1,75", plus one row of general settings.
                Assert.Equal(new[] { "Anschluss", "HA-Anschluss", "Standard-VSRA", "Standard-KELLER" },
                    gelesen.DataSet.BeschriftungsSettings.Select(row => row.BeschriftungsTypName));
                Assert.All(gelesen.DataSet.BeschriftungsSettings, row => Assert.Equal("Schrifthöhe 1,75", row.Textstyle));
                Assert.Equal(1, gelesen.DataSet.AllgemeineEinstellungen.Rows.Count);
            }
            finally
            {
                HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = verzeichnis;
            }
        }

        [Fact]
        public void TheTemplateSelectionOffersTheUsersTemplatesAndThoseOfTheTemplateFolderAndMarksTheOneOfTheLastNetworkPartAsDefault()
        {
            BeschriftungsVorlage ordnerVorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Ordner");
            ordnerVorlage.FileName = Path.Combine(_folder, "Ordner" + BeschriftungsVorlage.FileExtension);
            ordnerVorlage.Save();
            // The two user templates exist only in the list file written below: each has a file
            // name and a hit criterion for one network part, but no template file of its own.
            var benutzerVorlagen = new ObservableCollection<BeschriftungsVorlage>
            {
                new BeschriftungsVorlage { FileName = "Heizung.beschriftungsvorlage", TrefferKriterium = new TrefferKriterium { OnlyNode = true, NodeTyp = mivalioNetzTeil.Heizung } },
                new BeschriftungsVorlage { FileName = "Sanitaer.beschriftungsvorlage", TrefferKriterium = new TrefferKriterium { OnlyNode = true, NodeTyp = mivalioNetzTeil.Sanitaer } }
            };
            using (FileStream stream = File.Create(Path.Combine(_folder, BeschriftungsvorlagenRepository.UserVorlagenFile)))
            {
                // The list is written with DataContractSerializer under the repository's user
                // template file name inside the temporary folder.
                new DataContractSerializer(typeof(ObservableCollection<BeschriftungsVorlage>)).WriteObject(stream, benutzerVorlagen);
            }
            string verzeichnis = HaustechnikSettings.BeschriftungsVorlagenVerzeichnis;
            // Both the template directory and the last network part are shared state, so their
            // values are saved here and restored in finally.
            int letztesNetzteil = ZalroZoWorkspace.Instance.HtSettings.LetztesNetzteil;
            HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = _folder;
            // Setting the last network part to Sanitaer is what marks the Sanitaer user template
            // as default, since its hit criterion names that network part.
            ZalroZoWorkspace.Instance.HtSettings.LetztesNetzteil = (int)mivalioNetzTeil.Sanitaer;
            try
            {
                BeschriftungsVorlagenSelectorViewModel selector = BeschriftungsVorlagenSelectorViewModel.Instance;
                // The selector is a singleton, so its list is rebuilt after the settings change;
                // it lists the user templates first, in file order, and then the template found in
                // the folder.
                selector.ResetVorlagen();

                Assert.Equal(new[] { "Heizung", "Sanitaer", "Ordner" }, selector.AvailableVorlagen.Select(vorlage => vorlage.Name));
                Assert.Equal("Sanitaer", selector.AvailableVorlagen.Single(vorlage => vorlage.IsDefault).Name);
            }
            finally
            {
                HaustechnikSettings.BeschriftungsVorlagenVerzeichnis = verzeichnis;
                ZalroZoWorkspace.Instance.HtSettings.LetztesNetzteil = letztesNetzteil;
            }
        }

        [Fact]
        public void TheLabelOfAPipeShowsTheTextOfItsTemplateWithThePipesDataAtThePlaceholders()
        {
            var drawing = new CadDocument();
            RohrsegmentEntity pipe = AddPipe(drawing, new Point3d(0, 0, 0), new Point3d(10, 0, 0));
            pipe.Beschriftungstyp = BeschriftungsTyp.VsRA;
            // The placeholders #DN and #Werkstoff are filled from DetailAttributes by these keys.
            pipe.DetailAttributes["DN"] = 25;
            pipe.DetailAttributes["Werkstoff"] = "Stahl";
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Vorlage");
            // The two lines are separated by \n; the drawn block lists them as "Stahl" then "DN
            // 25", the second line first.
            vorlage.DataSet.BeschriftungsSettings.Single(row => row.BeschriftungsTypName == "Standard-VSRA").Signatur = "DN #DN\n#Werkstoff";

            BeschriftungsSetting setting = vorlage.GetBeschriftungsSetting(pipe);
            // The label stands at (5,3) and its flag ends at the pipe point (5,0); inside the
            // block the flag runs from (0,-3), which is (5,0) minus (5,3), to the block origin.
            new BeschriftungsSymbol(drawing, new Point3d(5, 3, 0), new Point3d(5, 0, 0), pipe, setting).AddToDrawing(drawing);

            CadBlockReference label = drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>().Single();
            Assert.Equal(new Point3d(5, 3, 0), label.Position);
            CadText[] texts = label.Block.Entities.OfType<CadText>().ToArray();
            Assert.Equal(new[] { "Stahl", "DN 25" }, texts.Select(text => text.Text));
            // Both texts are rotated by π/2, compared to ten decimal places.
            Assert.All(texts, text => Assert.Equal(Math.PI / 2, text.Rotation, 10));
            CadLine fahne = label.Block.Entities.OfType<CadLine>().Single();
            Assert.Equal(new Point3d(0, -3, 0), fahne.StartPoint);
            Assert.Equal(Point3d.Origin, fahne.EndPoint);

            // A label made from a text alone stands at the pipe's hanging point and shows that text.
            new BeschriftungsSymbol(drawing, pipe, "DN #DN").AddToDrawing(drawing);
            // The newly added block reference is the last one in model space.
            CadBlockReference neu = drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>().Last();
            Assert.Equal(pipe.AufhängePunkt, neu.Position);
            Assert.Equal(new[] { "DN 25" }, neu.Block.Entities.OfType<CadText>().Select(text => text.Text));

            // An outlet label without a flag, drawn anew, gets the flag its drawing works out.
            var abgang = new BeschriftungsEntity { Art = BeschriftungsArt.Abgang, BeschriftungsText = "DN #DN", BeschrifteteEntityHandle = pipe.CadObjectId, FahnenAnfangsPunkt = new Point3d(5, 3, 0), CadDocument = drawing, Handle = label.Handle };
            // The flag start (5,3) and the handle are taken from the first label; the drawn flag
            // of the new block starts at (-3,0).
            new BeschriftungsSymbol(abgang).AddToDrawing(drawing);
            CadLine neueFahne = drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>().Last().Block.Entities.OfType<CadLine>().Single();
            Assert.Equal(new Point3d(-3, 0, 0), neueFahne.StartPoint);
        }

        [Fact]
        public void TheConfigurationIsCreatedInTheProjectDirectoryAndReadBackFromThere()
        {
            // The first call finds no file in the folder and writes one from the factory, with
            // style "Standard".
            Talrovel.Util.Configuration.LoadOrCreate(_folder, () => new BeschriftungsConfiguration { DefaultBeschriftungsStyle = "Standard" });

            // The second call reads that file, so its factory with "Andere" does not affect the
            // result.
            BeschriftungsConfiguration gelesen = Talrovel.Util.Configuration.LoadOrCreate(_folder, () => new BeschriftungsConfiguration { DefaultBeschriftungsStyle = "Andere" });

            Assert.True(File.Exists(Path.Combine(_folder, "BeschriftungsConfiguration.xml")));
            Assert.Equal("Standard", gelesen.DefaultBeschriftungsStyle);
        }

        [Fact]
        public void ALabelAlongAPipeRunningRightToLeftIsTurnedUpsideDownWhetherThePipeRisesOrFalls()
        {
            // Both directions run from a point on the right to one on the left, once with the left
            // point higher and once lower.
            var rising = new Point3d(10, 0, 0).GetAngleTo(new Point3d(0, 1, 0));
            var falling = new Point3d(10, 1, 0).GetAngleTo(new Point3d(0, 0, 0));

            foreach (double direction in new[] { rising, falling })
            {
                // With no extra rotation, both give a text direction of 180 and the upside-down
                // flag.
                TextOrientation orientation = BeschriftungsEntity.GetResultingRotation(direction, 0);
                Assert.Equal(CadBlock.Rotation.Angle180, orientation.TextDirecton);
                Assert.True(orientation.IsUpSideDown);
            }
            // An extra rotation of 180 on a direction of 0 gives the same 180 text direction and a
            // rotation of π radians.
            TextOrientation turned = BeschriftungsEntity.GetResultingRotation(0, 180);
            Assert.Equal(CadBlock.Rotation.Angle180, turned.TextDirecton);
            Assert.Equal(Math.PI, turned.Rotation, 10);
        }

        [Fact]
        public void APositioningStrategyChecksPositionsStepwiseAwayFromTheCornersOfTheLabelBox()
        {
            var drawing = new CadDocument();
            RohrsegmentEntity pipe = AddPipe(drawing, new Point3d(0, 0, 0), new Point3d(10, 0, 0));
            // The box is 2 wide and 1 high, so its diagonal is √5 ≈ 2.236 and the step checked
            // below is 0.15 of that, ≈ 0.335.
            var box = new BoundingBox(new Point3d(4, 1, 0), new Point3d(6, 2, 0));
            var strategie = new PositionierungsStrategie();

            // PrepareDataFor runs before GetZuPrüfendePositionen and supplies the entity, the
            // point (5,0) on the pipe and the label box.
            strategie.PrepareDataFor(pipe, new Point3d(5, 0, 0), box);
            Point3d[] positionen = strategie.GetZuPrüfendePositionen().ToArray();

            Assert.Equal(BeschriftungsPosition.Unbestimmt, strategie.Name);
            // Index 0 is the upper right corner (6,2) and index 2 the lower left corner (4,1);
            // index 24 lies six steps (≈ 2.012) right of the upper right corner, and index 27 lies
            // six steps below the lower left corner.
            Assert.Equal(28, positionen.Length);
            double schritt = Math.Sqrt(5) * 0.15;
            Assert.Equal(new Point3d(6, 2, 0), positionen[0]);
            Assert.Equal(new Point3d(4, 1, 0), positionen[2]);
            Assert.True(positionen[24].IsEqualTo(new Point3d(6 + 6 * schritt, 2, 0)));
            Assert.True(positionen[27].IsEqualTo(new Point3d(4, 1 - 6 * schritt, 0)));
        }

        [Fact]
        public void TheLabelOfAPipeIsPositionedWhereItCoversNothingWhenAnotherObjectOccupiesItsPreferredPosition()
        {
            var drawing = new CadDocument();
            RohrsegmentEntity pipe = AddPipe(drawing, new Point3d(0, 0, 0), new Point3d(10, 0, 0));
            // The small circle at (5.6,0.1) with radius 0.05 lies inside the box the label would
            // take from the pipe's middle, which spans x 5 to 5.875 and y 0 to 0.175.
            drawing.ModelSpace.AddGraphicObject(new CadCircle(new Point3d(5.6, 0.1, 0), 0.05));
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Vorlage");
            var beschriftung = new BauteilBeschriftung { ZuBeschriftendeEntity = pipe, BeschriftungsText = "DN 25" };

            // Positioniere receives the first settings row of a new template and positions the one
            // label; it returns one strategy per label and writes the chosen point back into the
            // label's AufhängePunkt.
            IPositionierungsStrategie strategie = Assert.Single(new PositionierungsService().Positioniere(
                new[] { beschriftung }, vorlage.DataSet.BeschriftungsSettings[0], false, null));

            // The label box (5 characters of the template's text height 0.175) from the pipe's middle, where it prefers
            // to stand, covers the circle, and so it does around the first positions its strategy checks (the box's
            // corners, a step right); the first free one is a step above the upper right corner.
            Assert.Same(pipe, strategie.ZuBeschriftendeEntity);
            // Diagonal √(0.875² + 0.175²) ≈ 0.892 gives a step ≈ 0.134, so the expected point is
            // (5.875, ≈ 0.309).
            double schritt = Math.Sqrt(0.875 * 0.875 + 0.175 * 0.175) * 0.15;
            Assert.True(beschriftung.AufhängePunkt.IsEqualTo(new Point3d(5.875, 0.175 + schritt, 0)), beschriftung.AufhängePunkt.ToString());
        }

        [Fact]
        public void LabellingTheDrawingDrawsEachLabelWhereThePositioningPutIt()
        {
            var drawing = new CadDocument();
            // The two pipes meet at x = 12, so the labelling handles two adjoining pipes of
            // different lengths.
            RohrsegmentEntity lang = AddLabelledPipe(drawing, new Point3d(0, 0, 0), new Point3d(12, 0, 0));
            RohrsegmentEntity kurz = AddLabelledPipe(drawing, new Point3d(12, 0, 0), new Point3d(18, 0, 0));

            // With the signature "#MaterialTyp", each pipe gets one text, "Cu".
            CadText[] labels = LabelAllObjects(drawing, "#MaterialTyp");

            // Nothing covers the texts written from the pipes' attachment points, where the positioning prefers them.
            Assert.Collection(labels.OrderBy(label => label.BasePoint.X),
                label => Assert.True(label.BasePoint.IsEqualTo(lang.AufhängePunkt), label.BasePoint.ToString()),
                label => Assert.True(label.BasePoint.IsEqualTo(kurz.AufhängePunkt), label.BasePoint.ToString()));
        }

        [Fact]
        public void LabellingTheDrawingWritesTheTemplatesTextWithThePipesData()
        {
            var drawing = new CadDocument();
            AddLabelledPipe(drawing, new Point3d(0, 0, 0), new Point3d(12, 0, 0));

            // The placeholders are replaced and the literal " x1" is kept, giving "Cu 22 x1";
            // exactly one text is drawn for the one pipe.
            CadText label = Assert.Single(LabelAllObjects(drawing, "#MaterialTyp #Da x1"));

            Assert.Equal("Cu 22 x1", label.Text);
        }

        [Fact]
        public void LabellingAnObjectLabelsThePickedObjectWithTheSelectedTemplate()
        {
            BeschriftungsVorlage vorlage = BeschriftungsVorlage.CreateBeschriftungsvorlage("Vorlage");
            vorlage.DataSet.BeschriftungsSettings.Single(row => row.BeschriftungsTypName == "Standard-VSRA").Signatur = "#MaterialTyp #Da";
            // The selector is a singleton; the test's template becomes its selection, which both
            // commands use, and the previous selection is restored in finally.
            BeschriftungsVorlagenSelectorViewModel selector = BeschriftungsVorlagenSelectorViewModel.Instance;
            BeschriftungsVorlage gewählt = selector.SelectedVorlage;
            selector.SelectedVorlage = vorlage;
            try
            {
                // LabelObject and LabelObjectIndividual, as the studio runs them.
                foreach (BeschrifteObjectCommand command in new[] { new BeschrifteObjectCommand(), new BeschrifteObjectIndividuellCommand() })
                {
                    // Each command gets a drawing of its own, so the single-label assert is not
                    // disturbed by the other command's label.
                    var drawing = new CadDocument();
                    RohrsegmentEntity pipe = AddLabelledPipe(drawing, new Point3d(0, 0, 0), new Point3d(12, 0, 0));
                    // The pipe is put into the drawing's selection, and the drawing becomes the
                    // command's current document before input is asked for.
                    drawing.SelectMarker(new[] { new ObjectLink(pipe.CadObjectId) });
                    command.Context.CurrentDocument = drawing;
                    bool cancel = false;

                    // GetUserInput runs before ExecuteNonInteractive; cancel starts false and is
                    // passed by reference.
                    command.GetUserInput(ref cancel);
                    command.ExecuteNonInteractive();

                    CadBlockReference label = Assert.Single(drawing.ModelSpace.GetGraphicObjects().OfType<CadBlockReference>());
                    // The label is a block whose only text comes from the template's signature,
                    // "Cu 22".
                    Assert.Equal("Cu 22", Assert.Single(label.Block.Entities.OfType<CadText>()).Text);
                }
            }
            finally
            {
                selector.SelectedVorlage = gewählt;
            }
        }
    }
}
