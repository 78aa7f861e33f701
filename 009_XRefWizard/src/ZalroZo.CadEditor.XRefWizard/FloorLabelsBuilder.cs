using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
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
            foreach (EtagenEntity level in buildingLevels)
            {
                floors.Add(new FloorItem { FloorNumber = level.FloorNr, FloorLabel = GetFloorLabel(level.FloorNr) });
            }

            return floors;
        }

        private static string GetFloorLabel(int floorNumber)
        {
            if (floorNumber == 0)
            {
                return "EG";
            }

            return string.Format(CultureInfo.InvariantCulture, floorNumber > 0 ? "{0}.OG" : "{0}.UG", System.Math.Abs(floorNumber));
        }
    }
}
