using System.Collections.Generic;
using System.Linq;
using ZalroZo.Haustechnik.GebaeudeModel;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// Erzeugt die ViewModels der Etagen eines Gebäudes und führt ihre Höhen nach, wenn sich eine Etage ändert.
    /// </summary>
    public class EtagenViewModelService
    {
        public EtagenViewModelService(Gebaeude gebaeude)
        {
            Gebaeude = gebaeude;
        }

        public Gebaeude Gebaeude { get; private set; }

        /// <summary>
        /// Die ViewModels der Etagen des Gebäudes, von unten nach oben.
        /// </summary>
        public IEnumerable<EtagenViewModel> CreateEtagenVMs(double hoehenbezugPunktVector)
        {
            // Sorted by FloorNr, so the other methods treat list order as bottom to top. ToList
            // fixes the instances. Without it, each enumeration would build new view models, and
            // the reference comparison in ChangeEtagenVMsBasedOnOtherChange would never match.
            return Gebaeude.Etagen.OrderBy(etage => etage.FloorNr).Select(etage => new EtagenViewModel(Gebaeude, etage)).ToList();
        }

        /// <summary>
        /// Die erste Etage hat sich geändert: die Fußbodenhöhen aller Etagen hängen von ihr ab.
        /// </summary>
        public void ChangeEtagenVMsBasedOnFirstViewModel(IEnumerable<EtagenViewModel> etagenViewModels, int? korresp)
        {
            foreach (EtagenViewModel etagenViewModel in etagenViewModels)
            {
                etagenViewModel.NotifyHoeheFussbodenOberkanteChanged();
            }
        }

        /// <summary>
        /// Eine Etage hat sich geändert: die Fußbodenhöhen der Etagen über ihr hängen von ihr ab.
        /// </summary>
        public void ChangeEtagenVMsBasedOnOtherChange(IEnumerable<EtagenViewModel> etagenViewModels, EtagenViewModel changed)
        {
            // Only floors after the changed one in the given order are notified. If changed is not
            // in the list, none are.
            foreach (EtagenViewModel etagenViewModel in etagenViewModels.SkipWhile(etagenViewModel => etagenViewModel != changed).Skip(1))
            {
                etagenViewModel.NotifyHoeheFussbodenOberkanteChanged();
            }
        }
    }
}
