/*
 * Draws a floor frame as a closed rectangular polyline. One corner sits at Position, and the
 * outline spans Width along X and Height along Y. The three values are set only through the
 * constructors, and each private setter raises a change notification. CreateCadObject reads them
 * to build the outline and links it to the entity's metadata.
 */
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using Teigha.Geometry;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Entities.Building
{
    /// <summary>
    /// der CadSymbol des HVplanung Etagenrahmens
    /// </summary>
    public class EtagenSymbol : CadSymbol<EtagenEntity>
    {
        #region attributes

        private double _Height;
        private Point3d _Position;
        private double _Width;

        #endregion

        #region properties

        public double Height
        {
            get
            {
                return _Height;
            }
            private set
            {
                _Height = value;
                NotifyPropertyChanged();
            }     
        }

        public Point3d Position
        {
            get
            {
                return _Position;
            }
            private set
            {
                _Position = value;
                NotifyPropertyChanged();
            }   
        }

        public double Width
        {
            get
            {
                return _Width;
            }
            private set
            {
                _Width = value;
                NotifyPropertyChanged();
            }    
        }

        #endregion
        #region init

        /// <summary>
        /// Entity is assigned first, and the three dimensions then go through the private setters,
        /// so each assignment raises a change notification.
        /// </summary>
        public EtagenSymbol(EtagenEntity entity, Point3d position, double height, double width)
        {
            this.Entity = entity;
            this.Height = height;
            this.Position = position;
            this.Width = width;
        }

        /// <summary>
        /// Creates an empty Etagensymbol</summary>
        public EtagenSymbol()
        {
            // Position keeps the default point, so an empty symbol is a 10000 by 10000 square
            // whose corner is at the origin.
            Height = 10000.0;
            Width = 10000.0;
        }
        #endregion

        #region methods

        /// <summary>
        /// Fügt das Symbol der Zeichnung hinzu.
        /// </summary>
        /// <param name="CadDocument">Zeichendokument in das zeichnen soll.</param>
        /// <returns><c>true</c> if succesful; otherwise <c>false</c>.</returns>
        public override bool AddToDrawingInteractive(CadDocument CadDocument)
        {
            return true;
        }
        #endregion

        #region Overrided

        /// <summary>
        /// Creates the CAD object for this symbol.
        /// </summary>
        /// <returns>Reference to the CAD object.</returns>
        protected override CadGraphicObject CreateCadObject()
        {
            // The bounding box from Position to Position plus (Width, Height, 0) supplies the
            // corners. For example, Position (0,0), Width 12 and Height 3 give an outline spanning
            // (0,0) to (12,3), and IsClosed joins the last corner back to the first.
            return new CadPolyLine(new BoundingBox(Position, Position + new Vector3d(Width, Height, 0)).Corners) { IsClosed = true, AssignedEntityMetadataProvider = EntityMetadata };
        }
        #endregion
    }
}
