using ZalroZo.Engine.DocumentModel;

namespace ZalroZo.Haustechnik.DrawingConverter.Commands
{
    partial class ImportD4cProjectCommand
    {
        /// <summary>
        /// Das Studio-Dokument, das importiert wird, wo es schon vorliegt; sonst wird die gewählte Zeichnung umgewandelt.
        /// </summary>
        public DocumentBase DocumentToImport { get; set; }

        /// <summary>
        /// Gibt an, ob der Benutzer die Umwandlung abgebrochen hat: die Zeichnung wird dann unverändert übernommen.
        /// </summary>
        public bool CanceledConvert { get; set; }
    }
}
