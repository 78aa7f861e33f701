/*
 * Extends the TW strand cell with a second assembly path. For thermally decoupled allocation,
 * Assemble builds a StandardAnbindungsStrategie on this cell. It adds one PWC step, at most one
 * PWH step and at most one circulation step, chosen from access side, hygiene flags and
 * circulation type, then lets the strategy assemble. Any other allocation uses the inherited
 * Assemble. The public predicates turn the circulation, hygiene and last-medium flags into
 * booleans.
 */
using System;
using Talrovel.Schemagenerator;
using Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public class Quader_Strand_TW_Ex : Quader_Strand_TW
    {
        #region Members & Properties

        public const int Faktor = 1;

        /// <summary>
        /// Created anew on each thermally decoupled Assemble and stays null until then.
        /// </summary>
        private StandardAnbindungsStrategie _anbindungsStrategie;

        #endregion

        #region Konstruktoren C'tors D'tors

        public Quader_Strand_TW_Ex(Quader_Base prevQuader, bool bLast, bool bIsRoof, int nMediumFlag, int nMaxObjectsLeft, int nMaxObjectsRight, int nMediumFlagLeft, int nMediumFlagRight, int nCommonFlag)
            : base(prevQuader, bLast, bIsRoof, nMediumFlag, nMaxObjectsLeft, nMaxObjectsRight, nMediumFlagLeft, nMediumFlagRight, nCommonFlag)
        {
        }

        #endregion

        #region utilitiy

        public bool IsRingleitungPwh()
        {
            // True for both UseCircTWW types, whether with or without an inliner.
            return m_propDataTW.m_bCircType == CircType.UseCircTWW || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL;
        }

        public bool IsRingleitungPwc()
        {
            return m_propDataTW.m_bUseCircTW;
        }

        public bool IsLetzterStrangPwc()
        {
            // Checks whether TWK is set in m_lastMediumFlag.
            return hasMedium(m_lastMediumFlag, Medium.TWK);
        }

        public bool IsLetzterStrangPwh()
        {
            return hasMedium(m_lastMediumFlag, Medium.TWW);
        }

        public bool HasAnyCircConsumersPwh()
        {
            // True for every circulation flag except NO and M.
            return CircFlag != Circ.NO && CircFlag != Circ.M;
        }

        public bool HasAnyLeftSideConsumersPwh()
        {
            // True for all three flags that include a left side: L, LRL and LRR.
            return CircFlag == Circ.L || CircFlag == Circ.LRL || CircFlag == Circ.LRR;
        }

        public bool HasSingleRightSideConsumerPwc()
        {
            return HygFlagTW == Hyg.R || HygFlagTW == Hyg.R_S;
        }

        public bool HasSingleLeftSideConsumerPwc()
        {
            return HygFlagTW == Hyg.L || HygFlagTW == Hyg.L_S;
        }

        public bool HasSingleRightSideConsumerPwh()
        {
            return HygFlagTWW == Hyg.R || HygFlagTWW == Hyg.R_S;
        }

        public bool HasSingleLeftSideConsumerPwh()
        {
            return HygFlagTWW == Hyg.L || HygFlagTWW == Hyg.L_S;
        }

        public bool HasSingleLeftSideConsumerPwhC()
        {
            return CircFlag == Circ.L;
        }

        public bool HasSingleRightSideConsumerPwhC()
        {
            return CircFlag == Circ.R;
        }

        public bool IsIsLetzterStrangPwhInliner()
        {
            // Requires both TWW in m_lastMediumFlag and an inliner-type circulation (Inliner or
            // UseCircTWW_IL).
            if (hasMedium(m_lastMediumFlag, Medium.TWW))
                if (m_propDataTW.m_bCircType == CircType.UseCircTWW_IL
                    || m_propDataTW.m_bCircType == CircType.Inliner)
                    return true;

            return false;
        }

        #endregion

        /// <summary>
        /// Returns false when TestAssemble fails, without building anything. Otherwise it returns
        /// true after the strategy has assembled, or else the result of the base Assemble.
        /// </summary>
        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            if (m_propDataTW.m_Allocation == Allocation.thermischEntkoppelt)
            {
                // Steps are added in a fixed order: PWC, then PWH, then circulation. The strategy
                // receives them in that order.
                _anbindungsStrategie = new StandardAnbindungsStrategie(this);
                // The flow-divider PWC step is used only when TW circulation is on and the TW line
                // is hygienic. In both branches, an access other than left or right throws
                // NotImplementedException.
                if (IsRingleitungPwc() && m_hygFlagTW != Hyg.NO)
                {
                    switch (m_propDataTW.m_Access)
                    {
                        case Access.accessLeft:
                            _anbindungsStrategie.AddAbwicklung(new LinksStrömungsteilerPwc());
                            break;

                        case Access.accessRight:
                            _anbindungsStrategie.AddAbwicklung(new RechtsStrömungsteilerPwc());
                            break;

                        default:
                            throw new NotImplementedException("Keine thermische Entkopplung mit Kreuzstücken im Strang möglich)");

                    }
                }
                else
                {
                    switch (m_propDataTW.m_Access)
                    {
                        case Access.accessLeft:
                            _anbindungsStrategie.AddAbwicklung(new LinksStandardPwc());
                            break;

                        case Access.accessRight:
                            _anbindungsStrategie.AddAbwicklung(new RechtsStandardPwc());
                            break;

                        default:
                            throw new NotImplementedException("Keine thermische Entkopplung mit Kreuzstücken im Strang möglich)");

                    }
                }

                // Same choice for the hot line, keyed on the UseCircTWW types and the TWW hygiene
                // flag.
                if (IsRingleitungPwh() && m_hygFlagTWW != Hyg.NO)
                {
                    switch (m_propDataTW.m_Access)
                    {
                        case Access.accessLeft:
                            _anbindungsStrategie.AddAbwicklung(new LinksStrömungsteilerPwh());
                            break;

                        case Access.accessRight:
                            _anbindungsStrategie.AddAbwicklung(new RechtsStrömungsteilerPwh());
                            break;

                        default:
                            throw new NotImplementedException("Keine thermische Entkopplung mit Kreuzstücken im Strang möglich)");

                    }
                }
                else
                {
                    switch (m_propDataTW.m_Access)
                    {
                        case Access.accessLeft:
                            _anbindungsStrategie.AddAbwicklung(new LinksStandardPwh());
                            break;

                        case Access.accessRight:
                            // With right access and flat-connected circulation, no PWH step is
                            // added; the circulation switch below then adds
                            // RechtsFlatConnectedPwhc.
                            if (m_propDataTW.m_bCircType != CircType.FlatConnected)
                                _anbindungsStrategie.AddAbwicklung(new RechtsStandardPwh());
                            break;

                        default:
                            throw new NotImplementedException("Keine thermische Entkopplung mit Kreuzstücken im Strang möglich)");

                    }
                }

                // The switch has no default, so None and any other circulation type add no
                // circulation step.
                switch (m_propDataTW.m_bCircType)
                {
                    case CircType.StrandConnected:
                        _anbindungsStrategie.AddAbwicklung(new StrandConnectedPwhc());
                        break;

                    case CircType.Inliner:
                        _anbindungsStrategie.AddAbwicklung(new InlinerStandardPwhc());
                        break;

                    case CircType.UseCircTWW:
                        _anbindungsStrategie.AddAbwicklung(new StrömungsteilerPwhc());
                        break;

                    case CircType.UseCircTWW_IL:
                        _anbindungsStrategie.AddAbwicklung(new InlinerStrömungsteilerPwhc());
                        break;

                    case CircType.FlatConnected:
                        _anbindungsStrategie.AddAbwicklung(new RechtsFlatConnectedPwhc());
                        break;
                }

                _anbindungsStrategie.Assemble();
                return true;
            }
            else
                return base.Assemble();
        }
    }
}
