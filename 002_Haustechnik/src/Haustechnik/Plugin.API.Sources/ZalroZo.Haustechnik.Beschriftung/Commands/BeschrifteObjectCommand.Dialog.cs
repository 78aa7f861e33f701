namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using System;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.Haustechnik.Beschriftung.ViewModels;

    /// <summary>
    /// Der Dialog, in dem der Befehl die Beschriftung des Objekts einstellt.
    /// </summary>
    public partial class BeschrifteObjectCommand
    {
        private BeschriftungsEditorViewModel _ViewModel;

        public BeschriftungsEditorViewModel ViewModel
        {
            get
            {
                return this._ViewModel ?? (this._ViewModel = new BeschriftungsEditorViewModel(ApplicationServices.Get<IEditBeschriftungsDialog>(), IntPtr.Zero));
            }
        }
    }
}
