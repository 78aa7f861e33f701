using System.Resources;

namespace ZalroZo.CadEditor.XRefWizard.Resources
{
    /// <summary>
    /// The texts of the XRef wizard (XRefWizardStrings.resx).
    /// </summary>
    internal static class XRefWizardStrings
    {
        #region Fields

        private static readonly ResourceManager _resourceManager = new ResourceManager("ZalroZo.CadEditor.XRefWizard.Resources.XRefWizardStrings", typeof(XRefWizardStrings).Assembly);

        #endregion

        #region Properties

        /// <summary>
        /// "Insert drawings as blocks or XRefs"
        /// </summary>
        public static string WizardTitle
        {
            get { return _resourceManager.GetString("WizardTitle"); }
        }

        /// <summary>
        /// "Fetching information about the drawings ..."
        /// </summary>
        public static string FetchingInformation
        {
            get { return _resourceManager.GetString("FetchingInformation"); }
        }

        /// <summary>
        /// "Arranging the drawings ..."
        /// </summary>
        public static string ArrangingDrawings
        {
            get { return _resourceManager.GetString("ArrangingDrawings"); }
        }

        /// <summary>
        /// "Inserting the drawings ..."
        /// </summary>
        public static string InsertingDrawings
        {
            get { return _resourceManager.GetString("InsertingDrawings"); }
        }

        /// <summary>
        /// "The insertion position of a drawing could not be calculated. Please check the drawing units of the drawings."
        /// </summary>
        public static string InvalidPositionMessageBoxText
        {
            get { return _resourceManager.GetString("InvalidPositionMessageBoxText"); }
        }

        /// <summary>
        /// "Invalid insertion position"
        /// </summary>
        public static string InvalidPositionMessageBoxCaption
        {
            get { return _resourceManager.GetString("InvalidPositionMessageBoxCaption"); }
        }

        /// <summary>
        /// "The drawing '{0}' could not be loaded; it is not inserted. ({0} is the name of the drawing.)"
        /// </summary>
        public static string LoadFailedMessageBoxText
        {
            get { return _resourceManager.GetString("LoadFailedMessageBoxText"); }
        }

        /// <summary>
        /// "Loading failed"
        /// </summary>
        public static string LoadFailedMessageBoxCaption
        {
            get { return _resourceManager.GetString("LoadFailedMessageBoxCaption"); }
        }

        /// <summary>
        /// "This drawing is already in the list. Do you want to replace it?"
        /// </summary>
        public static string AlreadyLoadedDrawingMessageBoxText
        {
            get { return _resourceManager.GetString("AlreadyLoadedDrawingMessageBoxText"); }
        }

        /// <summary>
        /// "Drawing already selected"
        /// </summary>
        public static string AlreadyLoadedDrawingMessageBoxCaption
        {
            get { return _resourceManager.GetString("AlreadyLoadedDrawingMessageBoxCaption"); }
        }

        /// <summary>
        /// "Select the drawings to insert"
        /// </summary>
        public static string SelectDrawingsToImportWindowTitleText
        {
            get { return _resourceManager.GetString("SelectDrawingsToImportWindowTitleText"); }
        }

        /// <summary>
        /// "Drawings (*.dwg;*.dxf;*.vdml)|*.dwg;*.dxf;*.vdml|All files (*.*)|*.*"
        /// </summary>
        public static string DrawingFileFilter
        {
            get { return _resourceManager.GetString("DrawingFileFilter"); }
        }

        #endregion
    }
}
