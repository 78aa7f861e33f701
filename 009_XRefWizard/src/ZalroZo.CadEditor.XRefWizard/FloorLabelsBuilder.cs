using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZalroZo.CadEditor.XRefWizard.Calculator;
using ZalroZo.Haustechnik.Entities.Building;

namespace ZalroZo.CadEditor.XRefWizard
{
    /// <summary>
    /// Makes the floors a drawing can be assigned to from the building levels.
    /// </summary>
    internal class FloorLabelsBuilder
    {
        /// <summary>
        /// One floor per level, in the levels' order, labelled by its number: "EG" (0), "1.OG", "2.OG" … above,
        /// "1.UG", "2.UG" … below.
        /// </summary>
        public ObservableCollection<FloorItem> CreateFloorLabels(IEnumerable<EtagenEntity> buildingLevels)
        {
            var floors = new ObservableCollection<FloorItem>();
            var availableFloorsCalculator = new AvailableFloorsCalculator();
            foreach (EtagenEntity level in buildingLevels)
            {
                floors.Add(new FloorItem { FloorNumber = level.FloorNr, FloorLabel = availableFloorsCalculator.GetFloorNameFromFloorPosition(level.FloorNr) });
            }

            return floors;
        }
    }
}
