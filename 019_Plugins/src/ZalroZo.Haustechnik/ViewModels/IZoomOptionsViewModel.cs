namespace ZalroZo.Haustechnik.ViewModels
{
    using Microsoft.Practices.Composite.Events;
    using Events;
    using Microsoft.Practices.Unity;
    public interface IZoomOptionsViewModel
    {
        ZoomOptionsViewModel.ZoomMode SelectedZoomMode { get; }
    }
}
