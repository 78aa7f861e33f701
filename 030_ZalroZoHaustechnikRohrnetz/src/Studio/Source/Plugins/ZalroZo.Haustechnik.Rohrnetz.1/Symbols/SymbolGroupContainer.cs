using Talrovel.Symbols;
using System.Collections.Generic;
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

        public SymbolGroupContainer(SymbolGroup group, string startParams, string layerID, string drawingType)
        {          
        }

        public SymbolGroup Group
        {
            get;
            set;
        }

        public bool IsExpanded
        {
            get;
            set;
        }        

        public SymbolGroupOptions SymbolGroupOptions
        {
            get;
            set;                      
        }

        public IEnumerable<Symbol> Symbols
        {
            get; set;
        }

        public Symbol ActiveSymbol
        {
            get;
            set;                        
        }   

        private bool FilterSymbols(Symbol sym)
        {
            return true;
        }        

         private void FilterSymbols()
         {            
         }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        protected void OnPropertyChanged(string propertyName)
        {            
        }
    }
}
