/*
 * Keeps one set of trash, object, floor and strand-collection handlers for each module from
 * Modul.TW to Modul.NG, stored at index (int)modul, together with the wizard floor, strand and
 * property data, and tracks which module's set is current. A project is built either from the
 * wizard dialogs (Load) or from an XML project document (XML_Load, XML_Load_StrandCollection), and
 * XML_CreateProject writes the same per-module structure back out for saving, for the floor/strand
 * edit dialogs and for transfer. Modulhandler moves the m_curhandler_* references to a module's
 * handlers and renews the drag-drop registrations, so the handler arrays must be filled before it
 * runs. Commands from the main form arrive through OnReceiveCommand and mostly replace the current
 * module's floor handler, then re-register and redraw it.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.Serialization;
using System.IO;
using System.Reflection;
using Talrovel.ClassicPipeWork;
using Talrovel.UniversalPipeWork;

namespace Talrovel.Schemagenerator
{
    public class Handler_AMainForm
    {
        /// <summary>
        /// Default file name; saveFile treats a file name equal to this literal as not yet chosen
        /// and asks the user for one.
        /// </summary>
        private static readonly string m_strFileNamePreset = "schema.sg2";
        /// <summary>
        /// Application name placed ahead of the file name in the window caption, in the form "name
        /// -  file".
        /// </summary>
        private static readonly string m_strAppName        = ResString.strAppName;
        
        /// <summary>
        /// Modul values from TW to NG are cast to int and used as indices into arrays of this size,
        /// and the property slots are filled in the order TW, AW, HZ, NG.
        /// </summary>
        private static readonly int    m_nMaxIndex         = 4; // Max Array Module

        /// <summary>
        /// One floor handler per module; Load, XML_Load and several commands replace entries here
        /// with new handler objects.
        /// </summary>
        private Handler_Floor[]           m_handler_Floor;
        /// <summary>
        /// One strand collection per module, rebuilt by Load and by XML_Load_StrandCollection.
        /// </summary>
        public Handler_StrandCollection[] m_handler_StrandCollection;

        /// <summary>
        /// Separate slots for collections built from the embedded preview XML, so building a
        /// preview leaves the project's own strand collections untouched.
        /// </summary>
        private Handler_StrandCollection[] m_handler_StrandCollectionPreview;

        /// <summary>
        /// Module whose handlers are active; XML_CreateProject saves it as the cur_trade attribute
        /// and XML_Load restores it from there.
        /// </summary>
        private Modul              m_curModul;
        
        // global member variables
        private Handler_Object     m_curhandler_Object;
        /// <summary>
        /// These references point into the per-module arrays at index (int)m_curModul; when an
        /// array entry is replaced, the matching reference has to be reassigned as well, or
        /// commands keep acting on the old handler.
        /// </summary>
        private Handler_Floor      m_curhandler_Floor;
        private Handler_StrandCollection m_curhandler_StrandCollection;
        private Handler_Trash      m_curhandler_Trash;
        
        // m_DataFloors, m_DataStrands, m_DataPropTW, m_DataPropAW
        // are used as Data and Info Interfaces between xml and dialog
        // loading from xml, from Tagesschema or other filetypes
        // this also contains info about last module
        private DlgWizard_Floors_Data[]     m_DataFloors;
        private DlgWizard_Strands_Data[]    m_DataStrands;
        private DlgWizard_PropTW_Data       m_DataPropTW;
        private DlgWizard_PropAW_Data       m_DataPropAW;
        private DlgWizard_PropHZ_Data       m_DataPropHZ;
        private DlgWizard_PropNG_Data       m_DataPropNG;
        /// <summary>
        /// Property data in module order TW, AW, HZ, NG; this array reference is passed to every
        /// new floor and strand collection handler, and the code refills its slots whenever the
        /// four property fields are replaced.
        /// </summary>
        private DlgWizard_Prop_Data_Base[]  m_DataPropArray;

        // receivers
        private IDropReceiver                  m_DropReceiver;
        /// <summary>
        /// Set to the main form by the constructor; used for the caption, the toolbar hook and the
        /// file and help dialogs.
        /// </summary>
        private ICommandReceiver               m_CommandReceiver;
        private IReceiver_ObjectData           m_ctr_Object;
        private IReceiver_FloorData            m_ctr_Floor;
        private IReceiver_StrandCollectionData m_ctr_Strands;
        private IReceiver_TrashData            m_ctr_Trash;

        /// <summary>
        /// Init replaces both arrays with empty ones; Load, XML_Load and SetNonSerialized then
        /// create one handler per module.
        /// </summary>
        private Handler_Trash[]    m_handler_Trash;
        private Handler_Object[]   m_handler_Object;

        /// <summary>
        /// Pipe-work documents from the last transfer in non-classic start mode; null until a
        /// transfer succeeds, and set back to null when one fails.
        /// </summary>
        public Talrovel.ClassicPipeWork.CPWDocument   m_cpwDoc;
        public Talrovel.UniversalPipeWork.UPWDocument m_upwDoc;
        
        
        // filename and comand
        private string             m_strFileName = m_strFileNamePreset;
        
        /// <summary>
        /// Version string that VersionWrapper stores under the key STRVERSION.
        /// </summary>
        public static string STRVERSION = "5.3.2.0.0";

        /// <summary>
        /// Serializable pair of a version string and a handler; GetObjectData writes and the
        /// deserialization constructor reads the same two keys, so both sides must keep identical
        /// key names.
        /// </summary>
        [Serializable]
        public class VersionWrapper : ISerializable
        {
            public string m_strVersion;
            public Handler_AMainForm m_handlerMainForm;

            public VersionWrapper()
            {
            }

            public VersionWrapper(SerializationInfo info, StreamingContext context)
            {
                // Values are read by the keys GetObjectData writes; the casts need the stored
                // values to have exactly these types.
                m_strVersion = (string)info.GetValue("STRVERSION", typeof(string));
                m_handlerMainForm = (Handler_AMainForm)info.GetValue("HANDLERMAINFORM", typeof(Handler_AMainForm));
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("STRVERSION", m_strVersion);
                info.AddValue("HANDLERMAINFORM", m_handlerMainForm);
            }
        }

        // --- constructor -----
        public Handler_AMainForm(
            AMainForm                aMainForm,
            IReceiver_ObjectData     ctr_Object,
            IReceiver_FloorData      ctr_Floor,
            IReceiver_StrandCollectionData    ctr_Strands,
            IReceiver_TrashData      ctr_Trash
        ) {
            //// -------------- wichtig fuer Dialog laden -------------
            m_DataPropArray = new DlgWizard_Prop_Data_Base[m_nMaxIndex];
            // The property fields have not been assigned yet at this point; Load and XML_Load fill
            // these four slots again once the property data is set.
            m_DataPropArray[0] = m_DataPropTW;
            m_DataPropArray[1] = m_DataPropAW;
            m_DataPropArray[2] = m_DataPropHZ;
            m_DataPropArray[3] = m_DataPropNG;

            // Floor and strand collection arrays start with empty slots; Load or XML_Load must
            // populate them before Modulhandler or SetNonSerialized index into them.
            m_handler_Floor = new Handler_Floor[m_nMaxIndex];
            m_handler_StrandCollection = new Handler_StrandCollection[m_nMaxIndex];

            m_handler_StrandCollectionPreview = new Handler_StrandCollection[m_nMaxIndex];
            
            /// ------------ end wichtig fuer Dialog laden -----------
            m_curModul = MyGlobals.g_startModul; // trade
            
            m_curhandler_Object = null;
            m_curhandler_Floor = null;
            m_curhandler_StrandCollection = null;
            m_curhandler_Trash = null;
            
            m_CommandReceiver = aMainForm;
            
            m_cpwDoc = null;
            m_upwDoc = null;
            
            // wird gleich danach von Init reinitialisiert
            m_DataFloors = new DlgWizard_Floors_Data[m_nMaxIndex];
            m_DataStrands = new DlgWizard_Strands_Data[m_nMaxIndex];
            // Each slot gets its own fresh floor and strand data object, so getData_Floors and
            // getData_Strands never return null before Load; Init does not touch these arrays.
            for (int i = 0; i < m_nMaxIndex; i++)
            {
                m_DataFloors[i] = new DlgWizard_Floors_Data();
                m_DataStrands[i] = new DlgWizard_Strands_Data();
            }
            
            // The main form serves as both the drop receiver and the command receiver.
            Init(aMainForm, aMainForm, ctr_Object, ctr_Floor, ctr_Strands, ctr_Trash);
        }

        /// <summary>
        /// Rebinds all receivers and clears the per-module trash and object handlers and both
        /// pipe-work documents, while floor handlers, strand collections and wizard data are kept;
        /// the trash and object slots must be refilled before Modulhandler dereferences them.
        /// </summary>
        public void Init(
            IDropReceiver            DropReceiver,
            ICommandReceiver         CommandReceiver,
            IReceiver_ObjectData     ctr_Object,
            IReceiver_FloorData      ctr_Floor,
            IReceiver_StrandCollectionData    ctr_Strands,
            IReceiver_TrashData      ctr_Trash
            )
        {
            m_handler_Trash  = new Handler_Trash[4];
            m_handler_Object = new Handler_Object[4];

            m_DropReceiver    = DropReceiver;
            m_CommandReceiver = CommandReceiver;

            m_ctr_Object      = ctr_Object;
            m_ctr_Floor       = ctr_Floor;
            m_ctr_Strands     = ctr_Strands;
            m_ctr_Trash       = ctr_Trash;

            m_cpwDoc = null;
            m_upwDoc = null;
        }

        // init after deserialization
        public void SetNonSerialized(
            IDropReceiver            DropReceiver,
            ICommandReceiver         CommandReceiver,
            IReceiver_ObjectData     ctr_Object,
            IReceiver_FloorData      ctr_Floor,
            IReceiver_StrandCollectionData    ctr_Strands,
            IReceiver_TrashData      ctr_Trash
            )
        {
            // Deserialized floor and strand collection handlers are kept and only reattached to
            // the receivers, while trash and object handlers are rebuilt from scratch for each
            // module; this needs m_handler_Floor and m_handler_StrandCollection to hold an entry
            // for every module.
            Init(DropReceiver, CommandReceiver, ctr_Object, ctr_Floor, ctr_Strands, ctr_Trash);
            int c;

            for (Modul modul = Modul.TW; modul <= Modul.NG; modul++)
            {
                c = (int)modul;

                m_handler_Trash[c] = new Handler_Trash(m_DropReceiver, m_ctr_Trash);
                m_handler_Trash[c].Init(modul);

                m_handler_Object[c] = new Handler_Object(m_DropReceiver, m_ctr_Object);
                m_handler_Object[c].Init(modul);

                m_handler_Floor[c].SetNonSerialized(ctr_Floor, DropReceiver, GridType.Floor);

                m_handler_StrandCollection[c].SetNonSerialized(ctr_Strands, DropReceiver);                
            }
        }

        /// <summary>
        /// Loads a preview project from an embedded XML resource, picking the variant by the global
        /// manufacturer string, and builds one module's strand collection into the preview slot;
        /// the four property objects passed in are reinitialised from that same document along the
        /// way.
        /// </summary>
        public Handler_StrandCollection BuildPreviewStrandCollections(Modul modul, DlgWizard_PropTW_Data propTW, DlgWizard_PropAW_Data propAW, DlgWizard_PropHZ_Data propHZ, DlgWizard_PropNG_Data propNG)
        {
            XmlDocument xmlDoc = new XmlDocument();

            string resname;
            if (MyGlobals.g_strManufacturer == "GEB")
            {
                resname = "PreviewGEB";
            }
            else
            {
                resname = "Preview";
            }
            
            // The resource name is composed as "Talrovel.Schemagenerator.Preview.xml" or
            // "Talrovel.Schemagenerator.PreviewGEB.xml"; if no resource has that name, the stream
            // is null and the Load call below throws.
            Stream buildingData = this.GetType().Assembly.
                GetManifestResourceStream(string.Format("Talrovel.Schemagenerator.{0}.xml",resname));

            xmlDoc.Load(buildingData);
            buildingData.Close();

            XML_Load_StrandCollection_PREVIEW(xmlDoc, modul, propTW, propAW, propHZ, propNG );
            // If no trade node in the resource matches the module, this slot still holds what an
            // earlier call stored there, or null.
            return m_handler_StrandCollectionPreview[(int)modul];
        }

        // ---- normal Functions Hander ----
        public void Load(
            DlgWizard_Strands[]  dlgStrands,
            DlgWizard_PropTW     dlgPropTW,
            DlgWizard_PropAW     dlgPropAW,
            DlgWizard_PropHZ     dlgPropHZ,
            DlgWizard_PropNG     dlgPropNG
            )
        {
            // Builds a project from the wizard dialogs: the dialog data is cloned into the fields,
            // new handlers are created for every module, and the current module is then activated
            // with bInit set.
            for (int i = 0; i < m_nMaxIndex; i++)
            {
                m_DataFloors[i]  = (DlgWizard_Floors_Data)dlgStrands[i].DataFloors.Clone();
                m_DataStrands[i] = (DlgWizard_Strands_Data)dlgStrands[i].DataStrands.Clone();
            }
            m_DataPropTW = (DlgWizard_PropTW_Data)dlgPropTW.DataPropTW.Clone();
            m_DataPropAW = (DlgWizard_PropAW_Data)dlgPropAW.DataPropAW.Clone();
            m_DataPropHZ = (DlgWizard_PropHZ_Data)dlgPropHZ.DataPropHZ.Clone();
            m_DataPropNG = (DlgWizard_PropNG_Data)dlgPropNG.DataPropNG.Clone();
            // The slots are refreshed right after the property fields are replaced, because the
            // floor and strand handlers created below receive this array.
            m_DataPropArray[0] = m_DataPropTW;
            m_DataPropArray[1] = m_DataPropAW;
            m_DataPropArray[2] = m_DataPropHZ;
            m_DataPropArray[3] = m_DataPropNG;

            // Shows the current file name, which is still the preset for a new project, in the
            // caption.
            m_CommandReceiver.setCaptuteText(m_strAppName + "  -  " + m_strFileName);
            int c;

            // create Handler
            for (Modul modul = Modul.TW; modul <= Modul.NG; modul++)
            {
                c = (int)modul;
                // Trash
                m_handler_Trash[c] = new Handler_Trash(m_DropReceiver, m_ctr_Trash);
                m_handler_Trash[c].Init(modul);

                // Queller
                m_handler_Object[c] = new Handler_Object(m_DropReceiver, m_ctr_Object);
                m_handler_Object[c].Init(modul);

                // Floor
                m_handler_Floor[c] = new Handler_Floor(m_DropReceiver, m_ctr_Floor, GridType.Floor, m_DataPropArray);
                m_handler_Floor[c].Init(modul,2);

                // StrandCollection
                LevelData levelData;
                // Levels start from floor height 0 as the base, then get one level per floor from
                // getMinFloor()+1 up to but excluding getMaxFloor(), with heights read from index
                // 1 upward through j; for example min -1 and max 3 give nMinFloor 0, i = 0, 1, 2,
                // and three levels with heights taken from indices 1, 2 and 3.
                Levels levels = new Levels(m_DataFloors[c].getFloorHeight(0));
                int nMinFloor = m_DataFloors[c].getMinFloor() + 1;
                int nMaxFloor = m_DataFloors[c].getMaxFloor();

                int j = 1;
                for (int i = nMinFloor; i < nMaxFloor; i++)
                {
                    levelData = new LevelData();
                    levelData.m_dFloorHeight = m_DataFloors[c].getFloorHeight(j);
                    levelData.m_nDistribution = Distribution.DistFloor;
                    levelData.setLevelLabel(i, nMinFloor, nMaxFloor);
                    Level level = new Level(levelData);
                    
                    levels.AddLevel(level);
                    j++;

                }
                Cabels cabels = new Cabels();
                j = 0;
                // One cable per strand label, in label order; j runs in step with i, so the label
                // index always equals the loop index.
                for (int i = 0; i < m_DataStrands[c].getStrandLabelCount(); i++)
                {
                    CableData objCableData = new CableData();
                    objCableData.m_strCableLabel = m_DataStrands[c].getStrandLabel(j);
                    Cable cable = new Cable(objCableData);
                    cabels.AddCable(cable);
                    j++;
                }

                m_handler_StrandCollection[c] = new Handler_StrandCollection(m_DropReceiver, m_ctr_Strands, m_DataPropArray);
                m_handler_StrandCollection[c].Init(levels, cabels, modul);

            }
            // bInit forces the switch even when m_curModul is unchanged, so the current references
            // move to the new handlers and are redrawn.
            Modulhandler(m_curModul, true, true);
        }

        public void XML_Load(
            XmlDocument xmlDoc,
            DlgWizard_PropTW dlgPropTW,
            DlgWizard_PropAW dlgPropAW,
            DlgWizard_PropHZ dlgPropHZ,
            DlgWizard_PropNG dlgPropNG
            )
        {
            // The property fields receive clones of the dialog data, while the per-module switch
            // below puts the dialogs' own data objects, re-read from the document, into
            // m_DataPropArray.
            m_DataPropTW = (DlgWizard_PropTW_Data)dlgPropTW.DataPropTW.Clone();
            m_DataPropAW = (DlgWizard_PropAW_Data)dlgPropAW.DataPropAW.Clone();
            m_DataPropHZ = (DlgWizard_PropHZ_Data)dlgPropHZ.DataPropHZ.Clone();
            m_DataPropNG = (DlgWizard_PropNG_Data)dlgPropNG.DataPropNG.Clone();
            // Clears the AW dialog's first-start flag once a project has been loaded from XML.
            dlgPropAW.m_bFirstStart = false;

            m_CommandReceiver.setCaptuteText(m_strAppName + "  -  " + m_strFileName);
            int c;

            for (Modul modul = Modul.TW; modul <= Modul.NG; modul++)
            {
                c = (int)modul;
                // Trash
                m_handler_Trash[c] = new Handler_Trash(m_DropReceiver, m_ctr_Trash);
                m_handler_Trash[c].Init(modul);

                // Queller
                m_handler_Object[c] = new Handler_Object(m_DropReceiver, m_ctr_Object);
                m_handler_Object[c].Init(modul);

                // Floor
                m_handler_Floor[c] = new Handler_Floor(m_DropReceiver, m_ctr_Floor, GridType.Floor, m_DataPropArray);
                // This fresh floor handler is needed because XML_Load_StrandCollection calls its
                // clone method and then replaces it with the clone built from the trade's
                // floor_modul node.
                m_handler_Floor[c].Init(modul, 2);

                // StrandCollection
                XML_Load_StrandCollection(xmlDoc, modul);

                // For each module, the dialog's m_dataProp is reinitialised from the whole
                // document, assigned back through the dialog's property and placed into the
                // matching slot.
                switch (modul)
                {
                    case Modul.TW:
                        dlgPropTW.m_dataProp.InitFromXML(xmlDoc);
                        dlgPropTW.DataPropTW = dlgPropTW.m_dataProp;
                        m_DataPropArray[0] = dlgPropTW.DataPropTW;
                        break;
                    case Modul.AW:
                        dlgPropAW.m_dataProp.InitFromXML(xmlDoc);
                        dlgPropAW.DataPropAW = dlgPropAW.m_dataProp;
                        m_DataPropArray[1] = dlgPropAW.DataPropAW;

                        break;
                    case Modul.HZ:
                        dlgPropHZ.m_dataProp.InitFromXML(xmlDoc);
                        dlgPropHZ.DataPropHZ = dlgPropHZ.m_dataProp;
                        m_DataPropArray[2] = dlgPropHZ.DataPropHZ;
                       break;
                    case Modul.NG:
                        dlgPropNG.m_dataProp.InitFromXML(xmlDoc);
                        dlgPropNG.DataPropNG = dlgPropNG.m_dataProp;
                        m_DataPropArray[3] = dlgPropNG.DataPropNG;
                        break;
                }
            }
            // for updating last trade
            XmlNode project = xmlDoc.SelectSingleNode("project");
            // The project node is the root element written by XML_CreateProject; cur_trade must
            // name a Modul member or Enum.Parse throws, and a missing attribute throws when .Value
            // is read.
            m_curModul = (Modul)Enum.Parse(typeof(Modul), project.Attributes["cur_trade"].Value);

            Modulhandler(m_curModul, true, true);
        }

        /// <summary>
        /// Rebuilds one module's floor handler and strand collection from the first trade node
        /// whose modul attribute matches; other trades are skipped, and if none matches both slots
        /// stay unchanged. Each trade's modul value is parsed before the comparison, so an unknown
        /// name throws even on trades that are not needed.
        /// </summary>
        public void XML_Load_StrandCollection(XmlDocument xmlDoc, Modul modul)
        {
            int c = (int)modul;
            Levels levels = null;
            Cabels cabels = null;
            LevelData levelData;
            CableData objCableData;
            Cable cable;

            foreach (XmlNode tradeNode in xmlDoc.SelectNodes("project/trade"))
            {
                Modul t_Modul = (Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value);

                if (t_Modul == modul)
                {
                    XmlNode floor_modul = tradeNode.SelectSingleNode("floor_modul");
                    // to avoid null pointer modul handler have to be create before
                    // but it is overwritten right now
                    m_handler_Floor[c].createCloneObjectFromXmlKnot(modul, xmlDoc, floor_modul, m_ctr_Floor, m_DropReceiver, GridType.Floor);
                    // The new floor handler is read from the global g_ClonedHandlerFloor right
                    // after the clone call, so nothing may set that global between these two
                    // lines.
                    m_handler_Floor[c] = MyGlobals.g_ClonedHandlerFloor;
                    // Numbers are parsed with the global culture, the same culture
                    // XML_CreateProject uses to write them, so decimal separators match.
                    double floorHeight = double.Parse(tradeNode.SelectSingleNode("building_data").Attributes["base_level_height"].Value, MyGlobals.g_CultureInfo);
                    int basefloor = Int32.Parse(tradeNode.SelectSingleNode("building_data").Attributes["base_level_index"].Value, MyGlobals.g_CultureInfo);
                    // The base floor index and base height are written back into the wizard floor
                    // data, and XML_CreateProject reads them from there on the next save.
                    m_DataFloors[c].m_nLowestFloorIndex = basefloor;
                    m_DataFloors[c].setFloorHeight(0, floorHeight);

                    levels = new Levels(floorHeight);
                    cabels = new Cabels();
                    
                    // Levels are added in document order; XML_CreateProject writes them from the
                    // last entry of m_LevelList to the first.
                    foreach (XmlNode floorNode in tradeNode.SelectNodes("building_data/floor_list/bd_floor"))
                    {
                        levelData = new LevelData();
                        levelData.m_dFloorHeight = double.Parse(floorNode.Attributes["height"].Value, MyGlobals.g_CultureInfo);
                        levelData.m_nDistribution = (Distribution)Enum.Parse(typeof(Distribution), floorNode.Attributes["distr"].Value);
                        levelData.m_strLevelLabel = floorNode.Attributes["label"].Value;
                        Level level = new Level(levelData);
                        
                        levels.AddLevel(level);
                    }

                    foreach (XmlNode strandNode in tradeNode.SelectNodes("building_data/strand_list/bd_strand"))
                    {
                        objCableData = new CableData();
                        objCableData.m_strCableLabel = strandNode.Attributes["name"].Value;
                        cable = new Cable(objCableData);
                        cabels.AddCable(cable);
                    }

                    // The new collection receives the shared property array; XMLInit then reads
                    // the trade's strand_modul node on top of the parsed levels and cables.
                    m_handler_StrandCollection[c] = new Handler_StrandCollection(m_DropReceiver, m_ctr_Strands, m_DataPropArray);
                    
                    if (levels != null && cabels != null)
                    {
                        XmlNode strand_modul = tradeNode.SelectSingleNode("strand_modul");
                        m_handler_StrandCollection[c].XMLInit(xmlDoc, strand_modul, levels, cabels, modul);
                    }
                    // Stops at the first matching trade, so any later trade with the same modul
                    // value is ignored.
                    break;
                }
            }
        }

        /// <summary>
        /// Parses a trade the same way as XML_Load_StrandCollection, but stores the result in the
        /// preview slot, builds no floor handler and leaves m_DataFloors untouched.
        /// </summary>
        public void XML_Load_StrandCollection_PREVIEW(XmlDocument xmlDoc, Modul modul, DlgWizard_PropTW_Data propTW, DlgWizard_PropAW_Data propAW, DlgWizard_PropHZ_Data propHZ, DlgWizard_PropNG_Data propNG)
        {
            int c = (int)modul;
            Levels             levels        = null;
            Cabels             cabels        = null;
            DlgWizard_PropTW_Data prop_TW_Preview = propTW;
            DlgWizard_PropAW_Data prop_AW_Preview = propAW;
            DlgWizard_PropHZ_Data prop_HZ_Preview = propHZ;
            DlgWizard_PropNG_Data prop_NG_Preview = propNG;

            // Each property object reads from the whole document, before the trade nodes are
            // parsed.
            prop_TW_Preview.InitFromXML(xmlDoc);
            prop_AW_Preview.InitFromXML(xmlDoc);
            prop_HZ_Preview.InitFromXML(xmlDoc);
            prop_NG_Preview.InitFromXML(xmlDoc);

            LevelData          levelData;
            CableData          objCableData;
            Cable              cable;
            
            foreach (XmlNode tradeNode in xmlDoc.SelectNodes("project/trade"))
            {
                Modul t_Modul = (Modul)Enum.Parse(typeof(Modul), tradeNode.Attributes["modul"].Value);

                if (t_Modul == modul)
                {
                    XmlNode floor_modul = tradeNode.SelectSingleNode("floor_modul");
                    double floorHeight = double.Parse(tradeNode.SelectSingleNode("building_data").Attributes["base_level_height"].Value, MyGlobals.g_CultureInfo);
                    int baseFloor = Int32.Parse(tradeNode.SelectSingleNode("building_data").Attributes["base_level_index"].Value, MyGlobals.g_CultureInfo);
                    levels = new Levels(floorHeight);
                    cabels = new Cabels();
                    
                    foreach (XmlNode floorNode in tradeNode.SelectNodes("building_data/floor_list/bd_floor"))
                    {
                        levelData = new LevelData();
                        levelData.m_dFloorHeight = double.Parse(floorNode.Attributes["height"].Value, MyGlobals.g_CultureInfo);
                        levelData.m_nDistribution = (Distribution)Enum.Parse(typeof(Distribution), floorNode.Attributes["distr"].Value);
                        levelData.m_strLevelLabel = floorNode.Attributes["label"].Value;
                        Level level = new Level(levelData);
                        
                        levels.AddLevel(level);
                    }

                    foreach (XmlNode strandNode in tradeNode.SelectNodes("building_data/strand_list/bd_strand"))
                    {
                        objCableData = new CableData();
                        objCableData.m_strCableLabel = strandNode.Attributes["name"].Value;
                        cable = new Cable(objCableData);
                        cabels.AddCable(cable);
                    }

                    m_handler_StrandCollectionPreview[c] = new Handler_StrandCollection(m_DropReceiver, m_ctr_Strands, m_DataPropArray);
                    
                    if (levels != null && cabels != null)
                    {
                        XmlNode strand_modul = tradeNode.SelectSingleNode("strand_modul");
                        m_handler_StrandCollectionPreview[c].XMLInit(xmlDoc, strand_modul, levels, cabels, modul);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Re-activates the current module with init and switch set, for example after its handlers
        /// have been replaced from outside this class.
        /// </summary>
        public void ModulhandlerCurrent()
        {
            Modulhandler(m_curModul, true, true);
        }
        /// <summary>
        /// Activates a module's handlers, but does nothing when the module is already current
        /// unless bInit is set. bSwitch additionally updates the toolbar and redraws;
        /// XML_CreateProject passes false for both so it can step through all modules without
        /// visible switching, and the drag-drop registrations are still renewed with bSwitch passed
        /// along.
        /// </summary>
        public void Modulhandler(Modul modul, bool bInit, bool bSwitch)
        {
            if (modul != m_curModul || bInit)
            {
                if (bSwitch)
                {
                    m_CommandReceiver.setModulToolStripHook(modul);
                }

                m_curModul = modul;

                m_curhandler_Object = m_handler_Object[(int)m_curModul];
                if (bSwitch)
                    m_curhandler_Object.Redraw();

                m_curhandler_Floor = m_handler_Floor[(int)m_curModul];
                m_ctr_Floor.RegisterDragDropHandler(m_curhandler_Floor.FloorData, m_curhandler_Floor, bSwitch);
                if (bSwitch)
                    m_curhandler_Floor.Redraw();

                m_curhandler_StrandCollection = m_handler_StrandCollection[(int)m_curModul];
                m_ctr_Strands.RegisterDragDropHandler(m_curhandler_StrandCollection.StrandData, m_curhandler_StrandCollection, bSwitch);

                m_curhandler_Trash = m_handler_Trash[(int)m_curModul];
                if (bSwitch)
                    m_curhandler_Trash.Redraw();
            }
        }

        // --- Interfaces implementierung ----

        public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
        {
        }


        /// <summary>
        /// Runs main form commands against the current module index c. Commands that replace
        /// m_handler_Floor[c] also reset m_curhandler_Floor and register the new handler with the
        /// floor receiver, so both follow the replacement; commands not listed here do nothing.
        /// </summary>
        public void OnReceiveCommand(Command cmd, Int32 nData1, Int32 nData2)
        {
            int c = (int)m_curModul;
            string strFileName;
            
            switch (cmd)
            {
                // Replaces the current module's floor with a new, empty floor handler.
                case Command.cmdNew_Handler_Floor:
                    m_handler_Floor[c] = new Handler_Floor(m_DropReceiver, m_ctr_Floor, GridType.Floor, m_DataPropArray);
                    m_handler_Floor[c].Init(m_curModul, 2);
                    m_curhandler_Floor = m_handler_Floor[c];
                    m_ctr_Floor.RegisterDragDropHandler(m_curhandler_Floor.FloorData, m_curhandler_Floor, true);
                    m_curhandler_Floor.Redraw();
                    break;

                case Command.cmdImport_Handler_Floor:
                    // Import is accepted only while the current module index is 0, the TW slot;
                    // any other module shows a message and returns without changes.
                    if (c != 0)
                    {
                        MessageBox.Show(" Eine diesbezügliche Übergabe ist nur im Gewerk Trinkwasser möglich");
                        return;
                    }
                    m_handler_Floor[c] = new Handler_Floor(m_DropReceiver, m_ctr_Floor, GridType.Floor, m_DataPropArray);
                    m_curhandler_Floor = m_handler_Floor[c];
                    // Objects are added from the value passed in nData1 before Init runs, and
                    // section values are added only after Init.
                    m_curhandler_Floor.XML_AddInnovaObjects(nData1);
                    m_curhandler_Floor.Init(m_curModul, 4);
                    m_curhandler_Floor.AddSectionValuesToImportedObjects();
                    m_ctr_Floor.RegisterDragDropHandler(m_curhandler_Floor.FloorData, m_curhandler_Floor, true);
                    m_curhandler_Floor.Redraw();
                    break;


                case Command.cmdClone_Handler_Floor:
                    // Only stores a new floor handler in the global; neither the per-module array
                    // nor the current floor changes.
                    MyGlobals.g_ClonedHandlerFloor = new Handler_Floor(m_DropReceiver, m_ctr_Floor, GridType.Floor, m_DataPropArray);
                    break;

                case Command.cmdSave_Handler_Floor:
                    // A null file name means the dialog was cancelled, and nothing is saved.
                    strFileName = m_CommandReceiver.ShowSaveFloorDlg();
                    if (strFileName != null)
                    {
                        m_handler_Floor[c].SaveFloorToFile(strFileName);
                    }
                    break;

                case Command.cmdLoad_OpenLibrary:
                    {
                        DlgLibrary dlgLib = new DlgLibrary(m_handler_Floor[c].FloorToXmlDocument());
                        dlgLib.ShowDialog();
                        // A return value of 1 counts as accepted, and the selected library index
                        // picks the floor to load.
                        if ( dlgLib.m_nRetValue == 1)
                        {
                            Handler_Floor handler_FloorTmp = null;
                            handler_FloorTmp = m_handler_Floor[c].LoadFloorFromLib(
                            	dlgLib.m_nSelectedIndex,
                                m_ctr_Floor,
                                m_DropReceiver,
                                GridType.Floor);
                            // A null result leaves the existing floor handler in place.
                            if (handler_FloorTmp != null)
                            {
                                m_handler_Floor[c]
                                    = handler_FloorTmp;
                                m_curhandler_Floor = m_handler_Floor[c];
                                m_ctr_Floor.RegisterDragDropHandler(m_curhandler_Floor.FloorData, m_curhandler_Floor, true);
                                // The pipe network is rebuilt from the loaded floor before it is
                                // drawn.
                                m_curhandler_Floor.RebuildPipeNetwork();
                                m_curhandler_Floor.Redraw();
                            }
                        }
                    }
                    break;

                case Command.cmdLoad_Handler_Floor:
                    strFileName = m_CommandReceiver.ShowOpenFloorDlg();
                    if (strFileName != null)
                    {
                        Handler_Floor handler_FloorTmp = null;
                        handler_FloorTmp = m_handler_Floor[c].LoadFloorFromFile(
                            strFileName,
                            m_ctr_Floor,
                            m_DropReceiver,
                            GridType.Floor);
                        if (handler_FloorTmp != null)
                        {
                            m_handler_Floor[c] 
                                = handler_FloorTmp;
                            m_curhandler_Floor = m_handler_Floor[c];
                            m_ctr_Floor.RegisterDragDropHandler(m_curhandler_Floor.FloorData, m_curhandler_Floor, true);
                            m_curhandler_Floor.RebuildPipeNetwork();
                            m_curhandler_Floor.Redraw();
                        }
                    }
                    break;

                case Command.cmdRemoveAndCopy_Handler_Floor:
                    // Acts only when the current floor has an object waiting for a drag: the floor
                    // handler owning that object has its wait command cleared, is cloned, and the
                    // clone becomes the current module's floor.
                    if (true == (m_curhandler_Floor.FloorData.m_goWaitCmdGoDrag != null))
                    {
                        Handler_Floor handler_FloorTmp = 
                            (Handler_Floor)m_curhandler_Floor.FloorData.m_goWaitCmdGoDrag.m_floorHandler;
                        handler_FloorTmp.FloorData.m_waitCommand = Command.cmdNone;
                        Handler_Floor handler_FloorTmp2 
                            = handler_FloorTmp.createCloneObject(m_ctr_Floor, m_DropReceiver, GridType.Floor);
                        m_handler_Floor[c] = handler_FloorTmp2;
                        m_curhandler_Floor = m_handler_Floor[c];
                        m_curhandler_Floor.RebuildPipeNetwork();
                        m_ctr_Floor.RegisterDragDropHandler(m_curhandler_Floor.FloorData, m_curhandler_Floor, true);
                    }
                    break;

                case Command.cmdMirror_Handler_Floor:
                    m_handler_Floor[c].MirrorStartObject();
                    break;

                case Command.cmdRemove_Handler_Floor:
                    break;

                case Command.cmdCopyDlg_Handler_Floor:
                    // Opens the copy dialog of the current module's strand collection, passing
                    // that module's floor handler.
                    m_handler_StrandCollection[c].ShowCopyDialog(m_handler_Floor[c]);
                    break;
                case Command.cmdInsert_Floor_Strand:
                    {
                        // Insert and delete both serialise the whole project, let the dialog edit
                        // the document passed by ref, and after OK reload only the current
                        // module's floor and strand collection from it; cancel leaves everything
                        // unchanged.
                        XmlDocument xmlDoc = XML_CreateProject();
                        DlgInsertFloorStrand dlgInsertFloorStrand = new DlgInsertFloorStrand(ref xmlDoc, m_curModul);
                        if (dlgInsertFloorStrand.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                        m_DataFloors[(int)m_curModul].m_nLowestFloorIndex = dlgInsertFloorStrand.GetLowestFloorIndex();
                        XML_Load_StrandCollection(xmlDoc, m_curModul);
                        // Re-activates with bInit so the current references point at the handlers
                        // just rebuilt.
                        Modulhandler(m_curModul, true, true);

                        // The property slots are reset to the four property fields after the
                        // reload.
                        m_DataPropArray[0] = m_DataPropTW;
                        m_DataPropArray[1] = m_DataPropAW;
                        m_DataPropArray[2] = m_DataPropHZ;
                        m_DataPropArray[3] = m_DataPropNG;
                        break;
                    }
                case Command.cmdDelete_Floor_Strand:
                    {
                        XmlDocument xmlDoc = XML_CreateProject();
                        DlgDeleteFloorStrand dlgDeleteFloorStrand = new DlgDeleteFloorStrand(ref xmlDoc, m_curModul);
                        if (dlgDeleteFloorStrand.ShowDialog() != DialogResult.OK)
                        {
                            break;
                        }
                        m_DataFloors[(int)m_curModul].m_nLowestFloorIndex = dlgDeleteFloorStrand.GetLowestFloorIndex();
                        XML_Load_StrandCollection(xmlDoc, m_curModul);
                        Modulhandler(m_curModul, true, true);

                        m_DataPropArray[0] = m_DataPropTW;
                        m_DataPropArray[1] = m_DataPropAW;
                        m_DataPropArray[2] = m_DataPropHZ;
                        m_DataPropArray[3] = m_DataPropNG;
                        break;
                    }

                case Command.cmdDelete_Room_Label:
                    // After a room label is deleted, the floor is redrawn and the strand
                    // collection refreshed.
                    m_curhandler_Floor.Redraw();
                    m_curhandler_StrandCollection.Refresh();
                    break;
            }
        }

        // --- public functions ---------
        public GridType GetHandlerGridType()
        {
            // Always reports the main grid type, whatever the current module.
            return GridType.Main;
        }
        public Modul GetCurrentModul()
        {
            return m_curModul;
        }

        /// <summary>
        /// Saves to the current file name, asking for one first while the name still equals the
        /// preset; returns false only when that dialog is cancelled. After each save the caption is
        /// updated and the name is stored in the registry as the last file.
        /// </summary>
        public bool saveFile()
        {
            if (m_strFileName == "schema.sg2")
            {
                string strFileName;
                strFileName = m_CommandReceiver.ShowSaveFileDlg();
                if (strFileName != null)
                {
                    m_strFileName = strFileName;
                    XmlDocument xmlDoc = XML_CreateProject();
                    xmlDoc.Save(m_strFileName);

                    SetCaptureText();
                    writeFileNameToRegistry(m_strFileName);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                XmlDocument xmlDoc = XML_CreateProject();
                xmlDoc.Save(m_strFileName);
                SetCaptureText();
                writeFileNameToRegistry(m_strFileName);
            }
            return true;

        }

        /// <summary>
        /// Always asks for a new file name; on OK it becomes the current name, the project is
        /// saved, and the caption and registry are updated; on cancel it returns false and nothing
        /// changes.
        /// </summary>
        public bool saveAsFile()
        {
            string strFileName;
            strFileName = m_CommandReceiver.ShowSaveFileDlg();
            if (strFileName != null)
            {
                m_strFileName = strFileName;
                XmlDocument xmlDoc = XML_CreateProject();
                xmlDoc.Save(strFileName);
                SetCaptureText();
                writeFileNameToRegistry(m_strFileName);
                return true;
            }
            else
            {
                return false;
            }
        }

        private void writeFileNameToRegistry(string strFileName)
        {
            // CreateSubKey opens the key under the current user's hive, creating it if needed; the
            // key path and the value name both come from globals.
            Microsoft.Win32.RegistryKey regKey =
                Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey tmpKey =
                    regKey.CreateSubKey(MyGlobals.g_regPath);
            if (tmpKey != null)
            {
                tmpKey.SetValue(MyGlobals.g_regPath_LastFileName, strFileName);
            }
        }
        /// <summary>
        /// With bUsePreSet true, strFileName is ignored and the name goes back to the preset, so
        /// the next saveFile asks for a name again.
        /// </summary>
        public void setFileName(string strFileName, bool bUsePreSet)
        {
            if (bUsePreSet == false)
            {
                m_strFileName = strFileName;
            }
            else
            {
              m_strFileName = m_strFileNamePreset;
            }
        }

        public void SetCaptureText()
        {
            m_CommandReceiver.setCaptuteText(m_strAppName + "  -  " + m_strFileName);
        }
        
        /// <summary>
        /// nIndex is a module index from 0 to 3; any other value throws from the array access.
        /// </summary>
        public DlgWizard_Floors_Data getData_Floors(int nIndex)
        {
            return m_DataFloors[nIndex];
        }

        public DlgWizard_Strands_Data getData_Strands(int nIndex)
        {
            return m_DataStrands[nIndex];
        }

        /// <summary>
        /// Returns the field itself, not a copy, so changes through it reach this handler's data.
        /// </summary>
        public DlgWizard_PropTW_Data getData_PropTW()
        {
            return m_DataPropTW;
        }

        public DlgWizard_PropAW_Data getData_PropAW()
        {
            return m_DataPropAW;
        }

        public DlgWizard_PropHZ_Data getData_PropHZ()
        {
            return m_DataPropHZ;
        }

        public DlgWizard_PropNG_Data getData_PropNG()
        {
            return m_DataPropNG;
        }

        /// <summary>
        /// Updates the existing object through Copy instead of replacing the reference, so the
        /// reference held in m_DataPropArray stays the same object.
        /// </summary>
        public void setData_PropTW(DlgWizard_PropTW_Data dataPropTW)
        {
            m_DataPropTW.Copy(dataPropTW);
        }

        public void setData_PropAW(DlgWizard_PropAW_Data dataPropAW)
        {
            m_DataPropAW.Copy(dataPropAW);
        }

        public void setData_PropHZ(DlgWizard_PropHZ_Data dataPropHZ)
        {
            m_DataPropHZ.Copy(dataPropHZ);
        }

        public void setData_PropNG(DlgWizard_PropNG_Data dataPropNG)
        {
            m_DataPropNG.Copy(dataPropNG);
        }

        /// <summary>
        /// Saves the project to a temporary file and has the main form open it, then expands the
        /// current strand collection into an array and transfers it. In classic start mode the size
        /// is checked first and the result goes to a file; otherwise the pipe-work documents are
        /// kept and converted.
        /// </summary>
        public bool TransferDataToTalrovel(Modul modul)
        {
            // 1. Datei speichern
            String tempFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "$temp.sg2");
            string strFileName = m_strFileName;
            // The real file name is put back after the temporary save, so the caption and the
            // stored file name stay on the user's project.
            m_strFileName = tempFile;
            XML_CreateProject().Save(m_strFileName);    // not saveFile(): the temporary project is no last project (registry)
            MyGlobals.g_AMainForm.OpenFile(m_strFileName);
            m_strFileName = strFileName;
            
            Quader_Array                quaderArray;
            // The array comes from the current strand collection, while the modul argument only
            // chooses how it is built and transferred.
            m_curhandler_StrandCollection.buildQuaderArray(out quaderArray, modul);

            Q_ExpandedQuaderArray Array = new Q_ExpandedQuaderArray(quaderArray);

            if (MyGlobals.g_startType == MyGlobals.StartType.ST_CLASSIC)
            {
                // Both extents are scaled by 0.2 and rounded by Convert.ToInt32 to the nearest
                // integer, halves to even; for example m_nMaxIndexX 1502 gives 300.4, so 300,
                // which passes, while 1503 gives 300.6, so 301, which is rejected.
                int dx = Convert.ToInt32(Array.m_nMaxIndexX * 0.2);
                int dy = Convert.ToInt32(Array.m_nMaxIndexY * 0.2);
                if ((dx > 300) || (dy > 300))
                {
                    string strX = dx.ToString();
                    string strY = dy.ToString();
                    string strMessage = String.Format("Das zu übergebene Schema hat eine Dimension von {0} x {1} Meter " +
                                                        "( Breite x Höhe ).\nIn der Talrovel Anwendung können jedoch nur Längen bis 300 " +
                                                        "Metern übergeben werden", strX, strY);
                    MessageBox.Show(strMessage, "Achtung",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // The Talrovel file transfer is tried only after the CPW transfer succeeds; if it
                // fails, an information message is shown, but the method still returns true.
                if (Array.TransferArrayDataToCPW(modul))
                {
                    if (Array.TransferArrayDataToTalrovelFILE(modul) == false)
                    {
                        MessageBox.Show(ResString.ZMB_NoTalrovel,
                            ResString.ZMB_Hinweis, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                    if (Array.TransferArrayDataToCPW(modul) == false)
                    {
                        // When the CPW transfer fails, both documents are cleared and the method
                        // still returns true.
                        m_cpwDoc = null;
                        m_upwDoc = null;
                    }
                    else
                    {
                        // Reihenfolge ist wichtig: // erst CPW-Schema berechnen, dann uPW-Schema
                        m_cpwDoc = Array.m_cpwDoc;
                        m_upwDoc = Array.m_upwDoc;

                        // 2. danach Schema neu zeichen sonst sinds alle blau
                        m_curhandler_StrandCollection.Refresh();

                        // 1. zuerst schema convertieren
                        // symbol path bestimmt den Pfade für die Grafikanzeige,vordefiniert und nicht änderbar
                        DlgProgressBarConvert dialog = new DlgProgressBarConvert();
                        dialog.Show();
                        dialog.SetText("Daten werden konvertiert...\nBitte warten Sie bis der Schemagenerator automatisch beendet wird !");
                        Talrovel.ClassicPipeWork.Converter demo = new Talrovel.ClassicPipeWork.Converter(MyGlobals.g_strSymbolPath);
                        // The converted result replaces the UPW document taken from the array just
                        // above.
                        m_upwDoc = demo.Convert(m_cpwDoc);
                        dialog.Close();
                    }
                }
            // False is returned only when the size check rejects the schema.
            return true;
        }

        public void openHelp()
        {
            m_CommandReceiver.ShowHelp();
        }

        public void openPreview()
        {
            Quader_Array            quaderArray;
            // Builds the expanded array from the current module and shows it in a modal test
            // dialog; nothing is transferred.
            m_curhandler_StrandCollection.buildQuaderArray(out quaderArray, m_curModul);
            Q_ExpandedQuaderArray   Array                   = new Q_ExpandedQuaderArray(quaderArray);
            
            Q_DlgTestExpandedQuaderArray m_testDlg = new Q_DlgTestExpandedQuaderArray(Array);
            m_testDlg.ShowDialog();
        }

        public void ImportFloor(UInt16 Atom)
        {
            // Forwards the import to the current floor handler's own OnReceiveCommand, not to this
            // class's, with Atom passed as nData1.
            m_curhandler_Floor.OnReceiveCommand(Command.cmdImport_Handler_Floor, Atom, 0);
            return;
        }

		public void DebugTest(int TestNr)
		{
			// Returns at once; TestNr is ignored.
			return;
		}

        /// <summary>
        /// Writes the whole project: a project root with sg_version and cur_trade, then one trade
        /// per module holding building_data (base height, base index, floor_list, strand_list),
        /// prop_data, floor_modul and strand_modul. XML_Load, XML_Load_StrandCollection and the
        /// insert/delete dialogs all read this layout.
        /// </summary>
        private XmlDocument XML_CreateProject()
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlDeclaration xmldecl;
			xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
			xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

			XmlElement project = xmlDoc.CreateElement("project");
			project.SetAttribute("sg_version", "1");
			// cur_trade is taken before the loop, which moves the current module through every
			// module in turn.
			project.SetAttribute("cur_trade", m_curModul.ToString());

			xmlDoc.AppendChild(project);


			// The module current on entry is restored after the loop; if it is NG, the last module
			// visited, Modulhandler finds nothing to change.
			Modul     saveModul = m_curModul;
			int c;
			for (Modul modul = Modul.TW; modul <= Modul.NG; modul++)
			{
				c = (int)modul;
				// Silently makes each module current, with no init and no switch, so the
				// m_curhandler_* references below refer to that module's handlers.
				Modulhandler(modul, false, false);
				XmlElement tradeNode = xmlDoc.CreateElement("trade");
				tradeNode.SetAttribute("modul", modul.ToString());

				project.AppendChild(tradeNode);

				// building_data

				XmlElement buildingNode = xmlDoc.CreateElement("building_data");
				// Base height and index come from the wizard floor data, not from the strand
				// collection's levels.
				buildingNode.SetAttribute("base_level_height", m_DataFloors[c].getFloorHeight(0).ToString(MyGlobals.g_CultureInfo));
				buildingNode.SetAttribute("base_level_index", m_DataFloors[c].m_nLowestFloorIndex.ToString());
				tradeNode.AppendChild(buildingNode);

				StrandCollectionData strandCollectionData = m_curhandler_StrandCollection.StrandData;

				XmlElement floorListNode = xmlDoc.CreateElement("floor_list");
				buildingNode.AppendChild(floorListNode);

				int nMaxLevels = strandCollectionData.m_objLevels.m_LevelList.Count;
				// Levels are written from the last list entry down to the first.
				for (int i = nMaxLevels - 1; i >= 0; i--)
				{
					Level objLevel = (Level)strandCollectionData.m_objLevels.m_LevelList[i];

					XmlElement floorNode = xmlDoc.CreateElement("bd_floor");
                    floorNode.SetAttribute("height", objLevel.m_objLevelData.m_dFloorHeight.ToString(MyGlobals.g_CultureInfo));
					floorNode.SetAttribute("distr", objLevel.m_objLevelData.m_nDistribution.ToString());
					floorNode.SetAttribute("label", objLevel.m_objLevelData.m_strLevelLabel);
					floorListNode.AppendChild(floorNode);
				}

				XmlElement strandListNode = xmlDoc.CreateElement("strand_list");
				buildingNode.AppendChild(strandListNode);

				foreach (Cable cable in strandCollectionData.m_objCabels.m_CableList)
				{
					XmlElement strandNode = xmlDoc.CreateElement("bd_strand");
					strandNode.SetAttribute("name", cable.m_objCableData.m_strCableLabel);
					strandListNode.AppendChild(strandNode);
				}

				// Eigenschaften
				XmlElement dataPropNode = xmlDoc.CreateElement("prop_data");
				// Property attributes are written for this trade's module only.
				XML_CreatePropData(ref dataPropNode, modul);
				tradeNode.AppendChild(dataPropNode);

				// floor take over

				XmlElement floorModulNode = xmlDoc.CreateElement("floor_modul");
				// The current floor writes itself into the floor_modul node, passed by ref
				// together with the document.
				m_curhandler_Floor.XML_AddThisFloor(ref xmlDoc, ref floorModulNode, 0, 0);
				tradeNode.AppendChild(floorModulNode);

				// strand_modul

				XmlElement strandModulNode = xmlDoc.CreateElement("strand_modul");
				tradeNode.AppendChild(strandModulNode);
				m_curhandler_StrandCollection.XML_AddAllFloors(ref xmlDoc, ref strandModulNode);
			}
			Modulhandler(saveModul, false, false);
			return xmlDoc;
        }
        
		/// <summary>
		/// Writes one module's wizard properties as attributes; each case has its own attribute
		/// set. Bool values come out as "True" or "False" and other values through their ToString.
		/// </summary>
		private void XML_CreatePropData(ref XmlElement propNode, Modul modul)
		{
            switch (modul)
            {
                case Modul.TW:
                    // alle, auch die die nur relevant sind, when = true sind
                    propNode.SetAttribute("allocation", m_DataPropTW.m_Allocation.ToString());
                    propNode.SetAttribute("access", m_DataPropTW.m_Access.ToString());
                    propNode.SetAttribute("circ_type", m_DataPropTW.m_bCircType.ToString());
                    propNode.SetAttribute("only_connection", m_DataPropTW.m_bOnlyConnection.ToString());
                    propNode.SetAttribute("use_circ_tw", m_DataPropTW.m_bUseCircTW.ToString());
                    propNode.SetAttribute("tww_loop", m_DataPropTW.m_bTWW_Loop.ToString());
                    propNode.SetAttribute("tw_loop", m_DataPropTW.m_bTW_Loop.ToString());
                    propNode.SetAttribute("last_strand_arm", m_DataPropTW.m_bLastStrandArm.ToString());
                    propNode.SetAttribute("bypass", m_DataPropTW.m_bBypass.ToString());
                    propNode.SetAttribute("tw_dynamic", m_DataPropTW.m_bDynamicStroemungsteilerTW.ToString());
                    propNode.SetAttribute("tw1", m_DataPropTW.m_TW1.ToString());
                    propNode.SetAttribute("tw2", m_DataPropTW.m_TW2.ToString());
                    propNode.SetAttribute("tw3", m_DataPropTW.m_TW3.ToString());
                    propNode.SetAttribute("tww1", m_DataPropTW.m_TWW1.ToString());
                    propNode.SetAttribute("tww2", m_DataPropTW.m_TWW2.ToString());
                    propNode.SetAttribute("tww3", m_DataPropTW.m_TWW3.ToString());
                    propNode.SetAttribute("twz2", m_DataPropTW.m_TWZ2.ToString());
                    propNode.SetAttribute("strand_arma_tw", m_DataPropTW.m_StrandArmaTW.ToString());
                    propNode.SetAttribute("strand_arma_tww", m_DataPropTW.m_StrandArmaTWW.ToString());
                    propNode.SetAttribute("strand_arma_twz", m_DataPropTW.m_StrandArmaTWZ.ToString());
                    propNode.SetAttribute("tee_tw", m_DataPropTW.m_TeeTW.ToString());
                    propNode.SetAttribute("tee_tww", m_DataPropTW.m_TeeTWW.ToString());
                    propNode.SetAttribute("vav_tw", m_DataPropTW.m_VAVTW.ToString());
                    propNode.SetAttribute("vav_tww", m_DataPropTW.m_VAVTWW.ToString());
                   break;
                case Modul.AW:
                    // The AW set shares only allocation and only_connection with the other
                    // modules; its branch settings appear nowhere else.
                    propNode.SetAttribute("allocation", m_DataPropAW.m_Allocation.ToString());
                    propNode.SetAttribute("branch", m_DataPropAW.m_Branch.ToString());
                    propNode.SetAttribute("use_double_branch", m_DataPropAW.m_bUseDoubleBranch.ToString());
                    propNode.SetAttribute("ground_connection", m_DataPropAW.m_bGroundConnection.ToString());
                    propNode.SetAttribute("fire_protection", m_DataPropAW.m_bFireProtection.ToString());
                    propNode.SetAttribute("pipe_coupling", m_DataPropAW.m_bPipeCoupling.ToString());
                    propNode.SetAttribute("only_connection", m_DataPropAW.m_bOnlyConnection.ToString());
                   break;
                case Modul.HZ:
                    // HZ adds a regulator flag and the strand valve setting to the two shared
                    // attributes.
                    propNode.SetAttribute("allocation", m_DataPropHZ.m_Allocation.ToString());
                    propNode.SetAttribute("only_connection", m_DataPropHZ.m_bOnlyConnection.ToString());
                    propNode.SetAttribute("mit_Regler", m_DataPropHZ.m_bThermostatMitRegler.ToString());
                    propNode.SetAttribute("strand_arma_hz", m_DataPropHZ.m_StrangVentil.ToString());
                    break;
                case Modul.NG:
                    // NG writes only the two attributes all modules share.
                    propNode.SetAttribute("allocation", m_DataPropNG.m_Allocation.ToString());
                    propNode.SetAttribute("only_connection", m_DataPropNG.m_bOnlyConnection.ToString());
                    break;
            }
        }
    }
}
