/*
 * Lays out pipe-schema symbols on a rectangular grid of cells and paints the grid as a preview.
 * Callers place objects through the setRaster_* methods, which turn a side and an offset (left,
 * right or centre; next, top, bottom or prev) into absolute cell indices. They then join pairs
 * that share a row or column with connect or connectWithSection, which only records a Connection.
 * moveVert and moveHorz shift an object together with its connected chain while connections are
 * still open. closeAllConnections fills the cells between each pair with pipe objects, links them
 * through Prev, and blocks every later move. paintRaster draws each cell's objects with row and
 * column labels in the same side-and-offset notation.
 */
using System;
using System.Collections.Generic;

using Talrovel.ClassicPipeWork;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;


namespace Talrovel.Schemagenerator
{
    /// <summary>
    /// Each cell of m_qrArray is either null, meaning empty, or a Q_Raster holding every object
    /// placed there. A cell can hold several objects because placement never tests for collisions;
    /// only the move methods do.
    /// </summary>
    public class Q_RasterContainer
    {
        /// <summary>
        /// Number of rows above the floor band. With the value 4, paintRaster labels row 3 as N1,
        /// next to the floor, and row 0 as N4.
        /// </summary>
        public static readonly int m_nNextHeight = 4;
        /// <summary>
        /// Number of rows below the floor band, labelled P1 (next to the floor) to P4 in
        /// paintRaster.
        /// </summary>
        public static readonly int m_nPrevHeight = 4;


        /// <summary>
        /// Pixel size of one cell in paintRaster. The grid is drawn one cell in from the top-left
        /// corner, and that margin holds the axis labels.
        /// </summary>
        static readonly int m_nIconHeight = 20;
        static readonly int m_nIconWidth = 20;
        /// <summary>
        /// Bitmap drawn for every cell whose slot is null. It is taken from the shared preview
        /// image table when the type is first initialised.
        /// </summary>
        static readonly Bitmap m_bmpEmpty = MyGlobals.g_PreviewImage[238].getBitmap(Angle.RECHTS);

        /// <summary>
        /// Shared by all instances for drawing the axis labels.
        /// </summary>
        static Font m_font = new Font("Microsoft Sans Serif", 8f);

        /// <summary>
        /// The floor band spans m_nFloorHeight + 1 rows, from posTop 0 down to posBottom 0.
        /// </summary>
        private int m_nFloorHeight;
        /// <summary>
        /// Number of columns left of the centre column, which also makes it the index of the centre
        /// column.
        /// </summary>
        private int m_nFloorWidthLeft;
        /// <summary>
        /// Number of columns right of the centre column.
        /// </summary>
        private int m_nFloorWidthRight;
        private Q_Raster[,] m_qrArray;

        /// <summary>
        /// Column count, one past the highest valid X index.
        /// </summary>
        private int m_nMaxIndexX;
        /// <summary>
        /// Row count, one past the highest valid Y index.
        /// </summary>
        private int m_nMaxIndexY;

        /// <summary>
        /// Anzahl nach rechts
        /// </summary>
        public int Xmax
        {
            // Valid X indices run from 0 to Xmax - 1.
            get { return m_nMaxIndexX; }
        }

        /// <summary>
        /// Anzahl nach unten
        /// </summary>
        public int Ymax
        {
            // Valid Y indices run from 0 to Ymax - 1.
            get { return m_nMaxIndexY; }
        }

        #region DefaultInit Functions

        /// <summary>
        /// Connections recorded by connect and connectWithSection, in call order.
        /// closeAllConnections lays their pipes in this same order.
        /// </summary>
        private ArrayList m_connectionsList;
        /// <summary>
        /// Set by closeAllConnections and never cleared. After that call the move methods refuse to
        /// act for the rest of the container's life.
        /// </summary>
        private bool m_bConnectionsClosed;

        #endregion

        #region Constructor
        public Q_RasterContainer(int nFloorHeight, int nFloorWidthLeft, int nFloorWidthRight)
        {
            m_nFloorHeight = nFloorHeight;
            m_nFloorWidthLeft = nFloorWidthLeft;
            m_nFloorWidthRight = nFloorWidthRight;

            // Example: left 2 and right 2 give 5 columns, with index 2 as the centre column C0.
            m_nMaxIndexX = nFloorWidthLeft + nFloorWidthRight + 1;
            // Example: floor height 3 gives 3 + 4 + 4 + 1 = 12 rows. Rows 0 to 3 are N4 to N1,
            // rows 4 to 7 form the floor band (T0 to T3 from the top, B3 to B0 from the bottom),
            // and rows 8 to 11 are P1 to P4.
            m_nMaxIndexY = nFloorHeight + m_nNextHeight + m_nPrevHeight + 1;

            m_qrArray = new Q_Raster[m_nMaxIndexX, m_nMaxIndexY];

            m_connectionsList = new ArrayList();
            m_bConnectionsClosed = false;

            // Every cell starts null; addRasterObjToArrayAbsolute creates the Q_Raster holders
            // only when needed.
            for (int x = 0; x < m_nMaxIndexX; x++)
            {
                for (int y = 0; y < m_nMaxIndexY; y++)
                {
                    m_qrArray[x, y] = null;
                }
            }
        }
        #endregion

        #region Q_Raster Funktionen

        public Q_Raster getQRaster(int X, int Y)
        {
            // Returns null for a cell with nothing placed in it. Indices are not checked, so
            // values outside 0..Xmax-1 or 0..Ymax-1 throw IndexOutOfRangeException.
            return m_qrArray[X, Y];
        }
        #endregion

        #region Pipe Setting
        /// <summary>
        /// Called only by closeAllConnections to fill the cells between connected objects. It takes
        /// absolute indices, and each pipe is created with both fixed flags false.
        /// </summary>
        private Q_RasterObj_Pipe setRasterPipe(ImageSubType subType,
           Medium medium, int mediumIndex, Angle angle, int X, int Y, string strHelpName)
        {
            Q_RasterObj_Pipe roPipe = new Q_RasterObj_Pipe(subType, medium, mediumIndex, angle, false, false, strHelpName);
            if (!addRasterObjToArrayAbsolute(roPipe, X, Y))
                return null;
            return roPipe;
        }

        /// <summary>
        /// Sets back rasterobject and returns reference
        /// </summary>
        public Q_RasterObj_Back setRaster_Back(ImageSubType subType,
            Medium medium, int mediumIndex, Angle angle, int X, int Y, string strHelpName)
        {
            // Takes absolute indices, unlike the setRaster_* methods below. It returns null, after
            // checkValidIndex has shown a message box, when X or Y lies outside the grid.
            Q_RasterObj_Back roBack = new Q_RasterObj_Back(subType, medium, mediumIndex, angle, false, false, strHelpName);
            if (!addRasterObjToArrayAbsolute(roBack, X, Y))
                return null;
            return roBack;
        }
        #endregion

        #region Terminal/Branch Funktionen
        /// <summary>
        /// Relative placement pattern shared by every object setter below. It builds the object
        /// with its fixed flags and resolves side plus offset to a cell. It returns null when the
        /// side is unknown or the cell is outside the grid, and in that case the object was never
        /// added to the grid.
        /// </summary>
        public Q_RasterObj_Angle setRaster_Angle(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, string strHelpName)
        {
            Q_RasterObj_Angle ro = new Q_RasterObj_Angle(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        /// <summary>
        /// This overload has no help name and labels the object "Armature". The other short
        /// overloads do the same with their own type name.
        /// </summary>
        public Q_RasterObj_Armature setRaster_Armature(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert)
        {
            Q_RasterObj_Armature ro = new Q_RasterObj_Armature(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, "Armature");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        /// <summary>
        /// Same placement as above, with a help name supplied by the caller.
        /// </summary>
        public Q_RasterObj_Armature setRaster_Armature(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, string strHelpName)
        {
            Q_RasterObj_Armature ro = new Q_RasterObj_Armature(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }


        /// <summary>
        /// Same relative placement as setRaster_Armature, for ArmatureEnd objects.
        /// </summary>
        public Q_RasterObj_ArmatureEnd setRaster_ArmatureEnd(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert)
        {
            Q_RasterObj_ArmatureEnd ro = new Q_RasterObj_ArmatureEnd(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, "ArmatureEnd");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        public Q_RasterObj_ArmatureEnd setRaster_ArmatureEnd(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, string strHelpName)
        {
            Q_RasterObj_ArmatureEnd ro = new Q_RasterObj_ArmatureEnd(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        /// <summary>
        /// Root objects are placed like the others; the root flag set by setRaster_Back_FullHorz is
        /// not touched here.
        /// </summary>
        public Q_RasterObj_Root setRaster_Root(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert)
        {
            Q_RasterObj_Root ro = new Q_RasterObj_Root(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, "Root");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        public Q_RasterObj_Root setRaster_Root(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, string strHelpName)
        {
            Q_RasterObj_Root ro = new Q_RasterObj_Root(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        /// <summary>
        /// Crosses have only the fixed-name overload and are placed the same way as the others.
        /// </summary>
        public Q_RasterObj_Cross setRaster_Cross(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert)
        {
            Q_RasterObj_Cross ro = new Q_RasterObj_Cross(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, "Cross");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        public Q_RasterObj_T setRaster_T(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert)
        {
            Q_RasterObj_T ro = new Q_RasterObj_T(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, "T");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        public Q_RasterObj_T setRaster_T(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, string strHelpName)
        {
            Q_RasterObj_T ro = new Q_RasterObj_T(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }
        /// <summary>
        /// Unlike the other types, the interface constructor also receives posX, posY and the
        /// priority flag, in addition to the fixed flags.
        /// </summary>
        public Q_RasterObj_Interface setRaster_Interface(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, bool bPriority)
        {
            Q_RasterObj_Interface ro = new Q_RasterObj_Interface(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, posX, posY, bPriority, "Interface");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        /// <summary>
        /// Same as the previous overload, with a help name supplied by the caller.
        /// </summary>
        public Q_RasterObj_Interface setRaster_Interface(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, bool bPriority, string strHelpName)
        {
            Q_RasterObj_Interface ro = new Q_RasterObj_Interface(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, posX, posY, bPriority, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        /// <summary>
        /// Consumers take an ImageType instead of an ImageSubType and receive their own SectionData
        /// at construction.
        /// </summary>
        public Q_RasterObj_Consumer setRaster_Consumer(
            ImageType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, SectionData secData)
        {
            Q_RasterObj_Consumer ro = new Q_RasterObj_Consumer(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, secData, "Consumer");
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        public Q_RasterObj_Consumer setRaster_Consumer(
            ImageType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert, SectionData secData, string strHelpName)
        {
            Q_RasterObj_Consumer ro = new Q_RasterObj_Consumer(subType, medium, mediumIndex,
                angle, bfixedHorz, bfixedVert, secData, strHelpName);
            if (!addRasterObjToArrayRelative(ro, posX, indexX, posY, indexY))
                return null;
            return ro;
        }

        public Q_RasterObj_Text setRaster_Text(string strText, PosX posX, int indexX, PosY posY, int indexY)
        {
            // Text labels get a fixed subtype, medium, index 0 and Angle.LINKS, and both fixed
            // flags are passed as true.
            Q_RasterObj_Text roTxt = new Q_RasterObj_Text(strText, ImageSubType.G_Rohdecke, Medium.GESCHOSS, 0,
                Angle.LINKS, true, true, "Text");
            if (!addRasterObjToArrayRelative(roTxt, posX, indexX, posY, indexY))
                return null;
            return roTxt;
        }

        #endregion
        #region Aufrufe der neueren Version (senkrecht fixiert und ohne Vorrang, falls nicht angegeben)
        /// <summary>
        /// This wrapper keeps an explicit bfixedVert and only defaults the priority flag to false.
        /// </summary>
        public Q_RasterObj_Interface setRaster_Interface(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, bool bfixedVert)
        {
            return setRaster_Interface(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, bfixedVert, false);
        }

        /// <summary>
        /// Calls that stop after indexY, or that pass a string there, resolve to this overload. The
        /// object is vertically fixed with no priority, and its help name is "Interface" unless one
        /// is given.
        /// </summary>
        public Q_RasterObj_Interface setRaster_Interface(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, string description = "Interface")
        {
            return setRaster_Interface(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, true, false, description);
        }

        /// <summary>
        /// The T is vertically fixed; the wrappers below do the same for their types.
        /// </summary>
        public Q_RasterObj_T setRaster_T(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, string description)
        {
            return setRaster_T(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, true, description);
        }

        /// <summary>
        /// Vertically fixed angle piece, placed through the full overload.
        /// </summary>
        public Q_RasterObj_Angle setRaster_Angle(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, string description)
        {
            return setRaster_Angle(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, true, description);
        }

        public Q_RasterObj_Armature setRaster_Armature(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, string description)
        {
            return setRaster_Armature(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, true, description);
        }

        public Q_RasterObj_ArmatureEnd setRaster_ArmatureEnd(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, string description)
        {
            return setRaster_ArmatureEnd(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, true, description);
        }

        /// <summary>
        /// Vertically fixed root, placed through the full overload.
        /// </summary>
        public Q_RasterObj_Root setRaster_Root(
            ImageSubType subType, Medium medium, int mediumIndex, Angle angle,
            PosX posX, int indexX, bool bfixedHorz,
            PosY posY, int indexY, string description)
        {
            return setRaster_Root(subType, medium, mediumIndex, angle, posX, indexX, bfixedHorz, posY, indexY, true, description);
        }

        #endregion

        /// <summary>
        /// Fills every column of one row with back objects and marks each as RootConnected.
        /// </summary>
        public bool setRaster_Back_FullHorz(ImageSubType subType,
            Medium medium, int mediumIndex, Angle angle, 
            PosY posY, int indexY)
        {
            
            int Y;

            // The row comes straight from calculateAbsolutePositionY, so posNext is not mirrored
            // as it is in addRasterObjToArrayRelative. With posNext, index 1 means row 1 here,
            // where the relative setters would use row 3.
            if (calculateAbsolutePositionY(posY, indexY, out Y))
            {
                for (int x = 0; x < m_nMaxIndexX; x++)
                {
                    Q_RasterObj_Back qroBack = setRaster_Back(subType, medium, mediumIndex, angle, x, Y, "RB");
                    if (qroBack == null)
                    {
                        // Stops at the first cell that cannot be set; cells filled before it keep
                        // their back objects.
                        return false;
                    }

                    qroBack.RootConnected = true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        private bool calculateAbsolutePositionX(PosX posX, int indexX, out int X)
        {
            // Offsets are measured from the centre column. With left 2 and right 2: posLeft 1
            // gives X 1, posRight 2 gives X 4, and posLeftMax and posRightMax give 0 and 4
            // whatever indexX is. The result is not range-checked here, so posLeft 3 gives -1,
            // which checkValidIndex rejects later.
            switch (posX)
            {
                case PosX.posLeft:
                    X = m_nFloorWidthLeft - indexX;
                    break;
                case PosX.posRight:
                    X = m_nFloorWidthLeft + indexX;
                    break;
                case PosX.posCenter:
                    X = m_nFloorWidthLeft;
                    break;
                case PosX.posLeftMax:
                    X = 0;
                    break;
                case PosX.posRightMax:
                    X = m_nMaxIndexX - 1;
                    break;
                default:
                    // Unknown side: X is assigned only to satisfy the out parameter, and false
                    // stops the placement.
                    X = 0;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// For internal use only
        /// </summary>
        private bool calculateAbsolutePositionY(PosY posY, int indexY, out int Y)
        {
            // With floor height 3: posTop 0 is row 4 and posBottom 0 is row 7, so both count into
            // the same band from opposite ends, and posPrev 1 is row 8, the first row below the
            // band. posNext returns indexY as the row itself, so a caller using N offsets must
            // mirror the value first, as addRasterObjToArrayRelative does.
            switch (posY)
            {
                case PosY.posBottom:
                    Y = m_nPrevHeight + m_nFloorHeight - indexY;
                    break;
                case PosY.posNext:
                    Y = indexY;
                    break;
                case PosY.posPrev:
                    Y = m_nPrevHeight + m_nFloorHeight + indexY;
                    break;
                case PosY.posTop:
                    Y = m_nNextHeight + indexY;
                    break;
                default:
                    Y = 0;
                    return false;
            }
            return true;
        }

        private bool addRasterObjToArrayRelative(Q_RasterObj_Base ro, PosX posX, int indexX, PosY posY, int indexY)
        {
            // Turns an N offset into a row counted from the top: posNext 1 becomes row 3 and
            // posNext 4 becomes row 0, matching the N labels drawn by paintRaster.
            if (posY == PosY.posNext)
                indexY = (m_nNextHeight - indexY);

            int X, Y;
            // Short-circuit evaluation means the object is added only when both X and Y resolve,
            // so an unknown side leaves the grid unchanged.
            return calculateAbsolutePositionX(posX, indexX, out X) &&
                    calculateAbsolutePositionY(posY, indexY, out Y) &&
                    addRasterObjToArrayAbsolute(ro, X, Y);
        }
        private void removeRasterObjFromArray(Q_RasterObj_Base ro)
        {
            // Must run while ro.X and ro.Y still hold the old cell, that is, before
            // addRasterObjToArrayAbsolute rewrites them.
            Q_Raster qr = m_qrArray[ro.X, ro.Y];
            qr.Remove(ro);
            if (qr.getCount() == 0)
            {
                // An emptied holder is set back to null, so paintRaster draws the empty bitmap in
                // that cell again.
                m_qrArray[ro.X, ro.Y] = null;
            }
        }

        private bool CheckConnectionsClosed()
        {
            // Returns true, after showing a message box, once closeAllConnections has run; both
            // move methods check this first.
            if (m_bConnectionsClosed == true)
            {
                MessageBox.Show("Diese Funktion kann nicht aufgerufen werden, weil die Funktion:\n" +
                    "closeAllConnections() bereits aufgerufen wurde.\n" +
                    "Move Befehle dürfen nur vor closeAllConnections() ausgeführt werden !");
            }
            return m_bConnectionsClosed;

        }

        private bool checkValidIndex(int X, int Y)
        {
            // The valid range is 0..Xmax-1 and 0..Ymax-1. Out-of-range indices show a message box
            // and return false. Placement and the move target check treat that as failure, while
            // testCollision treats it as no collision.
            if (X < 0 || X > (m_nMaxIndexX - 1))
            {
                MessageBox.Show("checkValidIndex: Invalid X ArrayIndex");
                return false;
            }
            if (Y < 0 || Y > (m_nMaxIndexY - 1))
            {
                MessageBox.Show("checkValidIndex: Invalid Y ArrayIndex");
                return false;
            }
            return true;
        }
        private bool addRasterObjToArrayAbsolute(Q_RasterObj_Base ro, int X, int Y)
        {

            if (!checkValidIndex(X, Y))
                return false;

            Q_Raster qr;

            // Creates the cell's holder on first use, then appends the object without any
            // collision test.
            if (m_qrArray[X, Y] == null)
            {
                qr = new Q_Raster();
                m_qrArray[X, Y] = qr;
            }
            else
            {
                qr = m_qrArray[X, Y];
            }

            qr.Add(ro);
            // Writes the new cell into the object; removeRasterObjFromArray, connect and the move
            // methods all read the position back from there.
            ro.setRasterPosition(X, Y);
            return true;
        }

        public bool connect(Q_RasterObj_Base roIn, Q_RasterObj_Base roOut, ImageSubType subType,
            Medium medium, int mediumIndex)
        {
            // Only records a link; no cells change until closeAllConnections. Objects sharing a
            // column get a vertical link and objects sharing a row get a horizontal one. The same
            // cell, or sharing neither row nor column, returns false and records nothing.
            if (roIn.X == roOut.X)
            {
                if (roIn.Y != roOut.Y)
                {
                    Connection connection
                      = new Connection(roIn, roOut, subType, medium, mediumIndex,
                      ConnectionType.conVert, null);

                    // roIn is marked Out towards roOut, and roOut is marked In towards roIn.
                    // moveVert carries horizontal partners along and moveHorz carries vertical
                    // ones, so after a complete move each recorded pair still shares its row or
                    // column.
                    roIn.addVertConnection(roOut, ConType.Out);
                    roOut.addVertConnection(roIn, ConType.In);

                    m_connectionsList.Add(connection);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (roIn.Y == roOut.Y)
            {
                if (roIn.X != roOut.X)
                {
                    Connection connection
                      = new Connection(roIn, roOut, subType, medium, mediumIndex,
                      ConnectionType.conHorz, null);
                    roIn.addHorzConnection(roOut, ConType.Out);
                    roOut.addHorzConnection(roIn, ConType.In);

                    m_connectionsList.Add(connection);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;

        }

        public bool connectWithSection(Q_RasterObj_Base roIn, Q_RasterObj_Base roOut, ImageSubType subType,
            Medium medium, int mediumIndex, SectionData secData)
        {
            // Same rules as connect. The SectionData is stored in the Connection and later goes to
            // the first pipe laid, or to an end object when the two ends are adjacent.
            if (roIn.X == roOut.X)
            {
                if (roIn.Y != roOut.Y)
                {
                    Connection connection
                      = new Connection(roIn, roOut, subType, medium, mediumIndex,
                      ConnectionType.conVert, secData);
                    roIn.addVertConnection(roOut, ConType.Out);
                    roOut.addVertConnection(roIn, ConType.In);

                    m_connectionsList.Add(connection);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (roIn.Y == roOut.Y)
            {
                if (roIn.X != roOut.X)
                {
                    Connection connection
                      = new Connection(roIn, roOut, subType, medium, mediumIndex,
                      ConnectionType.conHorz, secData);
                    roIn.addHorzConnection(roOut, ConType.Out);
                    roOut.addHorzConnection(roIn, ConType.In);

                    m_connectionsList.Add(connection);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Close all Connections.
        /// no Move cmds must be done AfterWards 
        /// </summary>
        public bool closeAllConnections()
        {
            int x, y;
            // The flag is set before any pipe is laid, so moves stay blocked even if this method
            // returns false part way through, with the earlier connections already filled.
            m_bConnectionsClosed = true;

            foreach (Connection connection in m_connectionsList)
            {
                // Chooses the end the pipe chain starts from: Out starts the walk at m_ro1, In
                // starts it at m_ro2, and any other value lays no pipes for this connection.
                ConType conType = connection.m_ro1.getConnectionDirection(connection.m_ro2);
                // Stays true until a pipe is laid for this connection. The first pipe receives the
                // section data, and if the flag is still true after the walk, the section data
                // goes to an end object instead.
                bool firstPipe = true;

                if (connection.m_conType == ConnectionType.conVert)
                {

                    // Example: ro1 at (2,3) above ro2 at (2,7) with Out. Pipes go in rows 4, 5 and
                    // 6, pointing OBEN, linked as 4.Prev = ro1, 5.Prev = 4, 6.Prev = 5, and
                    // finally ro2.Prev = 6. Adjacent objects get no pipe, and ro2.Prev = ro1
                    // directly.
                    if (connection.m_ro1.Y < connection.m_ro2.Y)
                    {
                        // ro1 oben    ro2 unten
                        if (conType == ConType.Out)
                        {
                            // ro1 ist out
                            Q_RasterObj_Base prev = connection.m_ro1;
                            for (y = connection.m_ro1.Y + 1; y < connection.m_ro2.Y; y++)
                            {
                                // The column comes from m_ro2, which equals m_ro1.X for a vertical
                                // link.
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.OBEN, connection.m_ro2.X, y, "R");
                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro2.Prev = prev;
                        }
                        else if (conType == ConType.In)
                        {
                            // ro2 ist out
                            Q_RasterObj_Base prev = connection.m_ro2;
                            // Walking upward from ro2, the first pipe laid, and so the one holding
                            // the section data, is the one next to ro2, and m_ro1.Prev ends at the
                            // pipe next to it.
                            for (y = connection.m_ro2.Y - 1; y > connection.m_ro1.Y; y--)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.OBEN, connection.m_ro2.X, y, "R");

                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro1.Prev = prev;
                        }


                    }
                    else if (connection.m_ro1.Y > connection.m_ro2.Y)
                    {
                        //  ro2 oben    ro1 unten
                        if (conType == ConType.In)
                        {
                            // ro2 ist out
                            Q_RasterObj_Base prev = connection.m_ro2;
                            // Mirror case with ro1 below ro2: the pipes point UNTEN, and the walk
                            // again starts from the end that getConnectionDirection reports as
                            // Out.
                            for (y = connection.m_ro2.Y + 1; y < connection.m_ro1.Y; y++)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.UNTEN, connection.m_ro2.X, y, "R");
                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro1.Prev = prev;
                        }
                        else if (conType == ConType.Out)
                        {
                            // ro1 ist out
                            Q_RasterObj_Base prev = connection.m_ro1;
                            for (y = connection.m_ro1.Y - 1; y > connection.m_ro2.Y; y--)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.UNTEN, connection.m_ro2.X, y, "R");

                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro2.Prev = prev;
                        }
                    }
                    else // ro1=ro2
                    {
                        // Both ends in the same row: the whole method stops here, and later
                        // connections get no pipes.
                        MessageBox.Show("Invalid Connection");
                        return false;
                    }

                    // Adjacent cells leave no pipe, so the section data goes to ro2 unless
                    // ro2.IsKnot() is true, and otherwise to ro1.
                    if (connection.m_secData != null)
                        if (firstPipe == true)
                        {
                            // oben in die leere raster werden die sections setzen
                            if (connection.m_ro2.IsKnot() == false)
                            {
                                connection.m_ro2.m_sectionData = connection.m_secData;
                            }
                            else
                            {
                                connection.m_ro1.m_sectionData = connection.m_secData;
                            }
                            
                        }

                }
                else if (connection.m_conType == ConnectionType.conHorz)
                {
                    // Horizontal example: ro1 at (1,5) left of ro2 at (4,5) with Out. Pipes go in
                    // columns 2 and 3, pointing RECHTS, and ro2.Prev is the pipe in column 3. When
                    // ro1 lies right of ro2, the pipes point LINKS instead.
                    if (connection.m_ro1.X < connection.m_ro2.X)
                    {

                        if (conType == ConType.Out)
                        {
                            // ro1 ist out

                            Q_RasterObj_Base prev = connection.m_ro1;
                            for (x = connection.m_ro1.X + 1; x < connection.m_ro2.X; x++)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.RECHTS, x, connection.m_ro2.Y, "R");
                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro2.Prev = prev;

                        }
                        else if (conType == ConType.In)
                        {
                            // ro2 ist out
                            Q_RasterObj_Base prev = connection.m_ro2;
                            for (x = connection.m_ro2.X - 1; x > connection.m_ro1.X; x--)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.RECHTS, x, connection.m_ro2.Y, "R");
                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }
                                
                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro1.Prev = prev;

                        }
                    }
                    else if (connection.m_ro1.X > connection.m_ro2.X)
                    {
                        if (conType == ConType.In)
                        {
                            // ro2 ist out
                            Q_RasterObj_Base prev = connection.m_ro2;
                            for (x = connection.m_ro2.X + 1; x < connection.m_ro1.X; x++)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.LINKS, x, connection.m_ro2.Y, "R");
                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro1.Prev = prev;
                        }
                        else if (conType == ConType.Out)
                        {
                            // ro1 ist out
                            Q_RasterObj_Base prev = connection.m_ro1;
                            for (x = connection.m_ro1.X - 1; x > connection.m_ro2.X; x--)
                            {
                                Q_RasterObj_Pipe pipe = setRasterPipe(connection.m_imgSubType, connection.m_medium,
                                    connection.m_mediumIndex, Angle.LINKS, x, connection.m_ro2.Y, "R");
                                if (pipe == null)
                                    return false;

                                if (firstPipe == true)
                                {
                                    pipe.m_sectionData = connection.m_secData;
                                    firstPipe = false;
                                }

                                pipe.Prev = prev;
                                prev = pipe;
                            }
                            connection.m_ro2.Prev = prev;
                        }
                    }
                    else
                    {
                        // A same-cell horizontal link shows the message but does not return, so
                        // the section step below still runs and later connections are still
                        // processed.
                        MessageBox.Show("Invalid Connection");
                    }

                    // oben in die leere raster werden die sections setzen
                    if (connection.m_secData != null)
                        if (firstPipe == true)
                        {
                            // Same rule as the vertical case: ro2 takes the section data unless
                            // ro2.IsKnot() is true.
                            if (!connection.m_ro2.IsKnot())
                            {
                                connection.m_ro2.m_sectionData = connection.m_secData;
                            }
                            else
                            {
                                connection.m_ro1.m_sectionData = connection.m_secData;
                            }
                            

                        }
                }
                else
                {
                    // conNone, or any other type, ends the method with false, and the closed flag
                    // stays set.
                    return false;
                }
            }
            return true;
        }


        private bool testCollision(Q_RasterObj_Base ro, int X, int Y)
        {
            // Reports a collision only when the cell is in range and holds a Q_Raster whose own
            // testCollision says so. An out-of-range cell shows checkValidIndex's message but
            // counts as free, and the target check in the move methods then rejects it.
            if (!checkValidIndex(X, Y))
                return false;

            Q_Raster qr = m_qrArray[X, Y];
            if (qr == null)
                return false;

            return qr.testCollision(ro);
        }

        private void clearChecked(ArrayList list)
        {
            // Resets the visit flags so the next move starts with every object unchecked; this
            // runs on every exit path of both move methods.
            foreach (Q_RasterObj_Base ro in list)
                ro.Checked = false;
        }

        /// <summary>
        /// verschiebt objekt und horizontal verbundene objekte.
        /// Prinzip: Bevor Kette geschlossen wird!, Alle RasterObjecte vertikal und 
        /// anschließend horizontal in den Raster verschieben
        /// 
        /// Prüft ob keine verschiebung vertikal möglich ist
        /// </summary>
        public bool moveVert(Q_RasterObj_Base roMove, int steps)
        {
            if (CheckConnectionsClosed() == true)
                return false;

            // Breadth-first walk over the chain of horizontally linked objects. Every object
            // reached moves by the same number of steps, so the chain stays in one row.
            ArrayList processedRo = new ArrayList();
            ArrayList verticalRo = new ArrayList();
            Queue mqueue = new Queue();
            mqueue.Enqueue(roMove);

            while (mqueue.Count > 0)
            {
                roMove = (Q_RasterObj_Base)mqueue.Dequeue();
                // Checked is set when an object is dequeued, so when neighbours are enqueued, only
                // objects already dequeued are skipped.
                roMove.Checked = true;
                processedRo.Add(roMove);

                verticalRo.Clear();
                roMove.getHorzConnectedRasterObjList(ref verticalRo);
                foreach (Q_RasterObj_Base ro in verticalRo)
                {
                    if (!ro.Checked)
                        mqueue.Enqueue(ro);
                }
                // A single vertically fixed object anywhere in the chain fails the whole move.
                if (!roMove.FixedVert)
                {
                    int X = roMove.X;
                    // Positive steps move up, towards lower Y: from row 6 with steps 2, rows 5 and
                    // 4 are tested and the object lands on row 4. With steps -2, rows 7 and 8 are
                    // tested and the object lands on row 8. Steps 0 tests nothing and re-adds the
                    // object to its own cell.
                    if (steps >= 0)
                    {
                        for (int y = roMove.Y - 1; y >= roMove.Y - steps; y--)
                        {
                            if (testCollision(roMove, X, y))
                            {
                                MessageBox.Show("Kollision bei vertikaler nach oben verschiebung " +
                                    "X=" + X + " / Y=" + y + " Object:" + roMove.ToString());
                                clearChecked(processedRo);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        for (int y = roMove.Y + 1; y <= roMove.Y - steps; y++)
                        {
                            if (testCollision(roMove, X, y))
                            {
                                MessageBox.Show("Kollision bei vertikaler nach unten verschiebung " +
                                    "X=" + X + " / Y=" + y + " Object:" + roMove.ToString());
                                clearChecked(processedRo);
                                return false;
                            }
                        }
                    }
                    // Guards the target row; rows in between that were out of range were already
                    // passed as free by testCollision.
                    if (!checkValidIndex(X, roMove.Y - steps))
                    {
                        clearChecked(processedRo);
                        return false;
                    }
                    // Remove reads the old cell and add rewrites the position, so this order is
                    // required. Objects moved before a later failure in the chain keep their new
                    // cells; only their Checked flags are reset.
                    removeRasterObjFromArray(roMove);
                    addRasterObjToArrayAbsolute(roMove, X, roMove.Y - steps);
                }
                else
                {
                    MessageBox.Show("Vertikale Verschiebung nicht möglich, weil Objekt vertikal gefixed " +
                        "X=" + roMove.X + " / Y=" + roMove.Y + " Object:" + roMove.ToString());
                    clearChecked(processedRo);
                    return false;
                }
            }
            foreach (Q_RasterObj_Base ro in processedRo)
                ro.Checked = false;

            return true;
        }

        /// <summary>
        /// verschiebt objekt und vertikal verbundene objekte.
        /// Prinzip: Bevor Kette geschlossen wird!, Alle RasterObjecte vertikal und 
        /// anschließend horizontal in den Raster verschieben
        /// 
        /// Prüft ob keine verschiebung horizontal möglich ist
        /// </summary>
        public bool moveHorz(Q_RasterObj_Base roMove, int steps)
        {
            if (CheckConnectionsClosed() == true)
                return false;

            // Mirror of moveVert: walks the chain of vertically linked objects and shifts every
            // member sideways, so the chain stays in one column.
            ArrayList processedRo = new ArrayList();
            ArrayList horzRo = new ArrayList();
            Queue mqueue = new Queue();
            mqueue.Enqueue(roMove);

            while (mqueue.Count > 0)
            {
                roMove = (Q_RasterObj_Base)mqueue.Dequeue();
                roMove.Checked = true;
                processedRo.Add(roMove);

                horzRo.Clear();
                roMove.getVertConnectedRasterObjList(ref horzRo);
                foreach (Q_RasterObj_Base ro in horzRo)
                {
                    if (!ro.Checked)
                        mqueue.Enqueue(ro);
                }
                // A single horizontally fixed member fails the whole move.
                if (!roMove.FixedHorz)
                {
                    int Y = roMove.Y;
                    // Positive steps move right: from column 1 with steps 2, columns 2 and 3 are
                    // tested and the object lands on column 3. Negative steps test leftward, down
                    // to X + steps.
                    if (steps >= 0)
                    {
                        for (int x = roMove.X + 1; x <= roMove.X + steps; x++)
                        {
                            if (testCollision(roMove, x, Y))
                            {
                                MessageBox.Show("Kollision bei Horizontaler rechts verschiebung " +
                                    "X=" + x + " / Y=" + Y + " Object:" + roMove.ToString());
                                clearChecked(processedRo);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        for (int x = roMove.X - 1; x >= roMove.X + steps; x--)
                        {
                            if (testCollision(roMove, x, Y))
                            {
                                MessageBox.Show("Kollision bei Horizontaler links verschiebung " +
                                    "X=" + x + " / Y=" + Y + " Object:" + roMove.ToString());
                                clearChecked(processedRo);
                                return false;
                            }
                        }
                    }
                    // Target column check. As in moveVert, members already shifted stay shifted if
                    // a later member fails.
                    if (!checkValidIndex(roMove.X + steps, Y))
                    {
                        clearChecked(processedRo);
                        return false;
                    }
                    // Removing first empties the old cell before the position is overwritten.
                    removeRasterObjFromArray(roMove);
                    addRasterObjToArrayAbsolute(roMove, roMove.X + steps, Y);
                }
                else
                {
                    MessageBox.Show("Horizontale Verschiebung nicht möglich, weil Objekt horizontal gefixed " +
                        "X=" + roMove.X + " / Y=" + roMove.Y + " Object:" + roMove.ToString());
                    clearChecked(processedRo);
                    return false;
                }
            }
            foreach (Q_RasterObj_Base ro in processedRo)
                ro.Checked = false;

            return true;
        }



        /// <summary>
        /// Draws into e.Graphics with cell (x, y) at pixel (20 + 20x, 20 + 20y), column labels
        /// above and below the grid, and row labels to its left and right. The labels use the side
        /// letters of the placement methods: L, C and R for columns, and N, B or T, and P for rows.
        /// </summary>
        public void paintRaster(PaintEventArgs e)
        {
            SolidBrush sb = new SolidBrush(SystemColors.WindowText);

            Q_Raster qRaster;

            int xPix, yPix;

            // Label state for the current column or row; posCharOppo and posIndexOppo differ from
            // posChar and posIndex only inside the floor band.
            int posIndex = 0;
            char posChar = '\0';
            int posIndexOppo = 0;
            char posCharOppo = '\0';

            // X-Achse
            ArrayList roObjects;
            // Columns start one cell in, which leaves the left margin for the row labels drawn at
            // x = 5.
            xPix = m_nIconWidth;
            for (int x = 0; x < m_nMaxIndexX; x++)
            {
                yPix = 0;
                // Indexierung
                if (x < m_nFloorWidthLeft)
                {
                    // With left 2: column 0 is L2, column 1 is L1, column 2 is C0 and column 3 is
                    // R1, matching the posLeft, posCenter and posRight offsets.
                    posChar = 'L';
                    posIndex = (m_nFloorWidthLeft - x);
                }
                else if (x == m_nFloorWidthLeft)
                {
                    posChar = 'C';
                    posIndex = 0;
                }
                else
                {
                    posChar = 'R';
                    posIndex = x - m_nFloorWidthLeft;
                }
                // Each column label is drawn twice, at the top and one cell below the last row.
                e.Graphics.DrawString(posChar + posIndex.ToString(), m_font, sb, xPix + 5, 5);
                e.Graphics.DrawString(posChar + posIndex.ToString(), m_font, sb,
                    xPix + 5, ((m_nMaxIndexY + 1) * m_nIconHeight));

                yPix = m_nIconHeight;
                for (int y = 0; y < m_nMaxIndexY; y++)
                {
                    // Indexierung
                    if (x == 0)
                    {
                        // Row labels are drawn only during the pass for column 0, so each row is
                        // labelled once.
                        if (y < m_nNextHeight)
                        {
                            // With 4 N rows, row 0 is N4 and row 3 is N1, the same inversion that
                            // addRasterObjToArrayRelative applies to posNext.
                            posChar = 'N';
                            posIndex = (m_nNextHeight - y);

                            posCharOppo = posChar;
                            posIndexOppo = posIndex;


                        }
                        else if (y < (m_nFloorHeight + m_nNextHeight + 1))
                        {
                            // Floor band with floor height 3: row 4 is B3 on the left and T0 on
                            // the right, and row 7 is B0 and T3, matching posBottom and posTop.
                            posChar = 'B';
                            posIndex = (m_nFloorHeight - y + m_nNextHeight);

                            posCharOppo = 'T';
                            posIndexOppo = y - m_nNextHeight;
                        }
                        else
                        {
                            // Rows below the band: row 8 is P1 and row 11 is P4, matching posPrev.
                            posChar = 'P';
                            posIndex = posIndex = y - (m_nFloorHeight + m_nNextHeight);
                            posCharOppo = posChar;
                            posIndexOppo = posIndex;

                        }
                        e.Graphics.DrawString(posChar + posIndex.ToString(), m_font, sb,
                        5, yPix + 5);

                        // The right-hand label sits one cell past the last column.
                        e.Graphics.DrawString(posCharOppo + posIndexOppo.ToString(), m_font, sb,
                            (m_nMaxIndexX + 1) * m_nIconWidth, yPix + 5);
                    }


                    qRaster = m_qrArray[x, y];
                    // A null cell gets the empty bitmap. Otherwise every object in the cell is
                    // drawn at the same spot in list order, later ones over earlier ones, and
                    // highlighted objects get an extra overlay image.
                    if (qRaster == null)
                    {
                        e.Graphics.DrawImage(m_bmpEmpty, xPix, yPix, m_nIconWidth, m_nIconHeight);
                    }
                    else
                    {
                        qRaster.getRasterObjList(out roObjects);
                        foreach (Q_RasterObj_Base roObj in roObjects)
                        {
                            e.Graphics.DrawImage(roObj.GetPreviewImage(),
                                xPix, yPix, m_nIconWidth, m_nIconHeight);
                            if (roObj.HighLight)
                                e.Graphics.DrawImage(MyGlobals.g_PreviewImage[242].getBitmap(Angle.RECHTS),
                                    xPix, yPix, m_nIconWidth, m_nIconHeight);
                        }
                    }
                    yPix += m_nIconHeight;

                }
                xPix += m_nIconWidth;
            }
        }

        /// <summary>
        /// Kind of a recorded Connection. connect and connectWithSection set only conVert or
        /// conHorz, and closeAllConnections returns false for any other value.
        /// </summary>
        public enum ConnectionType
        {
            conNone,
            conVert,
            conHorz
        }

        /// <summary>
        /// Plain record of one connect call, with m_ro1 as the roIn argument and m_ro2 as roOut.
        /// closeAllConnections takes the pipe appearance and the section data from it.
        /// </summary>
        public class Connection
        {
            public Q_RasterObj_Base m_ro1;
            public Q_RasterObj_Base m_ro2;
            public ImageSubType m_imgSubType;
            public Medium m_medium;
            public int m_mediumIndex;
            public ConnectionType m_conType;
            /// <summary>
            /// Null for links made by connect. The first pipe then gets a null section, and no end
            /// object is changed.
            /// </summary>
            public SectionData m_secData;

            public Connection(Q_RasterObj_Base ro1, Q_RasterObj_Base ro2, ImageSubType subType,
                Medium medium, int mediumIndex, ConnectionType conType, SectionData secData)
            {
                m_ro1 = ro1;
                m_ro2 = ro2;
                m_imgSubType = subType;
                m_medium = medium;
                m_mediumIndex = mediumIndex;
                m_conType = conType;
                m_secData = secData;
            }

        }

    }
}
