using System.Collections.Generic;
using System.Drawing;

namespace Talrovel.SimulationBase.Pumps.Sizing
{
    /// <summary>
    /// Plug-in für ein Pumpenauslegungsprogramm eines Herstellers.
    /// </summary>
    public interface IPumpSizingApplication
    {
        #region IPumpPlugin Member

        string Name { get; }

        Bitmap Logo { get; }

        #endregion

        /// <summary>
        /// Sucht das Auslegungsprogramm; danach gibt IsAvailable Auskunft.
        /// </summary>
        void Init();

        /// <summary>
        /// Fragt beim ersten Aufruf nach dem Ort des Auslegungsprogramms.
        /// </summary>
        void Setup();

        bool HasOptions { get; }

        void Options();

        bool IsAvailable { get; }

        bool IsAutomaticSizingAvailable { get; }

        void FindPump(PumpSizingItem item, SizingMode mode);

        void FindPumps(IEnumerable<PumpSizingItem> items, SizingMode mode);
    }
}
