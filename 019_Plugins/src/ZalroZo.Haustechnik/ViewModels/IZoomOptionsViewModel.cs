namespace ZalroZo.Haustechnik.ViewModels
{
    using Microsoft.Practices.Composite.Events;
    using Unity;
    public interface IZoomOptionsViewModel
    {
        ZoomOptionsViewModel.ZoomMode SelectedZoomMode { get; }
    }
}
