/*
 * Holds one group of the symbol library for a palette, together with the group's shown symbols,
 * and notifies bindings when these change. The full constructor stores the group, the layer id and
 * fresh options, then filters once. It keeps the library symbols whose group has the same ID, that
 * are visible and that fit the layer. Symbols is computed only in that constructor: setting Group
 * later does not refilter. The parameterless constructor leaves Group and Symbols null.
 */
using Talrovel.Symbols;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using Talrovel.Interface;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Symbols
{
    public class SymbolGroupContainer : INotifyPropertyChanged 
    {
        private readonly string _drawingType;
        private readonly string _layerID;
        private readonly string _startParams;
        private Symbol _activeSymbol;
        private readonly IApplicationRepository _ApplicationRepository;
        private SymbolGroup _group;
        
        private SymbolGroupOptions _SymbolGroupOptions;
        public SymbolGroupContainer()
        { 
        }

        /// <summary>
        /// Die Gruppe mit ihren Symbolen der Bibliothek, die auf den Layer gezeichnet werden können.
        /// </summary>
        public SymbolGroupContainer(SymbolGroup group, string startParams, string layerID, string drawingType)
        {
            _group = group;
            _startParams = startParams;
            _layerID = layerID;
            _drawingType = drawingType;
            // Each container starts with its own options object, so the expanded state is kept per
            // group.
            _SymbolGroupOptions = new SymbolGroupOptions();
            FilterSymbols();
        }

        public SymbolGroup Group
        {
            get { return _group; }
            set
            {
                _group = value;
                OnPropertyChanged("Group");
            }
        }

        /// <summary>
        /// Unlike SymbolGroupOptions.IsExpanded, this property raises no change notification.
        /// </summary>
        public bool IsExpanded
        {
            get;
            set;
        }        

        public SymbolGroupOptions SymbolGroupOptions
        {
            get { return _SymbolGroupOptions; }
            set
            {
                _SymbolGroupOptions = value;
                OnPropertyChanged("SymbolGroupOptions");
            }
        }

        public IEnumerable<Symbol> Symbols
        {
            get; set;
        }

        public Symbol ActiveSymbol
        {
            get { return _activeSymbol; }
            set
            {
                _activeSymbol = value;
                OnPropertyChanged("ActiveSymbol");
            }
        }

        /// <summary>
        /// Ein Symbol wird gezeigt, wenn es sichtbar ist und auf den Layer der Gruppe (falls sie einen hat) gezeichnet wird.
        /// </summary>
        private bool FilterSymbols(Symbol sym)
        {
            // A null or empty layer id lets every visible symbol through; otherwise the symbol
            // must be able to be drawn on that layer.
            return sym.Visible && (string.IsNullOrEmpty(_layerID) || sym.FindLayer(_layerID));
        }

         private void FilterSymbols()
         {
            // Symbols without a group are excluded, and comparison is by group ID rather than by
            // reference. ToList fixes the result at construction time.
            Symbols = SymbolLibrary.Instance.Symbols.Where(sym => sym.Group != null && sym.Group.ID == _group.ID && FilterSymbols(sym)).ToList();
            OnPropertyChanged("Symbols");
         }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
