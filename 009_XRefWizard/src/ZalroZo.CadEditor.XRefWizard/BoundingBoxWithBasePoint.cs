namespace ZalroZo.CadEditor.XRefWizard
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using Teigha.Geometry;

    /// <summary>
    /// A class to store bounding box and insertion base point.
    /// </summary>
    internal class BoundingBoxWithBasePoint
    {
        /// <summary>
        /// Gets or sets the bounding box of a drawing.
        /// </summary>
        public BoundingBox BoundingBox { get; set; }
        

        /// <summary>
        /// Gets or sets the insertion base point of a drawing.
        /// </summary>
        public Point3d InsertionBasePoint { get; set; }


        /// <summary>
        /// Gets or sets the meter per measuring unit.
        /// </summary>
        public double MeterPerMeasuringUnit { get; set; }
    }
}
