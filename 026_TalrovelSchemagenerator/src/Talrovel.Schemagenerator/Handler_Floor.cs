/*
 * Builds, edits, lays out and stores the pipe network of one floor. The network is a tree of
 * graphic objects hanging from a Start object; its output 0 feeds the chain saved as the right
 * side and its output 1 the chain saved as the left side. ArrangeObjects_Create makes the tree
 * from a template number or from the imported-object lists. RebuildPipeNetwork then clears and
 * refills the column and row lists, turns them into pixel offsets and, for floor grids, fills pipe
 * spaces. Drops and erasures become graph edits whose true result triggers Update, which rebuilds
 * and pushes m_Data to the data receiver. Saving walks each side's knot chain into ImportedObject
 * lists and writes XML; loading reverses this on MyGlobals.g_ClonedHandlerFloor.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;

using System.Xml;
using System.Runtime.Serialization;

using Ixrafen.Tools;
using Talrovel.ClassicPipeWork;

namespace Talrovel.Schemagenerator
{
    #region MainData_Floor
    /// <summary>
    /// Every graphic object created here receives this handler as its owner, and the handler
    /// implements IDropReceiver itself. Drops therefore come back to it, are passed on to the
    /// parent form and are then applied to the floor graph.
    /// </summary>
    public class Handler_Floor : IDropReceiver
    {
        #region importedObject
        /// <summary>
        /// One symbol of a side chain, held between the XML text and the rebuilt graph. It carries
        /// the image type, the data of the pipe leading into its knot (Horz) and of the pipe from
        /// the knot to the symbol (Vert). It also keeps the two pipe collections that the default
        /// case of ArrangeObjects_Create creates for it, so that AddSectionValuesToImportedObjects
        /// can copy the saved values back.
        /// </summary>
        public class ImportedObject
        {
            public ImportedObject()
            {

            }

            public ImageType m_imgType;
            /// <summary>
            /// Marks the symbol on the final knot of its side: AddImportedObject then stores
            /// default vertical data, and XML_AddThisFloor writes no vertical pipe_data element for
            /// it.
            /// </summary>
            public bool b_IsLastObject;

            /// <summary>
            /// A struct, so each ImportedObject holds its own copy, starting at zero length, zero
            /// angles and false flags until a method fills it.
            /// </summary>
            public struct ImportedPipeData
            {
                public double m_dlength;
                public int m_nAngleCount;
                public bool m_bAngleFromDrawing;
                public bool m_bLengthFromDrawing;
            }

            /// <summary>
            /// Horizontal data describes the pipe from the previous knot (or from the Start object
            /// for the first symbol) to this symbol's knot.
            /// </summary>
            public ImportedPipeData importedPipeData_Horz;
            /// <summary>
            /// Vertical data describes the pipe from this symbol's knot, output 1, to the symbol
            /// itself.
            /// </summary>
            public ImportedPipeData importedPipeData_Vert;

            /// <summary>
            /// Set only while the default case of ArrangeObjects_Create builds the chain;
            /// AddImportedObject resets both to null. m_pcVert of the last symbol of each side is
            /// set to null there, so its vertical values are never applied.
            /// </summary>
            public PipeCollection m_pcHorz;
            public PipeCollection m_pcVert;

        };
        #endregion importedObject

        #region MainData_Floor_Common

        /// <summary>
        /// Pixel step per column and per row in ArrangeObjects_BuildRasterIndex; offsets are
        /// multiples of these 24-pixel values.
        /// </summary>
        private static readonly int m_nIconWidth = 24;
        private static readonly int m_nIconHeight = 24;
        #endregion MainData_Floor_Common

        #region MainData_Floor_Variables

        /// <summary>
        /// The floor model: root Start object, the two per-side column lists, the row list, room
        /// labels and a pending wait command. Replacing it through the FloorData setter does not
        /// rebuild the layout.
        /// </summary>
        private FloorData m_Data;
        /// <summary>
        /// Module of the floor; starts as Modul.NONE. It is written as the "trade" attribute when
        /// saving and compared with that attribute in LoadFloorFromFile.
        /// </summary>
        private Modul m_Modul;

        /// <summary>
        /// Only Floor grids get their pipe spaces filled in ArrangeObjects_FillSpaces; other grid
        /// types stop after the raster index step.
        /// </summary>
        GridType m_handlerGridType;
        DlgWizard_Prop_Data_Base[] m_dataPropArray;

        /// <summary>
        /// Receives m_Data after every Update and Redraw so the view can repaint.
        /// </summary>
        private IReceiver_FloorData m_DataReceiver;

        /// <summary>
        /// Every drop and command is passed here first; the clone command is also sent here before
        /// a floor is cloned.
        /// </summary>
        private IDropReceiver m_pParentForm;



        /// <summary>
        /// Symbols waiting to be built: the R list becomes the chain on Start output 0, the L list
        /// the chain on output 1. XML_AddThisFloor clears both and refills them from the current
        /// graph. XML_AddCloneObjects, XML_AddInnovaObjects and the AddImportedObject methods
        /// append to them.
        /// </summary>
        private System.Collections.ArrayList m_importedObjectListR;
        private System.Collections.ArrayList m_importedObjectListL;
        #endregion MainData_Floor_Variables

        #region MainData_Floor_Con_Destructor

        /// <summary>
        /// Only stores collaborators and creates an empty model; no graph exists until Init is
        /// called or a graph is loaded into m_Data.
        /// </summary>
        public Handler_Floor(IDropReceiver pParentForm, IReceiver_FloorData DataReceiver, GridType handlerGridType, DlgWizard_Prop_Data_Base[] dataPropArray)
        {
            m_pParentForm = pParentForm;
            m_DataReceiver = DataReceiver;

            m_handlerGridType = handlerGridType;
            m_dataPropArray = dataPropArray;

            m_Data = new FloorData();
            m_Modul = Modul.NONE;

            m_importedObjectListR = new System.Collections.ArrayList();
            m_importedObjectListL = new System.Collections.ArrayList();
        }
        #endregion MainData_Floor_Con_Destructor

        #region METHODS_PUBLIC

        #region METHODS_PUBLIC_INTERFACES_IMPLEMENTATION

        public IDropReceiver Parent
        {
            get
            {
                return this.m_pParentForm;
            }
        }
        /// <summary>
        /// Exposes the model to callers; assigning a new one leaves the rows and columns as they
        /// were until RebuildPipeNetwork runs.
        /// </summary>
        public FloorData FloorData
        {
            get
            {
                return this.m_Data;
            }
            set
            {
                this.m_Data = value;
            }
        }
        #endregion METHODS_PUBLIC_INTERFACES_IMPLEMENTATION

        #region METHODS_ARRANGE


        /// <summary>
        /// Records one saved symbol of a side chain from the live graph. pcHorz is the pipe into
        /// the symbol's knot and pcVert the pipe from the knot to the symbol. Length, angle count
        /// and length-from-drawing flag are copied from each pipe's Section; a missing pipe or a
        /// pipe without a Section gets the values of a freshly constructed Section instead.
        /// m_bAngleFromDrawing is not copied here and stays false.
        /// </summary>
        public void AddImportedObject(GraphicObject_Object goObj, PipeCollection pcHorz, PipeCollection pcVert, char dir, bool bIsLastObject)
        {
            ImportedObject obj = new ImportedObject();
            obj.m_imgType = goObj.SubType;
            obj.b_IsLastObject = bIsLastObject;

            if (pcHorz != null)
            {
                if (pcHorz.Section != null)
                {
                    obj.importedPipeData_Horz.m_dlength = pcHorz.Section.SectionData.m_dLength;
                    obj.importedPipeData_Horz.m_nAngleCount = pcHorz.Section.SectionData.m_nAngleCount;
                    obj.importedPipeData_Horz.m_bLengthFromDrawing = pcHorz.Section.SectionData.m_bLengthFromDrawing;
                }
                else
                {
                    // Treating a pipe without a Section like a missing pipe sends it into the
                    // default branch below, so every field still gets a value.
                    pcHorz = null;
                }
            }
            if (pcHorz == null)
            {
                Section section = new Section();
                obj.importedPipeData_Horz.m_dlength = section.SectionData.m_dLength;
                obj.importedPipeData_Horz.m_nAngleCount = section.SectionData.m_nAngleCount;
                obj.importedPipeData_Horz.m_bLengthFromDrawing = section.SectionData.m_bLengthFromDrawing;
            }


            // The last symbol's vertical pipe is ignored on purpose: XML_AddThisFloor does not
            // write it, and the rebuilt chain sets its m_pcVert to null.
            if (bIsLastObject)
            {
                pcVert = null;
            }
            if (pcVert != null)
            {
                if (pcVert.Section != null)
                {
                    obj.importedPipeData_Vert.m_dlength = pcVert.Section.SectionData.m_dLength;
                    obj.importedPipeData_Vert.m_nAngleCount = pcVert.Section.SectionData.m_nAngleCount;
                    obj.importedPipeData_Vert.m_bLengthFromDrawing = pcVert.Section.SectionData.m_bLengthFromDrawing;
                }
                else
                {
                    pcVert = null;
                }
            }
            if (pcVert == null)
            {
                Section section = new Section();
                obj.importedPipeData_Vert.m_dlength = section.SectionData.m_dLength;
                obj.importedPipeData_Vert.m_nAngleCount = section.SectionData.m_nAngleCount;
                obj.importedPipeData_Vert.m_bLengthFromDrawing = section.SectionData.m_bLengthFromDrawing;
            }


            // Pipe references of the old graph are not kept; the chain rebuilt by
            // ArrangeObjects_Create creates and stores new ones.
            obj.m_pcHorz = null;
            obj.m_pcVert = null;

            // Only 'r' and 'l' are recognised; any other character creates the object but adds it
            // to neither list, so it is dropped.
            if (dir == 'r')
            {
                m_importedObjectListR.Add(obj);
            }
            else if (dir == 'l')
            {
                m_importedObjectListL.Add(obj);
            }
        }

        /// <summary>
        /// Used by the Innova import, which has one length and angle count per symbol. Only the
        /// horizontal data is set; the vertical data keeps its zero defaults and the object is not
        /// marked as last.
        /// </summary>
        public void AddImportedObjectR(ImageType imgType, double dLength, int nAngleCount)
        {
            ImportedObject obj = new ImportedObject();
            obj.m_imgType = imgType;

            obj.importedPipeData_Horz.m_dlength = dLength;
            obj.importedPipeData_Horz.m_nAngleCount = nAngleCount;
            

            obj.importedPipeData_Horz.m_bAngleFromDrawing = false;
            obj.importedPipeData_Horz.m_bLengthFromDrawing = false;
            m_importedObjectListR.Add(obj);
        }

        /// <summary>
        /// Same as AddImportedObjectR but queues the symbol for the chain on Start output 1. Both
        /// pipe references stay null until the chain is built.
        /// </summary>
        public void AddImportedObjectL(ImageType imgType, double dLength, int nAngleCount)
        {
            ImportedObject obj = new ImportedObject();
            obj.m_imgType = imgType;

            obj.importedPipeData_Horz.m_dlength = dLength;
            obj.importedPipeData_Horz.m_nAngleCount = nAngleCount;

            obj.importedPipeData_Horz.m_bAngleFromDrawing = false;
            obj.importedPipeData_Vert.m_bLengthFromDrawing = false;
            obj.m_pcHorz = null;
            obj.m_pcVert = null;

            m_importedObjectListL.Add(obj);
        }

        #endregion  METHODS_ARRANGE

        /// <summary>
        /// Belegt Objekte neu, die beim deserialisieren nicht serialisiert werden. 
        /// Danach ist die Datenstructur komplett, außer Spaces, die nachfolgend neu berechnet werden
        /// </summary>
        public void SetNonSerialized(IReceiver_FloorData DataReceiver, IDropReceiver pParentForm, GridType handlerGridType)
        {
            // After deserialization the handler, its receivers and grid type are assigned again,
            // then passed down to every object. The objects are found through the column lists, so
            // the layout must already be built when this runs, as it is after Init in
            // createCloneObjectFromXmlKnot.
            m_DataReceiver = DataReceiver;
            m_pParentForm = pParentForm;
            m_handlerGridType = handlerGridType;
            // XAxisList holds two column lists, one per side, hence the loop over indices 0 and 1.
            for (int nSideIndex = 0; nSideIndex < 2; nSideIndex++)
            {
                foreach (Column col in m_Data.XAxisList[nSideIndex])
                {
                    foreach (GraphicObject_Base go in col.m_nGraphicObjectList)
                    {
                        go.SetNonSerialized(this, handlerGridType);//Belegt nonSerialisierbare Werte im Objekt
                    }
                }
            }
            // Pipe collections are reached through the tree iterator starting at m_goMainStart
            // rather than through columns, and each gets this handler back.
            PipeCollectionTreeForwardIterator itPc1 = new PipeCollectionTreeForwardIterator(m_Data.m_goMainStart);

            foreach (PipeCollection pc in itPc1)//belegt PCs neu da PC serialisierbar ist belege nonSerialisierte Member neu
            {
                pc.SetNonSerialized(this);
            }
        }
        public GridType GetHandlerGridType()
        {
            return m_handlerGridType;
        }

        public Modul GetModul()
        {
            return m_Modul;
        }

        /// <summary>
        /// Only stores the module; it takes effect at the next RebuildPipeNetwork, through
        /// InitData, and in the next XML save.
        /// </summary>
        public void SetModul(Modul modul)
        {
            m_Modul = modul;
        }

        /// <summary>
        ///         Fuehrt das Aktualisieren durch wenn sich der Bildschirm verändert hat.
        /// </summary>
        public void Update()
        {
            // Layout is rebuilt before the data is sent, so the receiver never gets stale column
            // and row assignments.
            RebuildPipeNetwork();
            m_DataReceiver.OnReceiveData(m_Data, true);
        } 
        #endregion METHODS_PUBLIC



        #region METHODS_EVENT_ON_DRAG_DROP
        //Interface: Nimmt Drag- and Drop-Ereignisse entgegen

        /// <summary>
        ///         Führt Drag- and Drop-Aktionen aus oder gibt das Ereignis an den Sachebearbeiter weiter.
        /// </summary>
        public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
        {
            // Ereignis an Sachebearbeiter weiterleiten
            m_pParentForm.OnReceiveDrop(graphicObjectSender, graphicObjectReceiver);

            // Eigenes Ereignis ausführen
            bool bDrag = false;
            // A null receiver means the object was dropped outside any target, which is treated as
            // deleting it; otherwise the drop replaces or extends the target.
            if (graphicObjectReceiver == null)
            {
                bDrag = EraseObject(graphicObjectSender);
            }
            else
            {
                bDrag = SubsituteObject(graphicObjectSender, graphicObjectReceiver);
            }

            // Both paths can return false: EraseObject for objects of other grid types,
            // SubsituteObject when s1 only records a wait command for a floor target. In those
            // cases no rebuild happens.
            if (bDrag)
            {//Simple Kommandos werden sofort ausgeführt, Wait-Kommandos zuerst markiert
                Update();// REMARK: -- Einzelupdates möglich, aber wenig wirtschaftlich.
            }

        }

        /// <summary>
        ///         Führt Drag- and Drop-Aktionen aus oder gibt das Ereignis an den Sachebearbeiter weiter.
        /// </summary>
        public void OnReceiveCommand(Command cmd, int nData1, int nData2)
        {

            // Nothing, not even the parent, is told about the command while no model exists.
            if (m_Data != null)
            {
                // Deleting the room labels restores the left and right texts from the resources
                // before the parent sees the command.
                if (cmd == Command.cmdDelete_Room_Label)
                {
                    m_Data.m_strRoomTextLeft = ResString.strRoomTextLeft;
                    m_Data.m_strRoomTextRight = ResString.strRoomTextRight;
                }

                m_pParentForm.OnReceiveCommand(cmd, nData1, nData2);
            }

        }
        #endregion METHODS_EVENT_ON_DRAG_DROP

        #region METHODS_PRIVATE_INIT

        /// <summary>
        /// initialisiert das Datenmodul für die Verwendung als elementarstrangmodul
        /// </summary>
        private void InitData(Modul modul)
        {
            // Empties every layout structure while the object graph under m_goMainStart stays
            // intact. Markers are cleared on each object before its column is emptied, because
            // afterwards the objects can no longer be reached through the columns.
            m_Modul = modul;
            for (int nSideIndex = 0; nSideIndex < 2; nSideIndex++)
            {
                foreach (Column col in m_Data.XAxisList[nSideIndex])
                {
                    foreach (GraphicObject_Base go in col.m_nGraphicObjectList)
                    {
                        go.ClearMarkers();
                    }
                    col.m_nGraphicObjectList.Clear();
                }
            }
            // The customer lists are refilled in ArrangeObjects_BuildRaster with objects whose
            // class is below Anchor, so they must be emptied here to avoid duplicates.
            m_Data.m_nCustomerObjectList[(int)ExposedSides.exRight].Clear();
            m_Data.m_nCustomerObjectList[(int)ExposedSides.exLeft].Clear();

            m_Data.XAxisList[(int)ExposedSides.exRight].Clear();
            m_Data.XAxisList[(int)ExposedSides.exLeft].Clear();

            m_Data.YAxisList.Clear();
        }
        /// <summary>
        ///         Initialisiert das komplette Datenmodul neu (wird von der Grundkonstruktion aufgerufen).
        ///         Hauptmethode, die exportiert wird.
        /// </summary>
        public void Init(Modul modul, int nType)
        {
            // nType 0 to 3 choose fixed templates in ArrangeObjects_Create; any other value, such
            // as the 4 used when cloning, builds the chains from the imported-object lists.
            m_Modul = modul;

            // Elementarobjekte erstellen
            ArrangeObjects_Create(nType);

            RebuildPipeNetwork();
        }
        /// <summary>
        ///     Hauptmethode der Rekonstruktion des Etagen-Seitenstranges -> vom Konstruktor und Update aufgerufen
        /// </summary>
        public void RebuildPipeNetwork()
        {
            // The four steps depend on each other in this order. BuildRaster needs empty lists,
            // BuildRasterIndex needs the final column and row counts, and FillSpaces reads row
            // indices and m_nIndexRow set by BuildRasterIndex.
            InitData(m_Modul);
            // Elementarobjekte zu einem Netzwerk anordnen
            ArrangeObjects_BuildRaster();

            // Rasterindizes auf Objekte übertragen
            ArrangeObjects_BuildRasterIndex();

            // Leerstellen auffüllen
            ArrangeObjects_FillSpaces();
        }
        #endregion METHODS_PRIVATE_INIT

        #region METHODS_PRIVATE_SUBSITUTE_ERASE_OBJECT


        /// <summary>
        ///         Führt Object-Knoten-substitution aus.
        /// </summary>
        /// <returns>		true => führt Update des Bildschirms aus, false => Objekt wurde nicht getauscht
        ///	</returns>
        private bool SubsituteObject(GraphicObject_Base goDrag, GraphicObject_Base goDrop)
        {
            GraphicObject_Base goProducerIn;
            GraphicObject_Base goProducerOut;

            int nProducerInIndex;
            int nProducerOutIndex;

            // Two lookups on the drop target with different flags; the result of the false lookup
            // wins when it finds an object. goIn is then the object whose output goInIndex leads
            // to the drop target.
            nProducerInIndex = goDrop.GetInPipeCollectionIndex(out goProducerIn, true);
            nProducerOutIndex = goDrop.GetInPipeCollectionIndex(out goProducerOut, false);

            GraphicObject_Base goIn;
            int goInIndex;
            if (goProducerOut != null)
            {
                goIn = goProducerOut;
                goInIndex = nProducerOutIndex;
            }
            else
            {
                goIn = goProducerIn;
                goInIndex = nProducerInIndex;
            }

            // Decision table on the dragged class, the drop target's class, goIn's class and, for
            // knots, the output index. In the chains built here a Knot's output 0 continues the
            // chain and output 1 leads to its branch symbol. Combinations that have no case fall
            // through to the final return true, so an Update still runs.
            switch ((goDrag).m_classType)
            {
                #region case ClassType.Object: // 5

                case ClassType.Object:
                    switch ((goDrop).m_classType)
                    {
                        // An object dropped on an empty place: f2 inserts a new knot at goIn's
                        // output with the object on its branch. For a Knot goIn this happens only
                        // at output 0, the end of a chain.
                        case ClassType.Empty: //2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.Start:
                                    f2        //1.
                                        (goDrag,//Drag 
                                        goIn, goInIndex,//in 
                                        goDrop);//Drop
                                    break;
                                case ClassType.UserKnot://3
                                    f2        //1.
                                        (goDrag,//Drag 
                                        goIn, goInIndex,//in 
                                        goDrop);//Drop
                                    break;
                                case ClassType.AngleUser://3
                                    f2        //1.
                                        (goDrag,//Drag 
                                        goIn, goInIndex,//in 
                                        goDrop);//Drop
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0:
                                            f2        //1.
                                               (goDrag,//Drag 
                                               goIn, goInIndex,//in 
                                               goDrop);//Drop
                                            break;
                                        case 1:
                                            break;

                                    }
                                    break;

                            }

                            break;//2.

                        // An object dropped on another object that hangs on a knot's branch
                        // (output 1) only changes the target's image through f1; no other case
                        // here changes the graph.
                        case ClassType.Object://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0://0
                                            break;
                                        case 1:
                                            f1(goDrag, goDrop);
                                            break;
                                    }
                                    break;
                            }
                            break;//3
                        case ClassType.UserKnot://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)//3
                                    {
                                        case 0://0
                                            break;
                                        case 1:
                                            break;
                                    }
                                    break;

                            }
                            break;//3
                        case ClassType.AngleUser://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0://3
                                            break;
                                        case 1:
                                            break;

                                    }
                                    break;
                            }
                            break;//3
                    }
                    break;//5

                #endregion case ClassType.Object: // 5

                #region case ClassType.UserKnot:

                // A user knot dropped on an empty place at the end of a chain: f3 inserts a knot
                // carrying a user knot with empty places on every free output.
                case ClassType.UserKnot:
                    switch ((goDrop).m_classType)
                    {
                        case ClassType.Empty: //2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser:
                                    break;
                                case ClassType.Start:
                                    f3(goIn, goInIndex, goDrop);
                                    break;
                                case ClassType.UserKnot://3
                                    f3(goIn, goInIndex, goDrop);
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0:
                                            f3(goIn, goInIndex, goDrop);
                                            break;
                                        case 1:
                                            break;

                                    }
                                    break;

                            }

                            break;//2.
                        case ClassType.Object://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                // A user knot dropped on an object hanging on a knot branch: f4
                                // connects a new user knot with two empty outputs to that branch
                                // output.
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0://0
                                            break;
                                        case 1:
                                            f4(goIn, goInIndex);
                                            break;
                                    }
                                    break;

                            }
                            break;//3
                        case ClassType.UserKnot://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)//3
                                    {
                                        case 0://0
                                            break;

                                        case 1:
                                            break;
                                    }
                                    break;
                            }
                            break;//3
                        case ClassType.AngleUser://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0://3
                                            break;
                                        case 1:
                                            break;

                                    }
                                    break;
                            }
                            break;//3
                    }
                    break;

                #endregion case ClassType.UserKnot:

                #region case ClassType.AngleUser:

                // An angle dropped on an empty place fed by Start or by a knot's output 0 goes
                // through f6 (new knot plus angle). An angle dropped on an object on a knot's
                // output 1 goes through f5 (angle directly on that output).
                case ClassType.AngleUser:
                    switch ((goDrop).m_classType)
                    {
                        case ClassType.Empty: //2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start:
                                    f6(goIn, goInIndex, goDrag, goDrop);
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0 ://5
                                            f6(goIn, goInIndex, goDrag, goDrop);
                                            break;
                                        case 1:
                                            break;


                                    }
                                    break;

                            }

                            break;//2.
                        case ClassType.Object://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0:
                                            break;
                                        case 1:
                                            f5(goIn, goInIndex, goDrag, goDrop);
                                            break;
                                    }
                                    break;
                            }
                            break;//3
                        case ClassType.UserKnot://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0:
                                            break;
                                        case 1:
                                            break;
                                    }
                                    break;
                            }
                            break;//3
                        case ClassType.AngleUser://2

                            switch ((goIn).m_classType)
                            {
                                case ClassType.AngleUser://3
                                    break;
                                case ClassType.UserKnot://3
                                    break;
                                case ClassType.Start://0
                                    break;
                                case ClassType.Knot://4
                                    switch (goInIndex)
                                    {
                                        case 0:
                                            break;
                                        case 1:
                                            break;
                                    }
                                    break;
                            }
                            break;//3
                    }
                    break;//6
                #endregion case ClassType.AngleUser://6

                #region case ClassType.Start:

                // Dragging one Start onto another is not done at once: s1 records it as a wait
                // command, and its return value decides whether an update runs.
                case ClassType.Start://7 Drag	--> Handler führt Wait to Update produzierendes Model aus ....																							
                    switch ((goDrop).m_classType)
                    {
                        case ClassType.Start: //7 Drop	--> diese Funktion							
                            return (s1(goDrag, goDrop));
                    }
                    break;

                #endregion case ClassType.Start:

            }//7


            // Reached by every combination except Start on Start, including combinations that
            // changed nothing.
            return true;
        }//Ende Substitution

        /// <summary>
        ///         Führt Object-Erase-Aktionen aus.
        /// </summary>
        /// <param name="goDrag"></param>
        /// <returns>true => führt Update des Bildschirms aus, false => Löschen wurde nicht ausgeführt.</returns>
        private bool EraseObject(GraphicObject_Base goDrag)
        {
            // Only objects of Floor or Strand grids are erased; for others no update follows.
            if (goDrag.OwnerType != GridType.Floor && goDrag.OwnerType != GridType.Strand)
            {
                return false;
            }


            GraphicObject_Base goInForEmptyFill;
            GraphicObject_Base goProducerOut;
            int iterateInObjectIndex;
            int goProducerOutIndex;

            // Only the lookup with flag true is used here; the same object and index serve as the
            // producer examined below.
            iterateInObjectIndex = goDrag.GetInPipeCollectionIndex(out goInForEmptyFill, true);

            goProducerOut = goInForEmptyFill;
            goProducerOutIndex = iterateInObjectIndex;

            // An Object, UserKnot or AngleUser is only removed when it hangs on output 1 of a
            // Knot; e1 then takes that knot out of the chain. A Start has both outputs replaced by
            // empty places through eAll.
            switch ((goDrag).m_classType)
            {
                #region case ClassType.Object: // 5

                case ClassType.Object:

                    switch ((goProducerOut).m_classType)
                    {
                        case ClassType.AngleUser://3

                            break;
                        case ClassType.UserKnot://3
                            break;
                        case ClassType.Start://0

                            break;
                        case ClassType.Knot://4
                            switch (goProducerOutIndex)
                            {
                                case 0:
                                    break;
                                case 1:
                                    e1(goProducerOut);
                                    break;
                            }
                            break;
                    }
                    break;//5

                #endregion

                #region case ClassType.UserKnot:

                case ClassType.UserKnot:

                    switch ((goProducerOut).m_classType)
                    {
                        case ClassType.AngleUser://3

                            break;
                        case ClassType.UserKnot://3
                            break;
                        case ClassType.Start://0

                            break;
                        case ClassType.Knot://4
                            switch (goProducerOutIndex)
                            {
                                case 0:
                                    break;
                                case 1:
                                    e1(goProducerOut);
                                    break;
                            }
                            break;
                    }
                    break;

                #endregion

                #region case ClassType.AngleUser:

                case ClassType.AngleUser://6

                    switch ((goProducerOut).m_classType)
                    {
                        case ClassType.AngleUser://3
                            break;
                        case ClassType.UserKnot://3
                            break;
                        case ClassType.Start://0

                            break;
                        case ClassType.Knot://4
                            switch (goProducerOutIndex)
                            {
                                case 0:
                                    break;
                                case 1:
                                    e1(goProducerOut);
                                    break;
                            }
                            break;
                    }
                    break;//6

                #endregion

                #region case ClassType.Start:

                case ClassType.Start://7
                    eAll(goDrag);
                    break;

                #endregion

            }//5

            // Returns true even when no case matched, so an Update still runs for every Floor or
            // Strand object.
            return true;
        }//Ende Erase

        #endregion METHODS_PRIVATE_SUBSITUTE_ERASE_OBJECT

        // Magnetische Templates
        // KINDS

        #region METHODS_PRIVATE_EXCHANGE_STRANG_SIDES
        // 6.2 4: Seitenstrang am Drehpunkt drehen -> wird aus Bearbeiter für aufgeklappte Zweige aufgrufen -> Steuert speziellen Zweigtreiber an

        public void MirrorStartObject()
        {
            // Swaps the two output pipe collections of the main Start, so the chain saved as right
            // becomes the left one and the reverse. The layout is rebuilt and the result sent to
            // the receiver.
            GraphicObject_Start goStart = m_Data.m_goMainStart;
            PipeCollection pc1 = goStart.GetPipeCollectionOut(0);
            PipeCollection pc2 = goStart.GetPipeCollectionOut(1);

            goStart.ConnectOut(pc1, 1);
            goStart.ConnectOut(pc2, 0);

            RebuildPipeNetwork();
            Redraw();//OffScreenBuffer geändert
        }
        #endregion METHODS_PRIVATE_EXCHANGE_STRANG_SIDES
        #region METHODS_PRIVATE_SUBSTITUTION_TEMPLATES

        public void eAll(GraphicObject_Base goDrag)
        {
            GraphicObject_Empty goEmpty;

            // Each output gets its own new empty place, discarding what hung there before.
            CreateFloorGO_Empty(out goEmpty);
            goDrag.ConnectOut(goEmpty, 0);

            CreateFloorGO_Empty(out goEmpty);
            goDrag.ConnectOut(goEmpty, 1);
        }
        /// <summary>
        ///Hilfsmethode:  Schalter erzeugen, Knoten verstecken und diesen Schalter wieder anbinden
        /// </summary>
        public void e1(GraphicObject_Base goSwitch)
        {
            GraphicObject_Knot goKnot;
            GraphicObject_Base goInObject;
            PipeCollection pipeCollectionInNext;
            PipeCollection pipeCollectionOut;

            // goSwitch must be a GraphicObject_Knot; the casts throw for anything else. The lookup
            // finds the object that feeds the knot and the output index it uses.
            int nInIndex = ((GraphicObject_Knot)goSwitch).GetInPipeCollectionIndex(out goInObject, false);
            pipeCollectionInNext = ((GraphicObject_Knot)goSwitch).GetPipeCollectionIn();

            goKnot = (GraphicObject_Knot)goSwitch;

            // The pipe into the knot loses its section because the knot is about to leave the
            // chain.
            pipeCollectionInNext.ClearSection();

            // The knot's output 0 continues the chain; reconnecting that pipe to the knot's feeder
            // at the same index skips the knot together with its output-1 branch. Example: Start
            // feeds K1, K1 feeds K2 on 0 and object A on 1. Erasing A calls e1 on K1, and Start
            // then feeds K2 directly.
            pipeCollectionOut = goKnot.GetPipeCollectionOut(0);

            goInObject.ConnectOut(pipeCollectionOut, nInIndex);
            // The section of the bypassing pipe now starts at the feeder instead of the removed
            // knot.
            if (pipeCollectionOut.Section != null)
            {
                pipeCollectionOut.Section.Begin = goInObject;
            }

        }

        /// <summary>
        /// Tausche Objekte. Das neue Objekt wird dem Knoten zugeordnet.
        /// nur drag und drop objecte für rechts und links
        /// </summary>
        /// <param name="goDrag"></param>
        /// <param name="goDrop"></param>
        public void f1(GraphicObject_Base goDrag, GraphicObject_Base goDrop)
        {
            // Both arguments must be GraphicObject_Object; the casts throw otherwise.
            GraphicObject_Object goDragObject = (GraphicObject_Object)goDrag;
            GraphicObject_Object goDropObject = (GraphicObject_Object)goDrop;

            //Neuanbindung und Löschen des Drag-Objektes entfällt.
            goDropObject.SubType = goDragObject.SubType;
        }

        /// <summary>
        /// The dragged object is placed on a branch: a new knot takes the drop position at goIn's
        /// output ngoInIndex. The knot's output 1 carries the object and output 0 a new empty
        /// place, so the chain can still be extended. The knot gets the side of the drop target's
        /// column.
        /// </summary>
        public void f2(GraphicObject_Base goDrag, GraphicObject_Base goIn, int ngoInIndex, GraphicObject_Base goDrop)
        {
            GraphicObject_Knot goKnot;
            GraphicObject_Empty goEmpty;

            int nSide = goDrop.Column.m_nSide;

            CreateFloorGO_Knot(out goKnot, nSide);
            // goDrag is replaced by the object GoFactroy returns, and that object is what the new
            // knot connects.
            goDrag.GoFactroy(this, out goDrag);

            goKnot.ConnectOut(goDrag, 1);                          //rechts Drag/File einbinden
            goIn.ConnectOut(goKnot, ngoInIndex);                                        //in an Knotenpunkt anbinden.

            CreateFloorGO_Empty(out goEmpty);
            goKnot.ConnectOut(goEmpty, 0);							//links Empty einbinden

            // 1.3 Template: Element-In gegen Knoten-Out austauschen.
        }
        //    1.   f2 erzeugt Knoten, substitutiert
        //1.1: dropObj -->Drag
        //goIn:		Objekt-In, goProducerIndex
        //goDrop:	Drop

        /// <summary>
        ///          Ein Anwender-Knoten mit Zeichen erzeugen, hänge diesen links ein und
        ///         ein Element rechts hinten dranhängen.
        /// </summary>
        public void f3(GraphicObject_Base goIn, int ngoInIndex, GraphicObject_Base goDrop)
        {
            // Inserts a knot at goIn's output whose branch (output 1) holds a new user knot. The
            // knot's output 0 and both outputs of the user knot get new empty places, three in
            // all.
            GraphicObject_Knot goKnot;
            GraphicObject_Knot_User goKnotUser;
            GraphicObject_Empty goEmpty;


            int nSide = goDrop.Column.m_nSide;

            CreateFloorGO_Knot(out goKnot, nSide);
            CreateFloorGO_Knot_User(out goKnotUser);

            goKnot.ConnectOut(goKnotUser, 1); //Anwenderelement einbinden
            goIn.ConnectOut(goKnot, ngoInIndex); //Knotenpunkt an Ein-Objekt anbinden

            CreateFloorGO_Empty(out goEmpty);
            goKnot.ConnectOut(goEmpty, 0);  // den vorher Verzweifachungspunkt (Knoten) mit Empty anschließen

            CreateFloorGO_Empty(out goEmpty);
            goKnotUser.ConnectOut(goEmpty, 0);  // links unten den Anwenderknopten mit empty anschließen

            CreateFloorGO_Empty(out goEmpty);
            goKnotUser.ConnectOut(goEmpty, 1);// rechts oben das nächste Anwenderknoten mit Empty anschließen
        }
        //2    f3 forcieren Einfügen: 
        //1.1: Drag
        //goIn:		Objekt-In, goProducerIndex
        //goDrop:	Drop

        /// <summary>
        ///         Ein Anwenderknoten mit Zeichen erzeugen,  hänge diesen rechts ein
        ///         zwischen Elementplatz und  Out-Elementplatz.
        ///         heißt es: das man rechts zusatzbare Bild einfügt
        /// </summary>
        public void f4(GraphicObject_Base goIn, int ngoInIndex)
        {
            // Unlike f3, no knot is created: the user knot is connected straight to goIn's output,
            // with empty places on its outputs 0 and 1.
            GraphicObject_Knot_User goKnotUser;
            GraphicObject_Empty goEmpty;

            CreateFloorGO_Knot_User(out goKnotUser);
            CreateFloorGO_Empty(out goEmpty);

            goKnotUser.ConnectOut(goEmpty, 0); //links ein empty einbinden
            CreateFloorGO_Empty(out goEmpty);
            goKnotUser.ConnectOut(goEmpty, 1); //rechts oben ein empty anbinden

            goIn.ConnectOut(goKnotUser, ngoInIndex);//hinten liegenden Out anbinden
        }
        // 3 Win-Winkel einfügen: gegen Out einer Sparte anbinden

        public void f5(GraphicObject_Base goIn, int ngoInIndex, GraphicObject_Base goDrag, GraphicObject_Base goDrop)
        {
            // goDrag must be a GraphicObject_Angle_User. A new angle of the same AngleSubType, on
            // the drop target's side, is connected to goIn's output, with one empty place on its
            // output 0.
            GraphicObject_Angle_User goAngleUser;
            GraphicObject_Angle_User goAngleUserDrag;
            GraphicObject_Empty goEmpty;

            goAngleUserDrag = (GraphicObject_Angle_User)goDrag;

            int nSide = goDrop.Column.m_nSide;

            CreateFloorGO_Angle_User(out goAngleUser, goAngleUserDrag.AngleSubType, nSide);
            CreateFloorGO_Empty(out goEmpty);

            goIn.ConnectOut(goAngleUser, ngoInIndex); //hinten liegenden Out anbinden
            goAngleUser.ConnectOut(goEmpty, 0); //rechts ein empty anbinden
        }

        /// <summary>
        /// Like f5, but for an empty place: a new knot takes goIn's output with the angle on its
        /// output 1 and an empty place on output 0. A second empty place follows the angle.
        /// </summary>
        public void f6(GraphicObject_Base goIn, int ngoInIndex, GraphicObject_Base goDrag, GraphicObject_Base goDrop)
        {
            GraphicObject_Angle_User goAngleUser;
            GraphicObject_Angle_User goAngleUserDrag;
            GraphicObject_Empty goEmpty;
            GraphicObject_Knot goKnot;



            goAngleUserDrag = (GraphicObject_Angle_User)goDrag;

            int nSide = goDrop.Column.m_nSide;
            CreateFloorGO_Knot(out goKnot, nSide);

            CreateFloorGO_Angle_User(out goAngleUser, goAngleUserDrag.AngleSubType, nSide);
            CreateFloorGO_Empty(out goEmpty);

            goIn.ConnectOut(goKnot, ngoInIndex); //hinten liegenden Out anbinden
            goKnot.ConnectOut(goAngleUser, 1); //rechts ein WInkelUser
            goKnot.ConnectOut(goEmpty, 0); //links -Knotenpunkt  ein Empty einbinden

            CreateFloorGO_Empty(out goEmpty);
            goAngleUser.ConnectOut(goEmpty, 0); //rechts oben ein empty anbinden
        }

        /// <summary>
        /// Call Back Method:
        /// Bildübertragung vorbereiten und übertragen
        /// </summary>
        public bool s1(GraphicObject_Base goDrag, GraphicObject_Base goDrop)
        {
            // Stores the move as a pending command in the model instead of applying it; the
            // command and both objects stay in m_Data until handled elsewhere.
            m_Data.m_waitCommand = Command.cmdRemoveAndCopy_Handler_Floor;
            m_Data.m_goWaitCmdGoDrag = goDrag;
            m_Data.m_goWaitCmdGoDrop = goDrop;

            // A drop on a Floor-owned Start returns false, so OnReceiveDrop skips the update;
            // drops owned by other grids still update.
            if (goDrop.OwnerType == GridType.Floor)
            {
                return false; //false => kein Update ausführen
            }
            else
            {
                return true;
            }
        }


        #endregion METHODS_PRIVATE_SUBSITUTION_TEMPLATES

        #region METHODS_PRIVATE_ARRANGE_ROUTINES

        public void Redraw()
        {
            // Sends the model without rebuilding; callers that changed the graph must call
            // RebuildPipeNetwork first.
            m_DataReceiver.OnReceiveData(m_Data, true);
        }

        /// <summary>
        ///         Erzeuge Element-Objekte.
        /// </summary>
        private void ArrangeObjects_Create(int nType)
        {
            // Builds the object graph and sets m_Data.m_goMainStart. Cases 0 to 3 are fixed
            // templates, and every other nType builds the two chains from the imported-object
            // lists. The graph is only connected here; rows and columns come later from
            // RebuildPipeNetwork.
            PipeCollection pipeCollection;

            GraphicObject_Start goStart;
            GraphicObject_Empty goEmpty;
            GraphicObject_Empty goEmptyR;
            GraphicObject_Empty goEmptyL;
            GraphicObject_Empty goEmptyRBack;

            GraphicObject_Knot goKnot1;
            GraphicObject_Knot goKnot2;
            GraphicObject_Knot goKnot3;

            GraphicObject_Knot_User goKnotUser1;
            GraphicObject_Knot_User goKnotUser2;
            GraphicObject_Knot_User goKnotUser3;

            GraphicObject_Object goObject1;
            GraphicObject_Object goObject2;
            GraphicObject_Object goObject3;
            GraphicObject_Object goObject4;
            GraphicObject_Object goObject5;

            GraphicObject_Angle_User goAngleUser1;
            GraphicObject_Angle_User goAngleUser2;

            GraphicObject_Start goStart0;
            GraphicObject_Start goStart1;
            GraphicObject_Start goStart2;

            GraphicObject_Empty goEmpty0;
            GraphicObject_Empty goEmpty1;


            GraphicObject_Object goObject10;
            GraphicObject_Object goObject11;

            GraphicObject_Object goObject20;
            GraphicObject_Object goObject21;


            int nCountR;
            int nCountL;
            GraphicObject_Object[] goObjectsR;
            GraphicObject_Knot[] goKnotR;

            GraphicObject_Object[] goObjectsL;
            GraphicObject_Knot[] goKnotL;

            int nSideIndex;

            switch (nType)
            {
                // Template 0: a sample network with knots, user knots, angles and wash basins, all
                // on side 0.
                case 0:

                    CreateFloorGO_Start(out goStart);

                    CreateFloorGO_Knot(out goKnot1, 0);
                    CreateFloorGO_Knot(out goKnot2, 0);
                    CreateFloorGO_Knot(out goKnot3, 0);

                    CreateFloorGO_Empty(out goEmpty);
                    CreateFloorGO_Empty(out goEmptyR);
                    CreateFloorGO_Empty(out goEmptyL);
                    CreateFloorGO_Empty(out goEmptyRBack);

                    CreateFloorGO_Object(out goObject1, ImageType.TW01_Waschtisch);
                    CreateFloorGO_Object(out goObject2, ImageType.TW01_Waschtisch);
                    CreateFloorGO_Object(out goObject3, ImageType.TW01_Waschtisch);
                    CreateFloorGO_Object(out goObject4, ImageType.TW01_Waschtisch);
                    CreateFloorGO_Object(out goObject5, ImageType.TW01_Waschtisch);

                    CreateFloorGO_Knot_User(out goKnotUser1);
                    CreateFloorGO_Knot_User(out goKnotUser2);
                    CreateFloorGO_Knot_User(out goKnotUser3);

                    CreateFloorGO_Angle_User(out goAngleUser1, ImageType.TW_GO_ANGLE_RIGHT, 0);
                    CreateFloorGO_Angle_User(out goAngleUser2, ImageType.TW_GO_ANGLE_RIGHT, 0);


                    // The returned pipe collection is overwritten at each step; only the
                    // collection leading to goObject2 is used, to add a valve pipe.
                    pipeCollection = goStart.ConnectOut(goKnot3, 1);             //1		Springe ins Rohrleitungsnetz
                    pipeCollection = goKnot3.ConnectOut(goEmptyRBack, 0);        //1.5
                    pipeCollection = goKnot3.ConnectOut(goObject4, 1);           //2
                    pipeCollection = goStart.ConnectOut(goKnot1, 0);             //2'		Springe ins Rohrleitungsnetz

                    pipeCollection = goKnot1.ConnectOut(goKnotUser1, 1);          //3 
                    pipeCollection = goKnotUser1.ConnectOut(goKnot2, 1);           //4
                    pipeCollection = goKnot2.ConnectOut(goAngleUser2, 0);          //5
                    pipeCollection = goAngleUser2.ConnectOut(goEmptyR, 0);         //6

                    pipeCollection = goKnot2.ConnectOut(goKnotUser2, 1);          //7
                    pipeCollection = goKnotUser2.ConnectOut(goObject2, 1);        //8
                    pipeCollection.AddPipe(ImageType.TW00_Ventil);
                    pipeCollection = goKnotUser2.ConnectOut(goObject3, 0);        //9

                    pipeCollection = goKnotUser1.ConnectOut(goObject1, 0);    //10
                    pipeCollection = goKnot1.ConnectOut(goAngleUser1, 0);       //11
                    pipeCollection = goAngleUser1.ConnectOut(goEmptyL, 0);     //12



                    m_Data.m_goMainStart = goStart;

                    break;


                // Template 1: three Start objects linked as a chain of starts. The first has empty
                // places on both outputs; each of the others carries two wash basins.
                case 1:

                    CreateFloorGO_Start(out goStart0);

                    CreateFloorGO_Empty(out goEmpty0);
                    CreateFloorGO_Empty(out goEmpty1);

                    pipeCollection = goStart0.ConnectOut(goEmpty0, 0);
                    pipeCollection = goStart0.ConnectOut(goEmpty1, 1);

                    m_Data.m_goMainStart = goStart0;


                    CreateFloorGO_Start(out goStart1);

                    CreateFloorGO_Object(out goObject10, ImageType.TW01_Waschtisch);
                    CreateFloorGO_Object(out goObject11, ImageType.TW01_Waschtisch);

                    pipeCollection = goStart1.ConnectOut(goObject10, 0);
                    pipeCollection = goStart1.ConnectOut(goObject11, 1);

                    goStart0.SetNextStartElement(goStart1);


                    CreateFloorGO_Start(out goStart2);

                    CreateFloorGO_Object(out goObject20, ImageType.TW01_Waschtisch);
                    CreateFloorGO_Object(out goObject21, ImageType.TW01_Waschtisch);

                    pipeCollection = goStart2.ConnectOut(goObject20, 0);
                    pipeCollection = goStart2.ConnectOut(goObject21, 1);

                    goStart1.SetNextStartElement(goStart2);

                    break;

                // Templates 2 and 3 build the same empty floor: one Start with an empty place on
                // each output.
                case 2:
                    CreateFloorGO_Start(out goStart);

                    CreateFloorGO_Empty(out goEmptyR);
                    CreateFloorGO_Empty(out goEmptyL);

                    pipeCollection = goStart.ConnectOut(goEmptyR, 0);
                    pipeCollection = goStart.ConnectOut(goEmptyL, 1);

                    m_Data.m_goMainStart = goStart;

                    break;
                case 3:
                    CreateFloorGO_Start(out goStart);

                    CreateFloorGO_Empty(out goEmptyR);
                    CreateFloorGO_Empty(out goEmptyL);

                    pipeCollection = goStart.ConnectOut(goEmptyR, 0);
                    pipeCollection = goStart.ConnectOut(goEmptyL, 1);

                    m_Data.m_goMainStart = goStart;

                    break;

                default:

                    // The arrays are sized from the list counts so each imported symbol gets one
                    // knot and one object.
                    nCountR = m_importedObjectListR.Count;
                    nCountL = m_importedObjectListL.Count;



                    goObjectsR = new GraphicObject_Object[nCountR];
                    goKnotR = new GraphicObject_Knot[nCountR];

                    goObjectsL = new GraphicObject_Object[nCountL];
                    goKnotL = new GraphicObject_Knot[nCountL];

                    nSideIndex = 0;
                    int nArrayIndex = 0;

                    #region ROUND_LEFT

                    CreateFloorGO_Start(out goStart);

                    // Right chain on Start output 0. The first symbol is built before the loop,
                    // which therefore skips index 0. Every later knot hangs on output 0 of the
                    // previous one, with its object on output 1. Example for three symbols: Start
                    // feeds K0, K0 feeds K1, K1 feeds K2, K2 feeds an empty place, and each Ki
                    // carries object i.
                    if (m_importedObjectListR.Count > 0)
                    {
                        ImportedObject ir;


                        CreateFloorGO_Empty(out goEmptyR);

                        CreateFloorGO_Knot(out goKnotR[0], nSideIndex);

                        ir = (ImportedObject)m_importedObjectListR[nArrayIndex];
                        CreateFloorGO_Object(out goObjectsR[0], ir.m_imgType);

                        // Keeping the created pipe collections in the ImportedObject lets
                        // AddSectionValuesToImportedObjects apply the saved lengths and angles to
                        // them later.
                        ir.m_pcHorz = goStart.ConnectOut(goKnotR[0], 0);
                        ir.m_pcVert = goKnotR[0].ConnectOut(goObjectsR[0], 1);

                        foreach (ImportedObject io in m_importedObjectListR)
                        {
                            if (nArrayIndex > 0)
                            {
                                CreateFloorGO_Knot(out goKnotR[nArrayIndex], nSideIndex);
                                CreateFloorGO_Object(out goObjectsR[nArrayIndex], io.m_imgType);

                                ir = io;

                                ir.m_pcHorz = goKnotR[nArrayIndex - 1].ConnectOut(goKnotR[nArrayIndex], 0);
                                ir.m_pcVert = goKnotR[nArrayIndex].ConnectOut(goObjectsR[nArrayIndex], 1);

                            }
                            nArrayIndex++;
                        }
                        // After the loop ir is the last symbol; its vertical pipe gets no saved
                        // values, matching the missing vertical pipe_data in the XML.
                        ir.m_pcVert = null;

                        // nArrayIndex equals the list count after the loop, so this closes the
                        // chain with an empty place after the last knot.
                        goKnotR[nArrayIndex - 1].ConnectOut(goEmptyR, 0);
                    }
                    else
                    {
                        // With no imported symbols the output still gets an empty place so the
                        // side can take drops.
                        CreateFloorGO_Empty(out goEmptyR);
                        goStart.ConnectOut(goEmptyR, 0);
                    }

                    #endregion ROUND_LEFT

                    #region "ROUND_RIGHT"

                    // Left chain: same construction on Start output 1, with knots created for side
                    // index 1.
                    nSideIndex = 1;
                    nArrayIndex = 0;

                    if (m_importedObjectListL.Count > 0)
                    {
                        ImportedObject impObjL;


                        CreateFloorGO_Knot(out goKnotL[0], nSideIndex);
                        impObjL = (ImportedObject)m_importedObjectListL[0];


                        CreateFloorGO_Object(out goObjectsL[0], impObjL.m_imgType);
                        CreateFloorGO_Empty(out goEmptyL);

                        impObjL.m_pcHorz = goStart.ConnectOut(goKnotL[0], 1);
                        impObjL.m_pcVert = goKnotL[0].ConnectOut(goObjectsL[0], 1);

                        foreach (ImportedObject io in m_importedObjectListL)
                        {
                            if (nArrayIndex > 0)
                            {
                                CreateFloorGO_Knot(out goKnotL[nArrayIndex], nSideIndex);

                                CreateFloorGO_Object(out goObjectsL[nArrayIndex], io.m_imgType);

                                impObjL = io;

                                impObjL.m_pcHorz = goKnotL[nArrayIndex - 1].ConnectOut(goKnotL[nArrayIndex], 0);
                                impObjL.m_pcVert = goKnotL[nArrayIndex].ConnectOut(goObjectsL[nArrayIndex], 1);

                            }
                            nArrayIndex++;
                        }

                        impObjL.m_pcVert = null;
                        goKnotL[nArrayIndex - 1].ConnectOut(goEmptyL, 0);
                    }
                    else
                    {
                        CreateFloorGO_Empty(out goEmptyL);
                        goStart.ConnectOut(goEmptyL, 1);
                    }

                    #endregion "ROUND_RIGHT"

                    m_Data.m_goMainStart = goStart;
                    break;
            }
        }

        /// <summary>
        ///     I 4 Elementarstrang Aufbau: Voraussetzung: alle Objekte sind erzeugt:
        ///                     D.: Ausschnitt des Strandes mit Elementobjekten in ein Rohrleitungsnetz anordnen:
        ///                     Hier: mit Knoten/Rohren
        /// </summary>
        private void ArrangeObjects_BuildRaster()
        {
            // Lays each start's object tree onto per-side column lists and a shared row list. Each
            // side keeps its own current column and current direction while the tree iterator
            // walks the objects. Starts are visited along the next-start chain, and each one opens
            // a new row inserted at the front of YAxisList.
            Column[] m_ptCurrentCol = new Column[2];
            Column m_ptDoubleCol;
            Direction[] m_dirTypes = new Direction[2];
            m_Data.XAxisList[(int)ExposedSides.exRight].Clear();
            m_Data.XAxisList[(int)ExposedSides.exLeft].Clear();
            m_Data.YAxisList.Clear();
            Row m_ptCurrentRow = null;

            int nIndex;
            bool b;

            int n;
            int z;

            for (GraphicObject_Start goStart = m_Data.m_goMainStart; goStart != null; goStart = goStart.GetNextStartElement(false))
            {
                // nIndex is the side index; it starts at 0 and moves to 1 when the iterator
                // reaches the already placed Start again.
                nIndex = 0;

                m_ptCurrentRow = new Row();
                m_Data.YAxisList.Insert(0, m_ptCurrentRow);

                m_dirTypes[(int)ExposedSides.exRight] = Direction.dirOut;
                m_dirTypes[(int)ExposedSides.exLeft] = Direction.dirOut;

                m_ptCurrentCol[(int)ExposedSides.exRight] = null;
                m_ptCurrentCol[(int)ExposedSides.exLeft] = null;

                GoTreeForwardIterator igoStrand = new GoTreeForwardIterator(goStart);
                m_ptDoubleCol = null;

                foreach (GraphicObject_Base go in igoStrand)// Go starten und übertragen
                {
                    // Objektrichtung ermitteln bzw. festhalten
                    if (go.Dir != Direction.dirHold)
                    {
                        // dirHold keeps the direction of the previous object on the same side, and
                        // the resolved direction is written back into the object.
                        m_dirTypes[nIndex] = go.Dir;
                    }
                    else
                    {
                        //default Direction ist dirHold = NULL = Übernahme von Vorgänger!
                    }
                    go.Dir = m_dirTypes[nIndex];

                    // Nur neue Objekte betrachten
                    if (go.bInserted == false)
                    {
                        // *****************************************************************************
                        // VERSION 8_Jun_08: Abteilung:Bildanzeige im Anwenderbereich
                        if (go.m_classType < ClassType.Anchor)
                        {
                            // Objects whose class is below Anchor are also collected per side in
                            // the customer list, which InitData clears.
                            m_Data.m_nCustomerObjectList[nIndex].Add(go);
                        }
                        // *****************************************************************************

                        // Spalte(Strang-Index) ermitteln
                        if (m_dirTypes[nIndex] == Direction.dirIn)
                        {
                            // dirIn moves one column back. If that column is blocked, a new column
                            // is inserted at the current position so the object does not share a
                            // blocked column.
                            if (m_ptCurrentCol[nIndex] != null)
                            {
                                n = m_Data.XAxisList[nIndex].IndexOf(m_ptCurrentCol[nIndex]);
                                if (n >= 0)
                                {
                                    m_ptCurrentCol[nIndex] = (Column)m_Data.XAxisList[nIndex][n - 1];
                                    if (m_ptCurrentCol[nIndex].m_bBlock == true)
                                    {
                                        m_ptCurrentCol[nIndex] = new Column(nIndex);
                                        if (go.BlockIt())
                                        {
                                            m_ptCurrentCol[nIndex].m_bBlock = true;
                                        }
                                        m_Data.XAxisList[nIndex].Insert(n, m_ptCurrentCol[nIndex]);
                                    }
                                }
                            }
                            else
                            {
                                // First object on this side with no current column: a new column
                                // is appended.
                                m_ptCurrentCol[nIndex] = new Column(nIndex);
                                if (go.BlockIt())
                                {
                                    m_ptCurrentCol[nIndex].m_bBlock = true;
                                }
                                m_Data.XAxisList[nIndex].Add(m_ptCurrentCol[nIndex]);
                            }

                            go.Column = m_ptCurrentCol[nIndex];
                            go.Row = m_ptCurrentRow;
                        }
                        else if (m_dirTypes[nIndex] == Direction.dirOut)
                        {

                            // b marks that a new column must be appended, either because none
                            // exists yet or because the current one is the last in the list.
                            b = false;
                            if (m_ptCurrentCol[nIndex] == null)
                            {
                                b = true;
                            }
                            else
                            {
                                n = m_Data.XAxisList[nIndex].IndexOf(m_ptCurrentCol[nIndex]);
                                if (n >= 0)
                                {
                                    if (n + 1 < m_Data.XAxisList[nIndex].Count)
                                    {
                                        m_ptCurrentCol[nIndex] = (Column)m_Data.XAxisList[nIndex][n + 1];
                                        // A blocked next column is not reused; a fresh column is
                                        // inserted right after the current one instead.
                                        if (m_ptCurrentCol[nIndex].m_bBlock)
                                        {
                                            m_ptCurrentCol[nIndex] = new Column(nIndex);
                                            if (go.BlockIt())
                                            {
                                                m_ptCurrentCol[nIndex].m_bBlock = true;
                                            }
                                            m_Data.XAxisList[nIndex].Insert(n + 1, m_ptCurrentCol[nIndex]);
                                        }
                                    }
                                    else
                                    {
                                        b = true;
                                    }

                                }
                            }
                            if (b)
                            {
                                // *****************************************************************************
                                // VERSION 8_Jun_08: Abteilung: Spaltenübertrag nur das erste mal                               
                                if ((go.m_classType == ClassType.Start) && m_Data.XAxisList[nIndex].Count > 0)
                                {
                                    go.Row = m_ptCurrentRow;
                                    go.Column = (Column)(m_Data.XAxisList[nIndex][0]);

                                    m_ptCurrentCol[nIndex] = (Column)m_Data.XAxisList[nIndex][m_Data.XAxisList[nIndex].Count - 1];

                                    m_ptDoubleCol = m_ptCurrentCol[nIndex];
                                }
                                else
                                {
                                    m_ptCurrentCol[nIndex] = new Column(nIndex);
                                    if (go.BlockIt())
                                    {
                                        m_ptCurrentCol[nIndex].m_bBlock = true;
                                    }
                                    m_Data.XAxisList[nIndex].Add(m_ptCurrentCol[nIndex]);
                                }
                            }
                            if (m_ptDoubleCol != null)
                            {
                                m_ptDoubleCol = null;
                            }
                            else
                            {
                                go.Column = m_ptCurrentCol[nIndex];
                                go.Row = m_ptCurrentRow;
                            }
                        }
                        else if (m_dirTypes[nIndex] == Direction.dirUp)
                        {                            
                            // dirUp blocks the current column for later objects, then moves to the
                            // next row or appends a new one when the current row is the last.
                            z = m_Data.YAxisList.IndexOf(m_ptCurrentRow);

                            if (z >= 0)
                            {
                                m_ptCurrentCol[nIndex].m_bBlock = true;
                                go.Column = m_ptCurrentCol[nIndex];

                                if ((z + 1) < m_Data.YAxisList.Count)
                                {
                                    m_ptCurrentRow = (Row)m_Data.YAxisList[z + 1];
                                }
                                else
                                {
                                    m_ptCurrentRow = new Row();
                                    m_Data.YAxisList.Add(m_ptCurrentRow);
                                }
                                go.Column = m_ptCurrentCol[nIndex];
                                go.Row = m_ptCurrentRow;
                            }
                        }
                        // From here the object is registered in its column and marked as placed,
                        // so it is handled by the else branch if the iterator meets it again.
                        go.AddThisToColumnContainer(); //Wichtigste Zwischenzuweisung zu ArrangeObject_FillSpaces!
                        go.bInserted = true;       //Elementweiser Durchlauf für die Elemente im Strang
                        // *****************************************************************************
                    }
                    else
                    {
                        // Meeting the already placed Start again means the first side is done.
                        // nIndex moves to the next side, and the current column becomes that
                        // side's last column, or a new one if the side has none yet.
                        if ((go.m_classType == ClassType.Start))
                        {
                            nIndex++;
                            m_ptCurrentRow = go.Row;
                            if (m_Data.XAxisList[nIndex].Count > 0)
                            {
                                m_ptCurrentCol[nIndex] = (Column)m_Data.XAxisList[nIndex][m_Data.XAxisList[nIndex].Count - 1];
                            }
                            else
                            {
                                m_ptCurrentRow = go.Row;

                                m_ptCurrentCol[nIndex] = new Column(nIndex);
                                if (go.BlockIt())
                                {
                                    m_ptCurrentCol[nIndex].m_bBlock = true;
                                }
                                m_Data.XAxisList[nIndex].Add(m_ptCurrentCol[nIndex]);
                            }
                        }
                        else
                        {
                            // For other placed objects the cursor is synced to their column and
                            // row, so the walk continues from there.
                            m_ptCurrentCol[nIndex] = go.Column;
                            m_ptCurrentRow = go.Row;
                        }

                    }

                }//Ende foreach
            }//Ende for

        }//Ende RebuildPipeOutMethode

        private void ArrangeObjects_BuildRasterIndex()
        {
            // Numbers columns per side from 0 and rows from 0, and turns positions into pixel
            // offsets. Left columns run from (left count - 1) × 24 down to 0; right columns start
            // at that same value and grow by 24. Example: 3 left and 2 right columns give left
            // offsets 48, 24, 0 and right offsets 48, 72.
            m_Data.m_nIndexColRight = 0;
            m_Data.m_nIndexColLeft = 0;
            m_Data.m_nIndexRow = 0;

            int nWidthR = (m_Data.XAxisList[(int)ExposedSides.exLeft].Count - 1) * m_nIconWidth;
            foreach (Column col in m_Data.XAxisList[(int)ExposedSides.exLeft])
            {
                col.m_nxOffSet = nWidthR;
                col.Index = m_Data.m_nIndexColLeft++;
                nWidthR -= m_nIconWidth;
            }

            int nWidthL = (m_Data.XAxisList[(int)ExposedSides.exLeft].Count - 1) * m_nIconWidth;
            foreach (Column col in m_Data.XAxisList[(int)ExposedSides.exRight])
            {
                col.m_nxOffSet = nWidthL;
                col.Index = m_Data.m_nIndexColRight++;
                nWidthL += m_nIconWidth;
            }

            // Rows get decreasing offsets in list order: with 3 rows the offsets are 48, 24 and 0,
            // so row index 0 has the largest y offset. m_nIndexRow ends equal to the row count.
            int nHeigth = (m_Data.YAxisList.Count - 1) * m_nIconHeight;
            foreach (Row row in m_Data.YAxisList)
            {
                row.m_nyOffSet = nHeigth;
                row.Index = m_Data.m_nIndexRow++;
                nHeigth -= m_nIconHeight;
            }
        }

        /// <summary>
        ///    REMARK: Fehler im Elementarstrang und etage werden hier verhindert
        /// </summary>
        private void ArrangeObjects_FillSpaces()
        {
            //auslagern der Auffüllanforderungen für Strang.
            if (m_handlerGridType != GridType.Floor)
            {
                return;
            }

            PipeCollectionTreeForwardIterator it;
            for (GraphicObject_Start start = m_Data.m_goMainStart; start != null; start = start.GetNextStartElement(false))
            {
                it = new PipeCollectionTreeForwardIterator(start);

                // For every pipe of every start tree, a section is assigned, filler objects are
                // created from the model, and each filler is registered in its column.
                foreach (PipeCollection pc in it)// füllt jedes Col des Stranges mit Filler-Go's auf
                {
                    pc.AssignSection();
                    pc.Fill(m_Data);
                    foreach (GraphicObject_PipeFiller go in pc.m_FillerList)
                    {
                        go.AddThisToColumnContainer();
                    }
                }
            }


            // 7. Spaltenanzahl anpassen (Abwasser- oder Versorgungsleitungsteil in einer Leitung zusammenfassen)
            if (m_Data.m_goMainStart != null)
            {

                // Assumes at least one right column exists; every extra start is placed in that
                // first column.
                Column goFirstCol = (Column)m_Data.XAxisList[(int)ExposedSides.exRight][0];

                GraphicObject_Start goLastStart = m_Data.m_goMainStart;

                // Adds a filler Start for each row above the main start's row up to the last row,
                // linked backwards through SetPrevStartElement. Example: main start in row 0 with
                // 3 rows gives filler starts in rows 1 and 2.
                for (int i = m_Data.m_goMainStart.Row.Index + 1; i < m_Data.m_nIndexRow; i++)
                {
                    GraphicObject_Start goStart = new GraphicObject_Start(this, true);
                    goLastStart.SetPrevStartElement(goStart);
                    goStart.Row = (Row)m_Data.YAxisList[i];
                    goStart.Column = goFirstCol;
                    goStart.AddThisToColumnContainer();
                    goLastStart = goStart;
                }
            }
        }

        #endregion METHODS_PRIVATE_ARRANGE_ROUTINES

        #region METHODS_PRIVATE_CREATE_ELEMENTAR_OBJECTS


        private void CreateFloorGO_Start(out GraphicObject_Start graphicObjectStart)
        {
            // Regular starts are built with false; the filler starts made in
            // ArrangeObjects_FillSpaces use true.
            graphicObjectStart = new GraphicObject_Start(this, false);
        }
        private void CreateFloorGO_Empty(out GraphicObject_Empty graphicObjectEmpty)
        {
            graphicObjectEmpty = new GraphicObject_Empty(this);
        }
        private void CreateFloorGO_Object(out GraphicObject_Object graphicObjectObject, ImageType objectSubType)
        {
            graphicObjectObject = new GraphicObject_Object(objectSubType, this);
        }
        private void CreateFloorGO_Knot(out GraphicObject_Knot graphicObjectKnot, int nSide)
        {
            graphicObjectKnot = new GraphicObject_Knot(this);
            // Knots and angles store the side index they were created for; the other factories
            // leave the side unset.
            graphicObjectKnot.Side = nSide;
        }
        private void CreateFloorGO_Knot_User(out GraphicObject_Knot_User graphicObjectKnotUser)
        {
            graphicObjectKnotUser = new GraphicObject_Knot_User(this);
        }
        private void CreateFloorGO_Angle_User(out GraphicObject_Angle_User graphicObjectAngleUser, ImageType angleSubType, int nSide)
        {
            graphicObjectAngleUser = new GraphicObject_Angle_User(angleSubType, this);
            graphicObjectAngleUser.Side = nSide;
        }

        #endregion EF_FACTORY

        #region METHODS_PRIVATE_XML_READ_WRITE

        /// <summary>
        /// Wraps the version string, the module and a handler for ISerializable. GetObjectData and
        /// the deserializing constructor must use the same keys STRVERSION, MODUL and HANDLERFLOOR.
        /// </summary>
        public class FloorVersionWrapper : ISerializable
        {
            public string m_strVersion;
            public Modul m_Modul;

            public Handler_Floor m_handlerFloor;

            public FloorVersionWrapper()
            {
            }
            //Deserialisation
            public FloorVersionWrapper(SerializationInfo info, StreamingContext context)
            {
                m_strVersion = (String)info.GetValue("STRVERSION", typeof(string));
                m_Modul = (Modul)info.GetValue("MODUL", typeof(Modul));
                m_handlerFloor = (Handler_Floor)info.GetValue("HANDLERFLOOR", typeof(Handler_Floor));
            }
            //serialisation
            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                info.AddValue("STRVERSION", m_strVersion);
                info.AddValue("MODUL", m_Modul);
                info.AddValue("HANDLERFLOOR", m_handlerFloor);
            }
        };

        public void SaveFloorToFile(string strFileName)
        {
            // XML_CreateCloneObjects also refills the imported-object lists from the current graph
            // as a side effect.
            XmlDocument xml = XML_CreateCloneObjects();
            xml.Save(strFileName);
        }

        public XmlDocument FloorToXmlDocument()
        {
            XmlDocument xml = XML_CreateCloneObjects();
            return xml;
        }

        public Handler_Floor LoadFloorFromLib(int nIndex, IReceiver_FloorData DataReceiver, IDropReceiver pParentForm, GridType gridTyp)
        {
            // XmlResolver is null, so external resources referenced by the library file are not
            // fetched. The library is read from the application path.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(Path.Combine(MyGlobals.g_strApplicationPath, MyGlobals.g_libFileName));

            XmlNode libNode = xmlDoc.SelectSingleNode("flatlib");

            Modul tradeNodeModul;
            XmlNode tradeNode = null;

            // The first trade element whose modul attribute parses to MyGlobals.g_startModul is
            // used. An unknown name makes Enum.Parse throw, and no match returns null.
            foreach (XmlNode tn in libNode.SelectNodes("trade"))
            {
                tradeNodeModul = (Modul)Enum.Parse(typeof(Modul), tn.Attributes["modul"].Value);
                if (tradeNodeModul == MyGlobals.g_startModul)
                {
                    tradeNode = tn;
                    break;
                }
            }
            if (tradeNode == null)
            {
                return null;
            }

            int nFloorLibIndex = 0;
            // nIndex is a zero-based position among the flat elements of that trade; an index past
            // the end returns null.
            foreach (XmlNode flatNode in tradeNode.SelectNodes("flat"))
            {
                if (nFloorLibIndex == nIndex)
                {
                    // The clone is built with this handler's module, not with the trade's module
                    // used for the lookup.
                    Handler_Floor hFloor = createCloneObjectFromXmlKnot(m_Modul, xmlDoc, flatNode, DataReceiver, pParentForm, gridTyp);

                    return hFloor;

                }
                nFloorLibIndex++;
            }

            

            return null;


        }

        public Handler_Floor LoadFloorFromFile(string strFileName, IReceiver_FloorData DataReceiver, IDropReceiver pParentForm, GridType gridTyp)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strFileName);
            XmlNode flatNode = xmlDoc.SelectSingleNode("flat");
            // The file's root must be a flat element with a trade attribute naming a Modul value;
            // a floor of another module is rejected with a message and null.
            Modul flatModul = (Modul)Enum.Parse(typeof(Modul), flatNode.Attributes["trade"].Value);
            if (flatModul != m_Modul)
            {
                System.Windows.Forms.MessageBox.Show("Geöffnete Etage ist nicht vom aktuellem Gewerk");
                return null;
            }
            Handler_Floor hFloor = createCloneObjectFromXmlKnot(m_Modul, xmlDoc, flatNode, DataReceiver, pParentForm, gridTyp);
            return hFloor;

        }

        public Handler_Floor createCloneObject(IReceiver_FloorData DataReceiver, IDropReceiver pParentForm, GridType gridType)
        {
            // Copies this floor by writing it to XML and reading it back into the shared clone
            // handler.
            XmlDocument xmlDoc = XML_CreateCloneObjects();
            XmlNode flatNode = xmlDoc.SelectSingleNode("flat");
            return createCloneObjectFromXmlKnot(m_Modul, xmlDoc, flatNode, DataReceiver, pParentForm, gridType);
        }

        public Handler_Floor createCloneObjectFromXmlKnot(Modul modul, XmlDocument xmlDoc, XmlNode floorNode, IReceiver_FloorData DataReceiver, IDropReceiver pParentForm, GridType gridType)
        {
            // The parent is told about the clone before any work starts. All following steps act
            // on MyGlobals.g_ClonedHandlerFloor, not on this instance, and that handler is
            // returned.
            m_pParentForm.OnReceiveCommand(Command.cmdClone_Handler_Floor, 0, 0);


            // The order matters: the XML fills the imported lists, and Init with type 4 reaches
            // the default case that builds the chains and stores their pipe collections. Only then
            // can the saved section values be written into those pipes, and SetNonSerialized needs
            // the finished layout.
            MyGlobals.g_ClonedHandlerFloor.XML_AddCloneObjects(modul, xmlDoc, floorNode);             // Fenster nicht überschreibend über die bestehende neue kopie
            MyGlobals.g_ClonedHandlerFloor.Init(modul, 4);                                            // Elemente anlegen und verbinden
            MyGlobals.g_ClonedHandlerFloor.AddSectionValuesToImportedObjects();
            MyGlobals.g_ClonedHandlerFloor.SetNonSerialized(DataReceiver, pParentForm, gridType);//Belegt nonSerialisierbare Werte im Objekt
            
            return MyGlobals.g_ClonedHandlerFloor;
        }

        public bool XML_AddInnovaObjects(Int32 Atom)
        {
            const Int32 MAX_PATH = 256;

            char[] s = new char[MAX_PATH];
            // The global atom holds the name of the file to import; it is copied into a
            // 256-character buffer.
            NativeWIN32.GlobalGetAtomName((UInt16)Atom, s, MAX_PATH);

            string str = "";
            char ch;
            int n = 0;
            // Characters are collected up to the first NUL to turn the buffer into a string.
            while (true)
            {
                ch = s[n++];
                if (ch == 0)
                {
                    break;
                }
                str = str + ch;
            }
            // An empty name and a missing file are both reported with a message and return false
            // before any XML is read.
            if (0 == str.Length)
            {
                System.Windows.Forms.MessageBox.Show(" Invalid Filename (Zerolength)");
                return false;
            }
            if (!File.Exists(str))
            {
                System.Windows.Forms.MessageBox.Show(str + " not found");
                return false;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(str);

            // Each flow path is one side, chosen by its side attribute. Each symbol in it needs
            // nr, name, id, class, length and angles attributes, and numbers are parsed with
            // MyGlobals.g_CultureInfo.
            foreach (XmlNode wsN in xmlDoc.SelectNodes("innova_HTSCHEMA/innova_FLOOR/innova_FLOW_PATH"))//Seite suchen
            {
                bool bFound = false;
                foreach (XmlNode symbN in wsN.SelectNodes("innova_SYMBOL"))//Seite suchen
                {
                    bFound = false;
                    string strNr = symbN.Attributes["nr"].Value;
                    string strName = symbN.Attributes["name"].Value;
                    string strId = symbN.Attributes["id"].Value;
                    string strClass = symbN.Attributes["class"].Value;
                    string strLength = symbN.Attributes["length"].Value.ToString(MyGlobals.g_CultureInfo);
                    double dLength = double.Parse(strLength, MyGlobals.g_CultureInfo);
                    int nAngleCount = int.Parse(symbN.Attributes["angles"].Value, MyGlobals.g_CultureInfo);

                    ImageType imgType;
                    // A symbol matches an image type when its id equals the type name after the
                    // first underscore, in upper case; for example TW01_Waschtisch gives
                    // WASCHTISCH. A side attribute other than left or right marks the symbol as
                    // found but queues nothing.
                    for (imgType = ImageType.TW_BEGIN; imgType < (ImageType)64; imgType++)
                    {
                        string types = imgType.ToString();
                        types = types.Substring(types.IndexOf('_') + 1);
                        types = types.ToUpper();
                        if (types == strId)
                        {
                            if (wsN.Attributes["side"].Value == "left")
                            {
                                AddImportedObjectL(imgType, dLength, nAngleCount);
                            }
                            else if (wsN.Attributes["side"].Value == "right")
                            {
                                AddImportedObjectR(imgType, dLength, nAngleCount);
                            }
                            bFound = true;
                        }
                    }
                    // An unknown id stops the import with a message and false; symbols already
                    // queued stay in the lists.
                    if (bFound == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Unbekanntes Symbol - Import abgebrochen");
                        return false;
                    }
                }
            }
            return true;
        }

        public void XML_AddCloneObjects(Modul modul, XmlDocument xmlDoc, XmlNode floorNode)
        {
            // Reads each order/side element. direction "right" or "left" selects which room label
            // is set and which list receives the symbols; any other value sets no label and queues
            // no symbols.
            foreach (XmlNode wsN in floorNode.SelectNodes("order/side"))//Seite suchen
            {
                if (wsN.Attributes["direction"].Value == "right")
                {
                    m_Data.m_strRoomTextRight = wsN.Attributes["room_label"].Value;
                }
                else if (wsN.Attributes["direction"].Value == "left")
                {
                    m_Data.m_strRoomTextLeft = wsN.Attributes["room_label"].Value;
                }

                bool bFound = false;

                foreach (XmlNode symbolNode in wsN.SelectNodes("symbol"))//Knoten-Gruppen mit Symbol suchen
                {
                    bFound = false;
                    string strNr = symbolNode.Attributes["nr"].Value;
                    string strId = symbolNode.Attributes["id"].Value;

                    ImageType imgType;
                    ImageType imgType_End;
                    // Only image types of the module's range, from its BEGIN value up to the next
                    // module's BEGIN (ENDINDEX for NG), are matched; unknown modules use the TW
                    // range.
                    switch (modul)
                    {
                        case Modul.TW: imgType = ImageType.TW_BEGIN; imgType_End = ImageType.AW_BEGIN; break;
                        case Modul.AW: imgType = ImageType.AW_BEGIN; imgType_End = ImageType.HZ_BEGIN; break;
                        case Modul.HZ: imgType = ImageType.HZ_BEGIN; imgType_End = ImageType.NG_BEGIN; break;
                        case Modul.NG: imgType = ImageType.NG_BEGIN; imgType_End = ImageType.ENDINDEX; break;
                        default: imgType = ImageType.TW_BEGIN; imgType_End = ImageType.AW_BEGIN; break;
                    }
                    for (; imgType < imgType_End; imgType++)
                    {
                        string types = imgType.ToString();
                        types = types.Substring(types.IndexOf('_') + 1);
                        types = types.ToUpper();
                        if (types == strId)
                        {
                            ImportedObject impObj = new ImportedObject();
                            impObj.m_imgType = imgType;

                            // Each pipe_data child fills the horizontal or vertical data according
                            // to connection_dir. The length is parsed with MyGlobals.g_CultureInfo
                            // and the flags with Boolean.Parse, which accepts the True/False text
                            // written by XML_AddThisFloor.
                            foreach (XmlNode pipeNode in symbolNode.SelectNodes("pipe_data"))
                            {
                                if (pipeNode.Attributes["connection_dir"].Value == "horz")
                                {
                                    impObj.importedPipeData_Horz.m_dlength = double.Parse(pipeNode.Attributes["length"].Value, MyGlobals.g_CultureInfo);
                                    impObj.importedPipeData_Horz.m_nAngleCount = Int32.Parse(pipeNode.Attributes["angle_count"].Value, MyGlobals.g_CultureInfo);
                                    impObj.importedPipeData_Horz.m_bAngleFromDrawing = Boolean.Parse(pipeNode.Attributes["b_angle_from_drawing"].Value);
                                    impObj.importedPipeData_Horz.m_bLengthFromDrawing = Boolean.Parse(pipeNode.Attributes["b_length_from_Drawing"].Value);
                                }
                                else if (pipeNode.Attributes["connection_dir"].Value == "vert")
                                {
                                    impObj.importedPipeData_Vert.m_dlength = double.Parse(pipeNode.Attributes["length"].Value, MyGlobals.g_CultureInfo);
                                    impObj.importedPipeData_Vert.m_nAngleCount = Int32.Parse(pipeNode.Attributes["angle_count"].Value, MyGlobals.g_CultureInfo);
                                    impObj.importedPipeData_Vert.m_bAngleFromDrawing = Boolean.Parse(pipeNode.Attributes["b_angle_from_drawing"].Value);
                                    impObj.importedPipeData_Vert.m_bLengthFromDrawing = Boolean.Parse(pipeNode.Attributes["b_length_from_Drawing"].Value);
                                }

                            }
                            if (wsN.Attributes["direction"].Value == "left")
                            {
                                m_importedObjectListL.Add(impObj);
                            }
                            else if (wsN.Attributes["direction"].Value == "right")
                            {
                                m_importedObjectListR.Add(impObj);
                            }

                            bFound = true;
                        }

                    }
                    // An unknown symbol id ends the import with a message; symbols read before it
                    // stay queued.
                    if (bFound == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Unbekanntes Symbol - Import abgebrochen");
                        return;
                    }
                }
            }

        }


        public void AddSectionValuesToImportedObjects()
        {
            // Writes the imported pipe values into the pipe collections created by the default
            // case of ArrangeObjects_Create. Every object must therefore have m_pcHorz set,
            // meaning the lists must be unchanged since that build. A missing Section is created
            // first. SetGoModifyAuto is then called with the section's own data after length,
            // angle count and length flag are copied.
            ImportedObject impObj;

            foreach (ImportedObject io in m_importedObjectListL)
            {

                impObj = io;

                if (impObj.m_pcHorz.Section == null)
                {
                    impObj.m_pcHorz.Section = new Section();
                }

                impObj.m_pcHorz.Section.SectionData.m_nAngleCount = impObj.importedPipeData_Horz.m_nAngleCount;
                impObj.m_pcHorz.Section.SectionData.m_bLengthFromDrawing = impObj.importedPipeData_Horz.m_bLengthFromDrawing;
                impObj.m_pcHorz.Section.SectionData.m_dLength = impObj.importedPipeData_Horz.m_dlength;
                impObj.m_pcHorz.Section.SetGoModifyAuto(impObj.m_pcHorz.Section.SectionData);

                // m_pcVert is null for the last object of a side, so its vertical pipe keeps its
                // defaults.
                if (impObj.m_pcVert != null)
                {
                    if (impObj.m_pcVert.Section == null)
                    {
                        impObj.m_pcVert.Section = new Section();
                    }

                    impObj.m_pcVert.Section.SectionData.m_nAngleCount = impObj.importedPipeData_Vert.m_nAngleCount;
                    impObj.m_pcVert.Section.SectionData.m_bLengthFromDrawing = impObj.importedPipeData_Vert.m_bLengthFromDrawing;
                    impObj.m_pcVert.Section.SectionData.m_dLength = impObj.importedPipeData_Vert.m_dlength;
                    impObj.m_pcVert.Section.SetGoModifyAuto(impObj.m_pcVert.Section.SectionData);
                }

            }
            foreach (ImportedObject io in m_importedObjectListR)
            {

                impObj = io;

                if (impObj.m_pcHorz.Section == null)
                {
                    impObj.m_pcHorz.Section = new Section();
                }

                impObj.m_pcHorz.Section.SectionData.m_nAngleCount = impObj.importedPipeData_Horz.m_nAngleCount;
                impObj.m_pcHorz.Section.SectionData.m_bLengthFromDrawing = impObj.importedPipeData_Horz.m_bLengthFromDrawing;
                impObj.m_pcHorz.Section.SectionData.m_dLength = impObj.importedPipeData_Horz.m_dlength;
                impObj.m_pcHorz.Section.SetGoModifyAuto(impObj.m_pcHorz.Section.SectionData);

                if (impObj.m_pcVert != null)
                {
                    if (impObj.m_pcVert.Section == null)
                    {
                        impObj.m_pcVert.Section = new Section();
                    }

                    impObj.m_pcVert.Section.SectionData.m_nAngleCount = impObj.importedPipeData_Vert.m_nAngleCount;
                    impObj.m_pcVert.Section.SectionData.m_bLengthFromDrawing = impObj.importedPipeData_Vert.m_bLengthFromDrawing;
                    impObj.m_pcVert.Section.SectionData.m_dLength = impObj.importedPipeData_Vert.m_dlength;
                    impObj.m_pcVert.Section.SetGoModifyAuto(impObj.m_pcVert.Section.SectionData);
                }

            }
        }

        private XmlDocument XML_CreateCloneObjects()
        {
            // Creates a new document with a UTF-8 declaration and a flat root carrying
            // flat_version 1 and the module name as trade. The floor content is added with strand
            // and floor index 0.
            XmlDocument xmlDoc = new XmlDocument();

            XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDoc.InsertBefore(xmldecl, xmlDoc.DocumentElement);

            XmlElement flatNode = xmlDoc.CreateElement("flat");
            flatNode.SetAttribute("flat_version", "1");
            flatNode.SetAttribute("trade", m_Modul.ToString());
            xmlDoc.AppendChild(flatNode);

            XML_AddThisFloor(ref xmlDoc, ref flatNode, 0,0);

            return xmlDoc;
        }


        public void XML_AddThisFloor(ref XmlDocument xmlDoc, ref XmlElement rootNode, int nStrandIndex, int nFloorIndex)
        {
            // Clears both lists so they describe only the current graph; symbols queued but not
            // yet built are lost.
            m_importedObjectListR.Clear();
            m_importedObjectListL.Clear();

            GraphicObject_Base goIn;
            GraphicObject_Base goOut;

            GraphicObject_Object goObjIn;
            PipeCollection pcIn;

            PipeCollection pcOut;

            PipeCollection pczIn;
            bool isLastObject;


            // Walks the chain on Start output 0. It continues only while each pipe ends exactly in
            // a GraphicObject_Knot whose output 1 ends exactly in a GraphicObject_Object, since
            // GetType is compared rather than tested with is. The walk stops at the first other
            // shape, so only the leading knot and symbol pairs are saved.
            pcOut = m_Data.m_goMainStart.GetPipeCollectionOut(0);
            while (true)
            {
                goOut = pcOut.GraphicObjectOut;
                if (goOut.GetType() != typeof(GraphicObject_Knot))
                {
                    break;
                }


                pczIn = goOut.GetPipeCollectionOut(1);
                pcIn = pczIn;
                goIn = pcIn.GraphicObjectOut;



                if (goIn.GetType() != typeof(GraphicObject_Object))
                {
                    break;
                }
                goObjIn = (GraphicObject_Object)goIn;

                //wird nur übergeben um Section auszulesen. Section zum Größenauslesen
                PipeCollection pczOut = goOut.GetPipeCollectionOut(0);
                // The symbol is the last one when its knot's output 0 does not lead to another
                // knot. Example: K0 leads to K1 and K1 to an empty place, so the symbol on K0 is
                // not last and the one on K1 is.
                if (pczOut.GraphicObjectOut.GetType() == typeof(GraphicObject_Knot))
                {
                    isLastObject = false;
                }
                else
                {
                    isLastObject = true;
                }

                // pcOut is the pipe into the knot and pcIn the pipe from the knot to the symbol;
                // the walk then moves on along the knot's output 0.
                AddImportedObject(goObjIn, pcOut, pcIn, 'r', isLastObject);
                pcOut = pczOut;
            }

            // Same walk for Start output 1, queued as the left side.
            pcOut = m_Data.m_goMainStart.GetPipeCollectionOut(1);
            while (true)
            {
                goOut = pcOut.GraphicObjectOut;
                if (goOut.GetType() != typeof(GraphicObject_Knot))
                {
                    break;
                }

                pczIn = goOut.GetPipeCollectionOut(1);
                pcIn = pczIn;
                goIn = pcIn.GraphicObjectOut;

                if (goIn.GetType() != typeof(GraphicObject_Object))
                {
                    break;
                }
                goObjIn = (GraphicObject_Object)goIn;
                PipeCollection pczOut = goOut.GetPipeCollectionOut(0);
                if (pczOut.GraphicObjectOut.GetType() == typeof(GraphicObject_Knot))
                {
                    isLastObject = false;
                }
                else
                {
                    isLastObject = true;
                }


                AddImportedObject(goObjIn, pcOut, pcIn, 'l', isLastObject);
                pcOut = pczOut;
            }

            XmlElement positionNode;
            // The position element records the strand and floor indices passed in;
            // XML_CreateCloneObjects passes 0 and 0.
            positionNode = xmlDoc.CreateElement("position");
            positionNode.SetAttribute("strand_index", nStrandIndex.ToString());
            positionNode.SetAttribute("floor_index", nFloorIndex.ToString());
            rootNode.AppendChild(positionNode);

            XmlElement orderNode;
            orderNode = xmlDoc.CreateElement("order");

            rootNode.AppendChild(orderNode);

            XmlElement sideNode;
            sideNode = xmlDoc.CreateElement("side");
            sideNode.SetAttribute("direction", "right");
            sideNode.SetAttribute("room_label", m_Data.m_strRoomTextRight);
            orderNode.AppendChild(sideNode);

            int i = 0;


            // Each right symbol gets a running nr from 0 and its image type name without the
            // prefix up to the first underscore, in upper case. XML_AddCloneObjects matches that
            // id the same way. The horizontal pipe_data is always written, the vertical one only
            // for symbols not marked last.
            foreach (ImportedObject impObj in m_importedObjectListR)
            {
                XmlElement symbolNode = xmlDoc.CreateElement("symbol");
                string imgType = impObj.m_imgType.ToString();
                imgType = imgType.Substring(imgType.IndexOf('_') + 1);
                imgType = imgType.ToUpper();

                symbolNode.SetAttribute("nr", i.ToString());
                symbolNode.SetAttribute("id", imgType);

                XmlElement pipeNode;
                pipeNode = xmlDoc.CreateElement("pipe_data");
                pipeNode.SetAttribute("connection_dir", "horz");
                pipeNode.SetAttribute("b_angle_from_drawing", impObj.importedPipeData_Horz.m_bAngleFromDrawing.ToString());
                pipeNode.SetAttribute("angle_count", impObj.importedPipeData_Horz.m_nAngleCount.ToString());
                pipeNode.SetAttribute("b_length_from_Drawing", impObj.importedPipeData_Horz.m_bLengthFromDrawing.ToString());

                // Lengths are written with MyGlobals.g_CultureInfo, the same culture used to parse
                // them when loading.
                pipeNode.SetAttribute("length", impObj.importedPipeData_Horz.m_dlength.ToString(MyGlobals.g_CultureInfo));
                symbolNode.AppendChild(pipeNode);

                if (!impObj.b_IsLastObject)
                {
                    pipeNode = xmlDoc.CreateElement("pipe_data");
                    pipeNode.SetAttribute("connection_dir", "vert");
                    pipeNode.SetAttribute("b_angle_from_drawing", impObj.importedPipeData_Vert.m_bAngleFromDrawing.ToString());
                    pipeNode.SetAttribute("angle_count", impObj.importedPipeData_Vert.m_nAngleCount.ToString());
                    pipeNode.SetAttribute("b_length_from_Drawing", impObj.importedPipeData_Vert.m_bLengthFromDrawing.ToString());

                    pipeNode.SetAttribute("length", impObj.importedPipeData_Vert.m_dlength.ToString(MyGlobals.g_CultureInfo));
                    symbolNode.AppendChild(pipeNode);
                }


                i++;
                sideNode.AppendChild(symbolNode);
            }
            // Appending the existing order element again moves it to the end of the root rather
            // than adding a second copy, so the document keeps one order element.
            rootNode.AppendChild(orderNode);

            sideNode = xmlDoc.CreateElement("side");
            sideNode.SetAttribute("direction", "left");
            sideNode.SetAttribute("room_label", m_Data.m_strRoomTextLeft);
            orderNode.AppendChild(sideNode);
            i = 0;

            // The left side is written the same way, with nr starting again at 0.
            foreach (ImportedObject impObj in m_importedObjectListL)
            {
                XmlElement symbolNode = xmlDoc.CreateElement("symbol");
                string imgType = impObj.m_imgType.ToString();

                imgType = imgType.Substring(imgType.IndexOf('_') + 1);
                imgType = imgType.ToUpper();

                symbolNode.SetAttribute("nr", i.ToString());
                symbolNode.SetAttribute("id", imgType);

                XmlElement pipeNode;
                pipeNode = xmlDoc.CreateElement("pipe_data");
                pipeNode.SetAttribute("connection_dir", "horz");
                pipeNode.SetAttribute("b_angle_from_drawing", impObj.importedPipeData_Horz.m_bAngleFromDrawing.ToString());
                pipeNode.SetAttribute("angle_count", impObj.importedPipeData_Horz.m_nAngleCount.ToString());
                pipeNode.SetAttribute("b_length_from_Drawing", impObj.importedPipeData_Horz.m_bLengthFromDrawing.ToString());

                pipeNode.SetAttribute("length", impObj.importedPipeData_Horz.m_dlength.ToString(MyGlobals.g_CultureInfo));
                symbolNode.AppendChild(pipeNode);

                if (!impObj.b_IsLastObject)
                {
                    pipeNode = xmlDoc.CreateElement("pipe_data");
                    pipeNode.SetAttribute("connection_dir", "vert");
                    pipeNode.SetAttribute("b_angle_from_drawing", impObj.importedPipeData_Vert.m_bAngleFromDrawing.ToString());
                    pipeNode.SetAttribute("angle_count", impObj.importedPipeData_Vert.m_nAngleCount.ToString());
                    pipeNode.SetAttribute("b_length_from_Drawing", impObj.importedPipeData_Vert.m_bLengthFromDrawing.ToString());

                    pipeNode.SetAttribute("length", impObj.importedPipeData_Vert.m_dlength.ToString(MyGlobals.g_CultureInfo));
                    symbolNode.AppendChild(pipeNode);
                }

                i++;
                sideNode.AppendChild(symbolNode);
            }
        }

        #endregion METHODS_PRIVATE_XML_READ_WRITE
    }
    #endregion ElementarFloorObjects
}
