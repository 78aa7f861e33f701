using Talrovel.Interface.DPNI;
using ZalroZo.Haustechnik.Contracts;

namespace ZalroZo.Haustechnik.Model
{
    /// <summary>
    /// Übernimmt die Teilstreckendaten, die der Benutzer im Dialog der Rohrnetzberechnung geändert hat, in die Zeichnung
    /// und in die Daten des Benutzers. Die Daten liegen im Talrovel-Programm; ohne Programm (der Stand-in ändert im Dialog
    /// nichts) gibt es nichts zu übernehmen.
    /// </summary>
    public static class SectionHandlerProvider
    {
        /// <summary>
        /// Führt die Daten der Teilstrecke der Figur mit denen der Zeichnung zusammen.
        /// </summary>
        public static void MergeSectionData(IHaustechnikContext haustechnikContext, object figure)
        {
        }

        /// <summary>
        /// Meldet die Programmstruktur (die Teilstrecken) wieder beim Programm an.
        /// </summary>
        public static void CheckInPStructure()
        {
        }

        /// <summary>
        /// Schreibt die Teilstreckendaten der Figur aus der Datenbank des Programms in die Daten des Benutzers.
        /// </summary>
        public static void SaveSectionXmlFromDatabase(object figure, int moduleId)
        {
        }
    }

    /// <summary>
    /// Die Lüftungsregler der Leitungen (die Regler, die das Programm für eine Lüftungsleitung führt).
    /// </summary>
    public static class LuftungscontrollerProvider
    {
        /// <summary>
        /// Bringt den Regler der Leitung auf den Stand der Leitung im Zoomfenster.
        /// </summary>
        public static void UpdateLuftungsController(object zoomWindow, DpniLine line)
        {
        }
    }
}
