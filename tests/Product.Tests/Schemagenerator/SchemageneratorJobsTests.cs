/*
 * Drives the schematic program in-process through its own main form. A form is built on a
 * temporary project folder. The wizard's preview and OK steps are replayed through private members
 * reached by reflection. The projects, floors, files and transfer documents that result are then
 * checked. Field and Call reach members by name, so a renamed member makes a test fail with an
 * exception. Dialogs that would block are answered by a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Talrovel.ClassicPipeWork;
using Talrovel.Schemagenerator;
using Talrovel.UniversalPipeWork;
using Microsoft.Win32;
using Xunit;

namespace Product.Tests.Schemagenerator
{
    /// <summary>
    /// The Schemagenerator's jobs, run as the program runs them after its start (Program.Main creates AMainForm;
    /// the wizard's OK builds the project). Dialogs that would ask the user are answered by <see cref="Answer"/>.
    /// </summary>
    public class SchemageneratorJobsTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "sgtest_" + Guid.NewGuid().ToString("N"));

        public SchemageneratorJobsTests()
        {
            Directory.CreateDirectory(m_dir);
            // lib.sgl and the configuration file are copied from the folder of the program's
            // assembly into m_dir, which every form receives as its last constructor argument.
            string app = Path.GetDirectoryName(typeof(AMainForm).Assembly.Location);
            File.Copy(Path.Combine(app, "lib.sgl"), Path.Combine(m_dir, "lib.sgl"));
            File.Copy(Path.Combine(app, "Talrovel.Schemagenerator.config"), Path.Combine(m_dir, "Talrovel.Schemagenerator.config"));
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        static object Field(object o, string name)
        {
            // GetField returns null for an unknown name, so a missing field shows up as a
            // NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            // Reflection wraps any exception of the called method in a TargetInvocationException,
            // and the result comes back as object.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Starts the program for a trade (1 TW, 2 AW, 3 HZ, 6 NG) and finishes the wizard with OK.</summary>
        AMainForm StartWithWizard(string strModul, string strSymbolPath = "")
        {
            // The project file is schema.sg2 in m_dir, and strModul is the trade number as a
            // string.
            AMainForm form = new AMainForm(m_dir + "\\schema.sg2", strModul, "", strSymbolPath, m_dir);
            // m_hSCArray holds one preview strand collection per trade, indexed by the Modul
            // value; the loop fills the entry of every value from TW through NG from the four
            // property pages' data before InitPreview reads them.
            Handler_StrandCollection[] preview = (Handler_StrandCollection[])Field(form, "m_hSCArray");
            for (Modul modul = Modul.TW; modul <= Modul.NG; modul++)
            {
                preview[(int)modul] = Handler(form).BuildPreviewStrandCollections(modul,
                    ((DlgWizard_PropTW)Field(form, "m_dlgPropTW")).m_dataProp, ((DlgWizard_PropAW)Field(form, "m_dlgPropAW")).m_dataProp,
                    ((DlgWizard_PropHZ)Field(form, "m_dlgPropHZ")).m_dataProp, ((DlgWizard_PropNG)Field(form, "m_dlgPropNG")).m_dataProp);
            }
            // InitPreview runs once before the scheme is built and again after it, followed by
            // InitProp.
            Call(form, "InitPreview");
            // DlgWizard OK (WizDlgResult.resOK)
            Call(form, "BuildNewScheme");
            Call(form, "InitPreview");
            Call(form, "InitProp");
            return form;
        }

        static Handler_AMainForm Handler(AMainForm form)
        {
            return (Handler_AMainForm)Field(form, "m_handlerMainForm");
        }

        static Handler_StrandCollection Strands(AMainForm form)
        {
            // Both helpers index by the form's current trade, so they address the trade the form
            // was started with or switched to by opening a file.
            return Handler(form).m_handler_StrandCollection[(int)form.GetModul()];
        }

        static Handler_Floor EditorFloor(AMainForm form)
        {
            return ((Handler_Floor[])Field(Handler(form), "m_handler_Floor"))[(int)form.GetModul()];
        }

        /// <summary>Puts the library's floor into the floor editor and copies it onto every floor of every strand.</summary>
        void FurnishAllFloors(AMainForm form)
        {
            // Library floor 0 is loaded into the current trade's floor editor, with the form's
            // floor view as receiver.
            Handler_Floor floor = EditorFloor(form).LoadFloorFromLib(0, (IReceiver_FloorData)Field(Handler(form), "m_ctr_Floor"), form, GridType.Floor);
            Strands(form).copyStrandAndFloor(floor, null, -1, null);
        }

        static int CountSymbols(CPWDocument cpw, string strName)
        {
            // Scans every cell of every layer of every trade and counts symbols whose ID equals
            // strName exactly; empty cells give null and are skipped.
            int n = 0;
            foreach (CPWTrade trade in cpw.Trades)
                foreach (CPWLayer layer in trade.Layers)
                    for (int x = 0; x < cpw.XSize; x++)
                        for (int y = 0; y < cpw.YSize; y++)
                            if (layer.GetSymbol(x, y) != null && layer.GetSymbol(x, y).ID == strName)
                                n++;
            return n;
        }

        /// <summary>Answers the next message box or dialog with the button that returns <paramref name="result"/>.</summary>
        static Timer Answer(DialogResult result)
        {
            // A Windows Forms timer ticks on the UI thread while a modal dialog's message loop
            // runs, so the handler can click a button of a dialog shown inside the call being
            // tested.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Modal)
                        continue;
                    // A button matches by its DialogResult or by a text equal to the enum's name,
                    // such as "Yes" or "OK".
                    Button button = f.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == result || b.Text == result.ToString());
                    if (button != null)
                    {
                        // The timer stops before clicking, so each timer answers only one dialog.
                        timer.Stop();
                        button.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            // Callers wrap the timer in using, so it is disposed as soon as the call that may show
            // a dialog returns.
            return timer;
        }

        [Theory]
        [InlineData("1", Modul.TW, 1, "Waschtisch", 2)]
        [InlineData("2", Modul.AW, 2, "Waschtisch", 1)]
        [InlineData("3", Modul.HZ, 3, "Plattenheizkoerper", 2)]
        [InlineData("6", Modul.NG, 6, "GasTherme", 1)]
        public void WizardProjectOfEachTradeIsGeneratedIntoASchematic(string strModul, Modul modul, int nCpwTrade, string strConsumer, int nMedia)
        {
            AMainForm form = StartWithWizard(strModul);
            FurnishAllFloors(form);

            Quader_Array qa;
            // The strand collection becomes a Quader_Array, which is wrapped in an expanded array
            // and transferred to a CPW document whose first trade ID equals the trade number.
            Strands(form).buildQuaderArray(out qa, modul);
            Q_ExpandedQuaderArray eqa = new Q_ExpandedQuaderArray(qa);

            Assert.Equal(modul, form.GetModul());
            Assert.True(eqa.TransferArrayDataToCPW(modul));
            Assert.Equal(nCpwTrade, eqa.m_cpwDoc.Trades[0].ID);
            // 3 floors x 4 strands, each with the library floor's consumer, in each medium it is connected to
            Assert.Equal(12 * nMedia, CountSymbols(eqa.m_cpwDoc, strConsumer));
            form.Dispose();
        }

        [Fact]
        public void AnEndObjectWhoseChainReachesNoBeginObjectStaysUnconnected()
        {
            AMainForm form = StartWithWizard("1");
            FurnishAllFloors(form);
            Quader_Array qa;
            Strands(form).buildQuaderArray(out qa, Modul.TW);
            // An end armature is placed at cell (0,0) after the array has been built.
            Q_RasterObj_ArmatureEnd loose = qa.get(0, 0).RC.setRaster_ArmatureEnd(ImageSubType.TW_Entleerung, Medium.TWK, 0, Angle.OBEN,
                PosX.posLeft, 0, true, PosY.posTop, 0, true);

            // The expanded array is built only for the constructor's effect on the objects of qa;
            // the instance itself is not kept.
            new Q_ExpandedQuaderArray(qa);

            Assert.NotNull(loose);
            Assert.False(loose.RootConnected);
            form.Dispose();
        }

        [Fact]
        public void ProjectSavedAsSg2OpensAgainAndSaveWritesToTheOpenedFile()
        {
            AMainForm form = StartWithWizard("1");
            FurnishAllFloors(form);
            string first = Path.Combine(m_dir, "first.sg2");
            string second = Path.Combine(m_dir, "second.sg2");
            Handler(form).setFileName(first, false);
            Assert.True(Handler(form).saveFile());
            // second starts as a copy of first; it is opened, deleted and saved, so the save has
            // to go to the opened file, which it recreates with the same content as first.
            File.Copy(first, second);

            Assert.True(form.OpenFile(second));
            File.Delete(second);
            Assert.True(Handler(form).saveFile());

            Assert.True(File.Exists(second));
            Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
            // The wizard project has four strands.
            Assert.Equal(4, Strands(form).StrandData.m_StrandList.Count);
            form.Dispose();
        }

        [Fact]
        public void AwProjectOpensATwFileWithTheTwBuilding()
        {
            AMainForm tw = StartWithWizard("1");
            FurnishAllFloors(tw);
            string file = Path.Combine(m_dir, "tw.sg2");
            Handler(tw).setFileName(file, false);
            // The TW project is saved and its form disposed before an AW form opens the file.
            Handler(tw).saveFile();
            tw.Dispose();

            AMainForm aw = StartWithWizard("2");
            bool bOpened;
            // The dialog shown while the file opens is answered with Yes by the timer.
            using (Answer(DialogResult.Yes))
            {
                bOpened = aw.OpenFile(file);
            }

            Assert.True(bOpened);
            Assert.Equal(Modul.AW, aw.GetModul());
            Handler_Strand strand = (Handler_Strand)Strands(aw).StrandData.m_StrandList[0];
            Handler_Floor floor = (Handler_Floor)strand.m_Data.m_FloorList[0];
            // The first strand's first floor holds AW01_Waschtisch and AW08_Dusche, compared
            // sorted by subtype name.
            Assert.Equal(new[] { "AW01_Waschtisch", "AW08_Dusche" },
                floor.FloorData.m_nCustomerObjectList[0].OfType<GraphicObject_Object>().Select(o => o.SubType.ToString()).OrderBy(t => t));
            aw.Dispose();
        }

        [Fact]
        public void FloorSavedAsSgfLoadsAgainAndIsTakenIntoTheLibrary()
        {
            AMainForm form = StartWithWizard("3");
            Handler_Floor editor = EditorFloor(form);
            IReceiver_FloorData view = (IReceiver_FloorData)Field(Handler(form), "m_ctr_Floor");
            Handler_Floor fromLib = editor.LoadFloorFromLib(0, view, form, GridType.Floor);
            string sgf = Path.Combine(m_dir, "etage.sgf");
            // Library floor 0 is saved to an .sgf file and then loaded back through the editor.
            fromLib.SaveFloorToFile(sgf);

            Handler_Floor loaded = editor.LoadFloorFromFile(sgf, view, form, GridType.Floor);
            DlgLibrary library = new DlgLibrary(loaded.FloorToXmlDocument());
            // The library dialog is built from the loaded floor's XML, and its private Add handler
            // is invoked directly; the floor is then found as library entry 1.
            typeof(DlgLibrary).GetMethod("btnAdd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(library, new object[] { null, EventArgs.Empty });
            Handler_Floor second = editor.LoadFloorFromLib(1, view, form, GridType.Floor);

            // Objects are gathered from both customer object lists, indexes 0 and 1, and compared
            // sorted by subtype name.
            Assert.Equal(new[] { "HZ01_Plattenheizkoerper", "HZ04_Radiator", "HZ08_Badheizkoerper" },
                second.FloorData.m_nCustomerObjectList[0].OfType<GraphicObject_Object>()
                    .Concat(second.FloorData.m_nCustomerObjectList[1].OfType<GraphicObject_Object>()).Select(o => o.SubType.ToString()).OrderBy(t => t));
            Assert.Equal("Bad", second.FloorData.m_strRoomTextRight);
            form.Dispose();
        }

        [Fact]
        public void FloorsAndStrandsAreInsertedCopiedAndDeleted()
        {
            AMainForm form = StartWithWizard("1");
            Handler_Floor editor = EditorFloor(form);
            Handler_Floor fromLib = editor.LoadFloorFromLib(0, (IReceiver_FloorData)Field(Handler(form), "m_ctr_Floor"), form, GridType.Floor);
            Handler_Strand target = (Handler_Strand)Strands(form).StrandData.m_StrandList[2];
            // Library floor 0 is copied onto strand index 2, floor index 1; every other floor
            // stays empty.
            Strands(form).copyStrandAndFloor(fromLib, (Handler_Floor)target.m_Data.m_FloorList[1], 1, target);

            // The project is written to XML, edited with BuildingXml and loaded back into the
            // strand collection.
            XmlDocument xml = (XmlDocument)Call(Handler(form), "XML_CreateProject");
            BuildingXml building = new BuildingXml(xml, Modul.TW);
            // Inserting at 0 adds a floor on top, which renames the existing ones so the list
            // reads 3.OG, 2.OG, 1.OG, EG.
            building.InsertFloor(0);
            // a floor below the ground floor is a basement, deleting it again leaves the others' names
            building.InsertFloor(4);
            Assert.Equal(new[] { "3.OG", "2.OG", "1.OG", "EG", "1.UG" }, building.FloorLabels);
            // Index 4 is the basement just inserted; after the strand inserted at 0 there are five
            // strands, and index 4 is the last.
            building.DeleteFloor(4);
            building.InsertStrand(0, "Neu");
            building.DeleteStrand(4);
            Handler(form).XML_Load_StrandCollection(xml, Modul.TW);

            StrandCollectionData data = Strands(form).StrandData;
            // After reloading, four floors and four strands remain, with Neu as the first strand.
            Assert.Equal(new[] { "3.OG", "2.OG", "1.OG", "EG" }, data.m_objLevels.m_LevelList.Cast<Level>().Select(l => l.m_objLevelData.m_strLevelLabel));
            Assert.Equal(new[] { "Neu", "Strang 1", "Strang 2", "Strang 3" },
                data.m_objCabels.m_CableList.Cast<Cable>().Select(c => c.m_objCableData.m_strCableLabel));
            // the copied floor (strand 3, floor 1) moved to strand index 3, floor index 2
            for (int s = 0; s < 4; s++)
                for (int f = 0; f < 4; f++)
                {
                    Handler_Floor floor = (Handler_Floor)((Handler_Strand)data.m_StrandList[s]).m_Data.m_FloorList[f];
                    // The copied floor shifted one strand to the right because a strand was
                    // inserted at 0, and one floor down because a floor was added on top.
                    Assert.Equal(s == 3 && f == 2, !floor.FloorData.isEmpty());
                }
            form.Dispose();
        }

        [Fact]
        public void SchematicIsTransferredAsCpwAndUpwDocumentAndTheProjectKeepsItsFileName()
        {
            // the default start: the symbol library shipped in the program folder
            AMainForm form = StartWithWizard("1", Path.GetDirectoryName(typeof(AMainForm).Assembly.Location));
            FurnishAllFloors(form);
            string file = Path.Combine(m_dir, "projekt.sg2");
            Handler(form).setFileName(file, false);
            // property page: ball valve at the floor connection (as the transfer button takes the page's data)
            DlgWizard_PropTW_Data prop = ((DlgWizard_PropTW)Field(form, "m_dlgPropTW")).m_dataProp;
            prop.m_TW1 = ImageSubType.TW_KugelAbsperrHahn;
            // The changed property data is handed to the handler before the transfer.
            Handler(form).setData_PropTW(prop);

            Assert.True(Handler(form).TransferDataToTalrovel(Modul.TW));
            // If the registry key exists, its last-file-name value must not contain "$temp" after
            // the transfer.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(MyGlobals.g_regPath);
            Assert.DoesNotContain("$temp", key == null ? "" : (string)key.GetValue(MyGlobals.g_regPath_LastFileName, ""));
            // The file is deleted and the project saved again; its existence at the end shows that
            // the project kept its file name through the transfer.
            File.Delete(file);
            Handler(form).saveFile();

            CPWDocument cpw = form.GetCPWDoc();
            UPWDocument upw = form.GetUPWDoc();
            // The CPW document's first trade has ID 1 and contains the ball valve, and the UPW
            // document's first trade is TW.
            Assert.Equal(1, cpw.Trades[0].ID);
            Assert.True(CountSymbols(cpw, "KugelAbsperrHahn") > 0);
            Assert.Equal("TW", upw.Trades[0].ID);
            // valve and consumers in the objects layer, each with its own library symbol
            Assert.Superset(new[] { "KugelAbsperrHahn|001-1", "Waschtisch|001-40", "Dusche|001-48" }.ToHashSet(),
                upw.Trades["TW"].Layers["TWOBJ"].Objects.Select(o => o.Class + "|" + o.SymID).ToHashSet());
            Assert.True(File.Exists(file));
            form.Dispose();
        }

        [Fact]
        public void WizardLabelsAndTransferButtonsReadInFull()
        {
            // New wizard data starts with four floors and four strands, listed top to bottom and
            // left to right.
            Assert.Equal(new[] { "2. Obergeschoss", "1. Obergeschoss", "Erdgeschoss", "Kellergeschoss" },
                new DlgWizard_Floors_Data().m_rowList.Cast<string[]>().Select(row => row[0]));
            Assert.Equal(new[] { "1 (links)", "2", "3", "4 (rechts)" },
                new DlgWizard_Strands_Data().m_rowList.Cast<string[]>().Select(row => row[0]));
            using (DlgTransfer dialog = new DlgTransfer())
            {
                // Each button of the transfer dialog must be more than 8 pixels wider than its
                // measured text.
                Assert.All(dialog.Controls.OfType<Button>(), b => Assert.True(TextRenderer.MeasureText(b.Text, b.Font).Width + 8 < b.Width, b.Text));
            }
        }

        [Fact]
        public void UnknownSymbolAfterAKnownOneStopsTheFloorImport()
        {
            AMainForm form = StartWithWizard("1");
            XmlDocument xml = new XmlDocument();
            // The right side holds three symbols: a known one, an unknown ID and another known
            // one.
            xml.LoadXml("<flat><order><side direction=\"right\" room_label=\"Bad\">" +
                "<symbol nr=\"0\" id=\"WASCHTISCH\"/><symbol nr=\"1\" id=\"UNBEKANNT\"/><symbol nr=\"2\" id=\"DUSCHE\"/>" +
                "</side></order></flat>");
            Handler_Floor floor = new Handler_Floor(form, (IReceiver_FloorData)Field(Handler(form), "m_ctr_Floor"), GridType.Floor, null);

            // Any message box the import shows is answered with OK.
            using (Answer(DialogResult.OK))
            {
                floor.XML_AddCloneObjects(Modul.TW, xml, xml.SelectSingleNode("flat"));
            }

            // Only WASCHTISCH is imported: the import stops at UNBEKANNT, so DUSCHE after it is
            // not taken.
            Assert.Single((System.Collections.ArrayList)Field(floor, "m_importedObjectListR"));
            form.Dispose();
        }

        [Fact]
        public void ProjectOfAnOlderVersionOpensWithTheNewerPropertiesOff()
        {
            AMainForm form = StartWithWizard("1");
            string file = Path.Combine(m_dir, "alt.sg2");
            Handler(form).setFileName(file, false);
            Handler(form).saveFile();
            // a project of version 6.1 has neither the TW attribute of 6.2 nor the AW attributes of 6.3
            XmlDocument xml = new XmlDocument();
            // The saved file is loaded so that the attributes can be removed from the TW and AW
            // property elements.
            xml.Load(file);
            ((XmlElement)xml.SelectSingleNode("project/trade[@modul='TW']/prop_data")).RemoveAttribute("last_strand_arm");
            foreach (string name in new[] { "ground_connection", "fire_protection", "pipe_coupling", "only_connection" })
                ((XmlElement)xml.SelectSingleNode("project/trade[@modul='AW']/prop_data")).RemoveAttribute(name);
            xml.Save(file);
            DlgWizard_PropTW pageTW = (DlgWizard_PropTW)Field(form, "m_dlgPropTW");
            DlgWizard_PropAW pageAW = (DlgWizard_PropAW)Field(form, "m_dlgPropAW");
            DlgWizard_PropTW_Data tw = pageTW.m_dataProp;
            // Both properties are switched on in the pages before opening, so the asserts show
            // that a missing attribute turns a property off rather than keeping its earlier value.
            tw.m_bLastStrandArm = true;
            pageTW.DataPropTW = tw;
            DlgWizard_PropAW_Data aw = pageAW.m_dataProp;
            aw.m_bGroundConnection = true;
            pageAW.DataPropAW = aw;

            Assert.True(form.OpenFile(file));
            Assert.False(pageTW.DataPropTW.m_bLastStrandArm);
            Assert.False(pageAW.DataPropAW.m_bGroundConnection);
            form.Dispose();
        }

        [Fact]
        public void WizardKeepsTypedHeightsAndLabelsWhenTheCountsChange()
        {
            using (DlgWizard_Strands page = new DlgWizard_Strands())
            {
                // The label of floor row 2 is kept so that the row can be found again after the
                // counts change.
                string strFloor = ((string[])page.DataFloors.m_rowList[2])[0];
                ((DataGridView)Field(page, "gridFloors")).Rows[2].Cells[1].Value = 3.5m.ToString();
                ((DataGridView)Field(page, "gridStrands")).Rows[1].Cells[1].Value = "Kueche";
                ((NumericUpDown)Field(page, "numFloorCount")).Value++;
                ((NumericUpDown)Field(page, "numStrandCount")).Value++;

                // After both counts grow by one, the typed height 3.5 (in the current culture's
                // format) and the strand label Kueche are still in the page's data.
                Assert.Equal(3.5m.ToString(), page.DataFloors.m_rowList.Cast<string[]>().Single(row => row[0] == strFloor)[1]);
                Assert.Equal("Kueche", page.DataStrands.getStrandLabel(1));
            }
        }
    }
}
