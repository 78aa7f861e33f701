/*
 * Lets the user load a bitmap preview through InsertBitmapViewModel, zoom it with the mouse wheel,
 * pan it by dragging with the middle button, and measure a reference length with two left clicks
 * on the image. One TransformGroup is attached on Loaded as the LayoutTransform of both the image
 * and the red rubber-band line, so zooming scales both together. _ClickCount drives the
 * measurement: the first click anchors the line, mouse movement stretches it, and the second click
 * writes the horizontal and vertical pixel spans to the view model. Left clicks are ignored while
 * the view model's counted validation errors are above zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ZalroZo.CadEditor.ViewModels;
using ZalroZo.UI.WPF.Views.Dialogs;

namespace ZalroZo.CadEditor.Views.Dialogs
{
    /// <summary>
    /// Interaktionslogik für InsertBitmapControl.xaml
    /// </summary>
    public partial class InsertBitmapControl : DialogUserControl
    {
        /// <summary>
        /// Scale and translate transforms joined in one group in the constructor; the group is
        /// shared by the image and the line.
        /// </summary>
        private readonly ScaleTransform _ScaleTransform;
        private readonly TransformGroup _TransformGroup;
        private readonly TranslateTransform _TranslateTransform;

        /// <summary>
        /// 0 means no start point is anchored; 1 means the line's start is set and the next left
        /// click completes the measurement.
        /// </summary>
        private int _ClickCount;
        /// <summary>
        /// Scroll offsets and mouse position relative to the ScrollViewer, recorded when
        /// middle-button panning starts; each move is measured against them.
        /// </summary>
        private Point _ScrollStartOffset;
        private Point _ScrollStartPoint;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public InsertBitmapControl()
        {
            InitializeComponent();
            _ScaleTransform = new ScaleTransform();
            _TranslateTransform = new TranslateTransform();
            _TransformGroup = new TransformGroup();
            _TransformGroup.Children.Add(_ScaleTransform);
            _TransformGroup.Children.Add(_TranslateTransform);
        }

        /// <summary>
        /// _insertBitmapViewModel
        /// </summary>
        private InsertBitmapViewModel _insertBitmapViewModel
        {
            // Returns null when the DataContext is not an InsertBitmapViewModel; the handlers
            // below dereference it without a check.
            get { return (DataContext as InsertBitmapViewModel); }
        }

        /// <summary>
        /// InsertBitmapControl_Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertBitmapControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Both elements share the same group, so a zoom step changes the image and the
            // measuring line by the same factor.
            _image.LayoutTransform = _TransformGroup;
            _line.LayoutTransform = _TransformGroup;
            _line.Stroke = Brushes.Red;
        }

        /// <summary>
        /// BtnSelectFileClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSelectFileClick(object sender, RoutedEventArgs e)
        {
            _insertBitmapViewModel.OpenBitmapFile();
            _image.Source = _insertBitmapViewModel.PreviewImageSource;
            // Loading a new file discards any half-finished measurement.
            _ClickCount = 0;
        }

        /// <summary>
        /// Abbrechen: das Fenster neben der Zeichnung ist nicht modal, IsCancel schließt es nicht; das Ergebnis des ViewModels beendet den Befehl.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancelClick(object sender, RoutedEventArgs e)
        {
            _insertBitmapViewModel.DialogResult = false;
        }

        /// <summary>
        /// OnPreviewMouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                _ScrollStartPoint = e.GetPosition(ScrollViewer);
                _ScrollStartOffset = new Point(ScrollViewer.HorizontalOffset, ScrollViewer.VerticalOffset);
                // Capturing the mouse sets IsMouseCaptured, which the move handler uses as its
                // panning flag.
                CaptureMouse();
            }
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (IsMouseCaptured)
            {
                // Example: start point (100,50), current point (80,70) gives (20,-20); with a
                // start offset of (200,300) the view scrolls to (220,280).
                Vector verschiebung = _ScrollStartPoint - e.GetPosition(ScrollViewer);
                ScrollViewer.ScrollToHorizontalOffset(_ScrollStartOffset.X + verschiebung.X);
                ScrollViewer.ScrollToVerticalOffset(_ScrollStartOffset.Y + verschiebung.Y);
            }
            else if (_ClickCount == 1)
            {
                // The rubber-band line follows the mouse only after the first click and only while
                // not panning.
                AddGummibandlinie(e);
            }
        }

        /// <summary>
        /// AddGummibandlinie
        /// </summary>
        /// <param name="e"></param>
        private void AddGummibandlinie(MouseEventArgs e)
        {
            // The position is taken relative to _image, so it is in the image's untransformed
            // coordinates whatever the zoom factor.
            Point position = e.GetPosition(_image);
            _line.X2 = position.X;
            _line.Y2 = position.Y;
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            if (IsMouseCaptured)
            {
                // Releasing the capture ends panning, because IsMouseCaptured becomes false.
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// VerticalGripRowVisibility
        /// </summary>
        /// <param name="visibility"></param>
        public void VerticalGripRowVisibility(Visibility visibility)
        {
            // Shows or hides the whole vertical length row: its label, its text box and its unit
            // label.
            _LblSenkrechtPixel.Visibility = visibility;
            _TxtLengthMeterY.Visibility = visibility;
            _LblMeterSenkrecht.Visibility = visibility;
        }


        /// <summary>
        /// Wenn es einen per Validationrule überprüften Fehler im UI gibt, wird die Click Methode nicht aufgerufen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // NumberOfErrors is maintained by Validation_Error below.
            if (_insertBitmapViewModel.NumberOfErrors > 0)
            {
                return;
            }
            Point position = e.GetPosition(_image);
            _line.X2 = position.X;
            _line.Y2 = position.Y;
            // The first click sets both ends at the same point, giving a zero-length line until
            // the mouse moves.
            if (_ClickCount == 0)
            {
                _line.X1 = position.X;
                _line.Y1 = position.Y;
                _ClickCount = 1;
                return;
            }
            // Example: start (10,40) and second click at (110,10) give LengthPixX 100 and
            // LengthPixY 30; the counter then returns to 0, so the next click starts a new line.
            _insertBitmapViewModel.LengthPixX = Math.Abs(_line.X2 - _line.X1);
            _insertBitmapViewModel.LengthPixY = Math.Abs(_line.Y2 - _line.Y1);
            _ClickCount = 0;
        }

        /// <summary>
        /// Image MouseWheel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Each notch multiplies the scale by 1.1 or divides it by 1.1, so 1.0 becomes 1.1 and
            // then 1.21; marking the event handled keeps the surrounding ScrollViewer from also
            // scrolling.
            double faktor = e.Delta > 0 ? 1.1 : 1 / 1.1;
            _ScaleTransform.ScaleX *= faktor;
            _ScaleTransform.ScaleY *= faktor;
            e.Handled = true;
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // An Added action counts one more error and any other action counts one fewer.
            _insertBitmapViewModel.NumberOfErrors += e.Action == ValidationErrorEventAction.Added ? 1 : -1;
        }
    }
}
