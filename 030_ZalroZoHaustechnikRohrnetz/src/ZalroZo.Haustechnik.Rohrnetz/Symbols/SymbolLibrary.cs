/*
 * Keeps a single symbol library that is loaded from the "Daten/Symbole" folder next to this
 * assembly on the first access to Instance. Symbols and entities are taken from it by id or by
 * symbol. It also builds block references to a symbol's graphic, and computes a placed component's
 * connections from its block reference's position, scale and rotation.
 */
using Talrovel.Symbols;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using Talrovel.Services.Persistence;
using Teigha.Geometry;
using System.Windows;
using Talrovel.Symbols.Elements;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.ExtensionMethods;

namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    public class SymbolLibrary
    {
        private static SymbolLibrary _instance;

        private SymbolLib _symbolLib;
        private bool _dinMode;

        public static SymbolLibrary Instance
        {
            // The first access loads the library from disk; every later access returns the same
            // object.
            get { return _instance ?? (_instance = new SymbolLibrary()); }
        }

        public IEnumerable<Symbol> Symbols
        {
            get { return _symbolLib.Symbols; }
        }

        /// <summary>
        /// Die Anschlüsse des Bauteils an den Anschlusspunkten der Grafik seines Symbols, in der Lage seiner Blockreferenz.
        /// </summary>
        public static ZalroZo.Haustechnik.Rohrnetz.Entities.CadEntityConnection[] CreateRohrnetzEntityConnections(RohrnetzEntity rohrnetzEntity, Talrovel.Symbols.Graphic graphic)
        {
            // The component's CAD object must be a block reference, or this cast throws.
            var blockReference = (CadBlockReference)rohrnetzEntity.UnderlyingCadObject;
            return graphic.Elements.OfType<Connection>().Select((connection, index) =>
            {
                // The connection offset is scaled, added to the insertion point, and then rotated
                // about that point around Z. With position (10,0,0), offset (1,0,0), scale 2 and
                // 90 degrees, (12,0,0) becomes (10,2,0).
                var verbindungsPunkt = (blockReference.Position + new Vector3d(connection.X, connection.Y, connection.Z) * blockReference.Scale)
                    .RotateBy(blockReference.Rotation, Vector3d.ZAxis, blockReference.Position);
                // Only the connection's first layer decides the medium: Undefined when that layer
                // is unknown or belongs to no trade, otherwise the trade id.
                var layer = LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId(connection.Layers.FirstOrDefault());
                return new ZalroZo.Haustechnik.Rohrnetz.Entities.CadEntityConnection
                {
                    ParentEntity = rohrnetzEntity,
                    Id = (byte)index,
                    SymbolId = rohrnetzEntity.SymbolId,
                    VerbindungsPunkt = verbindungsPunkt,
                    RelativerVerbindungsPunkt = Point3d.Origin + (verbindungsPunkt - blockReference.Position),
                    AnschliessbareLayer = connection.Layers.ToArray(),
                    GeodaetischeHoehe = connection.Geodetic_Height,
                    RohrnetzMedium = layer == null || layer.GewerkId == null ? RohrnetzMedium.Undefined : (RohrnetzMedium)(int)layer.GewerkId.Value,
                    BeschreiberAnschlusspunkt = new AnschlusspunktBeschreiber(),
                };
            }).ToArray();
        }

        public TEntitySymbol CreateCadSymbol<TEntitySymbol, TEntity>(string symbolId, CadDocument cadDocument, string layerId, Point3d position)
            where TEntitySymbol : CadSymbol<TEntity>, new()
            where TEntity : ZalroZo.EntityModel.CadEntity, new()
        {            
            return null;
        }

        /// <summary>
        /// Das Bauteil eines Symbols (ein Strangsymbol, wenn das Symbol eines ist) in der Zeichnung, noch ohne Grafikobjekt.
        /// </summary>
        public CadEntity CreateEntity(Symbol symbolToAdd, CadDocument cadDocument, string drawingType)
        {
            // The symbol's EntityName decides the type: it becomes a StrangEntity when it matches
            // StrangEntity's registered class id, otherwise a RohrnetzEntity.
            RohrnetzEntity entity = symbolToAdd.EntityName == CadEntityRegistrationAttribute.Of(typeof(StrangEntity)).EntityClassId ? new StrangEntity() : new RohrnetzEntity();
            entity.SymbolId = symbolToAdd.ID;
            entity.Name = symbolToAdd.Name;
            entity.CadDocument = cadDocument;
            // Only the first graphic is counted; a symbol without graphics makes First throw.
            entity.ConnectionCount = symbolToAdd.Graphics.First().Elements.OfType<Connection>().Count();
            entity.LoadPropertiesFromSymbolLibrary(symbolToAdd.Flags);
            return entity;
        }

        public bool DinMode
        {
            get;
            set;
        }    

        public CadEntity CreateEntity(string symbolId, CadDocument cadDocument, string drawingType)
        {
            // Looks the symbol up by id and then continues as the overload above.
            return CreateEntity(GetSymbol(symbolId), cadDocument, drawingType);
        }

        /// <summary>
        /// Eine Referenz auf den Block des Symbols (aus der Grafik des Symbols, in der Zeichnung einmal angelegt) im Ursprung.
        /// </summary>
        public CadBlockReference GetCadBlockReference(Symbol symbol, string layer, CadDocument cadDocument)
        {
            // The block is keyed by the symbol ID; the reference starts at the origin and carries
            // the layer and symbol name, so the caller must move it into place.
            CadBlock block = symbol.Graphics.First().GetOrCreateCadBlock(cadDocument, symbol.ID, layer);
            return new CadBlockReference(block, Point3d.Origin) { LayerID = layer, SymbolName = symbol.ID };
        }

        public CadBlockReference GetCadBlockReference(string symbolID, string layer, CadDocument cadDocument)
        {
            return GetCadBlockReference(GetSymbol(symbolID), layer, cadDocument);
        }

        public Symbol GetSymbol(string symbolId)
        {
            return _symbolLib.GetSymbol(symbolId);
        }

        private void CreateSymbolLibrary()
        {
            _symbolLib = new SymbolLib();
            // The path is built from the assembly's location, so it does not depend on the working
            // directory.
            _symbolLib.Load(Path.Combine(Path.GetDirectoryName(typeof(SymbolLibrary).Assembly.Location), "Daten", "Symbole"));
        }

        private SymbolLibrary()
        {
            CreateSymbolLibrary();
        }
    }
}
