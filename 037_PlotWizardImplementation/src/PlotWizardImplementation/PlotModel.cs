using System;
using System.Windows;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadEditor.PlotWizard.Calculators;

namespace ZalroZo.CadEditor.PlotWizard
{
    /// <summary>
    /// What the pages of the plot wizard set for a plot, and the plot.
    /// </summary>
    public class PlotModel
    {
        /// <summary>
        /// The sides of the ISO A papers in mm: A0 is 1189 x 841 mm, each next one halves the long side.
        /// </summary>
        private static readonly double[] _paperSides = { 1189, 841, 594, 420, 297, 210 };

        /// <summary>
        /// Whether the extents of the drawing or a window of it is plotted.
        /// </summary>
        public PlotRangeType RangeType { get; set; }

        /// <summary>
        /// The window plotted (<see cref="PlotRangeType.Window"/>), in drawing units (metres); X and Y are its lower left corner.
        /// </summary>
        public Rect Range { get; set; }

        /// <summary>
        /// The border left blank around the plotted part of each sheet, in mm.
        /// </summary>
        public double Border { get; set; }

        /// <summary>
        /// The printer or plotter.
        /// </summary>
        public string Device { get; set; }

        /// <summary>
        /// The format: landscape (the long side across) or portrait.
        /// </summary>
        public bool Landscape { get; set; }

        /// <summary>
        /// The layout of the drawing that is plotted.
        /// </summary>
        public string Layout { get; set; } = "Model";

        public PlotPaper Paper { get; set; } = PlotPaper.A4;

        /// <summary>
        /// The scale of the plot, 1:Scale.
        /// </summary>
        public double Scale { get; set; } = 100;

        /// <summary>
        /// Whether the plot goes into the file <see cref="FileName"/> rather than to the device.
        /// </summary>
        public bool PlotToFile { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// Plots the range of the drawing through its internal CAD (VectorDraw) on as many sheets across and down as it
        /// needs at the scale (<see cref="SplittingCalculator"/>), row by row from the lower left, each sheet with its part of the range;
        /// of an empty drawing's extents nothing.
        /// </summary>
        public void Plot(CadDocument document)
        {
            Rect range = Range;
            if (RangeType == PlotRangeType.Extents)
            {
                BoundingBox extents = document.GetDrawingExtends();
                if (extents == null)
                {
                    return;
                }
                range = new Rect(extents.Left, extents.Bottom, extents.Width, extents.Height);
            }

            // the drawing is in metres: one is 1000 / Scale mm on the paper
            double millimetresPerUnit = 1000 / Scale;
            double longSide = _paperSides[(int)Paper], shortSide = _paperSides[(int)Paper + 1];
            Size sheet = Landscape ? new Size(longSide, shortSide) : new Size(shortSide, longSide);
            var calculator = new SplittingCalculator
            {
                RectAvailable = new Rect(0, 0, sheet.Width - 2 * Border, sheet.Height - 2 * Border),
                RectNeeded = new Rect(0, 0, range.Width * millimetresPerUnit, range.Height * millimetresPerUnit),
            };
            calculator.CalculateSplittings();

            double sheetWidth = calculator.RectAvailable.Width / millimetresPerUnit;
            double sheetHeight = calculator.RectAvailable.Height / millimetresPerUnit;
            for (int row = 0; row < calculator.CountHeight; row++)
            {
                for (int column = 0; column < calculator.CountWidth; column++)
                {
                    // Rect.Bottom is Y + Height: the upper edge of the range in the drawing
                    var window = new BoundingBox(new Point3d(range.X + column * sheetWidth, range.Y + row * sheetHeight, 0),
                        new Point3d(Math.Min(range.X + (column + 1) * sheetWidth, range.Right), Math.Min(range.Y + (row + 1) * sheetHeight, range.Bottom), 0));
                    document.IntViewer.GetActivePaperSpaceDocument().Plot(Layout, window, Scale, Paper.ToString(), Landscape, PlotToFile ? FileName : Device);
                }
            }
        }
    }

    /// <summary>
    /// What a plot takes of the drawing.
    /// </summary>
    public enum PlotRangeType
    {
        Extents,
        Window,
    }

    /// <summary>
    /// The ISO A papers.
    /// </summary>
    public enum PlotPaper
    {
        A0,
        A1,
        A2,
        A3,
        A4,
    }
}
