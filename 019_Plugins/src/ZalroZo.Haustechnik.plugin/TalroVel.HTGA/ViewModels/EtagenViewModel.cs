using System;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Engine.ViewModels;
using System.ComponentModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    public class EtagenViewModel : ViewModelBase
    {
        private EtagenEntity _Etage;
        private Gebaeude _Gebaeude;

        public EtagenEntity Etage
        {
            get { return default(EtagenEntity); }
        }

        public double HoeheFussbodenOberkante
        {
            get { return default(Double); }
        }

        /// <summary>
        /// Die Eigenschaften der Etage, die der Gebäudeeditor zeigt.
        /// </summary>
        public EtagenEigenschaften Eigenschaften { get; } = new EtagenEigenschaften();

        public EtagenViewModel(Gebaeude gebaeude, EtagenEntity etage) { }

        public void NotifyHoeheFussbodenOberkanteChanged() { }

        private void OnEtagePropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }
}
