using System.Collections.Generic;

namespace ZalroZo.Haustechnik.Rohrnetz.BoqModel
{
    /// <summary>
    /// Die Stückliste eines Anschlusses einer Anlage: ihre Kostengruppen, mit der Lage des Anschlusses.
    /// </summary>
    public class Systemboq
    {
        /// <param name="mitHeizkoerperanschluss">Ob die Stückliste mit einem Heizkörper-Mehrfachanschluss beginnt.</param>
        public Systemboq(bool mitHeizkoerperanschluss)
        {
            var manifold = new Manifoldboq();
            if (mitHeizkoerperanschluss)
            {
                manifold.BOQItems.Add(new ArticleHeizkoerpermehrfachanschluss());
            }
            var costGroup = new Costgroup();
            costGroup.ManifoldBOQs.Add(manifold);
            CostGroups.Add(costGroup);
        }

        public List<Costgroup> CostGroups { get; } = new List<Costgroup>();

        /// <summary>
        /// Die Lage des Anschlusses [m] und sein Winkel [Grad].
        /// </summary>
        public double PositionX { get; set; }

        public double PositionY { get; set; }

        public double PositionZ { get; set; }

        public double Angle { get; set; }
    }

    /// <summary>
    /// Eine Kostengruppe einer Stückliste: ihre Verteiler.
    /// </summary>
    public class Costgroup
    {
        public List<Manifoldboq> ManifoldBOQs { get; } = new List<Manifoldboq>();
    }

    /// <summary>
    /// Die Stückliste eines Verteilers: ihre Artikel.
    /// </summary>
    public class Manifoldboq
    {
        public List<IBoqItem> BOQItems { get; } = new List<IBoqItem>();
    }

    /// <summary>
    /// Ein Artikel einer Stückliste: Menge und Anbindung (Nennweite, Außendurchmesser, Rohrart).
    /// </summary>
    public interface IBoqItem
    {
        double count { get; set; }

        string dn { get; set; }

        string dnvirtual { get; set; }

        double da { get; set; }

        string pipekind { get; set; }
    }

    /// <summary>
    /// Die Anbindung eines Anschlusses: Nennweite, Außendurchmesser, Rohrart (mit den Angaben, ob sie gesetzt sind).
    /// </summary>
    public class Anbindung
    {
        public string dn { get; set; }

        public string dnvirtual { get; set; }

        public double da { get; set; }

        public bool daSpecified { get; set; }

        public string pipekind { get; set; }

        public bool pipekindSpecified { get; set; }
    }

    /// <summary>
    /// Der Artikel eines Heizkörper-Mehrfachanschlusses: seine Anbindung und die Anbindungen seiner beiden Anschlüsse.
    /// </summary>
    public class ArticleHeizkoerpermehrfachanschluss : Anbindung, IBoqItem
    {
        public ArticleHeizkoerpermehrfachanschluss()
        {
            manifoldsupply = new[] { new Anbindung(), new Anbindung() };
        }

        public double count { get; set; }

        /// <summary>
        /// Die Anbindungen der beiden Anschlüsse.
        /// </summary>
        public Anbindung[] manifoldsupply { get; set; }
    }
}
