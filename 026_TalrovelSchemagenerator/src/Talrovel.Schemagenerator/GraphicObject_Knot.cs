/*
 * Represents a branching knot with one in-slot and two out-slots. Its image is picked by the floor
 * handler's module and by Side, with 0 drawn as left and any other value as right, plus the
 * modified and selected offsets. Out-slot 0 keeps the incoming direction and out-slot 1 turns up.
 * IsKnot returns true, which stops the upward search in the base class's GetInPipeCollectionIndex.
 * The last-knot helpers check what hangs off out-slot 0 and look for a section on one of the other
 * pipe collections.
 */
using System.Windows.Forms;



namespace Talrovel.Schemagenerator
{
    // ****************************************************************
    //                    GraphicObject_Knot
    // ****************************************************************

    public class GraphicObject_Knot : GraphicObject_Base
    {
        public GraphicObject_Knot(IDropReceiver floorHandler)
        {
            m_floorHandler = floorHandler;

            m_ownerType = floorHandler.GetHandlerGridType();

            m_classType = ClassType.Knot;

            // One in-slot and two out-slots; the arrays are sized from these counts, and ClearAll
            // loops over the same ranges.
            m_nMaxInIndex = 1;
            m_nMaxOutIndex = 2;
            m_pipeCollectionIn = new PipeCollection[m_nMaxInIndex];
            m_pipeCollectionOut = new PipeCollection[m_nMaxOutIndex];

            ClearAll();

        }   // end of public GraphicObject_Knot(IDropReceiver floorHandler)

        // ------------------------------------
        

        public int Side
        {
            get { return m_nSide; }
            set { m_nSide = value; }

        }   // end of public int Side

        // ------------------------------------
        

        public override int GetImageIndex()
        {
            int nIndex = GetIndex();

            // For example, a selected but unmodified TW knot on side 0 shows the left knot image
            // plus the selected offset.
            return nIndex + m_nModifiedOffSet + m_nSelectedOffSet;

        }   // end of public virtual int GetImageIndex()

        // ------------------------------------
        
        public override int GetIndex()
        {
            Modul floorModul = m_floorHandler.GetModul();

            switch (floorModul)
            {
                case Modul.TW:
                    // Only 0 selects the left image; any other Side value, including negatives,
                    // gives the right image.
                    if (m_nSide == 0)
                    {
                        return (int)ImageType.TW_GO_KNOT_LEFT;
                    }
                    return (int)ImageType.TW_GO_KNOT_RIGHT;
                case Modul.AW:
                    if (m_nSide == 0)
                    {
                        return (int)ImageType.AW_GO_KNOT_LEFT;
                    }
                    return (int)ImageType.AW_GO_KNOT_RIGHT;

                case Modul.HZ:
                    if (m_nSide == 0)
                    {
                        return (int)ImageType.HZ_GO_KNOT_LEFT;
                    }
                    return (int)ImageType.HZ_GO_KNOT_RIGHT;
                case Modul.NG:
                    if (m_nSide == 0)
                    {
                        return (int)ImageType.NG_GO_KNOT_LEFT;
                    }
                    return (int)ImageType.NG_GO_KNOT_RIGHT;
                // An unknown module falls back to the empty image, without any offsets added here.
                default:
                    return (int)ImageType.TW_GO_Empty;
                
            } // end of switch floorModul
        }   // end of public override int GetIndex()


        // ---------------------------------

        public override Direction ConnectOutDirection(int index)
        {
            // Slot 0 continues in the held direction and slot 1 turns up; any other slot has no
            // direction.
            switch (index)
            {
                case 0: return Direction.dirHold;
                case 1: return Direction.dirUp;
                default: return Direction.dirNone;
            }
        }   // end of public virtual Direction ConnectOutDirection(int index)

        // ---------------------------------

        public override bool BlockIt()
        {
            return true;
        }   // end of public virtual bool BlockIt()


        // ------------------------------------


        public override bool IsKnot()
        {
            return true;
        }   // end of public virtual bool IsKnot()

        // ------------------------------------

        public override bool IsLastKnot(PipeCollection pcRequest)
        {

            PipeCollection pcOut0 = GetPipeCollectionOut(0);
            if (pcOut0 != null)
            {
                GraphicObject_Base goOut0 = pcOut0.GraphicObjectOut;

                // The knot counts as last only when out-slot 0 leads to a Push object. An empty
                // slot 0 or any other target gives false.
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

            PipeCollection pcOut0 = GetPipeCollectionOut(0);
            // When the caller asks about out-slot 0 itself, no section is searched and null is
            // returned.
            if (pcOut0 == pcRequest)
            {
                return null;
            }

            PipeCollection pcOut1 = GetPipeCollectionOut(1);
            // Otherwise out-slot 1's section is preferred, unless slot 1 is the requesting
            // collection or has no section.
            if (pcOut1 != null && pcOut1 != pcRequest)
            {
                if (pcOut1.Section != null)
                {
                    return pcOut1.Section;
                }
            }

            PipeCollection pcIn = GetPipeCollectionIn();
            // The in-slot's section is the fallback. If slot 1 and the in-slot both fail, the
            // result is null.
            if (pcIn != null && pcIn != pcRequest)
            {
                if (pcIn.Section != null)
                {
                    return pcIn.Section;
                }
            }


            return null;
        }   // end of public override Section FindLastKnotSection()

        // end of virtual methods
        // ------------------------------------------------------


    }   // end of public class GraphicObject_Knot

}   // end of namespace
