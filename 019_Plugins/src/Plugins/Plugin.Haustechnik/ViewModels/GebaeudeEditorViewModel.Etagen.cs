using System.Collections.Generic;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Die Etagen des Gebäudeeditors: ihre ViewModels und der Dienst, der sie erzeugt und nachführt.
    /// </summary>
    public partial class GebäudeEditorViewModel
    {
        private IEnumerable<EtagenViewModel> _etagenViewModels;
        private double _hoehenbezugPunktVector;
        private EtagenViewModelService _service;

        public GebäudeEditorViewModel(EtagenViewModelService service)
        {
            _service = service;
            // der Bezug des Gebäudes
            BezugsGeschossnummer = service.Gebaeude.BezugsGeschossnummer;
            BezugsHoeheFussbodenOberkante = service.Gebaeude.BezugsHoeheFussbodenOberkante;
        }
    }
}
