using System.Collections.Generic;

namespace ZalroZo.CadEditor.XRefWizard.Calculator
{
    #region Using Directives

    #endregion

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

        public IEnumerable<string> GetAvailableFloors(int lowestFloorNumber)
        {
            return null;
        }

        public string GetFloorNameFromFloorPosition(int floorNumber)
        {
            return null;
        }

        public int GetFloorPositionFromFloorName(string serachedFloorName, int lowestFloorNumber)
        {
            return 0;
        }

        #endregion

        #region Properties

        public int FloorCount
        {
            get { return _floorCount; }
        }

        #endregion
    }
}
