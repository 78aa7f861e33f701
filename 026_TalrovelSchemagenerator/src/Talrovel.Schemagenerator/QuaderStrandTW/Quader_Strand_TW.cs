/*
 * Holds the TW property data for one strand block and chooses which layout routine builds it.
 * SetPropData must come before Assemble, because Assemble reads m_propDataTW throughout. Assemble
 * runs TestAssemble, records whether the previous block's medium flag contains TWK and TWW, and
 * then picks one of nine AS routines by access side. Within each side the choice is ordered:
 * hygiene flags with a zero allocation win, then TWW from above with StrandConnected or Inliner
 * circulation, and otherwise the AS1 variant.
 */
using System;
using Talrovel.UniversalPipeWork;
using Talrovel.ClassicPipeWork;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public partial class Quader_Strand_TW : Quader_Strand
    {
        /// <summary>
        /// Stays null until SetPropData runs, so calling Assemble before it throws
        /// NullReferenceException.
        /// </summary>
        public DlgWizard_PropTW_Data m_propDataTW;
        /// <summary>
        /// Recomputed on each Assemble call after TestAssemble passes, so a call that fails the
        /// test leaves the previous values in place.
        /// </summary>
        private bool m_bLastTW;
        private bool m_bLastTWW;


        public Quader_Strand_TW(Quader_Base prevQuader, bool bLast, bool bIsRoof,
            int nMediumFlag, int nMaxObjectsLeft, int nMaxObjectsRight,
            int nMediumFlagLeft, int nMediumFlagRight, int nCommonFlag)
            : base(prevQuader, bLast, bIsRoof,
            nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight,
            nMediumFlagLeft, nMediumFlagRight, nCommonFlag)
        {
        }

        public override void SetPropData(DlgWizard_Prop_Data_Base data)
        {
            // The direct cast throws InvalidCastException if data is any other
            // DlgWizard_Prop_Data_Base type.
            m_propDataTW = (DlgWizard_PropTW_Data)data;
        }

        public override bool Assemble()
        {
            //Prüfung auf alle Boolean bedingungen.
            if (!TestAssemble())
            {
                return false;
            }

            // prüft auf die Medien, die von oben kommen.
            if (hasMedium(m_lastMediumFlag, Medium.TWK))
            {
                m_bLastTW = true;
            }
            else
            {
                m_bLastTW = false;
            }

            if (hasMedium(m_lastMediumFlag, Medium.TWW))
            {
                m_bLastTWW = true;
            }
            else
            {
                m_bLastTWW = false;
            }

            //Decision von Access benötigt
            switch (m_propDataTW.m_Access) {
                case Access.accessLeft:

                    //ablaufprüfung -> hygieneflags und prop->m_Allocation
                    if ( (int)m_hygFlagTW != 0 || (int)m_hygFlagTWW != 0) {
                        // AS0 needs a set hygiene flag and a zero allocation. A set flag with a
                        // non-zero allocation falls through to the AS3 and AS1 checks.
                        if ((int)m_propDataTW.m_Allocation == 0) {
                            AS0L();
                            return true;
                        }
                    }

                    //Prüfung auf letzten mediumflag
                    if (hasMedium(m_lastMediumFlag,Medium.TWW)) {

                        //Wegabnahmen
                        if ((m_propDataTW.m_bCircType == CircType.StrandConnected) || (m_propDataTW.m_bCircType == CircType.Inliner))
                        {
                            // AS3 applies only when TWW arrives from the previous block and
                            // circulation is StrandConnected or Inliner. FlatConnected or any
                            // other type goes to AS1L.
                            AS3L();
                            return true;
                        }
                    }
                    
                    // sonst AS1
                    AS1L();
                    return true;

                case Access.accessRight:
                    // ablaufprüfung -> hygieneflags und prop->m_Allocation
                    if ((int)m_hygFlagTW != 0 || (int)m_hygFlagTWW != 0)
                    {
                        if ((int)m_propDataTW.m_Allocation == 0)
                        {
                            AS0R();
                            return true;
                        }
                    }

                    // Prüfung auf letzten mediumflag
                    if (hasMedium(m_lastMediumFlag, Medium.TWW))
                    {
                        // Wegabnahmen
                        if ((m_propDataTW.m_bCircType == CircType.StrandConnected) || (m_propDataTW.m_bCircType == CircType.Inliner))
                        {
                            AS3R();
                            return true;
                        }
                    }

                    // sonst AS1
                    AS1R();
                    return true;

                // Middle access follows the same precedence as the left and right cases, with the
                // M routines.
                case Access.accessMid:
                    //ablaufprüfung -> hygieneflags und prop->m_Allocation
                    if ((int)m_hygFlagTW != 0 || (int)m_hygFlagTWW != 0)
                    {
                        if ((int)m_propDataTW.m_Allocation == 0)
                        {
                            AS0M();
                            return true;
                        }
                    }

                    // Prüfung auf letzten mediumflag
                    if (hasMedium(m_lastMediumFlag, Medium.TWW))
                    {
                        // Wegabnahmen
                        if ((m_propDataTW.m_bCircType == CircType.StrandConnected) || (m_propDataTW.m_bCircType == CircType.Inliner))
                        {
                            AS3M();
                            return true;
                        }
                    }

                    // sonst AS1
                    AS1M();
                    return true;

                // Any access value other than left, right or middle builds nothing and reports
                // failure.
                default:
                    return false;
            }
        }
    }
}
