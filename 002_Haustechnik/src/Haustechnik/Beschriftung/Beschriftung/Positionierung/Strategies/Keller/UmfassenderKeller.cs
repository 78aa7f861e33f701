namespace ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies.Keller
{
    using System.Collections.Generic;
    using System.Linq;
    using Teigha.Geometry;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;

    /// <summary>
    /// Beschriftung in einem Keller, der den Aufhängepunkt umfasst.
    /// </summary>
    internal class UmfassenderKeller : PositionierungsStrategie
    {
        public UmfassenderKeller()
            : base(BeschriftungsPosition.UmfassenderKeller, "Beschriftung im umfassenden Keller")
        {
        }

        /// <summary>
        /// Der Keller, der den Punkt umfasst (ein anderer als der, der am Punkt hängt), als Strategie für ihn;
        /// <c>null</c>, wenn keiner ihn umfasst.
        /// </summary>
        public static UmfassenderKeller Umfasst(Point3d punkt, IEnumerable<IBeschriftbareEntity> entities)
        {
            // The first match wins. Skipping a cellar hanging at this exact point keeps that
            // cellar from counting as enclosing its own point.
            IBeschriftbareEntity keller = entities.FirstOrDefault(entity => entity.Beschriftungstyp is ZalroZo.EntityModel.Beschriftung.Keller
                && entity.AufhängePunkt != punkt
                && entity.BoundingBox.IsInBoundingBox(punkt));
            if (keller == null)
            {
                return null;
            }
            var strategie = new UmfassenderKeller();
            // Prepared from the cellar's own hanging point and box, not from the given point.
            strategie.PrepareDataFor(keller as CadEntity, keller.AufhängePunkt, keller.BoundingBox);
            return strategie;
        }

        /// <summary>
        /// Das Rechteck des umfassenden Kellers.
        /// </summary>
        public BoundingBox GetBoundingRect()
        {
            // The box set by PrepareDataFor; after Umfasst it is the enclosing cellar's box.
            return this.ZuPositionierendeBox;
        }
    }
}
