/*
 * Builds the palette of placeable objects for one trade module and hands it to a data receiver.
 * Init clears the shared ObjectData list and picks an inclusive image-type range and trade code
 * for the module. It then reads the config file in the application path to find the option symbols
 * listed for the current manufacturer and that trade. It adds a GraphicObject_Object for each
 * image type in the range that passes that filter. Redraw pushes the list to the receiver, and
 * drops on the created objects come back here and are forwarded to the parent form.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.XPath;

namespace Talrovel.Schemagenerator
{
    public class Handler_Object : IDropReceiver
    {
        //***************
        //class variables
        //***************
        private Modul m_Modul;
        /// <summary>
        /// Created once in the constructor and reused; Init clears its object list first, so a
        /// second Init replaces the palette instead of appending to it.
        /// </summary>
        private ObjectData m_Data;

        /// <summary>
        /// Fixed to GridType.Object in the constructor and only read back by GetHandlerGridType.
        /// </summary>
        GridType m_gridType;
        IDropReceiver m_pParentForm;
        IReceiver_ObjectData m_DataReceiver;

        public Handler_Object(IDropReceiver pParentForm, IReceiver_ObjectData DataReceiver)
        {
            m_Data = new ObjectData();
            m_pParentForm = pParentForm;
            m_DataReceiver = DataReceiver;
            m_gridType = GridType.Object;
            m_Modul = Modul.NONE;
        }

        public void Init(Modul modul)
        {
            m_Data.m_ObjectList.Clear();
            m_Modul = modul;

            GraphicObject_Base goTemp;

            ImageType minImage, maxImage;
            string strTrade;
            // The loop below steps the enum with ++, so each range relies on the image types
            // between min and max being declared consecutively; for HZ it runs from
            // HZ01_Plattenheizkoerper through HZ12_Fussboden_bifilar_mit_rand inclusive. The
            // default case makes the range the single value TW_GO_ERROR.
            switch (modul)
            {
                case Modul.TW:
                    minImage = ImageType.TW01_Waschtisch;
                    maxImage = ImageType.TW45_SpuelVentilmitBegr;
                    strTrade = "TW";
                    break;

                case Modul.AW:
                    minImage = ImageType.AW01_Waschtisch;
                    maxImage = ImageType.AW45_SpuelVentilmitBegr;
                    strTrade = "AW";
                    break;

                case Modul.HZ:
                    minImage = ImageType.HZ01_Plattenheizkoerper;
                    maxImage = ImageType.HZ12_Fussboden_bifilar_mit_rand;
                    strTrade = "HZ";
                    break;

                case Modul.NG:
                    minImage = ImageType.NG02_GasHerdH;
                    maxImage = ImageType.NG13_GasTherme;
                    strTrade = "NG";
                    break;

                default:
                    minImage = ImageType.TW_GO_ERROR;
                    maxImage = ImageType.TW_GO_ERROR;
                    strTrade = "";
                    break;
            }

            // laden der Options - Symbole
            bool bManufacturerFound;
            bool bFound;
            string strTemp;

            XmlDocument xmlDoc = new XmlDocument();
            bManufacturerFound = true;
            ArrayList arrOptionSymbols = new ArrayList();
            try
            {
                // Any load failure, such as a missing file or malformed XML, is swallowed, and
                // every image type in the range is then added unfiltered.
                xmlDoc.Load(Path.Combine(MyGlobals.g_strApplicationPath, "Talrovel.Schemagenerator.config"));
            }
            catch
            {
                bManufacturerFound = false;
            }

            if (bManufacturerFound == true)
            {
                // Reset so that only a manufacturer match together with a trade match turns
                // filtering on; a manufacturer without the trade leaves it false, and the whole
                // range is added.
                bManufacturerFound = false;

                XmlNode xmlConfigNode = xmlDoc.SelectSingleNode("schemagenerator/configuration");

                foreach (XmlNode xmlManufacturerNode in xmlConfigNode.SelectNodes("manufacturer"))
                {
                    strTemp = xmlManufacturerNode.Attributes["manuID"].Value;
                    if (MyGlobals.g_strManufacturer == strTemp)
                    {
                        foreach (XmlNode xmlTradeNode in xmlManufacturerNode.SelectNodes("trade"))
                        {
                            strTemp = xmlTradeNode.Attributes["tradeID"].Value;
                            if (strTrade == strTemp)
                            {
                                bManufacturerFound = true;//hier ist immer gefunden 
                                foreach (XmlNode xmlSymbolNode in xmlTradeNode.SelectNodes("Symbol"))
                                {
                                    // Symbols are kept as raw inner text and compared by exact,
                                    // case-sensitive string equality below.
                                    arrOptionSymbols.Add(xmlSymbolNode.InnerText);
                                }
                                break;//innere schleife beenden
                            }
                        }
                        break;//äußere schleife beenden
                    }
                }
                // end of for manufac
            }



            // laden der Symbole für Dropliste
            for (ImageType imageType = minImage; imageType <= maxImage; imageType++)
            {

                if (bManufacturerFound == true)
                {
                    bFound = false;

                    strTemp = imageType.ToString();
                    // Drops everything up to and including the first underscore, so
                    // TW01_Waschtisch becomes Waschtisch for the comparison. A name without an
                    // underscore gives IndexOf -1 + 1 = 0 and stays whole.
                    strTemp = strTemp.Remove(0, strTemp.IndexOf('_') + 1);

                    foreach (string strSymbol in arrOptionSymbols)
                    {
                        if (strTemp == strSymbol)
                        {
                            bFound = true;
                            break;
                        }
                    }
                }
                else // in case manitac notr founded, add each symbol
                {
                    bFound = true;
                }

                if (bFound == true) // wenn sy,bol gefnden oder manuf nicht gefunden-> in Dropliste einfügen
                {
                    // Passing this as the drop receiver is what routes drops on palette objects
                    // into OnReceiveDrop below.
                    goTemp = new GraphicObject_Object(imageType, this);
                    m_Data.m_ObjectList.Add(goTemp);
                }//end of if
            }// end of for
        }


        public void Redraw()
        {
            // Hands over the same ObjectData instance that Init filled.
            m_DataReceiver.OnReceiveData(m_Data);
        }

        public GridType GetHandlerGridType()
        {
            return m_gridType;
        }

        public Modul GetModul()
        {
            return m_Modul;
        }

        public void OnReceiveCommand(Command cmd, int nData1, int nData2)
        {
        }

        /// <summary>
        /// Passes both objects on unchanged; this handler keeps no drop state of its own.
        /// </summary>
        public void OnReceiveDrop(GraphicObject_Base graphicObjectSender, GraphicObject_Base graphicObjectReceiver)
        {
            //weiterleiten
            m_pParentForm.OnReceiveDrop(graphicObjectSender, graphicObjectReceiver);
        }
    }
}
