using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace Talrovel.Schemagenerator
{
    // ****************************************************************
    //                    GraphicObject_Base
    // ****************************************************************

    public class GraphicObject_Base : IComparable
    {
        /// <summary>
        /// The constructor leaves both pipe arrays null and both max indices 0. The slot methods
        /// therefore see no pipe slots until these are set, and they index the arrays only up to
        /// the max indices, not up to the array length.
        /// </summary>
        public string m_strName;
        public bool bInserted;         // is inserted in column list of row
        public Point m_ptLocation;
        public ClassType m_classType;
        public bool m_bIsVisible;       // is it visible in SKE 

        protected Column m_Column;

        protected Row m_Row;


        protected GridType m_ownerType;

        protected DragDropEffects m_dragEffect;

        protected PipeCollection[] m_pipeCollectionIn;
        protected PipeCollection[] m_pipeCollectionOut;

        protected int m_nMaxOutIndex;
        protected int m_nMaxInIndex;

        protected Direction m_Dir;
        protected int m_nSide;

        protected bool m_bModified;

        protected int m_nModifiedOffSet;

        protected bool m_bSelected;

        protected int m_nSelectedOffSet;

        protected Point m_StrandLocation;

        public IDropReceiver m_floorHandler;


        public GraphicObject_Base()
        {
            m_ptLocation = new Point();

            m_classType = ClassType.None;
            m_ownerType = GridType.None;
            m_dragEffect = DragDropEffects.None;

            m_Dir = Direction.dirHold;

            m_Column = null;
            m_Row = null;

            m_bModified = false;
            m_nModifiedOffSet = 0;

            m_bSelected = false;
            m_nSelectedOffSet = 0;

            m_bIsVisible = false;
            m_StrandLocation = new Point(0, 0);
        }   // End of  GraphicObject_Base()

        // ------------------------------------------

        public void SetNonSerialized(IDropReceiver floorHandler, GridType gridType)
        {
            m_floorHandler = floorHandler;

            m_ownerType = gridType;
        } // end of public void SetNonSerialized()

        // -----------------------------------------

        public int CompareTo(object obj)
        {
            // Sorts by column index only, so objects in the same column compare as equal. The
            // argument must be a GraphicObject_Base, or the cast throws, and both objects need a
            // non-null Column. After ClearMarkers this throws until Column is assigned again.
            GraphicObject_Base go = (GraphicObject_Base)obj;

            return m_Column.Index.CompareTo(go.m_Column.Index);   // nach Column sortieren
        }

        // -----------------------------------

        protected void ClearAll()
        {
            // The loop bound is the max index, so the arrays must hold at least that many entries.
            for (int i = 0; i < m_nMaxInIndex; i++)
            {
                m_pipeCollectionIn[i] = null;
            }

            for (int i = 0; i < m_nMaxOutIndex; i++)
            {
                m_pipeCollectionOut[i] = null;
            }
        }   // end of protected void ClearAll()

        // -------------------------------------

        public virtual void getSectionList(ref ArrayList sectionList)
        {
            // Appends to the caller's list without clearing it first. Each connected pipe
            // contributes its Section, first from the in-slots, then from the out-slots.
            for (int i = 0; i < m_nMaxInIndex; i++)
            {
                PipeCollection pc = m_pipeCollectionIn[i];

                if (pc != null)
                {
                    sectionList.Add(pc.Section);
                }
            }

            for (int i = 0; i < m_nMaxOutIndex; i++)
            {
                PipeCollection pc = m_pipeCollectionOut[i];

                if (pc != null)
                {
                    sectionList.Add(pc.Section);
                }
            }

        }   // end of public virtual void getSectionList(ref ArrayList sectionList)

        // -------------------------------------------

        public virtual EditModus getEditModus()
        {
            return EditModus.SINGLEEDIT;
        }   // End of public virtual EditModus getEditModus()

        // -------------------------------------------


        public void setLocation(int nCol, int nRow)
        {
            m_ptLocation.X = nCol;
            m_ptLocation.Y = nRow;
        }   // end of public void setLocation(int nCol, int nRow)

        // -------------------------------------------

        public void ClearMarkers()
        {
            // After this, CompareTo and AddThisToColumnContainer throw until a Column is set
            // again.
            m_Column = null;
            m_Row = null;
            bInserted = false;
        }   // end of public void ClearMarkers()

        // -------------------------------------------

        public DragDropEffects DragEffect
        {
            get { return m_dragEffect; }
            set { m_dragEffect = value; }
        }   // end of public DragDropEffects DragEffect

        // -------------------------------------------

        public Column Column
        {
            get
            {
                return m_Column;
            }
            set
            {
                m_Column = value;
            }
        }   // end of public Column Column

        // -------------------------------------------

        public void AddThisToColumnContainer()
        {
            // Requires Column to be set. Every call adds another entry, and bInserted is not
            // changed here.
            m_Column.m_nGraphicObjectList.Add(this);
        } // end of public void AddThisToColumnContainer()

        // -------------------------------------------

        public Row Row
        {
            get
            {
                return m_Row;
            }
            set
            {
                m_Row = value;
            }
        }   // end of public Row Row

        // -------------------------------------------

        public GridType OwnerType
        {
            get { return m_ownerType; }
            set { m_ownerType = value; }


        }   // end of public GridType OwnerType

        // -------------------------------------------


        public Image IconImage
        {
            get
            {
                // Both IconImage and MediumFlag index global tables with GetImageIndex(). The base
                // value TW_GO_Empty must therefore have an entry in both tables, and g_SymbolData
                // entries must be SymbolData.
                return MyGlobals.g_Bitmap[GetImageIndex()];
            }
        }   // end public Image IconImage

        // -------------------------------------------

        public int MediumFlag
        {
            get
            {
                SymbolData sd = (SymbolData)MyGlobals.g_SymbolData[GetImageIndex()];

                return sd.m_nMediumFlag;
            }   // end of get
        }   // end of public int MediumFlag


        // -------------------------------------------

        public Direction Dir
        {
            get { return m_Dir; }
            set { m_Dir = value; }
        }   // end of public Direction Dir

        // -------------------------------------------

        public bool Modified
        {
            get
            {
                return m_bModified;
            }
            set
            {
                // Stores the global offset that is current when the flag is set. A later change of
                // the global value only takes effect once the flag is set again. Clearing the flag
                // resets the offset to 0.
                m_bModified = value;
                if (m_bModified == true)
                {
                    m_nModifiedOffSet = MyGlobals.m_nModifiedOffSet;
                }
                else
                {
                    m_nModifiedOffSet = 0;
                }
            }
        }// end of public bool Modified

        // -------------------------------------------

        public bool Selected
        {
            get { return m_bSelected; }
            set
            {
                m_bSelected = value;
                if (m_bSelected == true)
                {
                    // Same snapshot rule as Modified, using the global selection offset.
                    m_nSelectedOffSet = MyGlobals.m_nSelectedOffSet;
                }
                else
                {
                    m_nSelectedOffSet = 0;
                }
            }
        }// end of public bool Selected

        // -------------------------------------------


        public void SetStrandLocation(int x, int y)
        {
            m_StrandLocation.X = x;
            m_StrandLocation.Y = y;
        }   // end of public void SetStrandLocation()

        // -------------------------------------------

        public Point GetStrandLocation()
        {
            return m_StrandLocation;
        }   // end of public Point GetStrandLocation()

        // -------------------------------------------

        public PipeCollection GetPipeCollectionIn()
        {
            // The incoming pipe is always in slot 0. Returns null when the object has no in-slots.
            if (0 < m_nMaxInIndex)
            {
                return m_pipeCollectionIn[0];
            }
            return null;
        }   // End of public PipeCollection GetPipeCollectionIn()

        // -------------------------------------------

        public PipeCollection GetPipeCollectionOut(int index)
        {
            // Only the upper bound is checked: a negative index throws, and an index of
            // m_nMaxOutIndex or more returns null.
            if (index < m_nMaxOutIndex)
            {
                return m_pipeCollectionOut[index];
            }
            return null;
        }   // end of GetPipeCollectionOut(int index)

        // -------------------------------------------

        public void DisconnectInPipeConnection()
        {
            // Has no index check, unlike ConnectIn, so the in-array must exist. Only this side is
            // cleared; the pipe still refers to its objects.
            m_pipeCollectionIn[0] = null;
        }

        public void DisconnectOutPipeConnection(int nIndex)
        {
            m_pipeCollectionOut[nIndex] = null;
        }

        // --------------------------------------------

        public PipeCollection ReconnectOutPipeConnection(int nIndex)
        {
            // Detaches the out-pipe and hands it to the caller for reattaching. The pipe's own
            // source object and index are left as they are.
            PipeCollection pipeCollection;

            pipeCollection = m_pipeCollectionOut[nIndex];
            m_pipeCollectionOut[nIndex] = null;

            return pipeCollection;
        }   // end of public PipeCollection ReconnectOutPipeConnection()


        // -------------------------------------------

        public int GetInPipeCollectionIndex(out GraphicObject_Base goIn, bool bSearchNextKnot)
        {

            // Returns the out-slot index at which the incoming pipe leaves its source object. With
            // bSearchNextKnot it walks upstream through objects that are not knots until it finds
            // a knot. If the chain ends first, it returns 0 with goIn null, so callers must test
            // goIn and not the index, because 0 is also a valid slot.
            PipeCollection pipeCollection = GetPipeCollectionIn();

            if (pipeCollection != null)
            {
                goIn = pipeCollection.GraphicObjectIn;
            }
            else
            {
                goIn = null;
                return 0;
            }

            if (bSearchNextKnot == true)
            {
                while (goIn != null)
                {
                    if (goIn.IsKnot() == true)
                    {
                        break;
                    }

                    pipeCollection = goIn.GetPipeCollectionIn();
                    if (pipeCollection == null)
                    {
                        goIn = null;
                        return 0;
                    }
                    goIn = pipeCollection.GraphicObjectIn;
                }
            }

            // After the walk, pipeCollection is the pipe whose source is goIn, so this is goIn's
            // out-slot.
            return pipeCollection.GraphicObjectIn_OutIndex;

        }   // end of public int GetInPipeCollectionIndex()


        // -------------------------------------------

        public virtual PipeCollection GetMainPipeCollection(ref ArrayList goAdditionalObjectList)
        {
            return null;
        }   // end of public virtual PipeCollection GetMainPipeCollection()

        // -------------------------------------------

        public virtual int GetImageIndex()
        {
            return (int)ImageType.TW_GO_Empty;
        }   // end of public virtual int GetImageIndex()

        // --------------------------------------------

        public virtual int GetIndex()
        {
            return (int)ImageType.TW_GO_Empty;
        }   // end of public virtual int GetIndex()

        // ------------------------------------------
        //
        // This applies for PC that are the target only
        //
        public virtual void ConnectIn(PipeCollection pipeCollection, int index)
        {
            // An out-of-range index is ignored silently. Only this object's slot is set; the pipe
            // is not updated.
            if (index < m_nMaxInIndex)
            {
                m_pipeCollectionIn[index] = pipeCollection;
            }
        }   // end of void ConnectIn(PipeCollection pipeCollection, int index)

        // -----------------------------------------
        //
        // This applies for PC which is created by making connection:
        // the pipe is connected 
        //
        public virtual void ConnectOut(PipeCollection pipeCollection, int index)
        {
            // Links both ends: this slot and the pipe's source object and index. An out-of-range
            // index is ignored silently, and nothing is linked.
            if (index < m_nMaxOutIndex)
            {
                m_pipeCollectionOut[index] = pipeCollection;
                pipeCollection.SetGraphicObjectIn(this, index);
            }
        }   // void ConnectOut(PipeCollection pipeCollection, int index)

        // -------------------------------------------

        // this calls the ctor PipeCollection
        //
        public virtual PipeCollection ConnectOut(GraphicObject_Base goBase, int index)
        {
            if (index < m_nMaxOutIndex)
            {
                // The new pipe always goes into the target's in-slot 0 and replaces whatever is
                // there. If the target has no in-slots, ConnectIn ignores it and only this side is
                // linked. Out-of-range indices return null without creating a pipe.
                m_pipeCollectionOut[index] = new PipeCollection(this, goBase, index, m_floorHandler);
                goBase.ConnectIn(m_pipeCollectionOut[index], 0);

                return m_pipeCollectionOut[index];
            }

            return null;
        }   // end of public virtual PipeCollection ConnectOut()

        // -------------------------------------------
        public virtual Direction ConnectOutDirection(int index)
        {
            return Direction.dirHold;
        }   // end of public virtual Direction ConnectOutDirection(int index)

        // -------------------------------------------

        public virtual bool AllowDrop(GraphicObject_Base go)
        {
            return false;
        }     // end of bool AllowDrop(GraphicObject_Base go)

        // -------------------------------------------

        public virtual bool BlockIt()
        {
            return false;
        }     // end of bool BlockIt()

        // ------------------------------------------------

        public virtual bool IsKnot()
        {
            return false;
        }   // end of public virtual bool IsKnot()

        // ------------------------------------------------

        //
        //  Called from ReConnectPipe() of DropFloor.cs
        //
        // Knot allows in one pipecollection, After removeing it here?
        //
        public virtual bool IsLastKnot(PipeCollection pcRequest)
        {
            return false;
        }   // end of public virtual bool IsLastKnot()

        // ------------------------------------------------

        //
        //  Called from Point_Changed() of DropFloor2.cs
        //
        public virtual Section FindLastKnotSection(PipeCollection pcRequest)
        {
            // Overrides for Knots
            return null;
        }   // public virtual Section FindLastKnotSection()

        // ------------------------------------------------

        public virtual PipeCollection GetUniquePipeCollection()
        {
            // Base = null
            return null;


        }   // end of public virtual PipeCollection GetUniquePipeCollection()

        // -------------------------------------------

        //
        // Overrides in Object
        //
        public virtual void GoFactroy(IDropReceiver floorHandler, out GraphicObject_Base go)
        {
            // The base class creates no object; go is null unless a subclass overrides this.
            go = null;
        }   // end of public GraphicObject_Base GoFactory()

        // -------------------------------------------
        public virtual void TransferSymbolData(bool bUnTransfer)
        {
            // Overrides in Object
        }   // end of public virtual void TransferSymbolData(bool bUnTransfer)

        // -------------------------------------------

    }   // end of public class GraphicObject_Base
}   // end of namespace
