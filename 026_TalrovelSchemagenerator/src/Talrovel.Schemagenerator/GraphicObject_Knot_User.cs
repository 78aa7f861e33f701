using System;
using System.Windows.Forms;



namespace Talrovel.Schemagenerator
{
    // ****************************************************************
    //                    GraphicObject_Knot_User
    // ****************************************************************

    public class GraphicObject_Knot_User : GraphicObject_Base
    {
        /// <summary>
        /// A knot the user places with the tool. It has the same pipe layout as the automatic knot,
        /// but it accepts drops and has one image per trade.
        /// </summary>
        public GraphicObject_Knot_User(IDropReceiver floorHandler)
        {
            // When the user click the Tool_UserKnot, this instance is created

            m_floorHandler = floorHandler;
            m_ownerType = floorHandler.GetHandlerGridType();

            m_classType = ClassType.UserKnot;

            m_nMaxInIndex = 1;   // only One In to Knot from below
            m_nMaxOutIndex = 2;  // two outs; one to the left, one to the right
            m_pipeCollectionIn = new PipeCollection[m_nMaxInIndex];
            m_pipeCollectionOut = new PipeCollection[m_nMaxOutIndex];



            // Dragging this object copies it instead of moving it.
            m_dragEffect = DragDropEffects.Copy;

            ClearAll();


        }   // end of public GraphicObject_Knot_User(IDropReceiver floorHandler)

        // ------------------------------------


        public override int GetImageIndex()
        {
            int nIndex = GetIndex();

            // This uses the same offset scheme as the automatic knot: the base image plus the
            // modified and selected offsets, e.g. 10 + 1 + 2 = 13.
            return nIndex + m_nModifiedOffSet + m_nSelectedOffSet;

        }   // end of public virtual int GetImageIndex()

        // ------------------------------------
        
        public override int GetIndex()
        {
            // Each trade has one image, with no left or right variant. Unknown trades fall back to
            // the empty TW image.
            Modul floorModul = m_floorHandler.GetModul();

            switch (floorModul)
            {
                case Modul.TW:
                    return (int)ImageType.TW_GO_KNOT_USER;
                case Modul.AW:
                    return (int)ImageType.AW_GO_KNOT_USER;
                case Modul.HZ:
                    return (int)ImageType.HZ_GO_KNOT_USER;
                case Modul.NG:
                    return (int)ImageType.NG_GO_KNOT_USER;
                default:
                    return (int)ImageType.TW_GO_Empty;
            }
        }   // end of public override int GetIndex()

        // ---------------------------------

        public override Direction ConnectOutDirection(int index)
        {
            // Out 0 gives dirIn and out 1 gives dirOut. Any other index gives dirNone.
            switch (index)
            {
                case 0: return Direction.dirIn;
                case 1: return Direction.dirOut;
                default: return Direction.dirNone;
            }
        }   // end of public virtual Direction ConnectOutDirection(int index)





        // ------------------------------------------

        public override bool AllowDrop(GraphicObject_Base go)
        {
            // A knot owned by an object grid refuses every drop, before the sender's class is even
            // checked.
            if (m_ownerType == GridType.Object)
            {
                return false;
            }


            // Only user knots, objects and user angles may be dropped here. Every other class is
            // refused.
            ClassType cl = go.m_classType;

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


        public override bool BlockIt()
        {
            return true;
        }

        public override bool IsKnot()
        {
            return true;
        }

        public override bool IsLastKnot(PipeCollection pcRequest)
        {

            // This is true only when out 0 exists and ends in a Push object. An empty out 0 gives
            // false.
            PipeCollection pcOut0 = GetPipeCollectionOut(0);
            if (pcOut0 != null)
            {
                GraphicObject_Base goOut0 = pcOut0.GraphicObjectOut;

                if (goOut0.m_classType == ClassType.Push)
                {
                    return true;
                }


            }

            return false;
        }   // end of public override bool IsLastKnot()

        // ------------------------------------

        public override Section FindLastKnotSection(PipeCollection pcRequest)
        {


            // If out 0 is the requester, the result is null. Otherwise out 1 wins over the
            // incoming pipe. A collection is skipped when it is the requester or has no section,
            // and null is returned when none is left.
            PipeCollection pcOut0 = GetPipeCollectionOut(0);
            if (pcOut0 == pcRequest)
            {
                return null;
            }

            PipeCollection pcOut1 = GetPipeCollectionOut(1);
            if (pcOut1 != null && pcOut1 != pcRequest)
            {
                if (pcOut1.Section != null)
                {
                    return pcOut1.Section;
                }
            }

            PipeCollection pcIn = GetPipeCollectionIn();
            if (pcIn != null && pcIn != pcRequest)
            {
                if (pcIn.Section != null)
                {
                    return pcIn.Section;
                }
            }


            return null;
        }   // end of public override Section FindLastKnotSection()

    }   // end of public class GraphicObject_Knot_User

}   // end of namespace
