/*
 * Code-behind for a XAML options panel deriving from CommandOptionsControl; the constructor only
 * calls InitializeComponent to load it.
 */
namespace ZalroZo.CadEditor.Views.Heizlast
{
    /// <summary>
    /// Interaktionslogik für CreateKonstruktionslinieDachEtageControl.xaml
    /// </summary>
    public partial class CreateKonstruktionslinieDachEtageControl : Haustechnik.CommandOptionsControl
    {
        public CreateKonstruktionslinieDachEtageControl()
        {
            InitializeComponent();
        }
    }
}
