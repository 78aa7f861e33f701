using System;
using System.Windows.Forms;



namespace Talrovel.Schemagenerator
{
    // ****************************************************************
    //                    GraphicObject_Object
    // ****************************************************************


    public class GraphicObject_Object : GraphicObject_Base
    {
        ImageType m_objectSubType;
        ImageType m_OriginalObjectSubType;

        public GraphicObject_Object(ImageType objectSubType, IDropReceiver floorHandler)
        {
            // when user click the Tool Arrow-right, the Arrow-left, the Arrow-Straight
            // , the HaltestifteLinks, the HaltestifteRechts, the Arrow-Alfa, the Arrow-Beta
            // this ctor is called

            m_floorHandler = floorHandler;

            m_ownerType = floorHandler.GetHandlerGridType();

            m_classType = ClassType.Object;

            m_objectSubType = objectSubType;


            // One in collection and no out side. The out array is not allocated.
            m_nMaxInIndex = 1;
            m_nMaxOutIndex = 0;
            m_pipeCollectionIn = new PipeCollection[m_nMaxInIndex];

            m_Dir = Direction.dirUp;

            m_dragEffect = DragDropEffects.Copy;

            ClearAll();

        }   // end of public GraphicObject_Object(ImageType objectSubType, IDropReceiver floorHandler)

        // ------------------------------------

        public ImageType SubType
        {
            get { return m_objectSubType; }
            set { m_objectSubType = value; }
        }   // end of public ImageType SubType


        // ------------------------------------

        // very very important !!!


        public override void GoFactroy(IDropReceiver floorHandler, out GraphicObject_Base go)
        {
            // Only the current sub type and the given handler carry over. Nothing else from this
            // instance is copied, including the saved original sub type. While symbol data is
            // transferred, the copy gets the transferred sub type.
            go = new GraphicObject_Object(m_objectSubType, floorHandler);  // here the ctor is used

        }   // end of public override void GoFactory(IDropReceiver floorHandler, out GraphicObject_Base go)

        // ------------------------------------

        public override int GetImageIndex()
        {
            // The sub type value is used directly as the image index.
            return (int)m_objectSubType + m_nModifiedOffSet + m_nSelectedOffSet;

        }   // end of public override int GetImageIndex()

        // ------------------------------------

        public override int GetIndex()
        {
            return (int)m_objectSubType;

        }   // end of public override int GetIndex()


        // ------------------------------------

        public override bool AllowDrop(GraphicObject_Base go)
        {
            // Nothing may be dropped on an object that sits on an Object grid. Otherwise objects,
            // user knots and user angles are accepted.
            if (m_ownerType == GridType.Object)
            {
                return false;
            }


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


        // -----------------------------------------------

        public override bool BlockIt()
        {
            return true;
        }   // end of  public override bool BlockIt()

        // -----------------------------------------------

        public override void TransferSymbolData(bool bUnTransfer)
        {
            // The current sub type, cast to int, is the index into g_SymbolData.
            SymbolData sd = (SymbolData)MyGlobals.g_SymbolData[(int)m_objectSubType];

            if (bUnTransfer == false)
            {
                // Calls must come in pairs. A second transfer without an untransfer overwrites the
                // saved original with the transferred type. An untransfer before any transfer
                // restores whatever m_OriginalObjectSubType holds, which is initially the enum's
                // default.
                m_OriginalObjectSubType = m_objectSubType;

                m_objectSubType = (ImageType)sd.m_TransferedImage;
            }
            else
            {
                m_objectSubType = m_OriginalObjectSubType;
            }

        }   // end of public override void TransferSymbolData

        // -----------------------------------------------

    }   // end of  public class GraphicObject_Object

}   // end of namespace
