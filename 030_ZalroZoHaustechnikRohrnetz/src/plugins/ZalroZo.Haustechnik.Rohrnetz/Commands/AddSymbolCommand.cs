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
            get { return null; }
            set { }
        }

        //This is the symbol Block
        public CadBlockReference NewBlockRef
        {
            get { return null; }
            set { }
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
            get { return null; }
            set { }
        }


        public AddSymbolCommand(IHaustechnikContext haustechnikContext)
        {
            _HaustechnikContext = haustechnikContext;
        }


        [PublicAPI]
        public override void ExecuteNonInteractive()
        {
        }


        public override void GetUserInput(ref bool cancel)
        {
        }

        [PublicAPI]
        public override string ToCommandString()
        {
            return null;
        }
    }
}
