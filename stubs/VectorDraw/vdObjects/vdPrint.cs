// Stand-in for VectorDraw.Professional.vdObjects.vdPrint of VectorDraw Professional (not served by any registry): the
// printer of a layout. There is no printer here: PrintOut does not print but appends a plain text line for the sheet
// (paper, orientation, window, scale) to a plot file: the file the printer name names (VectorDraw plots into a file
// when the printer name is a file name), for a device the file "<device>.plt" in the temp folder.
using System;
using System.Globalization;
using System.IO;
using VectorDraw.Geometry;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// Plots a window of its layout on one sheet of paper, at a scale.
    /// </summary>
    public class vdPrint
    {
        private string _paperName;

        /// <summary>
        /// The device, or the file to plot into.
        /// </summary>
        public string PrinterName { get; set; }

        public bool LandScape { get; set; }

        /// <summary>
        /// The window of the layout to plot, in drawing units.
        /// </summary>
        public Box PrintWindow { get; set; }

        /// <summary>
        /// The scale of the plot, 1:Scale.
        /// </summary>
        public double Scale { get; set; }

        /// <summary>
        /// Selects the paper of the printer by its name (e.g. "A1").
        /// </summary>
        public void SelectPaper(string paperName)
        {
            _paperName = paperName;
        }

        /// <summary>
        /// Plots the window on one sheet: the stand-in appends the line "paper=A1 landscape=True window=minX minY maxX
        /// maxY scale=1:100" to the plot file.
        /// </summary>
        public void PrintOut()
        {
            string file = Path.IsPathRooted(PrinterName) ? PrinterName : Path.Combine(Path.GetTempPath(), PrinterName + ".plt");
            File.AppendAllText(file, string.Format(CultureInfo.InvariantCulture, "paper={0} landscape={1} window={2} {3} {4} {5} scale=1:{6}{7}",
                _paperName, LandScape, PrintWindow.Min.x, PrintWindow.Min.y, PrintWindow.Max.x, PrintWindow.Max.y, Scale, Environment.NewLine));
        }
    }
}
