using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.ServiceLocator;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// The building levels (floors) of a drawing.
    /// </summary>
    internal class LevelConfig
    {
        private readonly CadDocument _cadDocument;

        public LevelConfig(CadDocument cadDocument)
        {
            _cadDocument = cadDocument;
        }

        /// <summary>
        /// The floors of the drawing, from the lowest to the highest.
        /// </summary>
        public IEnumerable<EtagenEntity> BuildingLevels
        {
            get
            {
                return ServiceLocatorEngine.Instance.GetService<CadEntityManager>(_cadDocument).GetEntities<EtagenEntity>()
                    .OrderBy(etage => etage.FloorNr).ToList();
            }
        }
    }
}
