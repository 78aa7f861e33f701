namespace ZalroZo.Haustechnik.ViewModels
{
    using Microsoft.Practices.Composite.Events;
    using Unity;
    /// <summary>
    /// The plugin registers one container-wide instance, so all users share it.
    /// </summary>
    public interface IZoomOptionsViewModel
    {
        ZoomOptionsViewModel.ZoomMode SelectedZoomMode { get; }

        /// <summary>
        /// Das Fenster, in dem gezoomt wird.
        /// </summary>
        object ZoomWindow { get; }
    }
}
