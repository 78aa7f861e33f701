using Talrovel.Symbols;
using System.Collections.Generic;
using System.IO;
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

namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    public class SymbolLibrary
    {
        private static SymbolLibrary _instance;

        private SymbolLib _symbolLib;
        private bool _dinMode;

        public static SymbolLibrary Instance
        {
            get { return _instance ?? (_instance = new SymbolLibrary()); }
        }

        public IEnumerable<Symbol> Symbols
        {
            get { return _symbolLib.Symbols; }
        }

        public static ZalroZo.Haustechnik.Rohrnetz.Entities.CadEntityConnection[] CreateRohrnetzEntityConnections(RohrnetzEntity rohrnetzEntity, Talrovel.Symbols.Graphic graphic)
        {
                    return null;
        }

        public TEntitySymbol CreateCadSymbol<TEntitySymbol, TEntity>(string symbolId, CadDocument cadDocument, string layerId, Point3d position)
            where TEntitySymbol : CadSymbol<TEntity>, new()
            where TEntity : ZalroZo.EntityModel.CadEntity, new()
        {            
            return null;
        }

        public CadEntity CreateEntity(Symbol symbolToAdd, CadDocument cadDocument, string drawingType)
        {            
            return null;
        }

        public bool DinMode
        {
            get;
            set;
        }    

        public CadEntity CreateEntity(string symbolId, CadDocument cadDocument, string drawingType)
        {               
            return null;
        }

        public CadBlockReference GetCadBlockReference(Symbol symbol, string layer, CadDocument cadDocument)
        {
            return null;
        }

        public CadBlockReference GetCadBlockReference(string symbolID, string layer, CadDocument cadDocument)
        {
            return null;
        }

        public Symbol GetSymbol(string symbolId)
        {
            return null;
        }

        private void CreateSymbolLibrary()
        {
            _symbolLib = new SymbolLib();
            _symbolLib.Load(Path.Combine(Path.GetDirectoryName(typeof(SymbolLibrary).Assembly.Location), "Daten", "Symbole"));
        }

        private SymbolLibrary()
        {
            CreateSymbolLibrary();
        }
    }
}
