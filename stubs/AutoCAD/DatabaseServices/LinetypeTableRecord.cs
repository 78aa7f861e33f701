// Stand-in for Autodesk.AutoCAD.DatabaseServices.LinetypeTableRecord (AutoCAD .NET API, not served by any registry): a
// line type with its description and its dashes (lengths of dashes positive, of gaps negative, dots 0).
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// A line type of a drawing.
    /// </summary>
    public class LinetypeTableRecord : SymbolTableRecord
    {
        private double[] _dashLengths = new double[0];

        public string AsciiDescription { get; set; }

        /// <summary>
        /// The length of the pattern (of all dashes and gaps).
        /// </summary>
        public double PatternLength { get; set; }

        public int NumDashes
        {
            get { return _dashLengths.Length; }
            set { System.Array.Resize(ref _dashLengths, value); }
        }

        public double DashLengthAt(int index)
        {
            return _dashLengths[index];
        }

        public void SetDashLengthAt(int index, double value)
        {
            _dashLengths[index] = value;
        }
    }
}
