using ZalroZo.Engine.ViewModels;

namespace ZalroZo.Engine.Interfaces
{
    /// <summary>
    /// Legt erweiterte Daten (XData) und benannte Datensätze (XRecords) in der aktiven Zeichnung an; ein Befehl,
    /// der abgebrochen wird, nimmt sie wieder heraus.
    /// </summary>
    public interface IXDataService
    {
        /// <summary>
        /// Legt die Einträge als erweiterte Daten an: die Objekte, die danach in die Zeichnung eingefügt werden, bekommen sie.
        /// </summary>
        void ScheduleCreateXData(XDataModel xDataModel);

        /// <summary>
        /// Nimmt die erweiterten Daten wieder heraus, auch aus den Objekten, die sie bekommen haben.
        /// </summary>
        void CancelCreateXData(XDataModel xDataModel);

        /// <summary>
        /// Legt in der Zeichnung einen Datensatz mit dem Namen und den Einträgen an.
        /// </summary>
        void ScheduleCreateXRecordObject(string name, XDataModel xDataModel);

        /// <summary>
        /// Nimmt den Datensatz mit dem Namen wieder aus der Zeichnung.
        /// </summary>
        void CancelCreateXRecordObject(string name);
    }
}
