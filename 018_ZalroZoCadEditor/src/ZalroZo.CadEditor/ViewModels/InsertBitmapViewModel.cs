/*
 * Holds the state of the Insert Bitmap dialog: the chosen file and preview, the start and end
 * points picked in the drawing, the metre and pixel lengths per axis, and the error count written
 * by the plugin's mouse handlers. OpenBitmapFile picks an image, shows it as a temporary raster,
 * records its file name in XData and resets the defaults. GetLength and GetRotation derive a
 * distance and an angle from StartPoint to EndPoint.
 */
using ZalroZo.Engine.CoordinateSystems;
using ZalroZo.Engine.Interfaces;
using ZalroZo.Engine.Properties;
using ZalroZo.Engine.Services;
using ZalroZo.Engine.ViewModels;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Teigha.Colors;
using Teigha.Geometry;

namespace ZalroZo.CadEditor.ViewModels
{
    public class InsertBitmapViewModel : DialogViewModel

    {
        #region Private fields

        /// <summary>
        /// Written only by the indexer, which sets it to empty.
        /// </summary>
        private String _error;
        private String _fileName;
        private ImageSource _previewImageSource;

        #endregion Private fields

        #region public properties

        public ImageSource PreviewImageSource
        {
            get => _previewImageSource;
            set
            {
                // Skips the change notification when the same value is assigned again; FileName
                // does the same.
                if (_previewImageSource == value) return;
                _previewImageSource = value;
                RaisePropertyChanged("PreviewImageSource");
            }
        }

        public string FileName
        {
            get => _fileName;
            set
            {
                if (_fileName == value) return;
                _fileName = value;
                RaisePropertyChanged("FileName");
            }
        }

        public Double Rotation { get; set; }
        public double BitmapWidthInMeter { get; set; }
        public double Alpha { get; set; }
        public double BitmapHeightInMeter { get; set; }
        public Point3d EndPoint { get; set; }

        /// <summary>
        /// Set by the plugin on the first successful double-click; it switches the mouse-move
        /// preview into its measuring branch.
        /// </summary>
        public Boolean IsStartPointSet { get; set; }

        public double LengthMeterX { get; set; }
        public double LengthMeterY { get; set; }

        public double LengthPixX { get; set; }
        public double LengthPixY { get; set; }
        public double Scale { get; set; }
        /// <summary>
        /// Null until the first double-click, while GetLength and GetRotation read .Value, so call
        /// them only once it is set.
        /// </summary>
        public Point3d? StartPoint { get; set; }

        public int NumberOfErrors { get; set; }

        #endregion public properties

        #region methods

        #region public methods

        /// <summary>
        /// Distance in the XY plane, ignoring Z; a start of (0,0) and an end of (3,4) give 5.
        /// </summary>
        public double GetLength()
        {
            return Math.Sqrt(
                Math.Pow(EndPoint.X - StartPoint.Value.X, 2) +
                Math.Pow(EndPoint.Y - StartPoint.Value.Y, 2));
        }

        /// <summary>
        /// Angle in radians from Atan2(dy, dx); an end at (0,1) from a start at the origin gives
        /// π/2.
        /// </summary>
        public double GetRotation()
        {
            return Math.Atan2(
                EndPoint.Y - StartPoint.Value.Y,
                EndPoint.X - StartPoint.Value.X);
        }

        #endregion public methods        

        #region private methods

        private void CalculateBitmapHeightInMeter()
        {
            // Scales the height by LengthPixY / LengthMeterY, for example 4 × (10 / 20) = 2. A NaN
            // result such as 0/0 leaves the old value, but an infinite result is stored.
            var value = LengthPixY * (BitmapHeightInMeter / LengthMeterY);
            if (!double.IsNaN(value))
                BitmapHeightInMeter = value;
        }

        private void CalculateBitmapWidthInMeter()
        {
            var value = LengthPixX * (BitmapWidthInMeter / LengthMeterX);
            if (!double.IsNaN(value))
                BitmapWidthInMeter = value;
        }

        public void OpenBitmapFile()
        {
            var ofd = new OpenFileDialog
            {
                InitialDirectory = SettingsService.GetCadPath(),
                Filter = "Bmp, jpg|*.bmp;*.jpg",
                Title = Resources.InsertBitmap
            };
            // Returning here when the picker is cancelled leaves the file, preview and XData
            // unchanged.
            if (ofd.ShowDialog() != true) return;
            CadServiceAdapter.SetTemporaryGraphicsOnView(
                view =>
                    CadServiceAdapter.CreateAndViewTemporaryRasterImage(
                        Path.GetFileName(ofd.FileName), ofd.FileName));


            FileName = ofd.FileName;
            PreviewImageSource = new BitmapImage(new Uri(FileName));

            // Writes the file name under key 2 and "-1" under keys 3 and 4, replacing any earlier
            // values.
            XDataModel.AddOrUpdateEntry(new DBKeyValue(2),
                new StringValue(Path.GetFileName(FileName)));

            XDataModel.AddOrUpdateEntry(new DBKeyValue(3), new StringValue("-1"));
            XDataModel.AddOrUpdateEntry(new DBKeyValue(4), new StringValue("-1"));
            Rotation = 0;
            // Nonzero defaults keep the double-click handler from cancelling the dialog.
            BitmapWidthInMeter = 10;
            BitmapHeightInMeter = 10;
        }

        /// <summary>
        /// The OK button is always enabled.
        /// </summary>
        protected override Boolean OkButtonCanExecute()
        {
            return true;
        }

        #endregion private methods               

        #region public properties

        public override string this[string columnName]
        {
            get
            {
                // Resets the error on each lookup and returns empty when IsChanged, null
                // otherwise, so no column ever reports a validation message.
                _error = string.Empty;

                return IsChanged ? _error : null;
            }
        }

        public override string Error => _error;

        #endregion public properties

        #endregion methods
    }
}
