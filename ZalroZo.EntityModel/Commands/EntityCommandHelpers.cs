using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Ein Punkt, den der Benutzer gewählt hat: der gefangene Punkt und, wenn es einen gab, der Punkt, von dem aus er
    /// gewählt wurde.
    /// </summary>
    public class PointCursor
    {
        public PointCursor(Point3d cachedPoint, Point3d? clickPoint)
        {
            CachedPoint = cachedPoint;
            ClickPoint = clickPoint;
        }

        public Point3d CachedPoint { get; private set; }

        public Point3d? ClickPoint { get; private set; }

        /// <summary>
        /// Gibt an, ob der Cursor während der Ausführung entfernt wird (er wird nicht mit dem Befehl gespeichert).
        /// </summary>
        public bool IsRemovedDuringExecute { get; private set; }

        public void RemoveDuringExecuteDeserialized()
        {
            IsRemovedDuringExecute = true;
        }
    }

    /// <summary>
    /// Die Befehle, die ein Befehl zur Ausführung nach seinem Ende zurückstellt.
    /// </summary>
    public class EntityCommandService
    {
        private readonly List<object> _deferredCommands = new List<object>();

        public IEnumerable<object> DeferredCommands
        {
            get { return _deferredCommands; }
        }

        public void DeferCommandProcessing(object command)
        {
            _deferredCommands.Add(command);
        }
    }

    /// <summary>
    /// Die Objekte der Zeichnung eines Befehls (über den Entity-Manager der Zeichnung).
    /// </summary>
    public class EntityModelController
    {
        private readonly CadEntityCommand _command;

        public EntityModelController(CadEntityCommand command)
        {
            _command = command;
        }

        private IEnumerable<CadEntity> Entities
        {
            get
            {
                return _command.CadDocument == null
                    ? Enumerable.Empty<CadEntity>()
                    : Engine.ServiceLocator.ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_command.CadDocument).Entities;
            }
        }

        /// <summary>
        /// Die Objekte der Art <typeparamref name="T"/> (auch abgeleiteter Arten).
        /// </summary>
        public IEnumerable<T> GetDerivedEntities<T>() where T : CadEntity
        {
            return Entities.OfType<T>().ToList();
        }

        /// <summary>
        /// Das Objekt der Art mit der Id, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public T GetEntityById<T>(string id) where T : CadEntity
        {
            return Entities.OfType<T>().FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// Lädt das Objekt mit der Id.
        /// </summary>
        public Task<CadEntity> LoadEntityAsync(string id)
        {
            return Task.FromResult(GetEntityById<CadEntity>(id));
        }
    }

    /// <summary>
    /// Die Auswahl der Objekte in der Zeichnung eines Befehls.
    /// </summary>
    public class EntitySelector
    {
        private readonly CadEntityCommand _command;

        public EntitySelector(CadEntityCommand command)
        {
            _command = command;
        }

        /// <summary>
        /// Die ausgewählten Objekte der Art <typeparamref name="T"/>: die Objekte, deren Grafikobjekte in der Zeichnung
        /// ausgewählt sind.
        /// </summary>
        public IEnumerable<T> SelectEntities<T>(string prompt) where T : CadEntity
        {
            if (_command.CadDocument == null)
            {
                return Enumerable.Empty<T>();
            }
            return _command.CadDocument.SelectedHandles
                .Select(handle => _command.CadDocument.ModelSpace.GetGraphicObject(handle))
                .Where(graphicObject => graphicObject != null && graphicObject.EntityMetadataProvider != null)
                .Select(graphicObject => graphicObject.EntityMetadataProvider.Entity)
                .OfType<T>()
                .ToList();
        }
    }
}
