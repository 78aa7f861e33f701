// Stand-in for the collections of VectorDraw Professional (not served by any registry): a document's tables
// (layers, line types, blocks, layouts) and the figures of a layout, block or block reference, in memory. The
// stand-in cannot read or write DWG/DXF.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdCollections
{
    /// <summary>
    /// The objects of one kind in a document, in the order they were added; names are looked up without regard to case.
    /// </summary>
    public class vdPrimariesCollection<T> : IEnumerable<T> where T : vdPrimary
    {
        private readonly List<T> _items = new List<T>();

        private readonly vdDocument _document;

        private readonly Func<T, string> _nameOf;

        /// <param name="document">The document that owns the collection (null for a collection of no document).</param>
        /// <param name="nameOf">The name of an object, for <see cref="FindName"/>; null where the objects have no names.</param>
        public vdPrimariesCollection(vdDocument document, Func<T, string> nameOf)
        {
            _document = document;
            _nameOf = nameOf;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        /// <summary>
        /// Adds the object; it then belongs to the collection's document.
        /// </summary>
        public virtual void AddItem(T item)
        {
            _items.Add(item);
            if (_document != null)
            {
                item.Document = _document;
            }
        }

        /// <summary>
        /// The object of the given name, or null.
        /// </summary>
        public T FindName(string name)
        {
            if (_nameOf == null)
            {
                throw new NotSupportedException("The objects of this collection have no names.");
            }

            return _items.FirstOrDefault(item => string.Equals(_nameOf(item), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// VectorDraw loads the objects of a table on demand; the stand-in reads the whole document on Open, so
        /// nothing is left to load.
        /// </summary>
        public void BeginLazyLoad()
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The object of the given name; one made by <paramref name="create"/> is added if there is none.
        /// </summary>
        internal T FindOrAdd(string name, Func<string, T> create)
        {
            T item = FindName(name);
            if (item == null)
            {
                item = create(name);
                AddItem(item);
            }

            return item;
        }

        internal void Clear()
        {
            _items.Clear();
        }

        internal void RemoveItem(T item)
        {
            _items.Remove(item);
        }
    }

    public class vdLayers : vdPrimariesCollection<vdLayer>
    {
        public vdLayers(vdDocument document) : base(document, layer => layer.Name)
        {
        }
    }

    public class vdLineTypes : vdPrimariesCollection<vdLineType>
    {
        public vdLineTypes(vdDocument document) : base(document, lineType => lineType.Name)
        {
        }
    }

    public class vdBlocks : vdPrimariesCollection<vdBlock>
    {
        public vdBlocks(vdDocument document) : base(document, block => block.Name)
        {
        }
    }

    /// <summary>
    /// The paper space layouts of a document (model space is vdDocument.Model).
    /// </summary>
    public class vdLayouts : vdPrimariesCollection<vdLayout>
    {
        public vdLayouts(vdDocument document) : base(document, layout => layout.Name)
        {
        }

        /// <summary>
        /// The current paper space layout.
        /// </summary>
        public vdLayout ActiveLayOut { get; set; }
    }

    /// <summary>
    /// The figures of a layout, a block or (as its attributes) a block reference.
    /// </summary>
    public class vdEntities : vdPrimariesCollection<vdFigure>
    {
        private readonly vdPrimary _owner;

        public vdEntities(vdPrimary owner) : base(null, null)
        {
            _owner = owner;
        }

        /// <summary>
        /// Adds the figure; its owner (<see cref="vdFigure.BaseObjects"/>) is then the owner of the collection.
        /// </summary>
        public override void AddItem(vdFigure item)
        {
            base.AddItem(item);
            item.BaseObjects = _owner;
        }
    }

    /// <summary>
    /// The figures a block reference shows: those of its block.
    /// </summary>
    public class vdSelection
    {
        public vdSelection(vdEntities figures)
        {
            Figures = figures;
        }

        public vdEntities Figures { get; private set; }
    }
}
