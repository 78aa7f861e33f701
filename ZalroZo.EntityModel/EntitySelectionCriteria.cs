using System;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Die Bedingung, welche Objekte ausgewählt werden dürfen.
    /// </summary>
    public class EntitySelectionCriteria
    {
        private EntitySelectionCriteria(Func<CadEntity, bool> filter, bool singleSelection)
        {
            Filter = filter;
            SingleSelection = singleSelection;
        }

        public Func<CadEntity, bool> Filter { get; private set; }

        /// <summary>
        /// Gibt an, ob nur ein Objekt gewählt werden darf.
        /// </summary>
        public bool SingleSelection { get; private set; }

        /// <summary>
        /// Ein einzelnes Objekt der Art <typeparamref name="T"/>.
        /// </summary>
        public static EntitySelectionCriteria SingleSelectionTypeFilter<T>() where T : CadEntity
        {
            return new EntitySelectionCriteria(entity => entity is T, true);
        }
    }
}
