using System;
using System.Windows.Forms;


namespace Talrovel.Schemagenerator
{
    // ****************************************************************
    //                    GraphicObject_Empty
    // ****************************************************************
    /// <summary>
    /// Die einzige Funktion ist darauf zu verweisen, dass etwas fehlt. Da merkt der Techniker, dass es etwas am Schema zu reparieren gibt.!!!!!!!!!!!!!!!!
    /// </summary>

    public class GraphicObject_Empty : GraphicObject_Base
    {
        /// <summary>
        /// Marks something missing in the schema. It has one in collection and no out side, and no
        /// out array is allocated here.
        /// </summary>
        public GraphicObject_Empty(IDropReceiver floorHandler)
        {
            m_floorHandler = floorHandler;

            m_ownerType = floorHandler.GetHandlerGridType();

            m_classType = ClassType.Empty;

            m_nMaxInIndex = 1;
            m_nMaxOutIndex = 0;
            m_pipeCollectionIn = new PipeCollection[m_nMaxInIndex];

            m_Dir = Direction.dirUp;



            ClearAll();

        }   // end of public GraphicObject_Empty


        // --------------------------------------

        public override int GetImageIndex()
        {
            int nIndex = GetIndex();

            return nIndex + m_nModifiedOffSet + m_nSelectedOffSet;

        }   // end of public override int GetImageIndex()

        // --------------------------------------

        public override int GetIndex()
        {
            // Picks the empty image of the module the floor handler reports at call time. An
            // unknown module falls back to TW_GO_Empty.
            Modul floorModul = m_floorHandler.GetModul();

            switch (floorModul)
            {
                case Modul.TW:
                    return (int)ImageType.TW_EMPTY;
                case Modul.AW:
                    return (int)ImageType.AW_EMPTY;
                case Modul.HZ:
                    return (int)ImageType.HZ_EMPTY;
                case Modul.NG:
                    return (int)ImageType.NG_EMPTY;
                default:
                    return (int)ImageType.TW_GO_Empty;
            }
        }   // end of public override int GetIndex()


        // ------------------------------------------

        public override bool AllowDrop(GraphicObject_Base go)
        {
            // Unlike the object and angle classes, this does not check the owner grid type, so
            // drops are accepted on an Object grid too.
            ClassType cl = go.m_classType;

            switch (cl)
            {
                case ClassType.Object:
                    {
                        return true;
                    }

                case ClassType.UserKnot:
                    {
                        return true;
                    }

                case ClassType.AngleUser:
                    {
                        return true;
                    }
            }

            return false;

        } // end of public override bool AllowDrop(GraphicObject_Base go)

        // -----------------------------------------

        public override bool BlockIt()
        {
            return true;
        }   // end of public  override bool BlockIt()

    }   // end of public class GraphicObject_Empty
}   // end of namespace
