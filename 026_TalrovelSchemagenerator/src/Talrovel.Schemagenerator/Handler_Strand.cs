/*
 * Holds the floors of one strand as Handler_Floor entries in StrandData, gives their objects
 * raster row and column indices, paints them in one of three stretch modes and maps mouse
 * positions back to objects. Floors come either from Levels through Init or from XML through
 * XMLInit. After creation, and after most copies or replacements, ArrangeStarnds_BuildRasterIndex
 * recomputes m_nMaxCol and m_nMaxRow, which drive the widths in GetMaxWidth, PaintStrand and
 * GetGoFromMousePosition. setDrawLimits must come before painting or hit testing, since both read
 * the bounds, floor-count height and scroll row it stores. PaintStrand sets m_nLabelWidth, which
 * the labels and the normal-mode hit test read. Each floor keeps two object lists: index 1 is
 * drawn left of the strand symbol and index 0 to its right.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Class handels data and view of a strand
    /// </summary>
    public class Handler_Strand : IDropReceiver, IReceiver_FloorData
    {
        //***************
        //constants
        //***************
        public static readonly int m_nRectHeight = 24;
        /// <summary>
        /// Each cell is 24 by 24 pixels, and with the 5-pixel gaps below one raster step is 29
        /// pixels both across and down.
        /// </summary>
        public static readonly int m_nRectWidth = 24;
        //***************
        public static readonly int m_nFloorLabelWidth = 60;
        public static readonly int m_nRectDistanceHeight = 5;
        public static readonly int m_nRectDistanceWidth = 5;
        /// <summary>
        /// Same as the cell width, so a wall takes exactly one icon column.
        /// </summary>
        public static readonly int m_nWallWidth = Handler_Strand.m_nRectWidth;
        //***************
        public static readonly int m_nLabelHeight = Handler_Strand.m_nRectHeight;
        public static readonly int m_nFloorLabelHeight = Handler_Strand.m_nRectHeight;
        /// <summary>
        /// 24 + 5 = 29: the vertical pitch from one floor row to the next.
        /// </summary>
        public static readonly int m_nRectAndDistHeight = Handler_Strand.m_nRectHeight + Handler_Strand.m_nRectDistanceHeight;
        /// <summary>
        /// 24 + 5 = 29: the horizontal pitch between raster columns, used for every column-to-pixel
        /// conversion here.
        /// </summary>
        public static readonly int m_nRectAndDistWidth = Handler_Strand.m_nRectWidth + Handler_Strand.m_nRectDistanceWidth;
        // draw format für text
        private static readonly TextFormatFlags m_TextFormatFlags = (TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter);

        //***************
        //class variables
        //***************
        /// <summary>
        /// class variable, containter for all FloorHandler ser data (collection)
        /// </summary>
        public StrandData m_Data;
        /// <summary>
        /// class variable set drawing limit
        /// </summary>
        public int m_xMin;
        /// <summary>
        /// class variable set drawing limit
        /// </summary>
        public int m_xMax;
        /// <summary>
        /// class variable set drawing limit
        /// </summary>
        public int m_yMin;
        /// <summary>
        /// class variable set drawing limit
        /// </summary>
        public int m_yMax;

        private Font m_font;//class variable, drawing font
        private Modul m_Modul;//class variable, for what modul is this data
        /// <summary>
        /// Y coordinate just below the last floor row, set in setDrawLimits as m_yMin plus floor
        /// count times 29; it decides where the bottom label goes and how hit testing treats the
        /// area below the floors.
        /// </summary>
        private int m_nFloorCountHeight;//calculated height of strand with all is floors
        /// <summary>
        /// Selects the layout used by painting, width, raster-count and hit-test methods: full
        /// object rows, strand symbol only, or strand between two text boxes.
        /// </summary>
        private StrectchMode m_StretchMode;
        /// <summary>
        /// The text widths are pixel values derived from the raster counts in the constructor and
        /// used only in StretchText mode.
        /// </summary>
        private int m_nTextWidthLeft;
        private int m_nTextWidthRight;
        private int m_nTextWidthLeftRaster;
        private int m_nTextWidthRightRaster;
        private int m_nTextWidthAll;
        /// <summary>
        /// Handed to every Handler_Floor this strand creates.
        /// </summary>
        private DlgWizard_Prop_Data_Base[] m_dataPropArray;

        /// <summary>
        /// Index of the first floor shown; the hit test adds it to the visible row to get the index
        /// in the floor list.
        /// </summary>
        public int m_nScrollRow;
        //************************
        //to get non serial dta 
        public Cable m_objCable;
        /// <summary>
        /// Zero until the first PaintStrand call, which sets it to the total pixel width of both
        /// object sides plus the strand cell.
        /// </summary>
        public int m_nLabelWidth;

        IDropReceiver m_pParentForm;
        IReceiver_StrandData m_DataReceiver;

        /// <summary>
        /// Re-attaches the receiver and parent form, which live outside the strand data, and passes
        /// them to every floor with this strand as the floor's receiver, so floor events reach
        /// OnReceiveData here.
        /// </summary>
        public void SetNonSerialized(IReceiver_StrandData DataReceiver, IDropReceiver pParentForm)
        {
            m_DataReceiver = DataReceiver;
            m_pParentForm = pParentForm;
            foreach (Handler_Floor hndlrFloor in m_Data.m_FloorList)
            {
                hndlrFloor.SetNonSerialized(this, m_pParentForm, GridType.Strand);
            }
        }
        /// <summary>
        /// to set 
        /// </summary>
        public StrectchMode StrectchMode
        {
            get
            {
                return m_StretchMode;
            }
            set
            {
                m_StretchMode = value;
            }
        }

        /// <summary>
        /// to get
        /// </summary>
        /// <returns></returns>
        public GridType GetHandlerGridType()
        {
            return GridType.Strand;
        }

        public Modul GetModul()
        {
            return m_Modul;
        }

        /// <summary>
        /// Reports empty while the two longest sides add up to at most 2 columns: one object on
        /// each side gives 1 + 1 - 2 = 0 and counts as empty, while sides of 2 and 1 give 1 and do
        /// not.
        /// </summary>
        public bool isEmpty()
        {
            if (m_Data.m_nMaxCol[1] + m_Data.m_nMaxCol[0] - 2 > 0)
                return false;
            return true;
        }


        /// <summary>
        /// The constructor starts in normal stretch mode and sets up the text-mode widths; floors
        /// are only added by Init or XMLInit.
        /// </summary>
        public Handler_Strand(IDropReceiver pParentForm, IReceiver_StrandData DataReceiver, Cable objCable, DlgWizard_Prop_Data_Base[] dataPropArray)
        {
            m_Data = new StrandData();
            m_pParentForm = pParentForm;
            m_DataReceiver = DataReceiver;
            m_Modul = Modul.NONE;
            m_objCable = objCable;
            m_dataPropArray = dataPropArray;

            m_font = new Font("Microsoft Sans Serif", 10);
            m_StretchMode = StrectchMode.StretchNormal;

            m_nTextWidthLeftRaster = 4;
            m_nTextWidthRightRaster = 4;
            m_nTextWidthLeft = m_nTextWidthLeftRaster * m_nRectAndDistWidth;
            m_nTextWidthRight = m_nTextWidthRightRaster * m_nRectAndDistWidth;
            // With 4 raster columns per side, each text box is 4 × 29 = 116 pixels, and the total
            // is 116 + 116 + 3 × 5 + 24 = 271 pixels.
            m_nTextWidthAll = m_nTextWidthLeft + m_nTextWidthRight + (3 * m_nRectDistanceWidth) + m_nRectWidth;
        }

        public void OnReceiveCommand(Command cmd, int nData1, int nData2)
        {
        }

        public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
        {
            //weiterleiten
            m_pParentForm.OnReceiveDrop(graphicObjectSender, graphicObjectReceiver);
        }

        /// <summary>
        /// Called by a floor after it changes. A pending cmdRemoveAndCopy_Handler_Floor replaces
        /// the floor under the drop target with a clone of the dragged object's floor. Both of the
        /// reporting floor's object lists are then sorted descending, the raster indices are
        /// rebuilt and the receiver is notified.
        /// </summary>
        public void OnReceiveData(FloorData data, bool bRedraw)
        {
            //on floor wait for copy - er wird gemäß parent form sich selbst löschen
            if (data.m_waitCommand == Command.cmdRemoveAndCopy_Handler_Floor)
            {
                // The command is cleared before the replacement so the same request is not carried
                // out again on a later notification.
                data.m_waitCommand = Command.cmdNone;
                Handler_Floor hndlrFloorTarget;

                for (int i = 0; i < m_Data.m_FloorList.Count; i++)
                {
                    // This is a reference comparison on the list entry, so only the very handler
                    // instance that owns the drop target is replaced.
                    if (m_Data.m_FloorList[i] == (object)data.m_goWaitCmdGoDrop.m_floorHandler)//hier wird das source gefunden und durch neu ersetzt
                    {
                        Handler_Floor hndlrFloorSource = (Handler_Floor)data.m_goWaitCmdGoDrag.m_floorHandler;//wer ist der source - der bot sich hier an
                        //copy des Source wird direkt zugewiesen
                        hndlrFloorTarget = hndlrFloorSource.createCloneObject(this, m_pParentForm, GridType.Strand);
                        m_Data.m_FloorList[i] = (Handler_Floor)hndlrFloorTarget;

                        break; //aus der schleife raus
                    }
                }
            }

            if (data != null)
            {
                // ArrayList.Sort uses each element's IComparable, and Reverse then turns the
                // ascending result into descending order; that order is what the raster columns
                // and painting follow.
                data.m_nCustomerObjectList[0].Sort();
                data.m_nCustomerObjectList[0].Reverse();
                data.m_nCustomerObjectList[1].Sort();
                data.m_nCustomerObjectList[1].Reverse();
            }

            // Indices are rebuilt before updateCopy so the receiver gets current m_nMaxCol and
            // m_nMaxRow values.
            ArrangeStarnds_BuildRasterIndex();
            updateCopy();
        }
        /// <summary>
        /// Overwrites the floor at the given index, which must lie inside the floor list, with a
        /// clone of the source, sorts the clone's lists descending and rebuilds indices. Unlike
        /// OnReceiveData, it does not notify the receiver.
        /// </summary>
        public void copyToOneFloor(Handler_Floor hndlrFloorSource, int nHndlrFloorTargetIndex)
        {

            Handler_Floor hndlrFloorTarget = null;
            //copy des Source wird direkt zugewiesen
            hndlrFloorTarget = hndlrFloorSource.createCloneObject(this, m_pParentForm, GridType.Strand);
            m_Data.m_FloorList[nHndlrFloorTargetIndex] = (Handler_Floor)hndlrFloorTarget;

            if (hndlrFloorTarget != null)
            {
                hndlrFloorTarget.FloorData.m_nCustomerObjectList[0].Sort();
                hndlrFloorTarget.FloorData.m_nCustomerObjectList[0].Reverse();
                hndlrFloorTarget.FloorData.m_nCustomerObjectList[1].Sort();
                hndlrFloorTarget.FloorData.m_nCustomerObjectList[1].Reverse();
            }

            ArrangeStarnds_BuildRasterIndex();
        }
        public void copyToAllFloors(Handler_Floor hndlrFloorSource)
        {
            Handler_Floor hndlrFloorTarget = null;

           
            for (int i = 0; i < m_Data.m_FloorList.Count; i++)
            {
                //copy des Source wird direkt zugewiesen
                hndlrFloorTarget = hndlrFloorSource.createCloneObject(this, m_pParentForm, GridType.Strand);
                m_Data.m_FloorList[i] = (Handler_Floor)hndlrFloorTarget;

                if (hndlrFloorTarget != null)
                {
                    hndlrFloorTarget.FloorData.m_nCustomerObjectList[0].Sort();
                    hndlrFloorTarget.FloorData.m_nCustomerObjectList[0].Reverse();
                    hndlrFloorTarget.FloorData.m_nCustomerObjectList[1].Sort();
                    hndlrFloorTarget.FloorData.m_nCustomerObjectList[1].Reverse();
                }
            }

            ArrangeStarnds_BuildRasterIndex();
        }
        /// <summary>
        /// Copies floor by floor by index into the target strand, which must already hold at least
        /// as many floors; entries are overwritten, not added. The clones are bound to the target,
        /// which then rebuilds its indices and notifies its own receiver; the object lists are not
        /// re-sorted here.
        /// </summary>
        public void copyFullStrand(Handler_Strand handlerStrandCopyTo)
        {

            Handler_Floor hndlrFloorTarget = null;
            Handler_Floor hndlrFloorSourceTemp = null;

            for (int i = 0; i < m_Data.m_FloorList.Count; i++)
            {
                hndlrFloorSourceTemp = (Handler_Floor)m_Data.m_FloorList[i];
                hndlrFloorTarget = hndlrFloorSourceTemp.createCloneObject(handlerStrandCopyTo, this.m_pParentForm, GridType.Strand);
                handlerStrandCopyTo.m_Data.m_FloorList[i] = (Handler_Floor)hndlrFloorTarget;
            }

            handlerStrandCopyTo.ArrangeStarnds_BuildRasterIndex();
            handlerStrandCopyTo.updateCopy();
        }

        /// <summary>
        /// Replaces floor nFloorTo with a clone of floor nFloorFrom; both indices must be in range.
        /// The lists are not sorted and the receiver is not notified.
        /// </summary>
        public void copyFullFloor(int nFloorFrom, int nFloorTo)
        {
            Handler_Floor hndlrFloorTarget = null;
            Handler_Floor hndlrFloorSource = null;

            hndlrFloorSource = (Handler_Floor)m_Data.m_FloorList[nFloorFrom];
            hndlrFloorTarget = hndlrFloorSource.createCloneObject(this, this.m_pParentForm, GridType.Strand);
            m_Data.m_FloorList[nFloorTo] = (Handler_Floor)hndlrFloorTarget;
            ArrangeStarnds_BuildRasterIndex();

        }

        public void updateCopy()
        {
            // Passes the live StrandData instance.
            m_DataReceiver.OnReceiveData(m_Data);//update wird gfordert
        }

        public void Init(Levels objLevels, Modul modul)
        {
            //create all handlers for floor
            ArrangeStrands_Create(objLevels, modul);

            // for each handlers create the strand data list
            ArrangeStarnds_BuildRasterIndex();
        }

        public void XMLInit(XmlDocument xmlDoc, XmlNode xmlStrandModulNode, Levels objLevels, Modul modul, int nStrandIndex)
        {
            //create all handlers for floor
            XMLArrangeStrands_Create(xmlDoc, xmlStrandModulNode, objLevels, modul, nStrandIndex);

            // for each handlers create the strand data list
            ArrangeStarnds_BuildRasterIndex();
        }

        /// <summary>
        /// Creates one floor per level in level order, so floor index equals level index.
        /// </summary>
        private void ArrangeStrands_Create(Levels objLevels, Modul modul)
        {
            Handler_Floor hndlrFloor;

            foreach (Level objTempLevel in objLevels.m_LevelList)
            {
                hndlrFloor = new Handler_Floor(m_pParentForm, this, GridType.Strand, m_dataPropArray);
                hndlrFloor.Init(modul, 2);

                m_Data.m_FloorList.Add(hndlrFloor);
            }
        }

        /// <summary>
        /// For each level index, scans every room node under the module node and adds a floor for
        /// each node whose position matches this strand and that level. Because the level loop is
        /// on the outside, floors come out in level order. A level with no matching node adds no
        /// floor and one with two matches adds two, so floor index can differ from level index.
        /// Each room node needs a position child carrying both index attributes.
        /// </summary>
        private void XMLArrangeStrands_Create(XmlDocument xmlDoc, XmlNode xmlStrandModulNode, Levels objLevels, Modul modul, int nStrandIndex)
        {
            int nFloorCount = 0;

            int nStrandIndexT;
            int nFloorIndexT;
            XmlNode xmlPositionNode;

            foreach (Level objTempLevel in objLevels.m_LevelList)
            {
                //Handler für jede Fl0r
                //***********
                //drei Schichten durchgehen bzw. geschachtelte loops
                //level->strand-> floor
                //*******

                //floors zu strang hinzufügen
                foreach (XmlNode xmlTempRoomNode in xmlStrandModulNode)
                {
                    //get child node of andy room node
                    xmlPositionNode = xmlTempRoomNode.SelectSingleNode("position");
                    //get strand index and floor index (cannot be none)
                    nStrandIndexT = Int32.Parse(xmlPositionNode.Attributes["strand_index"].Value, MyGlobals.g_CultureInfo);
                    // Parsing uses the global culture; a missing attribute or non-numeric text
                    // throws out of this method.
                    nFloorIndexT = Int32.Parse(xmlPositionNode.Attributes["floor_index"].Value, MyGlobals.g_CultureInfo);

                    // Example: for nStrandIndex 2, on the first level pass (nFloorCount 0) only
                    // room nodes with strand_index 2 and floor_index 0 are taken.
                    if (nStrandIndex == nStrandIndexT && nFloorCount == nFloorIndexT)//gerade im richtigem etage und im richtigen strang
                    {   //hier durch die drei schlaufen
                        //create floor handler
                        MyGlobals.g_ClonedHandlerFloor = new Handler_Floor(m_pParentForm, this, GridType.Strand, m_dataPropArray);
                        //create Object from xml and add object to strand row-collections
                        MyGlobals.g_ClonedHandlerFloor.XML_AddCloneObjects(modul, xmlDoc, xmlTempRoomNode);
                        // The objects are loaded from XML first, then Init runs and section values
                        // are applied to them, and only then is the floor added to the list.
                        MyGlobals.g_ClonedHandlerFloor.Init(modul, 4);

                        MyGlobals.g_ClonedHandlerFloor.AddSectionValuesToImportedObjects();
                        //add floors to strand
                        m_Data.m_FloorList.Add(MyGlobals.g_ClonedHandlerFloor);
                    }
                } // Ende for (xmlRoomNode

                // Advances once per level, whether or not any room node matched it.
                nFloorCount++;
            }// Ende for level
        }

        /// <summary>
        /// Gives every object its floor's position as row and its position within its own side list
        /// as column, counting from 0 on each side separately. m_nMaxCol[i] becomes the longest
        /// list of side i across all floors. Example: two floors with side-0 counts 3 and 1 and
        /// side-1 counts 0 and 2 give m_nMaxCol = {3, 2} and m_nMaxRow = 2.
        /// </summary>
        private void ArrangeStarnds_BuildRasterIndex()
        {
            FloorData data;
            ArrayList list;

            int nRowCount = 0;//zeilennummer

            m_Data.m_nMaxCol[0] = 0;
            m_Data.m_nMaxCol[1] = 0;
            m_Data.m_nMaxRow = m_Data.m_FloorList.Count;
            int nColCount;

            foreach (Handler_Floor hndlrFloor in m_Data.m_FloorList)
            {
                data = hndlrFloor.FloorData;
                for (int i = 0; i < 2; i++)//zweimal durchgehen erstmal die untere dann die obere(wichtig)
                {
                    //erzeuge data row, das wird nachher zu rasterindex konvertiert
                    list = data.m_nCustomerObjectList[i];
                    nColCount = 0;

                    foreach (GraphicObject_Base go in list)
                    {
                        // Both sides of a floor share its row index, and column indices restart at
                        // 0 for each side, so Column.Index alone does not tell which side an
                        // object is on.
                        go.Row.Index = nRowCount;
                        go.Column.Index = nColCount++;
                    }
                    if (nColCount > m_Data.m_nMaxCol[i]) m_Data.m_nMaxCol[i] = nColCount;
                }
                nRowCount++;
            }
        }

        //*************
        //public helpers
        //***********8

        public void setDrawLimits(int xMin, int xMax, int yMin, int yMax, int nFloorCount, int nScrollRow)
        {
            m_xMin = xMin;
            m_xMax = xMax;
            m_yMin = yMin;
            m_yMax = yMax;

            // Example: yMin 30 with 10 floors puts the line below the last floor at 30 + 10 × 29 =
            // 320.
            m_nFloorCountHeight = m_yMin + nFloorCount * m_nRectAndDistHeight;

            m_nScrollRow = nScrollRow;
        }

        public int GetRasterCount()
        {
            // The extra column is the strand symbol between the two sides.
            return m_Data.m_nMaxCol[0] + m_Data.m_nMaxCol[1] + 1;
        }

        /// <summary>
        /// check if strand is visible in visible area, for perfomance only
        /// </summary>
        /// <returns></returns>
        public bool IsVisible()
        {
            int nWidth = m_Data.m_nWidthOffSet;
            int nMaxWidth = GetMaxWidth();

            // Only the horizontal extent is tested. Example: an offset of 500 with xMax 400 is not
            // visible, and neither is an offset of -300 with width 174 and xMin 0, since -126 < 0.
            if (nWidth + nMaxWidth < m_xMin || nWidth > m_xMax) return false;
            return true;
        }

        /// <summary>
        /// return width of strand by using all its rasters
        /// </summary>
        /// <returns></returns>
        public int GetMaxWidth()
        {
            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:
                    // Example: sides of 3 and 2 give (3 + 2 + 1) × 29 = 174 pixels.
                    return ((m_Data.m_nMaxCol[0] + m_Data.m_nMaxCol[1] + 1) * m_nRectAndDistWidth);

                case StrectchMode.StretchMin:
                    // Only the strand column is shown, so the width is one raster step.
                    return m_nRectAndDistWidth;

                case StrectchMode.StretchText:
                    // The fixed 271-pixel text layout, independent of object counts.
                    return m_nTextWidthAll;
            }
            // Reached only for a value outside the three handled modes.
            return 0;
        }

        /// <summary>
        /// paint strands label on top - also with label
        /// </summary>
        /// <param name="e"></param>
        public void PaintStrandLabelUp(ref PaintEventArgs e, string strLabel)
        {
            // The label spans the strand's drawn width: m_nLabelWidth in normal mode, one cell in
            // minimum mode and 271 - 5 = 266 pixels in text mode.
            int nWidth;

            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:
                    nWidth = m_nLabelWidth;
                    break;

                case StrectchMode.StretchMin:
                    nWidth = m_nRectWidth;
                    break;

                case StrectchMode.StretchText:
                    nWidth = m_nTextWidthAll - m_nRectDistanceWidth;
                    break;
                default:
                    nWidth = m_nLabelWidth;
                    break;
            }

            int nWidthOffSet = m_Data.m_nWidthOffSet;
            // The label sits above the first floor row, one label height plus one gap above
            // m_yMin.
            int nHeightOffSet = m_yMin - m_nLabelHeight - m_nRectDistanceHeight;

            //correct the label rect
            if (nWidthOffSet <= m_xMin)
            {
                // When the strand starts at or left of m_xMin, the label loses the hidden amount
                // and is moved to just right of the floor label column (60 + 5 = 65). Example:
                // offset 40 and xMin 65 shrink the width by 25 and draw from x = 65.
                nWidth -= m_xMin - nWidthOffSet;
                nWidthOffSet = m_nFloorLabelWidth + m_nRectDistanceWidth;
            }

            //define brushed
            SolidBrush brushBlack = new SolidBrush(SystemColors.WindowText);
            SolidBrush brushWhite = new SolidBrush(Color.White);

            //draw label rectangle
            e.Graphics.FillRectangle(brushWhite, nWidthOffSet, nHeightOffSet, nWidth, m_nLabelHeight);
            e.Graphics.DrawRectangle(Pens.Black, nWidthOffSet, nHeightOffSet, nWidth, m_nLabelHeight);

            // The rectangle is drawn even when the corrected width is zero or negative; the cable
            // label text is drawn only for a positive width.
            if (nWidth > 0)
            {
                //draw text in label
                TextRenderer.DrawText(e.Graphics, m_objCable.m_objCableData.m_strCableLabel, m_font, new Rectangle(nWidthOffSet, nHeightOffSet + 3, nWidth, m_nLabelHeight), SystemColors.ControlText, m_TextFormatFlags);
            }
        }

        /// <summary>
        /// paint strands label down - without label
        /// </summary>
        /// <param name="e"></param>
        public void PaintStrandLabelDown(ref PaintEventArgs e)
        {
            int nWidth;

            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:
                    nWidth = m_nLabelWidth;
                    break;

                case StrectchMode.StretchMin:
                    nWidth = m_nRectWidth;
                    break;

                case StrectchMode.StretchText:
                    nWidth = m_nTextWidthAll - m_nRectDistanceWidth;
                    break;

                default:
                    nWidth = m_nLabelWidth;
                    break;
            }


            int nWidthOffSet = m_Data.m_nWidthOffSet;

            //correct the label rect
            if (nWidthOffSet <= m_xMin)
            {
                nWidth -= m_xMin - nWidthOffSet;
                nWidthOffSet = m_nFloorLabelWidth + m_nRectDistanceWidth;
            }

            int nHeightOffSet;
            // The bottom label follows directly under the last floor when that is above m_yMax,
            // otherwise it is pinned at m_yMax.
            if (m_nFloorCountHeight < m_yMax)
                nHeightOffSet = m_nFloorCountHeight;
            else
                nHeightOffSet = m_yMax;

            //define brushed
            SolidBrush brushWhite = new SolidBrush(Color.White);
            //draw label rectangle
            e.Graphics.FillRectangle(brushWhite, nWidthOffSet, nHeightOffSet, nWidth, m_nLabelHeight);
            e.Graphics.DrawRectangle(Pens.Black, nWidthOffSet, nHeightOffSet, nWidth, m_nLabelHeight);
        }

        /// <summary>
        /// paint the strand with all floors
        /// </summary>
        /// <param name="e"></param>
        public void PaintStrand(ref PaintEventArgs e)
        {
            //starthöhe - mit abzug der visiblen bemachbarten objeckte 
            int nHeightOffSet = m_Data.m_nHeightOffSet;
            nHeightOffSet += m_nLabelHeight + m_nRectDistanceHeight;

            // counter for x and y start for floor icons
            int nWidth;

            //calculate strand with
            int nSpaceLeftSide = m_Data.m_nMaxCol[0] * m_nRectAndDistWidth;//notwendiger raum rechts
            int nSpaceRightSide = m_Data.m_nMaxCol[1] * m_nRectAndDistWidth;//notwenidger raum links
            // Recomputed on every paint. Example: sides of 3 and 2 give 87 + 58 + 24 = 169 pixels,
            // and the label and normal-mode hit test use that value.
            m_nLabelWidth = nSpaceLeftSide + nSpaceRightSide + m_nRectWidth;//gesamter raum

            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:

                    foreach (Handler_Floor floorHandler in m_Data.m_FloorList)
                    {
                        //get floor data
                        FloorData floorData = floorHandler.FloorData;

                        //**********
                        //raus zu rechts

                        //objekts from right to wall if exsits else empty
                        int nRow = 1;//zeilen 
                        int nRowCount = floorData.m_nCustomerObjectList[nRow].Count;//zeilennummer
                        if (nRowCount > 0)
                        {
                            //set start pos inkl. spacer
                            //ALL-LEFT-SIDE
                            nWidth = m_Data.m_nWidthOffSet + (m_Data.m_nMaxCol[nRow] - nRowCount) * m_nRectAndDistWidth;//width=offset des strands inkl. rest raum=gesamten raum minus gesamt reserviert raum

                            foreach (GraphicObject_Base goObject in floorData.m_nCustomerObjectList[nRow])
                            {
                                // The visible range includes m_yMin but not m_yMax. An icon
                                // outside it is skipped but still advances x, and it keeps
                                // whatever location it stored before.
                                if (nWidth >= m_xMin && nWidth <= m_xMax && nHeightOffSet >= m_yMin && nHeightOffSet < m_yMax)
                                {
                                    //draw floor object in strand
                                    //*********
                                    //ALL-LEFT - TO - STRANG 
                                    e.Graphics.DrawImage(MyGlobals.g_Bitmap[goObject.GetImageIndex()], nWidth, nHeightOffSet);

                                    //store object rect
                                    goObject.SetStrandLocation(nWidth, nHeightOffSet);
                                }
                                nWidth += m_nRectAndDistWidth;
                            }//zeilennummer ende
                        }


                        //strand
                        nWidth = nSpaceRightSide + m_Data.m_nWidthOffSet;

                        if (nWidth >= m_xMin && nWidth <= m_xMax && nHeightOffSet >= m_yMin && nHeightOffSet < m_yMax)
                        {
                            //draw strand:::::::::::::::::::::::
                            //***********
                            // STRAND
                            e.Graphics.DrawImage(MyGlobals.g_Bitmap[floorData.m_goMainStart.GetImageIndex()], nWidth, nHeightOffSet);
                            //store strand rect
                            floorData.m_goMainStart.SetStrandLocation(nWidth, nHeightOffSet);
                        }

                        //objects from left to wall if exists else empty
                        nRow = 0;
                        nRowCount = floorData.m_nCustomerObjectList[nRow].Count;//zeilennummer
                        if (nRowCount > 0)
                        {
                            //set start pos inkl. spacer
                            nWidth += nRowCount * m_nRectAndDistWidth;
                            foreach (GraphicObject_Base goObject in floorData.m_nCustomerObjectList[nRow])
                            {
                                if (nWidth >= m_xMin && nWidth <= m_xMax && nHeightOffSet >= m_yMin && nHeightOffSet < m_yMax)
                                {
                                    //draw floor object in strand
                                    //*******
                                    // ALL-RIGHT

                                    e.Graphics.DrawImage(MyGlobals.g_Bitmap[goObject.GetImageIndex()], nWidth, nHeightOffSet);

                                    //store object rect
                                    goObject.SetStrandLocation(nWidth, nHeightOffSet);
                                }
                                nWidth -= m_nRectAndDistWidth;
                            }//zeilennummer ende
                        }

                        //next line
                        nHeightOffSet += m_nRectAndDistHeight;
                    }




                    break;

                case StrectchMode.StretchMin:
                    foreach (Handler_Floor floorHandler in m_Data.m_FloorList)
                    {
                        //get floor data
                        FloorData floorData = floorHandler.FloorData;

                        //strand
                        nWidth = m_Data.m_nWidthOffSet;
                        if (nWidth >= m_xMin && nWidth <= m_xMax && nHeightOffSet >= m_yMin && nHeightOffSet < m_yMax)
                        {
                            //draw strand
                            //******
                            //STRETCH MIN
                            e.Graphics.DrawImage(MyGlobals.g_Bitmap[floorData.m_goMainStart.GetImageIndex()], nWidth, nHeightOffSet);

                            //store strand rect
                            floorData.m_goMainStart.SetStrandLocation(nWidth, nHeightOffSet);
                        }

                        //next line
                        nHeightOffSet += m_nRectAndDistHeight;
                    }//Ende foreach
                    break;

                case StrectchMode.StretchText:
                    //define brushed
                    //*************
                    // STRETCH TEXT
                    SolidBrush brushWhite = new SolidBrush(Color.White);
                    int nWidthLeft;

                    foreach (Handler_Floor floorHandler in m_Data.m_FloorList)
                    {
                        //get floor data
                        FloorData floorData = floorHandler.FloorData;

                        //strand
                        nWidth = m_Data.m_nWidthOffSet;
                        // Text mode clips rows only vertically; horizontally the left box is
                        // shortened instead. Example: offset -50 with xMin 0 gives a 116 - 50 = 66
                        // pixel box drawn from x = 0.
                        if (nHeightOffSet >= m_yMin && nHeightOffSet < m_yMax)
                        {
                            //width left
                            if (nWidth < m_xMin)
                            {
                                //proof if the text is more important than you are seeing - do any corrections
                                //***************
                                //PROOF

                                nWidthLeft = m_nTextWidthLeft - (m_xMin - nWidth);
                                nWidth = m_xMin;
                            }
                            else
                            {
                                nWidthLeft = m_nTextWidthLeft;
                            }

                            // A left box pushed entirely off screen is skipped, but its width
                            // still moves x for the strand symbol.
                            if (nWidthLeft > 0)
                            {
                                //draw rectangle
                                e.Graphics.FillRectangle(brushWhite, nWidth, nHeightOffSet, nWidthLeft, m_nRectHeight);
                                e.Graphics.DrawRectangle(Pens.Black, nWidth, nHeightOffSet, nWidthLeft, m_nRectHeight);

                                //draw text
                                TextRenderer.DrawText(e.Graphics, floorData.m_strRoomTextLeft, m_font, new Rectangle(nWidth, nHeightOffSet + 3, nWidthLeft, m_nRectHeight), SystemColors.ControlText, Handler_Strand.m_TextFormatFlags);
                            }
                            // The strand symbol goes one gap after the end of the left box.
                            nWidth += (nWidthLeft + m_nRectDistanceWidth);

                            // The strand symbol is drawn only when its left edge is strictly right
                            // of m_xMin.
                            if (nWidth > m_xMin)
                            {
                                //draw strand
                                //***************************
                                //STRANG MIT TEXT

                                e.Graphics.DrawImage(MyGlobals.g_Bitmap[floorData.m_goMainStart.GetImageIndex()], nWidth, nHeightOffSet);


                                //store strand rect
                                floorData.m_goMainStart.SetStrandLocation(nWidth, nHeightOffSet);
                            }
                            nWidth += m_nRectAndDistWidth;

                            //width right
                            int nWidthTemp;
                            // The right box is shortened like the left one when it starts left of
                            // m_xMin, but it is drawn without a positive-width check.
                            if (nWidth < m_xMin)
                            {
                                //proof if the text is more important than you are seeing - do any corrections
                                nWidthTemp = m_nTextWidthRight - (m_xMin - nWidth);
                                nWidth = m_xMin;
                            }
                            else
                            {
                                nWidthTemp = m_nTextWidthRight;
                            }

                            //draw rectangle
                            e.Graphics.FillRectangle(brushWhite, nWidth, nHeightOffSet, nWidthTemp, m_nRectHeight);
                            e.Graphics.DrawRectangle(Pens.Black, nWidth, nHeightOffSet, nWidthTemp, m_nRectHeight);

                            //draw text
                            TextRenderer.DrawText(e.Graphics, floorData.m_strRoomTextRight, m_font, new Rectangle(nWidth, nHeightOffSet + 3, nWidthTemp, m_nRectHeight), SystemColors.ControlText, Handler_Strand.m_TextFormatFlags);
                        }

                        //next line
                        nHeightOffSet += m_nRectAndDistHeight;
                    }//Ende foreach
                    break;
            }
        }//EndeFunction

        /// <summary>
        /// Normal mode counts both sides plus 2 columns; minimum mode gives 2; text mode gives 4 +
        /// 4 + 1 = 9. This is one more than GetRasterCount in normal mode.
        /// </summary>
        public int GetStrandCollectionRasterCountX()
        {
            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:
                    return m_Data.m_nMaxCol[0] + m_Data.m_nMaxCol[1] + 2;


                case StrectchMode.StretchMin:
                    return 2;


                case StrectchMode.StretchText:
                    return m_nTextWidthLeftRaster + m_nTextWidthRightRaster + 1;

            }
            return 0;
        }

        /// <summary>
        /// Subtracts the strand offsets and the top label band (24 + 5) to get strand-local
        /// coordinates. It then sorts the point into label, gap, out-of-range or floor row, and
        /// inside a floor row into a column according to the stretch mode. The result is the hit
        /// object or null. hitStatus says which region was hit, and hndlrFloor is set only once a
        /// valid floor row is found. In text mode, InfoText keeps the row message set before the
        /// column is computed.
        /// </summary>
        public GraphicObject_Base GetGoFromMousePosition(int X, int Y, int xOffSet, int yOffSet, out string InfoText, ref HitStatus hitStatus, ref Handler_Floor hndlrFloor)
        {
            //************************************************
            //alle positionen ohne offset abbilden
            int nY = Y - yOffSet - m_nLabelHeight - m_nRectDistanceHeight;
            int nX = X - xOffSet;
            int nColCount = 0;
            int nFloorCount = 0;

            //********************************************
            //x-achse auf gültigkeit prüfen
            int nLabelWidth;
            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:
                    nLabelWidth = m_nLabelWidth;
                    break;

                case StrectchMode.StretchMin:
                    nLabelWidth = m_nRectWidth;
                    break;

                case StrectchMode.StretchText:
                    nLabelWidth = m_nTextWidthAll - m_nRectDistanceWidth;
                    break;

                default:
                    nLabelWidth = m_nLabelWidth;
                    break;
            }


            // In normal mode this width comes from the last PaintStrand, so before any paint it is
            // 0 and nearly every click falls outside.
            if (nX < 0 || nX > nLabelWidth)
            {
                hitStatus = HitStatus.hitNone;
                InfoText = "OUT WIDTH";
                return null;
            }

            // Height of all floors together, not just the visible ones, counted from the top of
            // the first row.
            int nHeighFloorCount = m_Data.m_FloorList.Count * m_nRectAndDistHeight;
            //**************************************
            //y-achse auf gültigkeit prüfen
            //und label oben verarbeiten
            if (nY < 0)
            {
                //label up
                hitStatus = HitStatus.hitLabelUp;
                InfoText = "LABEL UP";
                return null;
            }

            if (m_nFloorCountHeight < m_yMax)
            {
                // When all floors fit above m_yMax, the 24-pixel band right below the last row is
                // the bottom label and anything lower is outside.
                if (nY > nHeighFloorCount && nY < nHeighFloorCount + m_nLabelHeight)
                {
                    //label down
                    hitStatus = HitStatus.hitLabelDown;
                    InfoText = "LABEL DOWN";
                    return null;
                }
                if (nY > nHeighFloorCount)
                {
                    //out
                    hitStatus = HitStatus.hitNone;
                    InfoText = "OUT HEIGHT";
                    return null;
                }
            }
            else
            {
                // When the floors run past m_yMax, the bottom label is taken to start a label
                // height plus one row above m_yMax.
                if (nY > m_yMax - m_nLabelHeight - m_nRectAndDistHeight)// -nRectAndDistHeight wegen der scroll-regulierung
                {
                    //label down
                    hitStatus = HitStatus.hitLabelDown;
                    InfoText = "LABEL DOWN2";
                    return null;
                }
            }
            //******************************************
            //y achse raster umrechnen und gültigkeit abchecken
            double doubleTemp = (double)nY / (double)m_nRectAndDistHeight;
            nFloorCount = (int)System.Math.Ceiling(doubleTemp);
            if (nFloorCount * m_nRectAndDistHeight - nY < m_nRectDistanceHeight)
            {
                //in spacer
                hitStatus = HitStatus.hitSpace;
                InfoText = "SPACE HEIGHT";
                return null;
            }
            nFloorCount--;//subtract 1 da indexe und arraybasiert.
            // The visible row becomes an index into the floor list, so after scrolling by 3 the
            // first visible row is floor 3.
            nFloorCount += m_nScrollRow;


            //***************************************
            //visible row count proof!
            //**************************************
            if (nFloorCount >= m_Data.m_FloorList.Count)
            {
                hitStatus = HitStatus.hitNone;
                InfoText = "OUT HEIGHT";
                return null;
            }

            //holen der HandlerFloor des angezeigten strangs
            hndlrFloor = (Handler_Floor)m_Data.m_FloorList[nFloorCount];
            FloorData floorData = hndlrFloor.FloorData;
            //test
            InfoText = "ColNr=" + nColCount.ToString() + " RowNr=" + nFloorCount.ToString();

            switch (m_StretchMode)
            {
                case StrectchMode.StretchNormal:
                    //*********************************************
                    //x- achse raster umrechnen und gültigkeit abchecken
                    double doubleTempX = (double)nX / (double)m_nRectAndDistWidth;
                    // The same ceiling-and-gap test as for rows, applied with the 29-pixel column
                    // pitch.
                    nColCount = (int)System.Math.Ceiling(doubleTempX);

                    if (nColCount * m_nRectAndDistWidth - nX < m_nRectDistanceWidth)
                    {
                        //in spacer
                        hitStatus = HitStatus.hitSpace;
                        InfoText = "SPACE WIDTH";
                        return null;
                    }
                    nColCount--;//subtract 1

                    //*****************
                    //department of objects

                    //check strand

                    int nMaxCol1 = m_Data.m_nMaxCol[1];
                    int nColCountStart;
                    int nColCountEnd;

                    // Column m_nMaxCol[1] is the strand symbol, matching where PaintStrand draws
                    // it.
                    if (nColCount == nMaxCol1)
                    {
                        hitStatus = HitStatus.hitStrand;
                        return floorData.m_goMainStart;
                    }
                    else if (nColCount < nMaxCol1)
                    {
                        //left
                        nColCountStart = floorData.m_nCustomerObjectList[1].Count;
                        // Undoes the right alignment of side 1. Example: with m_nMaxCol[1] = 3 and
                        // one object, column 2 gives 2 - (3 - 1) = 0, the object, while column 1
                        // gives -1, an empty padding cell.
                        nColCountEnd = nColCount - (nMaxCol1 - nColCountStart);

                        if (nColCountEnd >= 0)
                        {
                            hitStatus = HitStatus.hitObject;
                            return (GraphicObject_Base)floorData.m_nCustomerObjectList[1][nColCountEnd];
                        }
                        else
                        {
                            hitStatus = HitStatus.hitOut;
                            return null;
                        }
                    }
                    else
                    {
                        //right
                        nColCountStart = floorData.m_nCustomerObjectList[0].Count;
                        // This is the distance from the strand, with 0 adjacent. Because side 0 is
                        // drawn reversed, distance d maps to index count - d - 1. Example: two
                        // objects and m_nMaxCol[1] = 3 make column 4 index 1 and column 5 index 0.
                        nColCountEnd = nColCount - nMaxCol1 - 1;
                        if (nColCountEnd < nColCountStart)
                        {
                            hitStatus = HitStatus.hitObject;
                            return (GraphicObject_Base)floorData.m_nCustomerObjectList[0][nColCountStart - nColCountEnd - 1];
                        }
                        else
                        {
                            hitStatus = HitStatus.hitOut;
                            return null;
                        }
                    }


                case StrectchMode.StretchMin:
                    hitStatus = HitStatus.hitStrand;
                    // Every row hit in minimum mode is the strand symbol, since nothing else is
                    // drawn.
                    return floorData.m_goMainStart; //dont need any calculations because there are only strands

                case StrectchMode.StretchText:
                    //*****************
                    //prüfen on textfelder ode start getroffen wurde
                    if (nX < m_nTextWidthLeft + m_nRectDistanceWidth)
                    {
                        //left
                        hitStatus = HitStatus.hitTextLeft;
                        return null;
                    }
                    else if (nX > m_nTextWidthLeft + m_nRectAndDistWidth + m_nRectDistanceWidth)
                    {
                        //right
                        hitStatus = HitStatus.hitTextRight;
                        return null;
                    }
                    else
                    {
                        hitStatus = HitStatus.hitStrand;
                        return floorData.m_goMainStart;
                    }

                default:
                    // Reached only for a value outside the three handled modes, with hitStatus
                    // left as it was passed in.
                    return null;
            }
        }


        public void RegisterDragDropHandler(FloorData data, IDropReceiver dragDropHandler, bool bRedraw)
        {
        }

    }//Ende class
}//EndeNamespace
