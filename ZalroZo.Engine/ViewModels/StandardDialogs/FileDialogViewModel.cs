namespace ZalroZo.Engine.ViewModels.StandardDialogs
{
    /// <summary>
    /// ViewModel eines Datei-Dialogs.
    /// </summary>
    public class FileDialogViewModel : DialogViewModel
    {
        /// <summary>
        /// Die Dateitypen, die der Dialog anbietet (z.B. "Zeichnungen (*.dwg)|*.dwg").
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Die gewählte Datei.
        /// </summary>
        public string FileName { get; set; }
    }
}
