/*
 * Extends Quader_Object_TW so that thermally decoupled allocations are assembled by a separate
 * strategy object, while any other allocation falls back to the base Assemble. Assemble also loads
 * the symbol's first two connection points, which the connection strategies read for their
 * positions. Two helpers report whether the PWH or the PWC side runs as a ring.
 */
using System;
using static Talrovel.Schemagenerator.SymbolData;
using Talrovel.Schemagenerator.QuaderObjectTW.AnbindungsStrategien;

namespace Talrovel.Schemagenerator.QuaderObjectTW
{
    public class Quader_Object_TW_Ex : Quader_Object_TW
    {
        private QuaderObjectAnbindungsStrategie _quaderObjectAnbindungsStrategie;

        public SymbolConnection VerbraucherPwcAnschluss;
        public SymbolConnection VerbraucherPwhAnschluss;

        public Quader_Object_TW_Ex(Quader_Base prevQuader, bool bLast, ImageType iconType, ObjectLocation location, int lastMediumFlag)
            : base(prevQuader, bLast, iconType, location, lastMediumFlag) { }

        public override bool Assemble()
        {
            if (!TestAssemble())
            {
                return false;
            }

            SymbolData data = MyGlobals.g_SymbolData[(int)m_iconType];
            // Connections 0 and 1 are fetched before any branch, so they are set even when the
            // base Assemble runs; strategies that read VerbraucherPwcAnschluss rely on this.
            VerbraucherPwcAnschluss = data.GetSymbolConnection(0);
            VerbraucherPwhAnschluss = data.GetSymbolConnection(1);

            if (m_propDataTW.m_Allocation == Allocation.thermischEntkoppelt)
            {
                // Thermal decoupling is built only for lastClosed and accessRight; any other
                // access mode throws instead of returning false.
                if (m_propDataTW.m_Access == Access.lastClosed || m_propDataTW.m_Access == Access.accessRight)
                {
                    _quaderObjectAnbindungsStrategie = new ThermischeEntkopplungVerbraucherAnbindung(this);
                }
                else
                {
                    throw new NotImplementedException("Keine thermische Entkopplung mit Kreuzstücken im Strang möglich)");
                }
            }
            else
            {
                return base.Assemble();
            }

            _quaderObjectAnbindungsStrategie.Assemble();

            return true;
        }

        /// <summary>
        /// UseCircTWW, UseCircTWW_IL and FlatConnected count as a PWH ring; any other circulation
        /// type does not.
        /// </summary>
        public bool IsRingleitungPwh()
        {
            return m_propDataTW.m_bCircType == CircType.UseCircTWW || m_propDataTW.m_bCircType == CircType.UseCircTWW_IL || m_propDataTW.m_bCircType == CircType.FlatConnected;
        }

        public bool IsRingleitungPwc()
        {
            return m_propDataTW.m_bUseCircTW;
        }
    }
}
