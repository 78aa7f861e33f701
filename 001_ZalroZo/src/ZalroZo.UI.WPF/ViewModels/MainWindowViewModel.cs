namespace ZalroZo.UI.WPF.ViewModels
{
    using Talrovel.Services.UserInterface;
    
    public class MainWindowViewModel
    {
        public MainWindowViewModel(IStatusBar statusBarViewModel)
        {
            StatusBarViewModel = statusBarViewModel;
        }

        public IStatusBar StatusBarViewModel { get; set; }
    }
}
