using System.Linq;
using ZalroZo.Engine.CommandModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Haustechnik.Contracts;
using JetBrains.Annotations;
using Teigha.Geometry;
using Talrovel.Symbols;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    /// <summary>
    /// Dieser Command fügt ein Symbol an der gewünschten Stelle in die CAD-Zeichnung mit Rotation und Propertysetter ein.
    /// Aufgerufen wird der Command im SymbolCatalog (in FastFormTiFC)
    /// </summary>
    /// <remarks>Der Command wird auf den Command "PlaceNewObjectCommand" im DNK-Layer umgeleitet. 
    /// Der Standard ToolbarCommand wurde überdeckt</remarks>
    [CommandRegistration("AddObject")]
    public class AddSymbolCommand : HaustechnikCommand
    {
        private readonly IHaustechnikContext _HaustechnikContext;
        private string _layerID;
        private CadBlockReference _newBlockRef;
        private Point3d? _position;
        private double? _rotation;
        private Symbol _symbolToAdd;

        /// <summary>
        ///   Der Layer, auf den das Symbol eingefügt werden soll
        /// </summary>
        public string LayerID
        {
            get { return _layerID; }
            set
            {
                _layerID = value;
                NotifyPropertyChanged("LayerID");
            }
        }

        //This is the symbol Block
        public CadBlockReference NewBlockRef
        {
            get { return _newBlockRef; }
            set
            {
                _newBlockRef = value;
                NotifyPropertyChanged("NewBlockRef");
            }
        }

        /// <summary>
        ///   Die Position an der die Symbolreferenz eingefügt wird (optional)
        /// </summary>
        public Point3d? Position
        {
            get { return _position; }
            set
            {
                _position = value;
                NotifyPropertyChanged("Position");
            }
        }

        /// <summary>
        ///   Die Rotation der Symbolreferenz
        /// </summary>
        public double? Rotation
        {
            get { return _rotation; }
            set
            {
                _rotation = value;
                NotifyPropertyChanged("Rotation");
            }
        }

        /// <summary>
        ///   Das Symbol was soll eingefügt werden soll
        /// </summary>
        public Symbol SymbolToAdd
        {
            get { return _symbolToAdd; }
            set
            {
                _symbolToAdd = value;
                NotifyPropertyChanged("SymbolToAdd");
            }
        }


        public AddSymbolCommand(IHaustechnikContext haustechnikContext)
        {
            _HaustechnikContext = haustechnikContext;
        }


        [PublicAPI]
        public override void ExecuteNonInteractive()
        {
            // The entity is created first so that its layer can be set before it is attached to
            // the block reference as metadata.
            var entity = (RohrnetzEntity)SymbolLibrary.Instance.CreateEntity(SymbolToAdd, CadDocument, null);
            entity.LayerID = LayerID;
            NewBlockRef = SymbolLibrary.Instance.GetCadBlockReference(SymbolToAdd, LayerID, CadDocument);
            // Position must be set before this runs. A null Position throws here. A missing
            // rotation becomes 0.
            NewBlockRef.Position = Position.Value;
            NewBlockRef.Rotation = Rotation ?? 0;
            NewBlockRef.AssignedEntityMetadataProvider = new EntityMetadata(entity);
            // The handle comes from adding the block to model space. Connections are built only
            // afterwards, from the symbol's first graphic, so the symbol needs at least one
            // graphic.
            entity.Handle = CadDocument.ModelSpace.AddGraphicObject(NewBlockRef);
            entity.Connections = SymbolLibrary.CreateRohrnetzEntityConnections(entity, SymbolToAdd.Graphics.First());
        }

        /// <summary>
        /// Nimmt ohne vorgegebenes Symbol das zuletzt in der Symbolbibliothek gewählte, ohne vorgegebenen Layer den ersten
        /// Layer des Symbols und fragt ohne vorgegebene Position den Einfügepunkt ab.
        /// </summary>
        public override void GetUserInput(ref bool cancel)
        {
            // A symbol set beforehand wins. Otherwise the first active symbol of the library is
            // used.
            SymbolToAdd = SymbolToAdd ?? _HaustechnikContext.GetRequiredService<SymbolLibraryViewModel>().ActiveSymbols.OfType<Symbol>().FirstOrDefault();
            if (SymbolToAdd == null)
            {
                cancel = true;
                return;
            }
            // If the symbol has no layers, LayerID stays null.
            LayerID = LayerID ?? SymbolToAdd.Layers.FirstOrDefault();
            if (Position == null)
            {
                PointCursor cursor = GetPoint("Einfügepunkt des Symbols wählen:");
                // Cancel is only decided here when a point had to be asked for. A preset Position
                // never cancels.
                cancel = cursor == null;
                Position = cursor?.CachedPoint;
            }
        }

        [PublicAPI]
        public override string ToCommandString()
        {
            // The symbol ID is quoted so that IDs containing spaces stay one argument. The
            // position uses Point3d's own text form.
            return base.ToCommandString() + string.Format(" \"{0}\" {1}", SymbolToAdd.ID, Position);
        }
    }
}
