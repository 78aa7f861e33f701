using Talrovel.Symbols;
using System.Collections.Generic;
using System.ComponentModel;
using Talrovel.Quasatra.TGA.Model;
using System.Windows;
using Talrovel.Interface;
using Talrovel.Services.Persistence;
using Talrovel.RepositoryV2.Core;
using Talrovel.RepositoryV2.Tgas;
using Talrovel.RepositoryV2.Migration;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.CadApi.TeighaWrapper;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.CadApi.Helpers;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.Rohrnetz.Utility;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.DrawingSettingsModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.CommonModel;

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
            get;            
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
