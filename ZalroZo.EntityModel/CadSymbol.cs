using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Das Symbol eines Objekts vom Typ <typeparamref name="T"/>: erzeugt sein Grafikobjekt und fügt es der Zeichnung hinzu.
    /// </summary>
    public abstract class CadSymbol<T> : ICadSymbol, INotifyPropertyChanged where T : CadEntity
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Das Objekt, das das Symbol darstellt.
        /// </summary>
        public T Entity { get; set; }

        /// <summary>
        /// Fügt das Grafikobjekt des Symbols dem Modellbereich der Zeichnung hinzu.
        /// </summary>
        /// <returns><c>false</c>, wenn das Symbol kein Grafikobjekt hat.</returns>
        public virtual bool AddToDrawingInteractive(CadDocument cadDocument)
        {
            CadGraphicObject cadObject = CreateCadObject();
            if (cadObject == null)
            {
                return false;
            }
            if (Entity != null)
            {
                cadObject.LayerID = cadObject.LayerID ?? Entity.LayerID;
                Entity.Handle = cadDocument.ModelSpace.AddGraphicObject(cadObject);
                Entity.CadDocument = cadDocument;
            }
            else
            {
                cadDocument.ModelSpace.AddGraphicObject(cadObject);
            }
            return true;
        }

        /// <summary>
        /// Erzeugt das Grafikobjekt des Symbols.
        /// </summary>
        protected abstract CadGraphicObject CreateCadObject();

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
