using VectorDraw.Professional.vdFigures;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Haustechnik.Rohrnetz.BoqModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Heizlast.Entities.Heizflaechen
{
    /// <summary>
    /// Eine Heizfläche (z.B. ein Plattenheizkörper): ihre Lage, der Block, der sie in der Talrovel-Zeichnung darstellt,
    /// und die Stücklisten und Höhen ihrer Anschlüsse.
    /// </summary>
    public class HeizflaechenBasisEntity : RohrnetzBaseEntity
    {
        /// <summary>
        /// Die Blockreferenz, die die Heizfläche in der Zeichnung darstellt.
        /// </summary>
        public vdFigure BlockLayout { get; set; }

        /// <summary>
        /// Die Lage der Heizfläche [m].
        /// </summary>
        public Position Position { get; set; }

        /// <summary>
        /// Die Stücklisten der Anschlüsse nah und fern der Anbindung.
        /// </summary>
        public Systemboq LayoutAnschlussnaheSupply { get; set; }

        public Systemboq LayoutAnschlussferneSupply { get; set; }

        /// <summary>
        /// Die Höhen der Anschlüsse nah und fern der Anbindung [mm].
        /// </summary>
        public double[] Anschlussnahena { get; set; }

        public double[] Anschlussfernena { get; set; }

        /// <summary>
        /// Meldet, dass sich der Name der Heizfläche geändert hat.
        /// </summary>
        public void NotifyNameChanged()
        {
            OnPropertyChanged("Name");
        }

        /// <summary>
        /// Meldet, dass die Heizfläche wiederhergestellt (aus der Zeichnung neu aufgebaut) ist.
        /// </summary>
        public void NotifyRestorationChanged()
        {
            OnPropertyChanged("Restoration");
        }

        /// <summary>
        /// Legt die Blockreferenz als Darstellung der Heizfläche und ihrer beiden Anschlüsse fest.
        /// </summary>
        public void InitLayout(vdInsert layout)
        {
            BlockLayout = layout;
            Anschlussnaheanschlussdaten.Layout = layout;
            Anschlussferneanschlussdaten.Layout = layout;
        }
    }
}
