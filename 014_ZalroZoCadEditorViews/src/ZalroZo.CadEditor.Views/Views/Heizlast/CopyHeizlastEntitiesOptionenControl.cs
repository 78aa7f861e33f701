/*
 * Code-behind for a XAML options panel deriving from CommandOptionsControl; the constructor only
 * loads the markup.
 */
namespace ZalroZo.CadEditor.Views.Heizlast
{
    /// <summary>
    /// Interaktionslogik für CopyHeizlastEntitiesOptionenControl.xaml
    /// </summary>
    public partial class CopyHeizlastEntitiesOptionenControl : Haustechnik.CommandOptionsControl
    {
        public CopyHeizlastEntitiesOptionenControl()
        {
            InitializeComponent();
        }
    }
}
