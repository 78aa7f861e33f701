namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// ViewModel der Standarddialoge (TalrovelDialog), die ihre Eingaben mit OK übernehmen.
    /// </summary>
    public abstract class TalrovelDialogViewModel : DialogViewModel
    {
    }
}
