using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Teigha.Geometry;
using Talrovel.Util.Commands;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.DwgDocumentProvider;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Ein Fachobjekt einer Zeichnung (Etage, Rohr, Bauteil ...). Es wird durch sein Symbol
    /// (<see cref="CreateSymbol"/>) als Grafikobjekt in die Zeichnung gebracht.
    /// </summary>
    public partial class CadEntity : INotifyPropertyChanged
    {
        public CadEntity()
        {
            CadEntityRegistrationAttribute registration = CadEntityRegistrationAttribute.Of(GetType());
            if (registration != null)
            {
                EntityClassId = registration.EntityClassId;
                Name = registration.LocalizedName;
                LayerID = registration.DefaultLayer;
            }
        }

        public CadEntity(string entityClassId, string name)
            : this()
        {
            EntityClassId = entityClassId;
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        /// <summary>
        /// Die Klasse des Objekts, unter der es angemeldet ist (<see cref="CadEntityRegistrationAttribute"/>).
        /// </summary>
        public string EntityClassId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Der Handle des Grafikobjekts, das das Objekt in der Zeichnung zeigt.
        /// </summary>
        public CadHandle Handle { get; set; }

        /// <summary>
        /// Die Zeichnung, in der das Objekt liegt.
        /// </summary>
        public CadDocument CadDocument { get; set; }

        /// <summary>
        /// Die Id des Layers, auf dem das Objekt liegt.
        /// </summary>
        public string LayerID { get; set; }

        /// <summary>
        /// Der Name des Objekttyps in der Sprache der Benutzeroberfläche.
        /// </summary>
        public virtual string LocalizedEntityTypeName
        {
            get { return Name; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Erzeugt das Symbol, das das Objekt in der Zeichnung darstellt.
        /// </summary>
        public virtual ICadSymbol CreateSymbol()
        {
            return null;
        }

        /// <summary>
        /// Die Ausdehnung des Objekts in der Zeichnung.
        /// </summary>
        public virtual BoundingBox GetBoundingBox()
        {
            CadGraphicObject graphicObject = CadDocument == null || Handle == null ? null : CadDocument.ModelSpace.GetGraphicObject(Handle);
            return graphicObject == null ? null : graphicObject.GetBoundingBox();
        }

        /// <summary>
        /// Die Befehle des Kontextmenüs des Objekts.
        /// </summary>
        public virtual ObservableCollection<Command> GetContextMenu()
        {
            return new ObservableCollection<Command>();
        }

        /// <summary>
        /// Prüft die Daten des Objekts.
        /// </summary>
        public virtual bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Wird aufgerufen, nachdem das Objekt der Zeichnung hinzugefügt wurde.
        /// </summary>
        /// <returns><c>false</c>, wenn das Objekt nicht in der Zeichnung bleiben soll.</returns>
        public virtual bool OnEntityAdded()
        {
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        #region Members of the entity generations of the plug-ins (Rohrnetz)

        /// <summary>
        /// Wird aufgerufen, bevor das Objekt der Zeichnung hinzugefügt wird.
        /// </summary>
        /// <returns><c>false</c>, wenn das Objekt nicht hinzugefügt werden soll.</returns>
        public virtual bool OnAddingEntity()
        {
            return true;
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Objekt ausgewählt (fokussiert) wird.
        /// </summary>
        public virtual void OnGotFocus()
        {
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Objekt nicht mehr ausgewählt ist.
        /// </summary>
        public virtual void OnLostFocus()
        {
        }

        /// <summary>
        /// Wird aufgerufen, wenn die Blockreferenz des Objekts verschoben wurde.
        /// </summary>
        public virtual void MoveEntity(CadBlockReference originalBlockRef, CadBlockReference movedBlockRef)
        {
        }

        /// <summary>
        /// Löscht das Objekt "intelligent": je nach Optionen mit den angeschlossenen Leitungen und geschlossener Lücke.
        /// Ohne Besonderheiten wird nur das Grafikobjekt des Objekts gelöscht.
        /// </summary>
        public virtual void EraseSmart(SmartEraseOptions smartEraseOptions)
        {
            CadGraphicObject graphicObject = CadDocument == null || Handle == null ? null : CadDocument.ModelSpace.GetGraphicObject(Handle);
            if (graphicObject != null)
            {
                CadDocument.ModelSpace.Remove(graphicObject);
            }
        }

        /// <summary>
        /// Übernimmt die Eigenschaften, die die Symbolbibliothek für das Symbol des Objekts angibt (Kennzeichen wie
        /// "autoconnect").
        /// </summary>
        public virtual void LoadPropertiesFromSymbolLibrary(List<string> symbolFlags)
        {
        }

        /// <summary>
        /// Der Umriss des Objekts in der XY-Ebene als geschlossene Polylinie, <c>null</c>, wenn es keinen hat.
        /// </summary>
        public virtual CadPolyLine GetBoundingLine2d()
        {
            BoundingBox box = GetBoundingBox();
            if (box == null)
            {
                return null;
            }
            return new CadPolyLine(new[]
            {
                new Point3d(box.Left, box.Bottom, 0), new Point3d(box.Right, box.Bottom, 0),
                new Point3d(box.Right, box.Top, 0), new Point3d(box.Left, box.Top, 0),
            }) { IsClosed = true };
        }

        #endregion

        #region Members of the object model of the pipe-network plug-in

        /// <summary>
        /// Die Id des Objekts im Objektmodell der Zeichnung (ohne eigene Id: der Handle seines Grafikobjekts).
        /// </summary>
        public string ID
        {
            get { return _id ?? CadObjectId; }
            set { _id = value; }
        }

        private string _id;

        /// <summary>
        /// Die Id des Objekts in der Datenbank der Zeichnung: seine <see cref="ID"/>.
        /// </summary>
        public string DbId
        {
            get { return ID; }
        }

        /// <summary>
        /// Die Id des Symbols der Symbolbibliothek, das das Objekt darstellt.
        /// </summary>
        public string SymbolId { get; set; }

        /// <summary>
        /// Der Handle des Grafikobjekts als Text, <c>null</c>, solange das Objekt keines hat.
        /// </summary>
        public string CadObjectId
        {
            get { return Handle == null ? null : Handle.Value; }
        }

        /// <summary>
        /// Das Grafikobjekt, das das Objekt in der Zeichnung darstellt, <c>null</c>, wenn es keines hat.
        /// </summary>
        public CadGraphicObject UnderlyingCadObject
        {
            get { return CadDocument == null || Handle == null ? null : CadDocument.ModelSpace.GetGraphicObject(Handle); }
        }

        /// <summary>
        /// Das Dokument des Studios, das die Zeichnung des Objekts zeigt.
        /// </summary>
        public DwgDocument UnderlyingCadDocument
        {
            get { return CadDocument == null ? null : CadDocument.GetDwgDocument(); }
        }

        /// <summary>
        /// Die Farbe des Grafikobjekts des Objekts (ohne Grafikobjekt: vom Layer).
        /// </summary>
        public CadColor Color
        {
            get
            {
                CadGraphicObject graphicObject = UnderlyingCadObject;
                return graphicObject == null ? CadColor.ByLayer : graphicObject.Color;
            }
            set
            {
                CadGraphicObject graphicObject = UnderlyingCadObject;
                if (graphicObject != null)
                {
                    graphicObject.Color = value;
                }
            }
        }

        /// <summary>
        /// Die Objekte, die von diesem abhängen (z.B. Daten anderer Programme zu ihm).
        /// </summary>
        public List<object> DependentEntities
        {
            get { return _dependentEntities; }
        }

        private readonly List<object> _dependentEntities = new List<object>();

        /// <summary>
        /// Die Punkte, an denen das Objekt die Grafikobjekte berührt: die Endpunkte der Linien, die in der Ausdehnung des
        /// Objekts liegen, und die Mittelpunkte der übrigen Objekte, deren Ausdehnung die des Objekts überschneidet.
        /// </summary>
        public IEnumerable<Tuple<CadGraphicObject, Point3d>> CalculateConnectionPoints(CadGraphicObject[] graphicObjects)
        {
            BoundingBox box = GetBoundingBox();
            if (box == null)
            {
                yield break;
            }
            foreach (CadGraphicObject graphicObject in graphicObjects.Where(o => o != null))
            {
                var line = graphicObject as CadLine;
                if (line != null)
                {
                    foreach (Point3d point in new[] { line.StartPoint, line.EndPoint }.Where(box.IsInBoundingBox))
                    {
                        yield return Tuple.Create(graphicObject, point);
                    }
                }
                else
                {
                    BoundingBox other = graphicObject.GetBoundingBox();
                    if (other.Left <= box.Right && box.Left <= other.Right && other.Bottom <= box.Top && box.Bottom <= other.Top)
                    {
                        yield return Tuple.Create(graphicObject, other.Center);
                    }
                }
            }
        }

        /// <summary>
        /// Die Grafikobjekte der Art <typeparamref name="T"/>, die das Grafikobjekt des Objekts berühren.
        /// </summary>
        public IEnumerable<T> GetConnectedObjects<T>() where T : CadGraphicObject
        {
            if (CadDocument == null)
            {
                return Enumerable.Empty<T>();
            }
            CadGraphicObject own = UnderlyingCadObject;
            CadGraphicObject[] candidates = CadDocument.ModelSpace.GetGraphicObjects().Where(o => o != own).ToArray();
            return CalculateConnectionPoints(candidates).Select(point => point.Item1).OfType<T>().Distinct().ToList();
        }

        /// <summary>
        /// Die Gruppe, zu der das Objekt gehört, <c>null</c>, wenn es in keiner ist.
        /// </summary>
        public CadEntityGroup GetParentGroup()
        {
            return ParentGroup;
        }

        /// <summary>
        /// Die Gruppe, zu der das Objekt gehört.
        /// </summary>
        public CadEntityGroup ParentGroup { get; set; }

        #endregion

        #region Data of other object models

        private readonly List<PropertyAssignment> _propertyAssignments = new List<PropertyAssignment>();

        /// <summary>
        /// Die Werte der Eigenschaften des Objekts, die ihm über Objektdefinitionen (mit ihrem Code) zugewiesen sind.
        /// </summary>
        public List<PropertyAssignment> PropertyAssignments
        {
            get { return _propertyAssignments; }
        }

        /// <summary>
        /// Die Figur des Objekts in der Rohrnetzberechnung (DPNI), <c>null</c>, wenn es keine hat.
        /// </summary>
        public object Figure { get; set; }

        #endregion
    }
}
