namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein Objekt der Zeichnung, das in einem anderen (seinem Elternobjekt) enthalten ist.
    /// </summary>
    public class NestedEntity<T> where T : CadEntity
    {
        public NestedEntity(T entity, CadEntity parent)
        {
            Entity = entity;
            Parent = parent;
        }

        public T Entity { get; private set; }

        public CadEntity Parent { get; private set; }
    }
}
