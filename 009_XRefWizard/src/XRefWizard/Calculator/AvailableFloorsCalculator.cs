using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Floor names and positions; position 0 is the lowest floor.
    /// </summary>
    internal class AvailableFloorsCalculator
    {
        #region Fields

        private readonly int _floorCount;

        #endregion

        #region Constructors

        public AvailableFloorsCalculator(int floorCount = 1)
        {
            _floorCount = floorCount;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The names of the floors from the lowest one up, one per floor of the building.
        /// </summary>
        public IEnumerable<string> GetAvailableFloors(int lowestFloorNumber)
        {
            // With a lowest floor of -1 and three floors this gives "1.UG", "EG", "1.OG". A floor
            // count of zero gives no floors; a negative one makes Range throw.
            return Enumerable.Range(lowestFloorNumber, _floorCount).Select(GetFloorNameFromFloorPosition);
        }

        /// <summary>
        /// The name of a floor by its number: "EG" (0), "1.OG", "2.OG" … above, "1.UG", "2.UG" … below.
        /// </summary>
        public string GetFloorNameFromFloorPosition(int floorNumber)
        {
            if (floorNumber == 0)
            {
                return "EG";
            }

            // Invariant culture keeps the digits independent of the user's locale; the suffix
            // carries the direction, so the sign is dropped.
            return string.Format(CultureInfo.InvariantCulture, floorNumber > 0 ? "{0}.OG" : "{0}.UG", System.Math.Abs(floorNumber));
        }

        /// <summary>
        /// The position of the named floor among the floors from the lowest one up, -1 if it is not one of them.
        /// </summary>
        public int GetFloorPositionFromFloorName(string serachedFloorName, int lowestFloorNumber)
        {
            // The name must match exactly, including case.
            return GetAvailableFloors(lowestFloorNumber).ToList().IndexOf(serachedFloorName);
        }

        #endregion

        #region Properties

        public int FloorCount
        {
            get { return _floorCount; }
        }

        #endregion

        #region Floors below and above

        /// <summary>
        /// The floors of the building, from the lowest to the highest.
        /// </summary>
        private readonly IList<FloorItem> _availableFloors;

        /// <summary>
        /// A calculator over the floors of the building, from the lowest to the highest.
        /// </summary>
        public AvailableFloorsCalculator(IList<FloorItem> availableFloors)
            : this(availableFloors.Count)
        {
            // The chained constructor reads Count first, so a null list throws there.
            _availableFloors = availableFloors;
        }

        /// <summary>
        /// The floors below the given one, from the top down: the first is the one directly below.
        /// </summary>
        public List<FloorItem> CalculateLowerSetOfAvailableFloors(FloorItem floor, int? floorPosition)
        {
            // A given position is used instead of searching the list. Floors U1, E, O1, O2 at
            // position 2 give E, U1. If the floor is not found, IndexOf gives -1 and Take returns
            // nothing.
            return _availableFloors.Take(floorPosition ?? _availableFloors.IndexOf(floor)).Reverse().ToList();
        }

        /// <summary>
        /// The floors above the given one, from the top down: the last is the one directly above.
        /// </summary>
        public List<FloorItem> CalculateUpperSetOfAvailableFloors(FloorItem floor, int? floorPosition)
        {
            // Floors U1, E, O1, O2 at position 1 give O2, O1.
            return _availableFloors.Skip((floorPosition ?? _availableFloors.IndexOf(floor)) + 1).Reverse().ToList();
        }

        #endregion
    }
}
