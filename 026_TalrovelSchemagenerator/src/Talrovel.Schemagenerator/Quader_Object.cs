/*
 * Extends the base block with what a single placed object needs: its icon, its side, section data
 * for the current and following section, and flags for its place among Pwh objects. The connection
 * strategies read all of these while drawing. The medium flags are plain int bit sets that
 * hasMedium tests against Medium values, and the section data stay null until assigned through the
 * properties.
 */
namespace Talrovel.Schemagenerator
{
    public class Quader_Object : Quader_Base
    {
        public ImageType m_iconType;
        public ObjectLocation m_location;

        /// <summary>
        /// Die Sextionsdaten der aktuellen Section
        /// </summary>
        public SectionData m_sectionData1;

        /// <summary>
        /// Die nachfolgende Section
        /// </summary>
        public SectionData m_sectionData2;

        /// <summary>
        /// Bit set of the media for which this object is the last consumer, tested by hasMedium
        /// through LastMediumFlag. MediumFlag below is separate storage and does not change this
        /// field.
        /// </summary>
        public int m_lastMediumFlag;
        public CircObjectConnection m_CircObjectConnection;

        public Quader_Object(Quader_Base prevQuader, bool bLast, ImageType iconType, ObjectLocation location, int lastMediumFlag) : base(prevQuader, bLast)
        {
            m_iconType = iconType;
            m_location = location;
            // Both section data fields stay null until SectionData1 or SectionData2 is assigned.
            m_sectionData1 = null;
            m_sectionData2 = null;
            m_lastMediumFlag = lastMediumFlag;
            m_CircObjectConnection = CircObjectConnection.NONE;
        }

        public ImageType IconType
        {
            get
            {
                return m_iconType;
            }
        }

        public int RightObjectCount { get; set; }

        public int LeftObjectCount { get; set; }

        public int MediumFlag { get; set; }

        public int LastMediumFlag
        {
            set
            {
                m_lastMediumFlag = value;
            }
            get
            {
                return m_lastMediumFlag;
            }
        }

        public CircObjectConnection CircObjectConnection
        {
            set
            {
                m_CircObjectConnection = value;
            }
            get
            {
                return m_CircObjectConnection;
            }
        }

        public SectionData SectionData1
        {
            set
            {
                // Stores a new SectionData filled through Copy from the value, so the field never
                // holds the caller's instance itself.
                m_sectionData1 = new SectionData();
                m_sectionData1.Copy(value);
            }
            get
            {
                return m_sectionData1;
            }
        }

        public bool IsRightSide { get; set; }

        public bool IsLeftSide { get; set; }

        /// <summary>
        /// The position flags and PwhLocation are plain auto properties that stay false or at their
        /// default until set. GetTeeImageSubType and the anchoring strategy branch on them.
        /// </summary>
        public bool IsBeforeFirstPwh { get; set; }

        public bool IsFirstPwh { get; set; }

        public bool IsLastPwh { get; set; }

        public PwhLocation PwhLocation { get; set; }

        public SectionData SectionData2
        {
            set
            {
                m_sectionData2 = new SectionData();
                m_sectionData2.Copy(value);
            }
            get
            {
                return m_sectionData2;
            }
        }

        /// <summary>
        /// Builds a multi-line tooltip from the icon, flags and text, ending with the previous
        /// block's ToString, or with "null" when there is no previous block.
        /// </summary>
        public override string getToolTip()
        {
            string text = m_iconType.ToString();
            text += "\n last =" + m_bLast.ToString();
            text += "\n MediumFlag =" + m_lastMediumFlag.ToString();
            text += "\n HygFlagTW =" + m_hygFlagTW.ToString();
            text += "\n HygFlagTWW =" + m_hygFlagTWW.ToString();
            text += "\n CircFlag =" + m_circFlag.ToString();
            text += "\n CircConnection =" + m_CircObjectConnection.ToString();
            text += "\n Text =" + m_strDecText;

            if (m_prevQuader != null)
            {
                text += "\n Prev =" + m_prevQuader.ToString();
            }
            else
            {
                text += "\n Prev = null";
            }

            return text;
        }

        /// <summary>
        /// 'O' marks an object block, against 'B' returned by the base class.
        /// </summary>
        public override char getType()
        {
            return 'O';
        }
    }
}
