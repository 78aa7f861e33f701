/*
 * Works out how many sheets of the available paper size the needed size takes in each direction.
 * Callers set RectAvailable and RectNeeded, call CalculateSplittings, and then read CountWidth,
 * CountHeight, MaxWidth and MaxHeight; only the sizes of the rectangles count, not their
 * positions.
 */
using System;
using System.Windows;

namespace ZalroZo.CadEditor.PlotWizard.Calculators
{
    public class SplittingCalculator
    {
        private double _paperAvailableHeight;
        private double _paperAvailableWidth;
        private double _paperNeededHeight;
        private double _paperNeededWidth;
        private Rect _rectAvailable;
        private Rect _rectNeeded;

        public int CountHeight { get; private set; }
        public int CountWidth { get; private set; }
        public double MaxHeight { get; private set; }
        public double MaxWidth { get; private set; }
        public Rect RectAvailable { get; set; }
        public Rect RectNeeded { get; set; }

        public void CalculateSplittings()
        {
            _paperAvailableWidth = RectAvailable.Width;
            _paperAvailableHeight = RectAvailable.Height;
            _paperNeededWidth = RectNeeded.Width;
            _paperNeededHeight = RectNeeded.Height;
            // Ceiling rounds any partial sheet up: a needed width of 500 on 210 available gives
            // 500 / 210 ≈ 2.38, so 3.
            CountWidth = (int)Math.Ceiling(_paperNeededWidth / _paperAvailableWidth);
            CountHeight = (int)Math.Ceiling(_paperNeededHeight / _paperAvailableHeight);
            MaxWidth = _paperNeededWidth;
            MaxHeight = _paperNeededHeight;
        }
    }
}
