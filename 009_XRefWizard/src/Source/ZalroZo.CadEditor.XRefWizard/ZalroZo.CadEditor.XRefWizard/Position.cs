using Teigha.Geometry;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// For Preserving insertion point and meter per dwgunit amounts
    /// </summary>
    struct Position
    {
        public Point3d InsertionPoint;
        public double MeterPerMeasuringUnit;
    }
}
