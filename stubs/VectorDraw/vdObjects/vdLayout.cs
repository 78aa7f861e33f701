// Stand-in for VectorDraw.Professional.vdObjects.vdLayout and vdBlock of VectorDraw Professional (not served by any
// registry): the containers of figures. The stand-in cannot read or write DWG/DXF.
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>
    /// Model space or a paper space layout with its figures.
    /// </summary>
    public class vdLayout : vdPrimary
    {
        public vdLayout(string name)
        {
            Name = name;
            Entities = new vdEntities(this);
        }

        public string Name { get; set; }

        public vdEntities Entities { get; private set; }

        /// <summary>
        /// The printer of the layout (see vdPrint: the stand-in writes a plot file).
        /// </summary>
        public vdPrint Printer { get; } = new vdPrint();

        /// <summary>
        /// The block references of the layout, found by the name of their block.
        /// </summary>
        public vdPrimariesCollection<vdInsert> Blocks
        {
            get
            {
                var blockReferences = new vdPrimariesCollection<vdInsert>(null, insert => insert.Block.Name);
                foreach (vdInsert insert in GetEntities<vdInsert>())
                {
                    blockReferences.AddItem(insert);
                }

                return blockReferences;
            }
        }

        /// <summary>
        /// The figures of the given kind, in their order.
        /// </summary>
        public List<T> GetEntities<T>() where T : vdFigure
        {
            return Entities.OfType<T>().ToList();
        }
    }

    /// <summary>
    /// A block definition; its figures are shared by every reference to it.
    /// </summary>
    public class vdBlock : vdPrimary
    {
        public vdBlock(string name)
        {
            Name = name;
            Entities = new vdEntities(this);
        }

        public string Name { get; set; }

        /// <summary>
        /// The name of the block (the same as <see cref="Name"/>).
        /// </summary>
        public string BlockName
        {
            get { return Name; }
        }

        public vdEntities Entities { get; private set; }

        /// <summary>
        /// The layer of the block (the customised VectorDraw keeps one with each block), or null.
        /// </summary>
        public vdLayer Layer { get; set; }
    }
}
