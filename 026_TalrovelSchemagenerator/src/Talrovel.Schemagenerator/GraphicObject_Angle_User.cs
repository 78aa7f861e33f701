/*
 * Models a user-placed angle piece with one in-slot and one out-slot that joins the incoming pipe
 * collection to the outgoing one. Its picture is worked out from the floor handler's module and
 * from the angle subtype: a plain left or right angle image of that module maps to the matching
 * user-angle image. The modified and selected offsets are then added to that image. The outgoing
 * direction follows from the subtype and from Side, which mirrors left and right. Drops are
 * refused on an Object-type grid, and otherwise only user knots, objects and user angles are
 * accepted.
 */
using System;
using System.Collections;
using System.Windows.Forms;





namespace Talrovel.Schemagenerator
{
    // ****************************************************************
    //                    GraphicObject_Angle_User
    // ****************************************************************
    /// <summary>
    /// side == 0: links aufwärts
    /// side == 1: rechts aufwärts
    /// </summary>

    public class GraphicObject_Angle_User : GraphicObject_Base
    {
        /// <summary>
        /// Expected to hold one module's plain left or right angle image type; GetIndex and
        /// ConnectOutDirection compare against exactly those values.
        /// </summary>
        private ImageType m_angleSubType;

        public GraphicObject_Angle_User(ImageType angleSubType, IDropReceiver floorHandler)
        {
            m_floorHandler = floorHandler;    // not serializaed

            m_ownerType = floorHandler.GetHandlerGridType();   // serializaed

            m_classType = ClassType.AngleUser;

            m_angleSubType = angleSubType;

            // One in-slot and one out-slot; the arrays are sized from these counts, so they must
            // be set before the arrays are created.
            m_nMaxInIndex = 1;
            m_nMaxOutIndex = 1;
            m_pipeCollectionIn = new PipeCollection[m_nMaxInIndex];
            m_pipeCollectionOut = new PipeCollection[m_nMaxOutIndex];

            m_dragEffect = DragDropEffects.Copy;
            m_nSide = 0;

            // Runs only after both arrays exist, because it loops over them using the max indices.
            ClearAll();

        }   // End of GraphicObject_Angle_User(angleSubType , ...)

        // ------------------------------------

        public ImageType AngleSubType
        {
            get { return m_angleSubType; }
            set { m_angleSubType = value; }
        }  // end of public ImageType AngleSubType

        // ------------------------------------

        public int Side
        {
            get { return m_nSide; }
            set { m_nSide = value; }
        }   // end of public int Side

        // ------------------------------------

        public override void getSectionList(ref ArrayList sectionList)
        {
            // Only the incoming collection's section is reported; the base version would also add
            // the out-slot's section.
            if (m_pipeCollectionIn[0] != null)
            {
                sectionList.Add(m_pipeCollectionIn[0].Section);
            }
        }   // end of public override void getSectionList(ref ArrayList sectionList)


        // --------------------------------------

        public override int GetImageIndex()
        {
            int nIndex = GetIndex();

            // For example, with GetIndex returning N, a modified and selected angle shows image N
            // plus both global offsets; when a flag is false its offset is 0.
            return nIndex + m_nModifiedOffSet + m_nSelectedOffSet;

        }   // end of public override int GetImageIndex()

        // --------------------------------------

        public override int GetIndex()
        {
            Modul floorModul = m_floorHandler.GetModul();

            ImageType angleLeft;
            ImageType angleRight;
            ImageType angleUserLeft;
            ImageType angleUserRight;

            // Chooses which plain angle images count as left and right for this floor's module,
            // and which user-angle images they map to.
            switch (floorModul)
            {
                case Modul.TW:
                    angleLeft = ImageType.TW_GO_ANGLE_LEFT;
                    angleRight = ImageType.TW_GO_ANGLE_RIGHT;

                    angleUserLeft = ImageType.TW_GO_ANGLE_USER_LEFT;
                    angleUserRight = ImageType.TW_GO_ANGLE_USER_RIGHT;

                    break;

                case Modul.AW:
                    angleLeft = ImageType.AW_GO_ANGLE_LEFT;
                    angleRight = ImageType.AW_GO_ANGLE_RIGHT;

                    angleUserLeft = ImageType.AW_GO_ANGLE_USER_LEFT;
                    angleUserRight = ImageType.AW_GO_ANGLE_USER_RIGHT;

                    break;

                case Modul.HZ:
                    angleLeft = ImageType.HZ_GO_ANGLE_LEFT;
                    angleRight = ImageType.HZ_GO_ANGLE_RIGHT;

                    angleUserLeft = ImageType.HZ_GO_ANGLE_USER_LEFT;
                    angleUserRight = ImageType.HZ_GO_ANGLE_USER_RIGHT;

                    break;

                case Modul.NG:
                    angleLeft = ImageType.NG_GO_ANGLE_LEFT;
                    angleRight = ImageType.NG_GO_ANGLE_RIGHT;

                    angleUserLeft = ImageType.NG_GO_ANGLE_USER_LEFT;
                    angleUserRight = ImageType.NG_GO_ANGLE_USER_RIGHT;

                    break;

                // On an unknown module all four are the error image, so the comparisons below can
                // only match a subtype equal to that error image.
                default:
                    angleLeft = ImageType.TW_GO_ERROR;
                    angleRight = ImageType.TW_GO_ERROR;

                    angleUserLeft = ImageType.TW_GO_ERROR;
                    angleUserRight = ImageType.TW_GO_ERROR;

                    break;
            }

            // The subtype must belong to the floor's current module. A TW left angle on an AW
            // floor matches neither branch and falls through to the empty image.
            if (m_angleSubType == angleLeft)
            {
                return (int)angleUserLeft;

            }
            else if (m_angleSubType == angleRight)
            {
                return (int)angleUserRight;
            }

            // should not happen
            return (int)ImageType.TW_GO_Empty;

        }   // end of public override int GetIndex()

        // --------------------------------------

        public override Direction ConnectOutDirection(int index)
        {
            // The index is not consulted; the answer depends only on Side and the subtype.
            Modul floorModul = m_floorHandler.GetModul();

            ImageType angleLeft;
            ImageType angleRight;

            switch (floorModul)
            {
                case Modul.TW:
                    angleLeft = ImageType.TW_GO_ANGLE_LEFT;
                    angleRight = ImageType.TW_GO_ANGLE_RIGHT;

                    break;

                case Modul.AW:
                    angleLeft = ImageType.AW_GO_ANGLE_LEFT;
                    angleRight = ImageType.AW_GO_ANGLE_RIGHT;


                    break;

                case Modul.HZ:
                    angleLeft = ImageType.HZ_GO_ANGLE_LEFT;
                    angleRight = ImageType.HZ_GO_ANGLE_RIGHT;

                    break;

                case Modul.NG:
                    angleLeft = ImageType.NG_GO_ANGLE_LEFT;
                    angleRight = ImageType.NG_GO_ANGLE_RIGHT;

                    break;

                default:
                    angleLeft = ImageType.TW_GO_ERROR;
                    angleRight = ImageType.TW_GO_ERROR;

                    break;
            }

            // Side 0: a left angle points out and a right angle points in; any other subtype gives
            // no direction.
            if (m_nSide == 0)
            {
                // left Angle


                return (m_angleSubType == angleLeft)
                            ? Direction.dirOut
                            : (m_angleSubType == angleRight)
                            ? Direction.dirIn
                            : Direction.dirNone;

            }
            else if (m_nSide == 1)
            {
                // Side 1 mirrors Side 0: a left angle points in and a right angle points out.
                return (m_angleSubType == angleLeft)
                            ? Direction.dirIn
                            : (m_angleSubType == angleRight)
                            ? Direction.dirOut
                            : Direction.dirNone;

            }
            else
            {
                // Side values other than 0 and 1 give no direction.
                return Direction.dirNone;   // should not happen
            }

        }   // end of public override Direction ConnectOutDirection(int index)

        // ------------------------------------------

        public override PipeCollection ConnectOut(GraphicObject_Base goBase, int index)
        {
            PipeCollection pc;
            PipeCollection pcIn;

            // Read before the base call so both ends are at hand for linking. An in-collection
            // must already be connected, and the index must be 0, because both pcIn and the
            // returned pc are dereferenced below.
            pcIn = GetPipeCollectionIn();

            // The base creates the new pipe collection in out-slot index and registers it as
            // in-slot 0 of goBase; for an index of 1 or more it returns null.
            pc = base.ConnectOut(goBase, index);   // call base class


            // set pipe concectivies

            pcIn.m_nextPipeCollection = pc;
            pc.m_prevPipeCollection = pcIn;



            // At this point the incoming and outgoing collections point at each other through
            // their next and prev links.
            return pc;


        }  // end of public override PipeCollection ConnectOut 

        // ---------------------------------------

        public override bool AllowDrop(GraphicObject_Base go)
        {
            // On an Object-type grid this angle refuses every drop, before the dropped class is
            // even looked at.
            if (m_ownerType == GridType.Object)
            {
                return false;
            }

            ClassType cl = go.m_classType;

            // Only user knots, objects and other user angles may be dropped here; every other
            // class is refused.
            switch (cl)
            {
                case ClassType.UserKnot:  // click on a userKnot then the left endpoint of the current pipe must be connected to the KnotPoint
                    {
                        return true;
                    }

                case ClassType.Object:
                    {
                        return true;
                    }

                case ClassType.AngleUser:
                    {
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        } // end of public override bool AllowDrop(GraphicObject_Base go)

        /// <summary>
        /// Always reports true, the same as the other placed pieces in this namespace.
        /// </summary>
        public override bool BlockIt()
        {
            return true;
        }
    }   // end of public class GraphicObject_Angle_User

}   // end of namespace
