/*
 * Places and draws one label for one labelable entity. Callers fill BeschriftungsText,
 * ZuBeschriftendeEntity and AufhängePunkt before calling Draw. Draw works out the text position
 * from the document's Kernpunkt, the anchor point and the entity's extents, and builds a
 * top-centred single-line text from the given setting. It then hands that text to a
 * BeschriftungsFeld inside one database transaction and overwrites Position on each call.
 */
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.EntityModel.Beschriftung;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine;
using ZalroZo.EntityModel.Beschriftung;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Beschriftung
{
    internal class BauteilBeschriftung
    {
        private string _BeschriftungsText;

        public string BeschriftungsText
        {
            get { return _BeschriftungsText; }
            set { _BeschriftungsText = value; }
        }

        private IBeschriftbareEntity _ZuBeschriftendeEntity;

        public IBeschriftbareEntity ZuBeschriftendeEntity
        {
            get { return _ZuBeschriftendeEntity; }
            set { _ZuBeschriftendeEntity = value; }
        }

        private Point3d _AufhängePunkt;

        public Point3d AufhängePunkt
        {
            get { return _AufhängePunkt; }
            set { _AufhängePunkt = value; }
        }

        private Point3d _Position;

        public Point3d Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public void Draw(CadDocument document, BeschriftungsSetting beschriftungssetting)
        {
            var db = document.AcadDb;

            using (var ctrans = db.TransactionManager.StartTransaction())
            {
                var entity = this.ZuBeschriftendeEntity;

                var style = TextStyleManager.GetTextStyle(beschriftungssetting.TextStyle);

                // Distance from the lower-left corner of the entity's geometric extents to the
                // entity's own anchor point, used below as extra vertical clearance.
                var extents = new EntityExtents(entity).GetGeometricExtents(ctrans).MinPoint.DistanceTo(entity.AufhängePunkt);


                // VsRA labels take X from this object's anchor point and sit half a text height
                // above it. All others take X and Z from Kernpunkt and sit above the anchor by the
                // extents distance plus 0.5: for example, anchor Y 10 and distance 2 give Y 12.5.
                if (entity.Beschriftungstyp == BeschriftungsTyp.VsRA)
                    this.Position = document
                                        .Pads
                                        .Kernpunkt
                                        .WithX(AufhängePunkt.X)
                                        .WithY(AufhängePunkt.Y + style.Height/2);
                else
                    this.Position = new Point3d(document.Pads.Kernpunkt.X, AufhängePunkt.Y + extents + 0.5,
                                            document.Pads.Kernpunkt.Z);

                // Top-centre alignment makes Position the middle of the text's upper edge; the
                // height comes from the setting's style, while the style object comes from
                // TextStyleManager.
                var beschriftung = new CadSingleLineText
                                       {
                                           HorizontalMode = TextHorizontalMode.TextCenter,
                                           VerticalMode = TextVerticalMode.TextTop,
                                           Height = beschriftungssetting.TextStyle.Height,
                                           Position = Position,
                                           TextString = BeschriftungsText,
                                           WidthFactor = 0.75,
                                           TextStyle = style
                                       };
                
                var beschriftungsfeld = new BeschriftungsFeld(document.AcadDb)
                                            { Felder = {beschriftungssetting.Felder}, Beschriftung = beschriftung };
                


                // Construct runs before Draw, and both run before Commit; leaving the using block
                // without Commit discards the transaction's changes.
                beschriftungsfeld.Construct(document);
                beschriftungsfeld.Draw();

                ctrans.Commit();
            }
        }
    }
}
