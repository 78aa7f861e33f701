/*
 * Presents one floor entity in the building editor and pairs it with the building that works out
 * the floor's top height. The constructor sets the editor name to the floor's handle and forwards
 * the entity's change events under their own property names. The height changes only through the
 * building, so it is announced only when a caller invokes NotifyHoeheFussbodenOberkanteChanged.
 */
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
            get { return _Etage; }
        }

        public double HoeheFussbodenOberkante
        {
            // The value is looked up from the building by floor number on every read and is not
            // stored here.
            get { return _Gebaeude.GetHoeheFussbodenOberkante(_Etage.FloorNr); }
        }

        /// <summary>
        /// Die Eigenschaften der Etage, die der Gebäudeeditor zeigt.
        /// </summary>
        public EtagenEigenschaften Eigenschaften { get; } = new EtagenEigenschaften();

        public EtagenViewModel(Gebaeude gebaeude, EtagenEntity etage)
        {
            _Gebaeude = gebaeude;
            _Etage = etage;
            // ihr Name im Editor: ihr Handle, in der Zeichnung eindeutig
            Eigenschaften.Name = etage.Handle;
            _Etage.PropertyChanged += OnEtagePropertyChanged;
        }

        public void NotifyHoeheFussbodenOberkanteChanged()
        {
            // The entity's events do not cover this value, so callers announce it here after the
            // building's heights change.
            OnPropertyChanged(() => HoeheFussbodenOberkante);
        }

        private void OnEtagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raises the entity's property name unchanged on this view model.
            OnPropertyChanged(e.PropertyName);
        }
    }
}
