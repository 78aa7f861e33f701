using System.Collections.Generic;
using System.Linq;

namespace ZalroZo.Haustechnik.Rohrnetz.Services
{
    /// <summary>
    /// Der Punkt einer Linie, an dem ein Anschluss liegt.
    /// </summary>
    public enum ConnectionPointEnum
    {
        StartPoint,
        EndPoint,
    }

    /// <summary>
    /// Wie ein Objekt im Modell angelegt wird.
    /// </summary>
    public enum ExecutionType
    {
        Undefined,
        Copy,
    }

    /// <summary>
    /// Wo ein Objekt beim Kopieren liegt: unter dem Cursor (in der gewählten Box) oder außerhalb.
    /// </summary>
    public enum Ownership
    {
        None,
        UnderCursor,
    }

    /// <summary>
    /// Die Metadaten, deren Namen der Modellbauer kennt.
    /// </summary>
    public enum ConstMetadatum
    {
        Address,
    }

    /// <summary>
    /// Die Geometrie eines Anschlusses im Modell: die Objekte, an die er grenzt, und seine Attribute.
    /// </summary>
    public class ConnectionGeometrie
    {
        private readonly List<ConnectionNeighbor> _targetEntityNeighbors = new List<ConnectionNeighbor>();
        private readonly Dictionary<string, string> _attributeValues = new Dictionary<string, string>();

        /// <summary>
        /// Die Objekte, an die der Anschluss grenzt.
        /// </summary>
        public IEnumerable<ConnectionNeighbor> TargetEntityNeighbors
        {
            get { return _targetEntityNeighbors; }
        }

        public void AddTargetEntityNeighbor(ConnectionNeighbor neighbor)
        {
            if (!_targetEntityNeighbors.Contains(neighbor))
            {
                _targetEntityNeighbors.Add(neighbor);
            }
        }

        /// <summary>
        /// Setzt den Wert des Attributs.
        /// </summary>
        public void UpdateAttributeValue(string attributeName, string value)
        {
            _attributeValues[attributeName] = value;
        }

        /// <summary>
        /// Der Wert des Attributs, <c>null</c>, wenn es nicht gesetzt ist.
        /// </summary>
        public string GetAttributeValue(string attributeName)
        {
            string value;
            return _attributeValues.TryGetValue(attributeName, out value) ? value : null;
        }
    }

    /// <summary>
    /// Ein Objekt, an das ein Anschluss grenzt (über seine Id).
    /// </summary>
    public class ConnectionNeighbor
    {
        public ConnectionNeighbor(string entityId)
        {
            EntityId = entityId;
        }

        public string EntityId { get; private set; }

        public string AsText()
        {
            return EntityId;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ConnectionNeighbor;
            return other != null && other.EntityId == EntityId;
        }

        public override int GetHashCode()
        {
            return EntityId == null ? 0 : EntityId.GetHashCode();
        }
    }

    /// <summary>
    /// Die Messdefinition eines Objekts im Modell (wie es gemessen und dargestellt wird).
    /// </summary>
    public class MeasurementDefinitionElement
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// Die Messdefinition eines Symbols (eines Bauteils).
    /// </summary>
    public class CimMeasurementDefinitionElement : MeasurementDefinitionElement
    {
        /// <summary>
        /// Der Name des Blocks, der das Symbol darstellt.
        /// </summary>
        public string CadBlockName { get; set; }
    }

    /// <summary>
    /// Die Messdefinition einer Leitung.
    /// </summary>
    public class PipelineMeasurementDefinitionElement : MeasurementDefinitionElement
    {
        /// <summary>
        /// Die Zeichnungsattribute einer Leitung dieser Definition mit ihren Standardwerten.
        /// </summary>
        public CadDrawingAttributes CreateCadDrawingAttributesWithDefaults()
        {
            return new PipeCadDrawingAttributes();
        }
    }

    /// <summary>
    /// Die Zeichnungsattribute eines Objekts.
    /// </summary>
    public class CadDrawingAttributes
    {
    }

    /// <summary>
    /// Die Zeichnungsattribute einer Leitung.
    /// </summary>
    public class PipeCadDrawingAttributes : CadDrawingAttributes
    {
    }

    /// <summary>
    /// Eine Spannungsebene mit ihrer Bemessungsspannung.
    /// </summary>
    public class Spannungsebene
    {
        public double Bemessungsspannung { get; set; }
    }

    /// <summary>
    /// Die Daten, mit denen ein Symbol eingefügt wird.
    /// </summary>
    public class SymbolInfoData
    {
        public string CadBlockName { get; set; }
    }
}
