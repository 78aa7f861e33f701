/*
 * View model for a block panel: it exposes a command for creating a block and one for inserting a
 * block, with an image for each. The commands are assigned from outside through their setters,
 * while both images are read-only.
 */
using System.Windows.Input;
using System.Windows.Media;
using Teigha.Geometry;
using Teigha.Runtime;
using System.Windows;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.LayerModel;
using Teigha.Colors;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.Rohrnetz.ViewModels
{
    public class BlöckeControlViewModel
    {
        ICommand _createBlockCommand;
        ICommand _insertBlockCommand;

        public BlöckeControlViewModel()
        {
        }

        public ICommand CreateBlockCommand
        {
            get;
            set;
        }

        public ICommand InsertBlockCommand
        {
            get;
            set;
        }

        public ImageSource CreateImage
        {
            get;
        }

        public ImageSource InsertImage
        {
            get;
        }

        private void InsertBlock()
        {
        }

        private void CreateBlock()
        {            
        }
    }
}
