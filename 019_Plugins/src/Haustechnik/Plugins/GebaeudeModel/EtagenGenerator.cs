using System.Collections.Generic;
using System.Linq;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Haustechnik.Services;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Errors;
using ZalroZo.Engine.Services.MessageLogger;
using Teigha.Geometry;
using ZalroZo.Haustechnik.ExtensionMethods;
using ZalroZo.CadApi.DocumentHandling;

namespace ZalroZo.Haustechnik.GebaeudeModel
{
    class EtagenGenerator
    {
        /// <summary>
        /// Etagen, die bereits vorhanden sind
        /// </summary>
        private List<EtagenEntity> _VorhandeneEtagen;
        private Point3d _BottomLeftPoint;

        public EtagenGenerator(EtagenGeneratorViewModel viewModel)
        {

        }


        /// <summary>
        /// Benutzer nach Werten für die Etagen fragen
        /// </summary>
        internal bool GetUserInput(IEnumerable<EtagenEntity> etagenEntities)
        {
            _VorhandeneEtagen = etagenEntities.OrderBy(entity => entity.FloorNr).ToList();

            return true;
        }

        internal void ErstelleEtagenEntities(CadDocument cadDocument)
        {
        }


    }
}
