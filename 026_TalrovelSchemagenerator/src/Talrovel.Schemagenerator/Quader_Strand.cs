/*
 * Quader_Strand is a Quader_Base for a strand. It stores the roof flag, the medium flags and the
 * per-side object limits passed to its constructor. Its properties report whether either side has
 * consumers, using flags inherited from Quader_Base. It also supplies tooltip text and the type
 * letter 'S'. createRasterContainer keeps the inherited raster container m_rc only for the two TW
 * strand types.
 */
using System.Windows.Forms;
using System.Xml.XPath;

namespace Talrovel.Schemagenerator
{
    /*
     * Quader-Typen (Name)
     *********************
     * Die unterste Stufe der Hierarchie. Wenn in einem "Text-System" aufgelistet, dann gehört
     * ein Quader-Typ zu einer ganz bestimmten Kategorie von Quadern oder er liest sich als
     * Elementnahme aus einem Text-System.
     * 
     * <Prefix><Medium>_<Funktion><Raumverhältnis>
     */
    public class Quader_Strand : Quader_Base
    {  
        #region Variablen
        /// <summary>
        /// This field is public and also wrapped by LastMediumFlag, so both paths read and write
        /// the same value. getToolTip shows it only when a previous quader exists.
        /// </summary>
        public int m_lastMediumFlag;

        protected bool m_bIsRoof;

        protected int m_lastMediumFlagLeft;
        protected int m_lastMediumFlagRight;
        
        protected int m_nCommonFlag;

        protected int m_nMaxObjectsLeft;
        protected int m_nMaxObjectsRight;
        #endregion Variablen

        #region Konstruktoren
        /// <summary>
        /// prevQuader and bLast go to the base constructor. nMediumFlagLeft and nMediumFlagRight
        /// are stored in m_lastMediumFlagLeft and m_lastMediumFlagRight.
        /// </summary>
        public Quader_Strand(Quader_Base prevQuader, bool bLast, bool bIsRoof,int lastMediumFlag, int nMaxObjectsLeft, int nMaxObjectsRight, 
            int nMediumFlagLeft, int nMediumFlagRight, int nCommonFlag) : base(prevQuader, bLast)
        {  
            m_bIsRoof = bIsRoof; 
            m_lastMediumFlag = lastMediumFlag; 
            m_nMaxObjectsLeft = nMaxObjectsLeft; 
            m_nMaxObjectsRight = nMaxObjectsRight; 
            m_lastMediumFlagLeft = nMediumFlagLeft; 
            m_lastMediumFlagRight = nMediumFlagRight; 
            m_nCommonFlag = nCommonFlag;
        }
        #endregion Konstruktoren

        #region public Funktionen
        public void createRasterContainer(Quader_Type quaderType)
        {
            // For STRND_TW_LEFT and STRND_TW_RIGHT the switch leaves m_rc unchanged. Every other
            // type sets it to null, so any code using m_rc afterwards must handle null.
            switch (quaderType)
            {
                case Quader_Type.STRND_TW_LEFT:
                case Quader_Type.STRND_TW_RIGHT:
                     break;
                default:
                     m_rc = null;
                     break;
            }
        }
        #endregion public Funktionen

        #region public Eigenschaft
        /// <summary>
        /// True when either side's flag is set; for example, m_bTWWLeft alone makes it true.
        /// </summary>
        public bool HasAnyConsumersPwh
        {
            get { return (m_bTWWRight || m_bTWWLeft); }
        }
        public bool HasAnyConsumersPwc
        {
            get { return (m_bTWKRight || m_bTWKLeft); }
        }
        public int LastMediumFlag
        {
            get { return m_lastMediumFlag; }
            set { m_lastMediumFlag = value; }
        }
        #endregion public Eigenschaft

        public override string getToolTip()
        {
            // The text starts with ToString() and adds one "\n"-prefixed line per value, so the
            // tooltip shows each flag on its own line.
            string strRet = ToString();
            strRet += "\n last =" + m_bLast.ToString();

            strRet += "\n HygFlagTW =" + m_hygFlagTW.ToString();
            strRet += "\n HygFlagTWW =" + m_hygFlagTWW.ToString();
            strRet += "\n CircFlag =" + m_circFlag.ToString();

            // With no previous quader, the text says "Prev = null" and mediumFlag is left out.
            if (m_prevQuader != null)
            {
                strRet += "\n Prev =" + m_prevQuader.ToString();
                strRet += "\n mediumFlag =" + m_lastMediumFlag.ToString();
            }
            else
            {
                strRet += "\n Prev = null";
            }
            return strRet;
        }

        public override char getType()
        {
            return 'S';
        }
    }
}
