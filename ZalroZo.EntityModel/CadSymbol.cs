using System.ComponentModel;
using System.Runtime.CompilerServices;
using Teigha.Geometry;
using ZalroZo.CadApi;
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
                cadObject.LayerID = cadObject.LayerID ?? LayerId ?? Entity.LayerID;
                Entity.Handle = cadDocument.ModelSpace.AddGraphicObject(cadObject);
                Entity.CadDocument = cadDocument;
            }
            else
            {
                cadObject.LayerID = cadObject.LayerID ?? LayerId;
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

        #region Symbols of blocks and lines

        private EntityMetadata _entityMetadata;

        protected CadSymbol()
        {
        }

        /// <summary>
        /// Das Symbol eines Objekts als Referenz des Blocks am Einfügepunkt auf dem Layer.
        /// </summary>
        protected CadSymbol(CadBlock blockDefinition, Point3d insertionPoint, T entity, string layerId, double[] rotation)
        {
            BlockDefinition = blockDefinition;
            InsertionPoint = insertionPoint;
            Entity = entity;
            LayerId = layerId;
            Rotation = rotation;
        }

        /// <summary>
        /// Das Symbol eines Objekts als Linie vom Start- zum Endpunkt auf dem Layer.
        /// </summary>
        protected CadSymbol(Point3d startPoint, Point3d endPoint, string layerId)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            LayerId = layerId;
        }

        /// <summary>
        /// Der Block, den das Symbol einfügt.
        /// </summary>
        public CadBlock BlockDefinition { get; private set; }

        public Point3d InsertionPoint { get; private set; }

        /// <summary>
        /// Die Drehung des Symbols (je Achse, in Bogenmaß), <c>null</c>, wenn es nicht gedreht ist.
        /// </summary>
        public double[] Rotation { get; private set; }

        public Point3d StartPoint { get; private set; }

        public Point3d EndPoint { get; private set; }

        /// <summary>
        /// Der Layer, auf den das Symbol gezeichnet wird (ohne Angabe der des Objekts).
        /// </summary>
        public string LayerId { get; private set; }

        /// <summary>
        /// Die Fachdaten, die das Symbol seinem Grafikobjekt gibt: das Objekt, das es darstellt.
        /// </summary>
        public EntityMetadata EntityMetadata
        {
            get { return _entityMetadata == null || _entityMetadata.Entity != Entity ? (_entityMetadata = new EntityMetadata(Entity)) : _entityMetadata; }
        }

        #endregion

        #region Members the labelling plug-in calls

        private CadBlockReference _cadBlockReference;

        /// <summary>
        /// Ein Symbol, das in die Zeichnung gezeichnet wird.
        /// </summary>
        protected CadSymbol(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
        }

        /// <summary>
        /// Die Zeichnung des Symbols.
        /// </summary>
        public CadDocument CadDocument { get; private set; }

        /// <summary>
        /// Die Stelle, an der das Symbol eingefügt wird.
        /// </summary>
        public Point3d CurrentPos
        {
            get { return InsertionPoint; }
        }

        /// <summary>
        /// Zeichnet das Symbol in die Zeichnung (sein Grafikobjekt in ihren Modellbereich).
        /// </summary>
        public virtual void AddToDrawing(CadDocument cadDocument)
        {
            CadDocument = cadDocument;
            CadGraphicObject cadObject = CadBlockReference;
            cadObject.LayerID = cadObject.LayerID ?? LayerId ?? (Entity == null ? null : Entity.LayerID);
            cadObject.AssignedEntityMetadataProvider = cadObject.AssignedEntityMetadataProvider ?? (Entity == null ? null : EntityMetadata);
            CadHandle handle = cadDocument.ModelSpace.AddGraphicObject(cadObject);
            if (Entity != null)
            {
                Entity.Handle = handle;
                Entity.CadDocument = cadDocument;
            }
        }

        /// <summary>
        /// Die Blockreferenz, die das Symbol zeichnet (beim ersten Zugriff aus seinem Grafikobjekt erzeugt).
        /// </summary>
        public CadBlockReference CadBlockReference
        {
            get
            {
                if (_cadBlockReference == null)
                {
                    CadGraphicObject cadObject = CreateCadObject();
                    _cadBlockReference = cadObject as CadBlockReference;
                    if (_cadBlockReference == null)
                    {
                        var block = new CadBlock();
                        block.Add(cadObject);
                        _cadBlockReference = (CadBlockReference)(CadGraphicObject)block;
                    }
                }
                return _cadBlockReference;
            }
        }

        #endregion
    }
}
