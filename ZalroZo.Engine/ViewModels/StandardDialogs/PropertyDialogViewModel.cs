using System.Linq;

namespace ZalroZo.Engine.ViewModels.StandardDialogs
{
    /// <summary>
    /// ViewModel des Eigenschaften-Dialogs: die bearbeiteten Objekte, das erste ist das Hauptobjekt.
    /// </summary>
    public class PropertyDialogViewModel : DialogViewModel
    {
        public PropertyDialogViewModel(object obj)
            : this(new[] { obj })
        {
        }

        public PropertyDialogViewModel(object[] objects)
        {
            Items = objects;
        }

        /// <summary>
        /// Die bearbeiteten Objekte.
        /// </summary>
        public object[] Items { get; set; }

        /// <summary>
        /// Das Hauptobjekt (das erste der <see cref="Items"/>).
        /// </summary>
        public object SelectedObject
        {
            get { return Items == null || Items.Length == 0 ? null : Items[0]; }
        }

        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// OK im Eigenschaften-Dialog ist das OK der bearbeiteten ViewModels: ihr OK-Befehl übernimmt ihre Eingaben.
        /// </summary>
        protected override void Ok()
        {
            foreach (DialogViewModel item in Items.OfType<DialogViewModel>())
            {
                item.OKCommand.Execute(null);
            }
        }
    }
}
