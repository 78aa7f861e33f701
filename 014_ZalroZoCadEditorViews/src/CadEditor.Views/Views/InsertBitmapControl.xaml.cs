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
        private readonly ScaleTransform _ScaleTransform;
        private readonly TransformGroup _TransformGroup;
        private readonly TranslateTransform _TranslateTransform;

        private int _ClickCount;
        private Point _ScrollStartOffset;
        private Point _ScrollStartPoint;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public InsertBitmapControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// _insertBitmapViewModel
        /// </summary>
        private InsertBitmapViewModel _insertBitmapViewModel
        {
            get { return (DataContext as InsertBitmapViewModel); }
        }

        /// <summary>
        /// InsertBitmapControl_Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsertBitmapControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// BtnSelectFileClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSelectFileClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// OnPreviewMouseDown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
        }

        /// <summary>
        /// AddGummibandlinie
        /// </summary>
        /// <param name="e"></param>
        private void AddGummibandlinie(MouseEventArgs e)
        {
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// VerticalGripRowVisibility
        /// </summary>
        /// <param name="visibility"></param>
        public void VerticalGripRowVisibility(Visibility visibility)
        {
        }


        /// <summary>
        /// Wenn es einen per Validationrule überprüften Fehler im UI gibt, wird die Click Methode nicht aufgerufen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Image MouseWheel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
        }
    }
}
