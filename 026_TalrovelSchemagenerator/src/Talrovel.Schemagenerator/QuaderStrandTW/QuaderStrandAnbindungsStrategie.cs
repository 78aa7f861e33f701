/*
 * Base for quader strand strategies: Assemble either only sets minimum widths, or draws floor
 * lines and then runs the added Abwicklung steps in insertion order.
 */
using System.Collections.Generic;
using Talrovel.Schemagenerator;
using Talrovel.Schemagenerator.QuaderStrandTW.AnbindungsStrategien;

namespace Talrovel.Schemagenerator.QuaderStrandTW
{
    public abstract class QuaderStrandAnbindungsStrategie
    {
        protected Quader_Strand_TW_Ex Qs;
        private readonly List<Abwicklung> _abwicklungen;

        protected QuaderStrandAnbindungsStrategie(Quader_Strand_TW_Ex qs)
        {
            Qs = qs;
            _abwicklungen = new List<Abwicklung>();
        }
        public void AddAbwicklung(Abwicklung abwicklung)
        {
            _abwicklungen.Add(abwicklung);
        }
        public void Assemble()
        {
            // In width-only mode the floor lines and Abwicklungen are skipped entirely.
            if (Qs.m_bOnlyInitQuaderWidthMinWhileAssemble)
            {
                SetQuderMinWidths();
                return;
            }
            // Must come first: in StandardAnbindungsStrategie this creates the Qs.m_rc that every
            // Abwicklung draws into.
            AssembleGeschossLinien();
            foreach (Abwicklung abwicklung in _abwicklungen)
            {
                abwicklung.AssembleMedium(Qs);
            }
        }
        protected abstract void SetQuderMinWidths();
        protected abstract void AssembleGeschossLinien();
    }
}
